// Stand-in for ExpertPdf.RtfToPdf.PdfConverter, a commercial library that is not served here: only the
// members 002 ExamContext.BuildPaper calls. It keeps the RTF's text (paragraphs, line breaks, tabs; no
// fonts, colours or pictures) and writes it as a plain PDF on A4 pages, in the PDF's standard Chinese
// font STSong-Light (not embedded), with the page margins of PdfDocumentOptions.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace ExpertPdf.RtfToPdf
{
    public class PdfDocumentOptions
    {
        public int TopMargin { get; set; }
        public int RightMargin { get; set; }
        public int LeftMargin { get; set; }
        public int BottomMargin { get; set; }
    }

    public class PdfConverter
    {
        private const float PageWidth = 595, PageHeight = 842, FontSize = 12, Leading = 16;

        public PdfDocumentOptions PdfDocumentOptions { get; } = new PdfDocumentOptions();

        public byte[] GetPdfBytesFromRtfString(string rtf)
        {
            return WritePdf(Paginate(Wrap(RtfText(rtf))));
        }

        // Groups that hold no text of the document.
        private static readonly HashSet<string> SkippedDestinations = new HashSet<string>
        {
            "fonttbl", "colortbl", "stylesheet", "info", "pict", "object", "header", "footer",
            "headerl", "headerr", "footerl", "footerr", "listtable", "listoverridetable", "themedata",
            "datastore", "latentstyles", "rsidtbl", "generator", "xmlnstbl", "mmathPr",
        };

        /// <summary>
        /// The RTF's text: \par and \line end a line, \tab is a tab, \uN and \'hh give characters.
        /// </summary>
        private static string RtfText(string rtf)
        {
            var text = new StringBuilder();
            var bytes = new List<byte>();
            var skip = new Stack<bool>();
            var ucs = new Stack<int>();
            bool skipping = false;
            int uc = 1, fallback = 0;
            Encoding ansi = Encoding.GetEncoding(1252);

            void FlushBytes()
            {
                if (bytes.Count == 0) return;
                text.Append(ansi.GetString(bytes.ToArray()));
                bytes.Clear();
            }
            void Append(string s)
            {
                FlushBytes();
                if (!skipping) text.Append(s);
            }

            for (int i = 0; i < rtf.Length; i++)
            {
                char c = rtf[i];
                if (c == '{')
                {
                    skip.Push(skipping);
                    ucs.Push(uc);
                    fallback = 0;
                }
                else if (c == '}')
                {
                    FlushBytes();
                    if (skip.Count > 0) { skipping = skip.Pop(); uc = ucs.Pop(); }
                    fallback = 0;
                }
                else if (c == '\\' && i + 1 < rtf.Length)
                {
                    char n = rtf[++i];
                    if (n == '\\' || n == '{' || n == '}')
                    {
                        if (fallback > 0) fallback--; else Append(n.ToString());
                    }
                    else if (n == '\'' && i + 2 < rtf.Length)
                    {
                        var hex = rtf.Substring(i + 1, 2);
                        i += 2;
                        if (fallback > 0) fallback--;
                        else if (!skipping) bytes.Add(byte.Parse(hex, NumberStyles.HexNumber));
                    }
                    else if (n == '*')
                    {
                        skipping = true;
                    }
                    else if (char.IsLetter(n))
                    {
                        int start = i;
                        while (i < rtf.Length && char.IsLetter(rtf[i])) i++;
                        var word = rtf.Substring(start, i - start);
                        int numStart = i;
                        if (i < rtf.Length && rtf[i] == '-') i++;
                        while (i < rtf.Length && char.IsDigit(rtf[i])) i++;
                        int? param = i > numStart ? int.Parse(rtf.Substring(numStart, i - numStart), CultureInfo.InvariantCulture) : (int?)null;
                        // A space after a control word is its delimiter; anything else is read again.
                        if (i >= rtf.Length || rtf[i] != ' ') i--;
                        switch (word)
                        {
                            case "par":
                            case "line":
                                Append("\n");
                                break;
                            case "tab":
                                Append("\t");
                                break;
                            case "uc":
                                uc = param ?? 1;
                                break;
                            case "u":
                                Append(((char)((param ?? 0) < 0 ? param.Value + 65536 : param ?? 0)).ToString());
                                fallback = uc;
                                break;
                            case "ansicpg":
                                try { ansi = Encoding.GetEncoding(param ?? 1252); } catch (Exception) { }
                                break;
                            default:
                                if (SkippedDestinations.Contains(word)) skipping = true;
                                break;
                        }
                    }
                    else if (n == '~')
                        Append(" ");
                }
                else if (c == '\r' || c == '\n')
                {
                }
                else if (fallback > 0)
                    fallback--;
                else
                    Append(c.ToString());
            }
            FlushBytes();
            return text.ToString();
        }

        // Width of a character in 1/1000 em: the font's Latin glyphs are half width.
        private static float Width(char c) => c < 0x80 ? 500 : 1000;

        private IEnumerable<string> Wrap(string text)
        {
            var width = (PageWidth - PdfDocumentOptions.LeftMargin - PdfDocumentOptions.RightMargin) * 1000 / FontSize;
            foreach (var paragraph in text.Replace("\t", "    ").Split('\n'))
            {
                var line = new StringBuilder();
                float used = 0;
                foreach (var c in paragraph)
                {
                    if (used + Width(c) > width && line.Length > 0)
                    {
                        yield return line.ToString();
                        line.Clear();
                        used = 0;
                    }
                    line.Append(c);
                    used += Width(c);
                }
                yield return line.ToString();
            }
        }

        private List<List<string>> Paginate(IEnumerable<string> lines)
        {
            var perPage = Math.Max(1, (int)((PageHeight - PdfDocumentOptions.TopMargin - PdfDocumentOptions.BottomMargin) / Leading));
            var pages = new List<List<string>> { new List<string>() };
            foreach (var line in lines)
            {
                if (pages[pages.Count - 1].Count == perPage)
                    pages.Add(new List<string>());
                pages[pages.Count - 1].Add(line);
            }
            return pages;
        }

        private byte[] WritePdf(List<List<string>> pages)
        {
            var objects = new List<string>
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                null,
                "<< /Type /Font /Subtype /Type0 /BaseFont /STSong-Light /Encoding /UniGB-UCS2-H /DescendantFonts [4 0 R] >>",
                "<< /Type /Font /Subtype /CIDFontType0 /BaseFont /STSong-Light /CIDSystemInfo << /Registry (Adobe) /Ordering (GB1) /Supplement 2 >> /FontDescriptor 5 0 R /DW 1000 /W [1 95 500] >>",
                "<< /Type /FontDescriptor /FontName /STSong-Light /Flags 6 /FontBBox [-25 -254 1000 880] /ItalicAngle 0 /Ascent 880 /Descent -120 /CapHeight 880 /StemV 93 >>",
            };
            var kids = new StringBuilder();
            foreach (var page in pages)
            {
                var content = new StringBuilder();
                content.AppendFormat(CultureInfo.InvariantCulture, "BT /F1 {0} Tf {1} TL {2} {3} Td\n", FontSize, Leading,
                    PdfDocumentOptions.LeftMargin, PageHeight - PdfDocumentOptions.TopMargin - FontSize);
                foreach (var line in page)
                {
                    content.Append('<');
                    foreach (var c in line)
                        content.Append(((int)(char.IsSurrogate(c) ? '?' : c)).ToString("X4"));
                    content.Append("> Tj T*\n");
                }
                content.Append("ET");
                objects.Add($"<< /Length {content.Length} >>\nstream\n{content}\nendstream");
                objects.Add($"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {PageWidth} {PageHeight}] /Resources << /Font << /F1 3 0 R >> >> /Contents {objects.Count} 0 R >>");
                kids.Append($"{objects.Count} 0 R ");
            }
            objects[1] = $"<< /Type /Pages /Kids [{kids}] /Count {pages.Count} >>";

            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
            }
            var xref = pdf.Length;
            pdf.Append($"xref\n0 {objects.Count + 1}\n0000000000 65535 f \n");
            foreach (var offset in offsets)
                pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
            pdf.Append($"trailer\n<< /Size {objects.Count + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
            return Encoding.ASCII.GetBytes(pdf.ToString());
        }
    }
}
