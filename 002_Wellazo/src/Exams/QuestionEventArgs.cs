using Wellazo.Exams.DataAccess;

namespace Wellazo.Exams
{
    /// <summary>
    /// 携带一道试题的事件数据。
    /// </summary>
    public class QuestionEventArgs : System.EventArgs
    {
        public Question Question { get; set; }
    }

    /// <summary>
    /// Handler for events that carry a single question in e.Question.
    /// </summary>
    public delegate void QuestionEventHandler(object sender, QuestionEventArgs e);
}
