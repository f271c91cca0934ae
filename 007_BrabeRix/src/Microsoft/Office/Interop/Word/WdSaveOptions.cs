/*
 * Lists Word's save choices on close or quit: keep changes (-1), discard them (0), or ask the user
 * (-2).
 */
namespace Microsoft.Office.Interop.Word
{
    using Microsoft.Office.Interop.Word;
    using System;
    using System.Runtime.InteropServices;

    [Guid("E1B4A968-3072-3060-B6B7-1A1356D45CA2"), TypeIdentifier("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.WdSaveOptions")]
    public enum WdSaveOptions
    {
        wdDoNotSaveChanges = 0,
        wdPromptToSaveChanges = -2,
        wdSaveChanges = -1
    }
}
