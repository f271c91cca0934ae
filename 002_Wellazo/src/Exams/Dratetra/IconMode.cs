/*
 * Icon size choice; only a small size is defined.
 */
namespace Wellazo.Exams.Dratetra
{
    public  enum IconMode
    {
        Small
    }
}
