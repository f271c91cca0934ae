/*
 * Two outcomes a grade result can lead to: go back, or exit.
 */
namespace Wellazo.Exams.Dratetra
{
    public enum FrmGradeResult
    {
        Back,
        Exit
    }
}
