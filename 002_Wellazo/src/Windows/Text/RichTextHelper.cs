using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Wellazo.Windows.Text
{
    /// <summary>
    /// 向 RichTextBox 追加带颜色的文字、RTF 片段和图片。
    /// </summary>
    public static class RichTextHelper
    {
        /// <summary>
        /// 在末尾追加一段文字，颜色为 <paramref name="color"/>。返回 <paramref name="rich"/>，可连续调用。
        /// </summary>
        /// <param name="temp">转换用的临时 RichTextBox。</param>
        public static RichTextBox AppendString(this RichTextBox rich, string text, Color color, RichTextBox temp)
        {
            // Clearing first keeps earlier text and formatting in temp out of the result. temp
            // must be a different box from rich.
            temp.Clear();
            temp.Text = text;
            return AppendColored(rich, temp, color);
        }

        /// <summary>
        /// 在末尾追加一段 RTF，文字改为 <paramref name="color"/>。返回 <paramref name="rich"/>。
        /// </summary>
        public static RichTextBox AppendRtf(this RichTextBox rich, string rtf, RichTextBox temp, Color color)
        {
            temp.Clear();
            temp.Rtf = rtf;
            return AppendColored(rich, temp, color);
        }

        private static RichTextBox AppendColored(RichTextBox rich, RichTextBox temp, Color color)
        {
            // Every character gets color, replacing any colors in the RTF.
            temp.SelectAll();
            temp.SelectionColor = color;
            // A zero-length selection at the end makes SelectedRtf append rather than replace.
            rich.Select(rich.TextLength, 0);
            rich.SelectedRtf = temp.Rtf;
            return rich;
        }

        /// <summary>
        /// 在光标处插入图片（RTF 的 \pict，PNG 数据）。
        /// </summary>
        public static void InsertImage(this RichTextBox box, Image image)
        {
            byte[] png;
            using (var stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Png);
                png = stream.ToArray();
            }
            // 图片大小以 1/1440 英寸（twip）计：15 twip 为一个 96 DPI 的像素。
            var rtf = new StringBuilder();
            rtf.Append(@"{\rtf1{\pict\pngblip");
            // A 100×50 image gives \picwgoal1500\pichgoal750.
            rtf.AppendFormat(@"\picw{0}\pich{1}\picwgoal{2}\pichgoal{3} ", image.Width, image.Height, image.Width * 15, image.Height * 15);
            // PNG bytes as hex without separators, the form RTF picture data takes.
            rtf.Append(BitConverter.ToString(png).Replace("-", ""));
            rtf.Append("}}");
            // Replaces the current selection, if any.
            box.SelectedRtf = rtf.ToString();
        }
    }
}
