// Test helper standing in for WPF's PresentationFramework under Mono (see the csproj): only the types that the
// tested client classes name in their members, with nothing in them (Window: the members WindowHelper's
// common path names, so that it compiles under Mono; none is called by a test).
namespace System.Windows
{
    public class Application
    {
    }

    public class Window
    {
        public event EventHandler Closed { add { } remove { } }

        public bool? ShowDialog() => null;

        public void Show()
        {
        }
    }
}
