// Stand-in for WPF's PresentationFramework (not on Mono): the bare types that client classes name
// in their members, so that those classes load in the tests. No WPF behaviour.
namespace System.Windows
{
    public class Application
    {
    }

    public class Window
    {
    }
}
