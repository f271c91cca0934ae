using System;
using MinoNex.ParseParam;


namespace MinoNex.Com
{
    /// <summary>
    /// 查找节点中要求的属性信息
    /// 段落中查找文本的格式
    /// </summary>
    class WpsParseParamOfParaFindCom : IFindParseParam
    {
        /// <summary>
        /// 段落序号
        /// </summary>
        public int Para { get; set; }

        /// <summary>
        /// 查找文本
        /// 为空时取整个段落
        /// </summary>
        public string Find { get; set; }

        /// <summary>
        /// 取查找文本在段落中的第几次出现
        /// </summary>
        public int Count { get; set; }

        /// <summary>
        /// Defaults target the first paragraph and the first match.
        /// </summary>
        public WpsParseParamOfParaFindCom()
        {
            // Paragraphs are numbered from 1, so 1 is the document's first paragraph.
            Para = 1;
            // FindInRange treats any count below 1 as 1, so this default and 0 pick the same
            // match.
            Count = 1;
        }

        /// <summary>
        /// 分析指定属性的值
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            var ksAnswerOfString = new KsAnswerOfString();
            var WpsDoc = obj as Word._Document;
            if (WpsDoc == null)
            {
                ksAnswerOfString.ErrInfo = "[WpsParseParamOfParaFindCom]不是要求的WPS._Document类型";
                return ksAnswerOfString;
            }

            // An unknown key is reported before the document is read at all.
            var wpsEnu = GetFindEnum(this.OpvbKey);
            if (wpsEnu == KSWpsParaFindEnum.NotSupport)
            {
                ksAnswerOfString.ErrInfo = "不支持的属性类型！";
                return ksAnswerOfString;
            }

            try
            {
                // Only an index past the last paragraph gets this message; other failures reach
                // the generic catch below.
                if (Para > 0 && Para > WpsDoc.Paragraphs.Count)
                {
                    ksAnswerOfString.ErrInfo = "考生文档段落数量小于指定段落参数！";
                    return ksAnswerOfString;
                }
                Word.Range fRange = WpsDoc.Paragraphs[Para].Range;
                // FindInRange moves fRange onto the match, so the format read below is that of the
                // found text and not of the whole paragraph. An empty Find leaves fRange as the
                // whole paragraph.
                bool found = FindInRange(fRange, Find, Count);
                if (wpsEnu == KSWpsParaFindEnum.IsExistsText)
                {
                    // IsExistsText gives a true or false answer, not an error, when the text is
                    // absent.
                    ksAnswerOfString.KsAnswerTxt = found ? "true" : "false";
                }
                else if (found)
                {
                    ksAnswerOfString.KsAnswerTxt = GetRangeValue(fRange, wpsEnu);
                }
                else
                {
                    ksAnswerOfString.ErrInfo = string.Format("在第{0}段中未找到第{1}个'{2}'", Para, Count, Find);
                }
            }
            catch
            { ksAnswerOfString.ErrInfo = "无效属性信息"; }

            return ksAnswerOfString;
        }

        /// <summary>
        /// 由 PropKey 得到要解析的属性(忽略大小写)，未知或为空时为 NotSupport
        /// </summary>
        internal static KSWpsParaFindEnum GetFindEnum(OfficePropValueBase opvbKey)
        {
            try
            {
                // The table-selection parameter also calls this, so both accept the same keys.
                return (KSWpsParaFindEnum)Enum.Parse(typeof(KSWpsParaFindEnum), opvbKey.PropKey, true);
            }
            catch (Exception)
            {
                return KSWpsParaFindEnum.NotSupport;
            }
        }

        /// <summary>
        /// 在范围中查找文本的第 count 次出现(不足 1 按 1)，找到后 range 即为该文本；
        /// 查找文本为空时 range 不变
        /// </summary>
        internal static bool FindInRange(Word.Range range, string find, int count)
        {
            // An empty Find counts as found and keeps the whole range.
            if (string.IsNullOrEmpty(find))
            {
                return true;
            }
            // A successful Execute moves the range onto the match and the next one searches on
            // from there, so a match past the original end lies outside the range.
            int end = range.End;
            // Missing.Value fills every optional Find.Execute argument, so each keeps its default.
            object Miss = System.Reflection.Missing.Value;
            object findText = find;
            // Example: count 3 runs Execute three times, each search starting after the previous
            // match; count 0 runs it once.
            for (int i = 0; i < Math.Max(count, 1); i++)
            {
                if (!range.Find.Execute(ref findText, ref Miss, ref Miss, ref Miss, ref Miss,
                                        ref Miss, ref Miss, ref Miss, ref Miss, ref Miss,
                                        ref Miss, ref Miss, ref Miss, ref Miss, ref Miss)
                    || range.End > end)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 文本格式 指定属性的值分析
        /// </summary>
        internal static string GetRangeValue(Word.Range fndRange, KSWpsParaFindEnum wpsEnu)
        {
            // Keys with no case below, such as IsExistsText, give an empty string.
            var resStr = string.Empty;
            switch (wpsEnu)
            {
                case KSWpsParaFindEnum.Font:
                    resStr = fndRange.Font.Name;
                    break;
                case KSWpsParaFindEnum.FontFarEast:
                    resStr = fndRange.Font.NameFarEast;
                    break;
                case KSWpsParaFindEnum.Points:
                    resStr = fndRange.Font.Size.ToString();
                    ScoringConst.Wps_FontNumb(ref resStr);
                    break;
                case KSWpsParaFindEnum.Bold:
                    // True is reported as -1, so the sign is turned as for ColLine: bold gives 1.
                    resStr = (fndRange.Font.Bold * -1).ToString();
                    break;
                case KSWpsParaFindEnum.Color:
                    // The cast makes the colour print as a number rather than as an enum name.
                    resStr = ((int)fndRange.Font.Color).ToString();
                    break;
                case KSWpsParaFindEnum.Alignment:
                    // The alignment prints as its enum member name, not as a number.
                    resStr = fndRange.ParagraphFormat.Alignment.ToString();
                    break;
            }
            return resStr;
        }
    }
}
