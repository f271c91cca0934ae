/*
 * A contract for objects exposing a readable and replaceable PersistentObject of type T.
 */
namespace Wellazo.Wpf
{
    public interface IPersistentDependencyObject<T>
    {
        T PersistentObject { get; set; }
    }
}
