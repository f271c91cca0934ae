/*
 * Extension methods that load an RTF string into a RichTextBox by selecting a range and loading
 * the stream into that selection. SetRichText selects the whole document, so the loaded content
 * replaces it. AppendRichText selects the empty end of the document, so the content is inserted
 * after what is already there.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace Wellazo.Wpf.Controls
{
    public static class RichTextBoxHelper
    {
        public static void SetRichText(this RichTextBox rich, string rtf)
        {
            // ASCII encoding turns any non-ASCII character into '?', so the RTF must carry such
            // text as escapes.
            using (MemoryStream ms = new MemoryStream(Encoding.ASCII.GetBytes(rtf)))
            {
                rich.Selection.Select(rich.Document.ContentStart, rich.Document.ContentEnd);
                rich.Selection.Load(ms, DataFormats.Rtf);
                ms.Close();
            }
        }
        public static void AppendRichText(this RichTextBox rich, string rtf)
        {
            using (MemoryStream ms = new MemoryStream(Encoding.ASCII.GetBytes(rtf)))
            {
                // An empty selection at ContentEnd makes Load insert rather than replace.
                rich.Selection.Select(rich.Document.ContentEnd, rich.Document.ContentEnd);
                rich.Selection.Load(ms, DataFormats.Rtf);
                ms.Close();
            }
        }
    }
}
