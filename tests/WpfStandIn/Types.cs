// Test helper standing in for WPF's PresentationFramework under Mono (see the csproj): only the types that the
// tested client classes name in their members, with nothing in them.
namespace System.Windows
{
    public class Application
    {
    }

    public class Window
    {
    }
}
