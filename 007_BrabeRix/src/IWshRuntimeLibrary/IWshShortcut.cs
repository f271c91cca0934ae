/*
 * Exposes only a shortcut's TargetPath, read and written through COM dispatch under the
 * interface's GUID, so callers can get or set where a shortcut points.
 */
namespace IWshRuntimeLibrary
{
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;

    [ComImport, DefaultMember("FullName"), TypeIdentifier, Guid("F935DC23-1CF0-11D0-ADB9-00C04FD58A0B")]
    public interface IWshShortcut
    {
        string TargetPath { [DispId(0x3ed)] [param: In, MarshalAs(UnmanagedType.BStr)] set; [DispId(0x3ed)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
