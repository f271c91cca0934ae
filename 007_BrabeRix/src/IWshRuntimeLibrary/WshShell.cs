// Stand-in for the COM library Windows Script Host Object Model (IWshRuntimeLibrary): only the
// shell object and the member the code calls. The Guids are made up for this stand-in, not the
// library's, so `new WshShell()` finds no shell object and fails.
namespace IWshRuntimeLibrary
{
    using System.Runtime.InteropServices;

    [ComImport, Guid("A4DE2B07-F27D-41DB-94CD-D297453E8FC8"), CoClass(typeof(WshShellClass))]
    public interface WshShell
    {
        /// <summary>
        /// Loads the shortcut file (or makes a new one in memory); the result is an IWshShortcut.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object CreateShortcut([In, MarshalAs(UnmanagedType.BStr)] string PathLink);
    }

    [ComImport, Guid("D4FE45A6-D2C1-4AF8-A937-392F6987E1F2")]
    public class WshShellClass
    {
    }
}
