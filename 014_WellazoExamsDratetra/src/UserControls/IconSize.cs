/*
 * Names two icon sizes with explicit values, Small as 0 and Large as 1.
 */
namespace Wellazo.Exams.Dratetra.UserControls
{
    public enum IconSize
    {
        Small = 0,
        
        Large = 1
    }
}
