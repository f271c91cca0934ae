/*
 * Holds one question row for display, pairing the stored Question with its scores and the expected
 * and student answers.
 */
using Wellazo.Exams.DataAccess;

namespace Wellazo.Dratetra.Exams.UI.Models
{
    public class QuestionViewModel
    {
        public int No { get; set; }
        public string Title { get; set; }
        public int TotalScore { get; set; }
        public int Score { get; set; }
        public Question Question { get; set; }
        public string Answer { get; set; }
        public string StudentAnswer { get; set; }
        /// <summary>
        /// Uses plain string equality, so any difference in case or spacing counts as wrong, and
        /// two null answers count as correct.
        /// </summary>
        public bool IsCorrect
        {
            get
            {
                return Answer == StudentAnswer;
            }
        }
    }
}
