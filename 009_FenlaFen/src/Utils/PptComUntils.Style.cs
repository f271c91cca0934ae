using Microsoft.Office.Core;
using System.Text;

namespace FenlaFen.Utils
{
    partial class PptComUntils
    {
        /// <summary>
        /// 获取形状（PowerPoint.Shape 或 SmartArt 节点的 ShapeRange）的样式信息：
        /// define 中含“形状填充”“形状轮廓”“形状效果”“指定形状样式”时，分别取对应的属性值，
        /// 以“属性：值|”连接
        /// </summary>
        /// <param name="shape">形状</param>
        /// <param name="define">要取的样式关键字</param>
        /// <returns></returns>
        public static string FindShapeStyle(object shape, string define)
        {
            // Sections are appended in a fixed order (fill, outline, effects, style) whatever
            // order the keywords have in define. A define containing none of them gives "".
            StringBuilder sb = new StringBuilder();
            if (define.Contains("形状填充"))
            {
                AppendPropVals(sb, shape, "Fill|Type", "Fill|ForeColor|RGB", "Fill|Transparency");
            }
            if (define.Contains("形状轮廓"))
            {
                AppendPropVals(sb, shape, "Line|Visible", "Line|ForeColor|RGB", "Line|Weight", "Line|DashStyle");
            }
            if (define.Contains("形状效果"))
            {
                AppendPropVals(sb, shape, "Shadow|Visible", "Glow|Radius", "SoftEdge|Type", "Reflection|Type", "ThreeD|BevelTopType", "ThreeD|PresetCamera");
            }
            if (define.Contains("指定形状样式"))
            {
                AppendPropVals(sb, shape, "ShapeStyle");
            }
            // Only the trailing '|' is trimmed. '|' also separates levels inside each path, so an
            // entry ends at the '|' after a value, e.g. "Fill|Type：1|Fill|Transparency：0".
            return sb.ToString().TrimEnd('|');
        }

        /// <summary>
        /// 获取文本框中指定文字（find 为空时为全部文字）的艺术字样式信息：
        /// define 中含“指定文字样式”“文本填充”“文本轮廓”“文本效果”时，分别取对应的属性值
        /// </summary>
        /// <param name="textFrame">文本框（TextFrame2）</param>
        /// <param name="find">要查找的文字</param>
        /// <param name="define">要取的样式关键字</param>
        /// <returns></returns>
        public static string FindWordArtStyle(object textFrame, string find, string define)
        {
            StringBuilder sb = new StringBuilder();
            // Looked up before any keyword check. When find is not present nothing is returned,
            // not even the WordArtFormat part that reads textFrame.
            object range = FindTextRange(textFrame, find);
            if (range == null)
            {
                return "";
            }
            if (define.Contains("指定文字样式"))
            {
                // Read from the whole text frame, not from the found range.
                AppendPropVals(sb, textFrame, "WordArtFormat");
            }
            if (define.Contains("文本填充"))
            {
                AppendPropVals(sb, range, "Font|Fill|Type", "Font|Fill|ForeColor|RGB", "Font|Fill|Transparency");
            }
            if (define.Contains("文本轮廓"))
            {
                AppendPropVals(sb, range, "Font|Line|Visible", "Font|Line|ForeColor|RGB", "Font|Line|Weight");
            }
            if (define.Contains("文本效果"))
            {
                AppendPropVals(sb, range, "Font|Shadow|Visible", "Font|Glow|Radius", "Font|Reflection|Type", "Font|SoftEdgeFormat");
            }
            return sb.ToString().TrimEnd('|');
        }

        /// <summary>
        /// 获取文本框格式（define 含“文本框”）与指定文字（find 为空时为全部文字）的字体设置（define 含“字体设置”）
        /// </summary>
        /// <param name="textFrame">文本框（TextFrame2）</param>
        /// <param name="find">要查找的文字</param>
        /// <param name="define">要取的样式关键字</param>
        /// <returns></returns>
        public static string FindTextFrameStyle(object textFrame, string find, string define)
        {
            StringBuilder sb = new StringBuilder();
            if (define.Contains("文本框"))
            {
                AppendPropVals(sb, textFrame, "MarginLeft", "MarginRight", "MarginTop", "MarginBottom", "Orientation", "VerticalAnchor", "AutoSize", "WordWrap");
            }
            if (define.Contains("字体设置"))
            {
                // Looked up only for 字体设置. If find is not found, the font part is dropped but any
                // 文本框 part already appended is kept.
                object range = FindTextRange(textFrame, find);
                if (range != null)
                {
                    AppendPropVals(sb, range, "Font|Name", "Font|NameFarEast", "Font|Size", "Font|Bold", "Font|Italic", "Font|Fill|ForeColor|RGB");
                }
            }
            return sb.ToString().TrimEnd('|');
        }

        /// <summary>
        /// 在文本框中查找文字（不区分大小写、不全字匹配），find 为空时取全部文字；未找到返回 null
        /// </summary>
        private static object FindTextRange(object textFrame, string find)
        {
            dynamic textRange = ((dynamic)textFrame).TextRange;
            if (string.IsNullOrEmpty(find))
            {
                return textRange;
            }
            // Arguments are the text, start position 0, then MatchCase and WholeWords both off.
            return textRange.Find(find, 0, MsoTriState.msoFalse, MsoTriState.msoFalse);
        }

        /// <summary>
        /// 按属性层级串（如 "Fill|ForeColor|RGB"）逐个取值，以“属性：值|”追加
        /// </summary>
        private static void AppendPropVals(StringBuilder sb, object obj, params string[] props)
        {
            foreach (string prop in props)
            {
                // Each path adds "path：value|", e.g. "Line|Weight：1.5|" for a weight of 1.5.
                sb.Append(prop + "：" + ComReflectionUtils.GetPropertyByProps(obj, prop) + "|");
            }
        }
    }
}
