/*
 * Declares the part of Word's COM automation model that callers can reach: from the application to
 * its document collection, opening a file, reading a document's content text, activating and
 * closing it, and quitting Word. Each interface is bound by its GUID and each member by its
 * DispId, so those values must match Word's type library rather than the C# names.
 */
namespace Microsoft.Office.Interop.Word
{
    using Microsoft.Office.Interop.Word;
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Because it extends IEnumerable, enumerating it yields the open documents; its default member
    /// is Item.
    /// </summary>
    [ComImport, DefaultMember("Item"), TypeIdentifier, Guid("0002096C-0000-0000-C000-000000000046")]
    public interface Documents : IEnumerable
    {
        /// <summary>
        /// Only FileName is required; every other argument is optional and passed by reference as a
        /// VARIANT, since UnmanagedType.Struct marshals an object that way.
        /// </summary>
        [DispId(0x13)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Document Open([In, MarshalAs(UnmanagedType.Struct)] ref object FileName, [In, MarshalAs(UnmanagedType.Struct), Optional] ref object ConfirmConversions, [MarshalAs(UnmanagedType.Struct), In, Optional] ref object ReadOnly, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object AddToRecentFiles, [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object PasswordDocument, [MarshalAs(UnmanagedType.Struct), In, Optional] ref object PasswordTemplate, [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object Revert, [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object WritePasswordDocument, [MarshalAs(UnmanagedType.Struct), In, Optional] ref object WritePasswordTemplate, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object Format, [MarshalAs(UnmanagedType.Struct), Optional, In] ref object Encoding, [Optional, MarshalAs(UnmanagedType.Struct), In] ref object Visible, [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object OpenAndRepair, [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object DocumentDirection, [MarshalAs(UnmanagedType.Struct), In, Optional] ref object NoEncodingDialog, [Optional, MarshalAs(UnmanagedType.Struct), In] ref object XMLTransform);
    }

    [ComImport, Guid("0002095E-0000-0000-C000-000000000046"), DefaultMember("Text"), TypeIdentifier]
    public interface Range
    {
        /// <summary>
        /// Being DispId 0, Text is the range's default value, which DefaultMember also names.
        /// </summary>
        string Text { [DispId(0)] [param: In, MarshalAs(UnmanagedType.BStr)] set; [DispId(0)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }

    [ComImport, Guid("00020970-0000-0000-C000-000000000046"), DefaultMember("Name"), TypeIdentifier]
    public interface _Application
    {
        Documents Documents { [DispId(6)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x451)]
        void Quit([In, Optional, MarshalAs(UnmanagedType.Struct)] ref object SaveChanges, [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object OriginalFormat, [MarshalAs(UnmanagedType.Struct), Optional, In] ref object RouteDocument);
    }

    [ComImport, Guid("0002096B-0000-0000-C000-000000000046"), DefaultMember("Name"), TypeIdentifier]
    public interface _Document
    {
        /// <summary>
        /// Content returns a Range over the whole document, so Content.Text reads its full text.
        /// </summary>
        Range Content { [DispId(0x29)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// SaveChanges takes a WdSaveOptions value, which decides whether edits are saved,
        /// discarded or prompted for.
        /// </summary>
        [DispId(0x451)]
        void Close([In, Optional, MarshalAs(UnmanagedType.Struct)] ref object SaveChanges, [MarshalAs(UnmanagedType.Struct), In, Optional] ref object OriginalFormat, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object RouteDocument);
        [DispId(0x71)]
        void Activate();
    }
}
