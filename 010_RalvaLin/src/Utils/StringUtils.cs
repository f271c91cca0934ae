using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using RalvaLin.ParseParam;

namespace RalvaLin.Utils
{
    /// <summary>
    /// 考生答案与标准答案的比较，以及评分用到的字符串判断
    /// 比较算子(OperatorParam.OperType)：0 等于，1 右匹配，2 左匹配，3 全部包含，4 任意包含，
    /// 5 区间，6 大于，7 小于，8 大于等于，9 小于等于，10 正则
    /// </summary>
    public static class StringUtils
    {
        /// <summary>
        /// Indexed by OperType, so the order must match the case numbers in Compare (0 "等于" … 10
        /// "正则匹配").
        /// </summary>
        private static readonly string[] OperDescs = { "等于", "右匹配", "左匹配", "全部包含", "任意包含", "区间", "大于", "小于", "大于等于", "小于等于", "正则匹配" };

        /// <summary>
        /// 是否字母
        /// </summary>
        public static bool IsAlpha(string str)
        {
            return !string.IsNullOrEmpty(str) && str.All(c => (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z'));
        }

        /// <summary>
        /// 是否数值
        /// </summary>
        public static bool IsNumberic(string str)
        {
            double d;
            // Invariant culture with NumberStyles.Float: "1.5", " 2e3 " and "-0.5" pass, while
            // "1,5" and "1,000" fail.
            return !string.IsNullOrEmpty(str) && double.TryParse(str.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out d);
        }

        /// <summary>
        /// 是否整数
        /// </summary>
        public static bool IsInteger(string str)
        {
            int i;
            // Values outside the int range, such as "3000000000", return false.
            return !string.IsNullOrEmpty(str) && int.TryParse(str.Trim(), out i);
        }

        /// <summary>
        /// 两个数值是否相等(误差0.01以内)
        /// </summary>
        public static bool IsEqualOfNumberic(string value1, string value2)
        {
            double d1, d2;
            if (!double.TryParse(value1, NumberStyles.Float, CultureInfo.InvariantCulture, out d1)
                || !double.TryParse(value2, NumberStyles.Float, CultureInfo.InvariantCulture, out d2))
            {
                return false;
            }
            // The 0.01 tolerance is inclusive: "2.004" and "2" are equal, but "2.02" and "2" are
            // not.
            return IsEqualOfNumberic(d1, d2, 0.01);
        }

        /// <summary>
        /// 两个数值在误差以内相等
        /// </summary>
        public static bool IsEqualOfNumberic(double value1, double value2, double precision)
        {
            return Math.Abs(value1 - value2) <= precision;
        }

        /// <summary>
        /// 源文本是否包含查找文本(忽略空白)
        /// </summary>
        public static bool IsContainsString(string source, string find)
        {
            if (source == null || find == null)
            {
                return false;
            }
            // Whitespace is stripped from both sides, so "a b" is found in "xab". A find that is
            // empty after stripping always matches.
            return RemoveBlanks(source).Contains(RemoveBlanks(find));
        }

        /// <summary>
        /// 查找参数转换为整数，空为0
        /// </summary>
        public static int SetFindParam(string strSrc)
        {
            // Convert.ToInt32 throws FormatException on non-numeric text, for example "abc".
            return string.IsNullOrEmpty(strSrc) ? 0 : Convert.ToInt32(strSrc);
        }

        /// <summary>
        /// 连接文本后截取开始标记与结束标记之间的内容，标记为空时取到文本的开头或结尾
        /// </summary>
        public static string SubTextByFlag(List<string> lstText, string beginFlag, string endFlag)
        {
            // Lines are joined with CRLF so a flag or the cut text may span several lines.
            string text = string.Join("\r\n", lstText.ToArray());
            int begin = 0;
            if (!string.IsNullOrEmpty(beginFlag))
            {
                begin = text.IndexOf(beginFlag, StringComparison.Ordinal);
                if (begin == -1)
                {
                    return "";
                }
                // The cut starts after the begin flag, so the flag itself is never returned.
                begin += beginFlag.Length;
            }
            int end = text.Length;
            if (!string.IsNullOrEmpty(endFlag))
            {
                // The end flag is searched only after the begin flag. For "E B x E" with flags "B"
                // and "E" the result is "x".
                end = text.IndexOf(endFlag, begin, StringComparison.Ordinal);
                if (end == -1)
                {
                    return "";
                }
            }
            return text.Substring(begin, end - begin).Trim();
        }

        /// <summary>
        /// 比较算子的描述
        /// </summary>
        public static string GetOperDesc(int operType)
        {
            return operType >= 0 && operType < OperDescs.Length ? OperDescs[operType] : "未知的比较算子(" + operType + ")";
        }

        /// <summary>
        /// 考生答案是否符合标准答案(多个标准答案任意一个符合即可；全部包含时考生答案须包含每个标准答案)
        /// </summary>
        /// <param name="msg">对比结果</param>
        public static bool IsEqualStdAnswer(OperatorParam operatorParam, string ksAnswer, StdAnswer stdAnswer, ref string msg)
        {
            // A list always has at least one entry, even when no standard answer is given.
            List<string> stdValues = GetStdValues(stdAnswer);
            string ks = Normalize(operatorParam, ksAnswer);
            // "全部包含" (3) combines the results with AND and starts from true. Every other operator
            // combines them with OR and starts from false.
            bool ret = operatorParam.OperType == 3;
            foreach (string std in stdValues)
            {
                string errMsg = "";
                // 区间表达式与正则表达式不是答案文本，不按答案处理
                bool one = Compare(operatorParam, ks, operatorParam.OperType == 5 || operatorParam.OperType == 10 ? std ?? "" : Normalize(operatorParam, std), ref errMsg);
                // An invalid interval, an invalid regex or an unknown operator aborts at once. msg
                // then holds the error instead of "匹配"/"不匹配".
                if (!string.IsNullOrEmpty(errMsg))
                {
                    msg = errMsg;
                    return false;
                }
                if (operatorParam.OperType == 3)
                {
                    ret = ret && one;
                }
                else if (one)
                {
                    ret = true;
                    break;
                }
            }
            msg = ret ? "匹配" : "不匹配";
            return ret;
        }

        /// <summary>
        /// 考生答案列表中任意一项符合标准答案即可
        /// </summary>
        public static bool IsEqualStdAnswerLst(OperatorParam operatorParam, List<string> lstKsAnswer, StdAnswer stdAnswer, ref string msg)
        {
            msg = "不匹配";
            if (lstKsAnswer == null || lstKsAnswer.Count == 0)
            {
                return false;
            }
            if (operatorParam.OperType == 3)
            {
                // The answers are joined with no separator, so a standard answer may also match
                // across two items: ["ab","cd"] contains "bc".
                return IsEqualStdAnswer(operatorParam, string.Join("", lstKsAnswer.ToArray()), stdAnswer, ref msg);
            }
            foreach (string ks in lstKsAnswer)
            {
                // msg is overwritten on every call, so after a failure it reflects the last item
                // compared.
                if (IsEqualStdAnswer(operatorParam, ks, stdAnswer, ref msg))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The list wins over the single text. A null text becomes one empty standard answer.
        /// </summary>
        private static List<string> GetStdValues(StdAnswer stdAnswer)
        {
            if (stdAnswer.StdAnswerLst != null && stdAnswer.StdAnswerLst.Count > 0)
            {
                return stdAnswer.StdAnswerLst;
            }
            return new List<string> { stdAnswer.StdAnswerText ?? "" };
        }

        private static bool Compare(OperatorParam operatorParam, string ks, string std, ref string errMsg)
        {
            switch (operatorParam.OperType)
            {
                case 0:
                    double d1, d2;
                    // Numeric equality applies only when ValueType is 1 and both sides parse. Then
                    // "1.0" equals "1", and dates compare by serial value.
                    if (operatorParam.ValueType == 1 && TryNumber(ks, out d1) && TryNumber(std, out d2))
                    {
                        return d1 == d2;
                    }
                    // Otherwise the normalized texts must be exactly equal.
                    return ks == std;
                case 1:
                    return ks.EndsWith(std, StringComparison.Ordinal);
                case 2:
                    return ks.StartsWith(std, StringComparison.Ordinal);
                case 3:
                case 4:
                    // Ordinal substring test. An empty standard answer matches any answer.
                    return ks.Contains(std);
                case 5:
                    BetweenValue between = new BetweenValue();
                    double v;
                    // ParseValue fills errMsg on failure, and that error aborts the whole
                    // comparison in IsEqualStdAnswer.
                    if (!between.ParseValue(std, out errMsg))
                    {
                        return false;
                    }
                    // Both bounds are inclusive. A non-numeric answer never falls inside.
                    return TryNumber(ks, out v) && v >= between.Begin && v <= between.End;
                case 6:
                case 7:
                case 8:
                case 9:
                    double k, s;
                    if (!TryNumber(ks, out k) || !TryNumber(std, out s))
                    {
                        return false;
                    }
                    // The student answer is the left operand: 6 means answer > standard, 9 means
                    // answer <= standard.
                    return operatorParam.OperType == 6 ? k > s : operatorParam.OperType == 7 ? k < s : operatorParam.OperType == 8 ? k >= s : k <= s;
                case 10:
                    try
                    {
                        // The answer has been normalized, possibly upper-cased, but the pattern is
                        // raw. An unanchored pattern matches anywhere in the text.
                        return Regex.IsMatch(ks, std, operatorParam.CaseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase);
                    }
                    catch (ArgumentException ex)
                    {
                        errMsg = "正则表达式无效：" + ex.Message;
                        return false;
                    }
                default:
                    // An unknown operator is reported as an error, which makes the comparison
                    // fail.
                    errMsg = GetOperDesc(operatorParam.OperType);
                    return false;
            }
        }

        /// <summary>
        /// 数值或日期(日期取其序列值，与 Excel 的日期序列号一致)
        /// </summary>
        private static bool TryNumber(string str, out double value)
        {
            DateTime date;
            // Numbers are tried before dates, so "2024" is read as a number. Dates become their
            // OLE Automation serial value.
            if (double.TryParse(str, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                return true;
            }
            if (DateTime.TryParse(str, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
            {
                value = date.ToOADate();
                return true;
            }
            return false;
        }

        /// <summary>
        /// 按算子参数处理答案：真假转数值、忽略换行/空格/标点/引号差异/大小写
        /// </summary>
        private static string Normalize(OperatorParam operatorParam, string text)
        {
            text = text ?? "";
            if (operatorParam.IsTrueOrFalseToInt == 1)
            {
                // Only a whole "true"/"false", ignoring case and surrounding blanks, is converted.
                // "true." is left as is.
                if (text.Trim().Equals("true", StringComparison.OrdinalIgnoreCase)) text = "1";
                else if (text.Trim().Equals("false", StringComparison.OrdinalIgnoreCase)) text = "0";
            }
            if (operatorParam.IgnoreAllLineBreak)
            {
                text = text.Replace("\r", "").Replace("\n", "").Replace("\v", "");
            }
            if (operatorParam.IgnoreAllBlanks)
            {
                text = RemoveBlanks(text);
            }
            if (operatorParam.IgnoreQuotesCase)
            {
                // Curly quotes and backticks are folded to ASCII quotes, so answers typed with
                // different quote styles compare equal.
                text = Regex.Replace(text, "[‘’'`]", "'");
                text = Regex.Replace(text, "[“”\"]", "\"");
            }
            if (operatorParam.IgnorePunctuations)
            {
                // This also drops quotes, "+", "$" and similar symbols.
                text = new string(text.Where(c => !char.IsPunctuation(c) && !char.IsSymbol(c)).ToArray());
            }
            // Keyword matching runs before upper-casing, so keywords must match the original case.
            text = RemovePuncStrings(text, operatorParam.IgnorePuncStrings, operatorParam.IgnorePuncWordStrings);
            if (!operatorParam.CaseSensitive)
            {
                // Both sides pass through Normalize, so both end up upper-case when the comparison
                // is case-insensitive.
                text = text.ToUpperInvariant();
            }
            return text;
        }

        /// <summary>
        /// 删除指定的标点(以;分隔)；给出关联关键词(以;分隔)时只删除紧跟在关键词后的标点
        /// </summary>
        private static string RemovePuncStrings(string text, string puncStrings, string puncWordStrings)
        {
            if (string.IsNullOrEmpty(puncStrings))
            {
                return text;
            }
            // Empty entries are dropped, so ";;" in either list has no effect.
            string[] words = (puncWordStrings ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string punc in puncStrings.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (words.Length == 0)
                {
                    text = text.Replace(punc, "");
                    continue;
                }
                foreach (string word in words)
                {
                    // Only a punctuation mark right after the keyword goes: keyword "A" with ":"
                    // turns "A: b" into "A b".
                    text = text.Replace(word + punc, word);
                }
            }
            return text;
        }

        private static string RemoveBlanks(string text)
        {
            // char.IsWhiteSpace also covers tabs, line breaks and the full-width space.
            StringBuilder sb = new StringBuilder(text.Length);
            foreach (char c in text)
            {
                if (!char.IsWhiteSpace(c))
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }
    }
}
