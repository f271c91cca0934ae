/*
 * Lets callers write qt.GetIcon(mode) by forwarding to one shared QuestionFileHelper, which is
 * created when this class is first used.
 */
namespace Wellazo.Exams.UI
{
    using Wellazo.Exams.DataAccess;
    using Wellazo.Exams.Dratetra;
    using System.Drawing;

    public static class QuestionFileHelperExtension
    {
        private static QuestionFileHelper QuestionFileHelper { get; } = new QuestionFileHelper();

        public static Bitmap GetIcon(this QuestionType qt, IconMode mode, bool over = false)
        {
            return QuestionFileHelper.GetIcon(qt, mode, over);
        }
       
       

    }
}
