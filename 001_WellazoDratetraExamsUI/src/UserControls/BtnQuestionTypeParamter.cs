/*
 * Pairs a string Code with a QuestionType so both travel as one value.
 */
using Wellazo.Exams.DataAccess;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    public class BtnQuestionTypeParamter
    {
        public string Code { get; set; }
        public QuestionType QuestionType { get; set; }
    }
}
