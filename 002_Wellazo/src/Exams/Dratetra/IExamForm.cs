/*
 * Contract for an exam form: its solution, student, exam mode, and a visibility-changed event.
 */
using Wellazo.Exams.DataAccess;
using System;

namespace Wellazo.Exams.Dratetra
{
    public interface IExamForm
    {
        PaperSolution Solution { get; }

        Student Student { get; }

        event EventHandler VisibleChanged;

        ExamMode OperationMode { get; }
    }
}
