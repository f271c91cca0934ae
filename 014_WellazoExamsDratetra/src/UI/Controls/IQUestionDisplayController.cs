/*
 * Declares what a question display must expose: its question, number control, correctness and
 * whether a grade button is used. It also declares events raised when the answer changes or the
 * question is marked.
 */
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.Dratetra.UserControls;
using System;

namespace Wellazo.Exams.Dratetra.UI.Controls
{
	public interface IQuestionDisplayController
	{
		bool IsCorrect { get; }

		void UpdateAnswer();

		event EventHandler OnAnswerChnanged;

		Question Question { get; }



		bool UseGradeButton { get; }

		event EventHandler QuestionMarked;

		UCQuestionNo QuestionNo { get; }
	}
}
