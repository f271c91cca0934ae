/*
 * Extracts code fragments and facts from program source text so they can be checked as answers.
 * For C, Java and C++ text, AnalyticalPrograming either splits on an end marker or walks to the
 * SEQ-th start marker, then removes comments and returns one value. For VB text,
 * VBAnalyticalPrograming removes VB comments and can narrow a block down to a statement flag and a
 * row. The remaining public methods read VB form definitions ('Begin VB.' ... 'End' blocks) to
 * test whether a control exists, count definitions, read attributes, check nesting or position and
 * find the parent control, and they also look up lines and compare texts. C-style extraction calls
 * StrFormatting, which fills two instance dictionaries and advances a counter; every extraction
 * method then passes those same dictionaries to HandleFormat.RecoveryJavaAndCAndCPlusStringFormat,
 * so the state built by one call is carried into later calls on the same instance.
 */
namespace RalvaLin.Utils
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;

    class ProgPublicParser
    {
        /// <summary>
        /// Passed by reference to HandleFormat.HandleStringFormat in each StrFormatting call and
        /// read back by RecoveryJavaAndCAndCPlusStringFormat at the end of every extraction;
        /// nothing in this class clears it, so entries persist across calls on one instance.
        /// </summary>
        private Dictionary<string, string> DicDoubleMark = new Dictionary<string, string>();
        /// <summary>
        /// Companion to DicDoubleMark, passed through the same two HandleFormat calls and with the
        /// same lifetime.
        /// </summary>
        private Dictionary<string, string> DicSingleMark = new Dictionary<string, string>();
        /// <summary>
        /// Incremented before each HandleStringFormat call and passed to it, so the calls on one
        /// instance get distinct increasing numbers starting at 1.
        /// </summary>
        private int WhileNum = 0;

      #region C、Java、 C++解析
        /// <summary>
        /// 根据数目获取属性值
        /// </summary>
        /// <param name="AnalyticalContent">获取值的文本</param>
        /// <param name="MarkStart">开始标记|标签:<result>|标签:#val#|(例如Save)等</param>
        /// <param name="MarkEnd">结束分割符:</result>|定界符:;|按键:@param等,若没有标签结束符，传NULL</param>
        /// <param name="SEQ">获取该属性序号</param>
        /// <returns>获取的属性值</returns>
        public string AnalyticalPrograming(string AnalyticalContent, string MarkStart, string MarkEnd, int SEQ)
        {
            StringBuilder AnalysisScore = new StringBuilder(string.Empty);
            #region 参数校验
            // Null or empty content is rejected before trimming; whitespace-only content passes
            // here and becomes empty after the trim.
            if (string.IsNullOrEmpty(AnalyticalContent))
                throw new Exception("[文件内容]文件内容不能为空。");

            // SEQ is 1-based; the pre-decrement at the end turns it into a list index.
            if (SEQ < 1)
                throw new Exception("[试题编号]定义的参数序号必须大于等于1");

            AnalyticalContent = (AnalyticalContent).Trim();
            // A null MarkEnd becomes empty, which sends the call to the start-marker-only path
            // below.
            MarkEnd = (MarkEnd ?? string.Empty).Trim().Trim();
            MarkStart = MarkStart.Trim().Trim();
            if (string.IsNullOrEmpty(MarkStart))
                throw new Exception("[值标记]定义的值的开始标记或结束标记不能为空");
            #endregion

            #region  判断标记及截取
            // Without an end marker there is nothing to split on, so the value is taken from the
            // text that follows the SEQ-th start marker instead.
            if (string.IsNullOrEmpty(MarkEnd))
                return GetNoMarkEndAnalyticalPrograming(AnalyticalContent, MarkStart, SEQ);

            // Both markers are looked up ignoring case, but the Replace calls used for splitting
            // and stripping are case-sensitive.
            if (AnalyticalContent.IndexOf(MarkEnd, StringComparison.OrdinalIgnoreCase) <= -1
                || AnalyticalContent.IndexOf(MarkStart, StringComparison.OrdinalIgnoreCase) <= -1)
                throw new Exception("[值标记]在文本中找不到指定的开始标记或结束标记");
            // Each MarkEnd is replaced by a sentinel and split on, so the end markers disappear
            // and empty pieces are dropped. Example: 'a=1;b=2;' with MarkEnd ';' gives 'a=1' and
            // 'b=2'.
            string[] splitArr = AnalyticalContent.Replace(MarkEnd, "@@##%").Split(new string[] { "@@##%" }, StringSplitOptions.RemoveEmptyEntries);
            List<string> lstScore = new List<string>();
            #endregion

            #region 截取指定的标签的值
            // Only pieces that contain MarkStart become candidates, so SEQ counts start markers
            // that are followed by an end marker, not raw pieces; any text before the marker in a
            // piece is discarded.
            for (int i = 0; i < splitArr.Count(); i++)
            {
                string strScore = splitArr[i].ToString().Trim().Replace("\t", "");
                int StartIdx = strScore.IndexOf(MarkStart, StringComparison.OrdinalIgnoreCase);
                if (StartIdx > -1)
                {
                    //取MarkStart开始后字符
                    strScore = strScore.Substring(StartIdx, strScore.Length - StartIdx);
                    // Replace removes every occurrence of the start marker in the piece, not only
                    // the leading one.
                    strScore = strScore.Replace(MarkStart, null);//去开始标记

                    StringBuilder strFormat = new StringBuilder(strScore);
                    // Formatting runs before comment stripping; each call advances WhileNum and
                    // may add entries to the shared dictionaries.
                    strScore = StrFormatting(strFormat);

                    // With true, the lines that survive are concatenated without line breaks, so a
                    // multi-line value comes out as one line.
                    HandleNotes(ref strScore, true);
                    lstScore.Add(strScore);
                }
            }
            // With candidates ['1','2'], SEQ 3 throws here while SEQ 2 selects '2'.
            if ((SEQ > lstScore.Count()))
                throw new Exception("[试题编号]定义的答案编号不在解析后范围之内...");
            if (lstScore != null && lstScore.Count() > 0)
            {
                #region SEQ--;
                // The pre-decrement leaves SEQ holding the 0-based index for the lines that
                // follow.
                AnalysisScore.Append(lstScore[--SEQ]);

                AnalysisScore.Append(AnalysisScore);
                AnalysisScore.Remove(0, lstScore[SEQ].Length);
                #endregion
            }
            #endregion
            // The chosen value is handed to HandleFormat together with the dictionaries that
            // StrFormatting filled.
            return HandleFormat.RecoveryJavaAndCAndCPlusStringFormat(AnalysisScore.ToString(), DicDoubleMark, DicSingleMark);
        }//AnalyticalPrograming

        #region 按指定目录解析
        /// <summary>
        /// Moves to just past the SEQ-th occurrence of MarkStart, keeps the text up to the next
        /// occurrence, removes comments while keeping line breaks, and returns the first non-empty
        /// line after format recovery.
        /// </summary>
        private string GetNoMarkEndAnalyticalPrograming(string AnalyticalContent, string MarkStart, int SEQ)
        {
            StringBuilder AnalysisScore = new StringBuilder(string.Empty);
            List<string> lstScore = new List<string>();
            int MarkIndex = 0;
            #region 判断标记及截取
            if (AnalyticalContent.IndexOf(MarkStart, StringComparison.OrdinalIgnoreCase) <= -1)
                throw new Exception("[开始标记]开始标记：‘" + MarkStart + "’在解析文档中没有找到...");

            // When fewer than SEQ occurrences exist, MarkIndex stays just past the last one found
            // instead of throwing. Example: 'X:=a X:=b' with 'X:=' and SEQ 3 gives 3, then 8, then
            // stays at 8.
            for (int Index = 0; Index < SEQ; Index++)
            {
                if (AnalyticalContent.IndexOf(MarkStart, MarkIndex, StringComparison.OrdinalIgnoreCase) > -1)
                {
                    MarkIndex = AnalyticalContent.IndexOf(MarkStart, MarkIndex, StringComparison.OrdinalIgnoreCase);
                    MarkIndex = MarkIndex + MarkStart.Length;
                }
            }
            string strScore = AnalyticalContent.Substring(MarkIndex, AnalyticalContent.Length - MarkIndex - 1);
            // Splitting on later start markers leaves only the text before the next marker in
            // splitArr[0].
            string[] splitArr = strScore.Replace(MarkStart, "@@##%").Split(new string[] { "@@##%" }, StringSplitOptions.RemoveEmptyEntries);

            #region  获取按要求解析的值
            // When nothing follows the marker the split gives no pieces and the method falls
            // through to return an empty string.
            if (splitArr != null && splitArr.Count() > 0)
            {
                strScore = splitArr[0];
                strScore = StrFormatting(new StringBuilder(strScore));

                // False keeps CRLF between the kept lines so that only the first line can be taken
                // next.
                HandleNotes(ref strScore, false);
                #region  按行取值(按要求有标记标签|按要求在没标签标签)
                string[] lines = (strScore).Trim().Replace("\r\n", "@#@##").Split(new string[] { "@#@##" }, StringSplitOptions.RemoveEmptyEntries);
                // Returns on the first non-empty line, so a multi-line value yields only its first
                // line.
                foreach (string s in lines)
                {
                    string with3 = s;
                    if (!string.IsNullOrEmpty(with3))
                    {
                        AnalysisScore.Append(with3);
                        return HandleFormat.RecoveryJavaAndCAndCPlusStringFormat(AnalysisScore.ToString(), DicDoubleMark, DicSingleMark);
                    }
                }
                #endregion
            }
            #endregion
            #endregion
            // Reached when nothing follows the marker or comment removal left no line.
            return string.Empty;
        } //GetNoMarkEndAnalyticalPrograming
        #endregion

        #region 生成双精度值
        /// <summary>
        /// Only reads the builder; the trimmed text goes to HandleFormat with both dictionaries by
        /// reference and the freshly incremented counter.
        /// </summary>
        private string StrFormatting(StringBuilder strScore)
        {
            string StrResultValue = string.Empty;

            string ResultValue = strScore.ToString().Trim();
            WhileNum++;
            ///存了两个值[双精度存在DicDoubleMark字典,单精度存在DicSingleMark]
            return HandleFormat.HandleStringFormat(ResultValue, ref DicDoubleMark, ref DicSingleMark, WhileNum);
        }// StrFormatting()
       
        #endregion
      #endregion

      #region 备注处理
        /// <summary>
        /// 处理备注
        /// </summary>
        /// <param name="Content">要处理的字符串</param>
        /// <param name="IsHasMark">标记是否有值</param>
        private void HandleNotes(ref string Content, bool IsHasMark)
        {
            StringBuilder Sb = new StringBuilder("");
            string lines = "";
            // 1 means a block comment opened on an earlier line and has not closed yet, so lines
            // with no marker are blanked.
            int noteFlag = 0;//备注标记
            #region  按行取值(按要求有标记标签|按要求在没标签标签)
            // Only CRLF separates lines; text that uses bare LF is handled as a single line.
            string[] docLines = (Content).Trim().Replace("\r\n", "@#@##").Split(new string[] { "@#@##" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string s in docLines)
            {
                lines = s;
                if (!string.IsNullOrWhiteSpace(lines))
                {
                    string strNote = "";
                    if (lines.Contains("/*") && !lines.Contains("*/"))//开始一半
                    {
                        noteFlag = 1;
                        int NoteIndex = lines.IndexOf("/*");
                        strNote = lines.Substring(NoteIndex, lines.Length - NoteIndex);
                    }
                    else if (!lines.Contains("/*") && lines.Contains("*/"))//结束一半
                    {
                        noteFlag = 0;
                        int NoteIndex = lines.IndexOf("*/");
                        strNote = lines.Substring(0, NoteIndex + "*/".Length);
                    }
                    else if (lines.Contains("/*") && lines.Contains("*/"))//包含完整的备注
                    {
                        int NoteIndexStart = lines.IndexOf("/*");
                        int NoteIndexEnd = lines.IndexOf("*/");
                        strNote = lines.Substring(NoteIndexStart, NoteIndexEnd - NoteIndexStart + "*/".Length);
                    }
                    else if (lines.Contains("<!--") && !lines.Contains("-->"))//开始一半
                    {
                        noteFlag = 1;
                        int NoteIndex = lines.IndexOf("<!--");
                        strNote = lines.Substring(NoteIndex, lines.Length - NoteIndex);
                    }
                    else if (!lines.Contains("<!--") && lines.Contains("-->"))//结束一半
                    {
                        noteFlag = 0;
                        int NoteIndex = lines.IndexOf("-->");
                        strNote = lines.Substring(0, NoteIndex + "-->".Length);
                    }
                    else if (lines.Contains("<!--") && lines.Contains("-->"))//包含完整的备注
                    {
                        int NoteIndexStart = lines.IndexOf("<!--");
                        int NoteIndexEnd = lines.IndexOf("-->");
                        strNote = lines.Substring(NoteIndexStart, NoteIndexEnd - NoteIndexStart + "-->".Length);
                    }
                    else if (noteFlag == 1)
                    {
                        lines = "";
                    }

                    if (strNote != "")
                    {
                        lines = lines.Replace(strNote, null);
                    }

                    // Any '//' left after block removal cuts the rest of the line. Example: 'x =
                    // 1; // set' becomes 'x = 1; '.
                    if (lines.Contains("//"))//C++备注
                    {
                        int NoteIndex = lines.IndexOf("//");
                        strNote = lines.Substring(NoteIndex, lines.Length - NoteIndex);
                    }

                    if (strNote != "")
                    {
                        lines = lines.Replace(strNote, null);
                    }

                    // With a marker, lines are joined with no separator; without one, each kept
                    // line ends with CRLF and lines made only of '*' and whitespace are dropped.
                    if (!string.IsNullOrEmpty(lines))
                    {
                        if (IsHasMark)
                        {
                            Sb.Append(lines);
                        }
                        else
                        {
                            if (!string.IsNullOrWhiteSpace(lines.Replace("*", "")))
                                Sb.Append(lines).Append("\r\n");
                        }
                    }
                }
            }
            #endregion
            // The ref argument is replaced by the rebuilt text, which is empty when every line was
            // a comment.
            Content = Sb.ToString();
        } //HandleNotes
      #endregion

      #region VB解析
        /// <summary>
        /// Removes VB comments from the whole text, splits on MarkEnd and takes the SEQ-th piece
        /// containing MarkStart, starting on the line after the marker. ParaFlag, FlagSeq and
        /// ParaRow can narrow that block to one statement and one row. Missing markers and failures
        /// inside the main block return a 'not written' message instead of throwing.
        /// </summary>
        public string VBAnalyticalPrograming(string AnalyticalContent, string MarkStart, string ParaFlag, int FlagSeq, int ParaRow, string MarkEnd, int SEQ)
        {
            StringBuilder AnalysisScore = new StringBuilder(string.Empty);
            #region 参数校验
            if (string.IsNullOrEmpty(AnalyticalContent))
                throw new Exception("[文件内容]文件内容不能为空。");

            if (SEQ < 1)
                throw new Exception("[试题编号]定义的参数序号必须大于等于1");

            AnalyticalContent = (AnalyticalContent).Trim();
            MarkEnd = MarkEnd.Trim().Trim();
            MarkStart = MarkStart.Trim().Trim();
            ParaFlag = ParaFlag.Trim().Trim();

            if (string.IsNullOrEmpty(MarkStart))
                throw new Exception("[值标记]定义的值的开始标记或结束标记不能为空");
            #endregion

            #region 去掉注解

            // Comments go before any marker search, so markers inside comments are ignored; false
            // keeps the CRLF line breaks the row-based steps rely on.
            VBHandleNotes(ref AnalyticalContent, false);
            #endregion

            #region 判断标记及截取
            // With no end marker, a non-empty ParaFlag is used as the start marker in place of
            // MarkStart.
            if (string.IsNullOrEmpty(MarkEnd))
                if (string.IsNullOrEmpty(ParaFlag))
                    return GetNoMarkEndAnalyticalPrograming(AnalyticalContent, MarkStart, SEQ);
                else
                    return GetNoMarkEndAnalyticalPrograming(AnalyticalContent, ParaFlag, SEQ);

            // A missing marker returns a message here, whereas AnalyticalPrograming throws.
            if (AnalyticalContent.IndexOf(MarkEnd, StringComparison.OrdinalIgnoreCase) <= -1
                || AnalyticalContent.IndexOf(MarkStart, StringComparison.OrdinalIgnoreCase) <= -1)
                return "未编写\"" + MarkStart + "..." + MarkEnd + "\"代码";

            // Keeps the flag as the caller gave it for the error message, because ParaFlag is
            // escaped and replaced below.
            string strParaFlag;
            strParaFlag = ParaFlag;
            // Every exception raised inside, including the explicit range checks, ends in the
            // catch and becomes the 'not written' message.
            try
            {
                string[] splitArr = AnalyticalContent.Replace(MarkEnd, "@@##%").Split(new string[] { "@@##%" }, StringSplitOptions.RemoveEmptyEntries);
                List<string> lstScore = new List<string>();
                #endregion

                #region 截取指定的标签的值
                for (int i = 0; i < splitArr.Count(); i++)
                {
                    string strScore = splitArr[i].ToString().Trim().Replace("\t", "");
                    int StartIdx = strScore.IndexOf(MarkStart, StringComparison.OrdinalIgnoreCase);
                    if (StartIdx > -1)
                    {
                        //取MarkStart开始后字符
                        strScore = "~" + strScore.Substring(StartIdx, strScore.Length - StartIdx);
                        // Keeping the text from the first CRLF onward drops the whole line that
                        // holds MarkStart, including the added '~'; a piece without CRLF makes
                        // Substring throw, which the catch turns into the message.
                        strScore = (strScore.Substring(strScore.IndexOf("\r\n"))).Replace(MarkStart, null);//去开始标记

                        StringBuilder strFormat = new StringBuilder(strScore);

                        // With no ParaFlag the lines are trimmed and joined by spaces into one
                        // line; with a flag CRLF is kept so ParaRow can pick a line.
                        VBHandleNotes(ref strScore, string.IsNullOrEmpty(ParaFlag));
                        lstScore.Add(strScore);
                    }
                }
                if ((SEQ > lstScore.Count()))
                    throw new Exception("[试题编号]定义的答案编号不在解析后范围之内...");
                if (lstScore != null && lstScore.Count() > 0)
                {
                    #region SEQ--;
                    SEQ--;

                    if (!string.IsNullOrEmpty(ParaFlag))
                    {
                        if (ParaFlag != "|")
                        {
                            // Regex metacharacters in the flag are prefixed with a backslash so
                            // they match literally; the full-width '（' is also in the list.
                            string[] strSpecial = new string[] { "（", "*", "+", "?", "|", "{", "[", "(", ")", "^", "$", ".", "#", "=" };

                            for (int i = 0; i < strSpecial.Length; i++)
                            {
                                ParaFlag = ParaFlag.Replace(strSpecial[i], "\\" + strSpecial[i]);
                            }

                            #region 按中间的空格替换成多个空格
                            // Each space in the flag becomes '([ ]*)', so any run of spaces, or
                            // none, matches; for example 'Case 1' matches 'Case   1' and 'Case1'.
                            // Every match becomes '@@##$#', since '$$' in a replacement pattern
                            // stands for one '$'.
                            lstScore[SEQ] = Regex.Replace(lstScore[SEQ], ParaFlag.Replace(" ", "([ ]*)"), "@@##$$#", RegexOptions.IgnoreCase);
                            ParaFlag = "@@##$#";
                            #endregion
                        }
                        int ParaFlagIndexSEQ = lstScore[SEQ].IndexOf(ParaFlag, StringComparison.OrdinalIgnoreCase);
                        // With '|' and a non-zero ParaRow the split goes ahead even when no '|'
                        // occurs in the text.
                        if ((ParaFlagIndexSEQ != -1) || (ParaRow != 0 && ParaFlag == "|"))
                        {
                            //按任意标记值
                            string strValues = "~|" + lstScore[SEQ];
                            string[] strPara = strValues.Split(new string[] { ParaFlag }, StringSplitOptions.RemoveEmptyEntries);
                            // FlagSeq chooses the segment, with 0 and 1 both giving index 1, the
                            // text after the first flag; fewer than FlagSeq+1 segments throws into
                            // the catch.
                            if (strPara.Count() < FlagSeq + 1)
                                throw new Exception("[试题子编号]定义的答案编号不在解析后范围之内...");
                            // The '~' prefix keeps the rest of the flag's own line as element 0
                            // even when it is empty, so row numbers count from the line after the
                            // flag.
                            string[] ParaRowValues = ("~" + strPara[FlagSeq == 0 ? 1 : FlagSeq]).Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                            //根据要求解析出来的字符串的第ParaRow行 如果该标签是以|分隔的且没有指定行命名的情况是没有办法按指定的试题编号截取的，强制顺序0-1
                            ParaRow = ParaRow == 0 ? 1 + (ParaFlag == "|" ? -1 : 0) : ParaRow + (ParaFlag == "|" ? -1 : 0);
                            lstScore[SEQ] = ParaRowValues.Count() > 0 ? ParaRowValues[ParaRow] : "";

                            if (ParaFlag == "|")//特殊处理
                            {
                                // For '|' the chosen row can still carry the added '~', so it is
                                // trimmed off.
                                lstScore[SEQ] = lstScore[SEQ].Trim('~');
                            }
                        }
                    }
                    AnalysisScore.Append(lstScore[SEQ].Trim());

                    #endregion
                }
                #endregion
            }
            catch
            {
                // Row details appear in the message only when ParaRow is above 1, and the '|'
                // message shows ParaRow+1.
                if (ParaFlag == "|")
                    return "未编写\"" + MarkStart + "..." + MarkEnd + "\"" + (ParaRow > 1 ? "下第" + (ParaRow + 1) + "行" : "") + "代码";
                else
                    return "未编写\"" + MarkStart + "..." + MarkEnd + "\"中'" + strParaFlag + "'语句" + (ParaRow > 1 ? "下第" + ParaRow + "行" : "") + "代码";
            }
            // This path never calls StrFormatting, so the dictionaries hold only what earlier
            // C-style extractions on this instance added.
            return HandleFormat.RecoveryJavaAndCAndCPlusStringFormat(AnalysisScore.ToString(), DicDoubleMark, DicSingleMark);
        } //VBAnalyticalPrograming
      #endregion

      #region 处理VB注释
        /// <summary>
        /// 处理VB注释
        /// </summary>
        /// <param name="Content">要处理的字符串</param>
        /// <param name="IsHasMark">标记是否有值</param>
        private void VBHandleNotes(ref string Content, bool IsHasMark)
        {
            StringBuilder Sb = new StringBuilder("");
            string lines = "";

            #region  按行取值(按要求有标记标签|按要求在没标签标签)
            string[] docLines = (Content).Trim().Replace("\r\n", "@#@##").Split(new string[] { "@#@##" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string s in docLines)
            {
                lines = s;
                if (!string.IsNullOrWhiteSpace(lines))
                {
                    string strNote = "";
                    // The first non-space character is tested, so an indented comment line is
                    // removed in full.
                    if (lines.Contains("'") && lines.Replace(" ", "")[0] == '\'')//完整的注释的注释
                    {
                        strNote = lines;
                    }
                    else if (lines.ToUpper().Replace("  ", " ").Contains(": REM "))
                    {
                        int NoteIndex = lines.ToUpper().Replace("  ", " ").IndexOf(": REM ");
                        strNote = lines.Replace("  ", " ").Substring(NoteIndex);
                    }
                    else if (lines.Contains(" '"))
                    {
                        int j = 0;
                        // Splits at each space-apostrophe; when the code before the first one has
                        // zero or an even number of double quotes, everything from that separator
                        // on is the comment. Example: 'x = 1 \'note' leaves 'x = 1'.
                        string[] Ls = lines.Replace(" '", "@#@##").Split(new string[] { "@#@##" }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string a in Ls)
                        {
                            if (!string.IsNullOrEmpty(a) && (NumOfCharCount(a, "\"") == 0 || NumOfCharCount(a, "\"") % 2 == 0))//页面上显示了中文引号""可能存在""双"引号情况
                            {
                                strNote = (j == 0 ? lines.Substring(a.Length) : lines.Substring(j - " '".Length));
                                break;
                            }
                            j = j + " '".Length + a.Length;
                        }
                    }
                    if (strNote != "")
                    {
                        // Replace removes every copy of the comment text on the line.
                        lines = lines.Replace(strNote, null);
                    }

                    if (!string.IsNullOrEmpty(lines))
                    {
                        // With a marker, lines are trimmed and joined by single spaces into one
                        // line; without one, CRLF is restored after every kept line.
                        if (IsHasMark)
                        {
                            Sb.Append(lines.Trim() + " ");
                        }
                        else
                        {
                            Sb.Append(lines + "\r\n");
                        }
                    }
                }
            }
            #endregion
            Content = Sb.ToString();
        }//VBHandleNotes

        /// <summary>
        /// 判断字符串里存在几个某字符号
        /// </summary>
        /// <param name="content"></param>
        /// <param name="Character"></param>
        /// <returns></returns>
        public int NumOfCharCount(string content,string Character)
        {
            int j = 0;
            int i = 0;
            while ((i = content.IndexOf(Character, i, StringComparison.OrdinalIgnoreCase)) != -1)
            {
                j++;
                i = i + Character.Length;
            }
            return j;
        }//NumOfCharCount

      #endregion

      #region 截图对象方法定义等
        /// <summary>
        /// Returns "True" when the name occurs, ignoring case and after comment removal, and is
        /// followed by the end of the text or by whitespace. When another character follows, as
        /// with 'Text1' inside 'Text10', the search repeats on the text after that occurrence;
        /// "False" means no match was left.
        /// </summary>
        public string IsExistsControl(string AnalyticalContent, string CtrlName)
        {
            VBHandleNotes(ref AnalyticalContent, false);

            if (AnalyticalContent.IndexOf(CtrlName, StringComparison.OrdinalIgnoreCase) != -1)
            {
                int CtlFlagIndex = AnalyticalContent.IndexOf(CtrlName, StringComparison.OrdinalIgnoreCase) + CtrlName.Length;//获得控件起始位置及控件名称长度
                if (AnalyticalContent.Length <= CtlFlagIndex)
                    return "True";
                if (AnalyticalContent.Substring(CtlFlagIndex, 1).Trim() == "" || AnalyticalContent.Substring(CtlFlagIndex, 1).Trim() == "\n")
                    return "True";

                //该控件的名称存在但为查找控件的名称中包含的控件名称
                return IsExistsControl(AnalyticalContent.Substring(CtlFlagIndex), CtrlName);
            }
            return "False";
        } //IsExistsControl

        /// <summary>
        /// Counts occurrences of the name that are directly followed by CRLF, after comment removal
        /// with both strings upper-cased and stripped of spaces, so 'Begin VB.Label Label1' is
        /// searched as 'BEGINVB.LABELLABEL1'. The result comes back as a string.
        /// </summary>
        public string CtlDefCount(string AnalyticalContent, string CtrlName)
        {
            VBHandleNotes(ref AnalyticalContent, false);

            AnalyticalContent = AnalyticalContent.ToUpper().Replace(" ", "");
            CtrlName = CtrlName.ToUpper().Replace(" ", "");

            int ItemCount = 0;
            while (AnalyticalContent.IndexOf(CtrlName + "\r\n") != -1)
            {
                ItemCount++;
                AnalyticalContent = AnalyticalContent.Substring(AnalyticalContent.IndexOf(CtrlName + "\r\n") + CtrlName.Length);
            }
            return ItemCount.ToString();
        }//CtlDefCount

        /// <summary>
        /// Checks the control and the optional parent first, then gathers every value of AttrName
        /// found in the control's section and joins them with spaces.
        /// </summary>
        public string GetCtlAttr(string AnalyticalContent, string CtrlName, string AttrName, string Tag, string ParentCtl)
        {
            #region 判断是否存在指定的控件名称
            if (IsExistsControl(AnalyticalContent, CtrlName) != "True")
                return "未定义控件" + CtrlName.Replace("  ", " ").Replace("Begin VB.", "").Trim();

            if (!string.IsNullOrEmpty(ParentCtl.Trim()) && IsExistsControl(AnalyticalContent, ParentCtl) != "True")
                return "未定义父控件" + ParentCtl.Replace("  ", " ").Replace("Begin VB.", "").Trim();

            if (!string.IsNullOrEmpty(ParentCtl.Trim()) && IsCtl1IncludeCtl2(AnalyticalContent, ParentCtl, CtrlName) != "True")
                return "在" + ParentCtl.Replace("  ", " ").Replace("Begin VB.", "").Trim() + "中未定义控件" + CtrlName.Replace("  ", " ").Replace("Begin VB.", "").Trim();

            #endregion

            VBHandleNotes(ref AnalyticalContent, false);

            string CtlAttrValue = "";
            if (AnalyticalContent.IndexOf(CtrlName, StringComparison.OrdinalIgnoreCase) != -1)
            {
                int AttrStart = AnalyticalContent.IndexOf(CtrlName, StringComparison.OrdinalIgnoreCase);//获得控件起始位置
                // The section runs from the first occurrence of the name to its last occurrence
                // followed by a space and CRLF; when that form is absent AttrEnd is -1 and
                // Substring throws.
                int AttrEnd = AnalyticalContent.LastIndexOf(CtrlName + " \r\n", StringComparison.OrdinalIgnoreCase);//控件名称后有空格及回车字符

                string CtlAnalyticalContent = AnalyticalContent.Substring(AttrStart, AttrEnd - AttrStart); //存在控件名称换行的情况的处理[空格]
                string CtlAnalyticalContentChild = "";
                CtlAnalyticalContentChild = AnalyticalContent.Substring(AttrEnd);
                // The child part ends at the first 'End' plus CRLF after AttrEnd, and Substring
                // also throws when none follows.
                CtlAnalyticalContentChild = CtlAnalyticalContentChild.Substring(0, CtlAnalyticalContentChild.IndexOf("End\r\n", StringComparison.OrdinalIgnoreCase));
                string ContentAll = CtlAnalyticalContent + CtlAnalyticalContentChild;

                if (AttrName == " Text")////存在控件名称换行的情况的处理
                {
                    // For ' Text' the split pattern also takes a trailing space and CR, so it
                    // matches only the name at the end of a line.
                    CtrlName += " \r";
                }
                // Regex.Split treats the name as a pattern, so the '.' in a name such as
                // 'VB.TextBox' matches any character.
                string[] CtlAnalyticalContentArr = Regex.Split(ContentAll, CtrlName, RegexOptions.IgnoreCase);

                // Escape sequences '\n' and '\r' written in Tag become real line-break characters.
                Tag = Tag.Replace("\\n", "\n").Replace("\\r", "\r");//存在控件名称换行的情况的处理

                foreach (string s in CtlAnalyticalContentArr)
                {
                    string IsAttrStart = s;
                    // A segment counts when it contains AttrName and, if a Tag is given, also
                    // contains Tag once spaces, apostrophes and double quotes are removed.
                    if (!(IsAttrStart.IndexOf(AttrName, StringComparison.OrdinalIgnoreCase) == -1 || (!string.IsNullOrEmpty(Tag) && IsAttrStart.Replace(" ", "").Replace("'", "").Replace("\"", "").IndexOf(Tag, StringComparison.OrdinalIgnoreCase) == -1)))
                    {
                        string Attr = IsAttrStart.Substring(IsAttrStart.IndexOf(AttrName, StringComparison.OrdinalIgnoreCase));
                        string[] AttrArr = Attr.Split('\n');//查找指定控件中第一个属性[按回车分隔的第一个]值

                        #region 截取属性值前.当某一行中存在两个指定的属性时内,如:start="1636.86" FontItalic="0" "case:没有解析出正确的"值val_advanceClick
                        int attrIdx = 0;
                        // Removes every occurrence of the attribute name from the first line.
                        // Example: 'Caption = "OK"' becomes ' = "OK"', and the step below returns
                        // OK.
                        while ((attrIdx = AttrArr[0].IndexOf(AttrName, StringComparison.OrdinalIgnoreCase)) >= 0)
                        {
                            AttrArr[0] = AttrArr[0].Substring(0, attrIdx) + (AttrArr[0].Substring(attrIdx + AttrName.Length));

                        }
                        #endregion

                        // Removing '=' and trimming whitespace, including the CR left by the split
                        // on LF, then the quotes, gives the bare value, which is appended after a
                        // space.
                        CtlAttrValue = CtlAttrValue + " " + AttrArr[0].Replace("=", "").Trim().Trim('"');
                    }
                }
            }
            // An empty result is returned as "" for Caption, Text, Interval and Enabled; for other
            // attributes it becomes the not-set message.
            if ((CtlAttrValue == "" && (AttrName.IndexOf("Caption", StringComparison.OrdinalIgnoreCase) > -1 || AttrName.IndexOf("Text", StringComparison.OrdinalIgnoreCase) > -1 || AttrName.IndexOf("Interval", StringComparison.OrdinalIgnoreCase) > -1 || AttrName.IndexOf("Enabled", StringComparison.OrdinalIgnoreCase) > -1)) || (CtlAttrValue != ""))
                return CtlAttrValue.Trim(' ');
            return "未设置该属性";
        }//GetCtlAttr

        /// <summary>
        /// Both names must exist and, with spaces removed, the child line must come after the
        /// parent line. The text between them, cut at its last LF, has its 'Begin' and 'End'
        /// counted, and equal counts give "True" because every block opened after the parent closed
        /// before the child. Example: one 'Begin...Label1' with its 'End' between them gives 1 and
        /// 1.
        /// </summary>
        public string IsCtl1IncludeCtl2(string AnalyticalContent, string BeginFlag, string EndFlag)
        {
            string _AnalyticalContent = AnalyticalContent;//存储原始的
            string _BeginFlag = BeginFlag;//存储原始
            string _EndFlag = EndFlag;//存储原始

            VBHandleNotes(ref AnalyticalContent, false);


            if (IsExistsControl(AnalyticalContent, BeginFlag) != "True")
                return "未定义控件" + BeginFlag.Replace("  ", " ").Replace("Begin VB.", "").Trim();

            if (!string.IsNullOrEmpty(EndFlag.Trim()) && IsExistsControl(AnalyticalContent, EndFlag) != "True")
                return "未定义控件" + EndFlag.Replace("  ", " ").Replace("Begin VB.", "").Trim();

            AnalyticalContent = AnalyticalContent.Replace(" ", "");
            BeginFlag = BeginFlag.Replace(" ", "") + "\r\n";
            EndFlag = EndFlag.Replace(" ", "") + "\r\n";

            int CtlStartIndex = AnalyticalContent.IndexOf(BeginFlag, StringComparison.OrdinalIgnoreCase);
            int CtlEndIndex = AnalyticalContent.IndexOf(EndFlag, StringComparison.OrdinalIgnoreCase);

            // A child found at or before the parent's position gives "False".
            if (CtlStartIndex >= CtlEndIndex)
                return "False";

            CtlStartIndex += BeginFlag.Length;

            string strAnalyticalContent;
            strAnalyticalContent = AnalyticalContent.Substring(CtlStartIndex, CtlEndIndex - CtlStartIndex);
            // Cutting at the last LF drops the part of the child's own line that comes before the
            // matched name.
            if (strAnalyticalContent.LastIndexOf("\n") != -1)
            {
                strAnalyticalContent = strAnalyticalContent.Substring(0, strAnalyticalContent.LastIndexOf("\n"));
            }

            int iBeginNum = 0, iEndNum = 0;
            int xx1 = 0;
            int xx2 = 0;
            while (strAnalyticalContent.IndexOf("Begin", xx1) != -1)
            {
                xx1 = strAnalyticalContent.IndexOf("Begin", xx1);
                iBeginNum++;
                xx1 = xx1 + "Begin".Length;
            }

            while (strAnalyticalContent.IndexOf("End", xx2) != -1)
            {
                xx2 = strAnalyticalContent.IndexOf("End", xx2);
                iEndNum++;
                xx2 = xx2 + "End".Length;
            }

            if (iBeginNum - iEndNum == 0)
            {
                return "True";
            }

            return "False";
        }//IsCtl1IncludeCtl2

        //Parent should include children
        public string IsCtl1IncludeCtl2Ofposition(string AnalyticalContent, string ParentCtl, string SonCtl)
        {
            string result = "False";

            try
            {
                int ParentHeigh = System.Convert.ToInt32(GetCtlAttr(AnalyticalContent, ParentCtl, "Height", "", ""));
                int ParentTop = System.Convert.ToInt32(GetCtlAttr(AnalyticalContent, ParentCtl, "Top", "", ""));
                int SonHeigh = System.Convert.ToInt32(GetCtlAttr(AnalyticalContent, SonCtl, "Height", "", ""));
                int SonTop = System.Convert.ToInt32(GetCtlAttr(AnalyticalContent, SonCtl, "Top", "", ""));
                int ParentWidth = System.Convert.ToInt32(GetCtlAttr(AnalyticalContent, ParentCtl, "Width", "", ""));
                int ParentLeft = System.Convert.ToInt32(GetCtlAttr(AnalyticalContent, ParentCtl, "Left", "", ""));
                int SonWidth = System.Convert.ToInt32(GetCtlAttr(AnalyticalContent, SonCtl, "Width", "", ""));
                int SonLeft = System.Convert.ToInt32(GetCtlAttr(AnalyticalContent, SonCtl, "Left", "", ""));


                if (SonTop > ParentTop && (SonTop + SonHeigh) < (ParentTop + ParentHeigh) && SonLeft > ParentLeft && (SonLeft + SonWidth) < (ParentLeft + ParentWidth))
                {
                    result = "True";
                }
            }
            catch
            {
            }

            return result;
        }//IsCtl1IncludeCtl2Ofposition

        public string FindText(string AnalyticalContent, string Text, int Seq)
        {
            string _AnalyticalContent = AnalyticalContent;

            string[] strLineArr;
            strLineArr = _AnalyticalContent.Split('\n');

            string strLine = "";
            // Seq 0 takes the whole text; otherwise the Seq-th LF-separated piece, counted from 1.
            // A Seq at or above the piece count returns a message instead: for 'a\nb\nc' Seq 2
            // gives 'b' and Seq 3 gives '3行不存在'.
            strLine = Seq == 0 ? AnalyticalContent : Seq >= strLineArr.Count() ? Seq + "行不存在" : strLineArr[Seq - 1];

            if (!string.IsNullOrEmpty(Text))
            {
                // With Text, containment is tested ordinally after removing spaces from both
                // strings and returned as "True" or "False".
                return (strLine.Replace(" ", "").Contains(Text.Replace(" ", ""))).ToString();
            }

            // Without Text, the chosen text is returned with spaces, CR, LF and NUL removed.
            return (strLine.Replace(" ", "").Replace("\r", "").Replace("\n", "").Replace("\0", ""));
        }//FindText

        /// <summary>
        /// Searches only the text before the first occurrence of Ctl, repeatedly deleting the last
        /// complete 'BEGIN VB. ... END' block so that closed siblings drop out, which leaves the
        /// last unclosed 'Begin VB.' as the enclosing control.
        /// </summary>
        public string GetParentCtl(string AnalyticalContent, string Ctl)
        {
            string _AnalyticalContent = AnalyticalContent;

            int CtlStartIndex = _AnalyticalContent.IndexOf(Ctl, StringComparison.OrdinalIgnoreCase);

            if (CtlStartIndex == -1)
                return "未定义控件" + Ctl.Replace("  ", " ").Replace("Begin VB.", "").Trim();

            _AnalyticalContent = _AnalyticalContent.Substring(0, CtlStartIndex);

            int CtlBeginIndex = -1;
            int CtlEndIndex = -1;
            int iLoop = 0;
            do
            {
                if (CtlBeginIndex != -1 && CtlEndIndex != -1)
                {
                    // From the second pass on, cuts from the last 'BEGIN VB.' through the next
                    // 'END' plus CRLF.
                    _AnalyticalContent = _AnalyticalContent.Remove(CtlBeginIndex, _AnalyticalContent.Substring(CtlBeginIndex).IndexOf("END\r\n", StringComparison.OrdinalIgnoreCase) + "END\r\n".Length);
                }
                CtlBeginIndex = _AnalyticalContent.LastIndexOf("BEGIN VB.", StringComparison.OrdinalIgnoreCase);
                CtlEndIndex = _AnalyticalContent.LastIndexOf("END\r\n", StringComparison.OrdinalIgnoreCase);
                iLoop++;
            } while (iLoop != 10 && CtlBeginIndex < CtlEndIndex);

            if (CtlBeginIndex != -1)
            {
                // The first line of what remains names the parent: 'Begin VB.Frame Frame1' gives
                // 'Frame Frame1'; the removal of 'Begin VB.' is case-sensitive.
                _AnalyticalContent = _AnalyticalContent.Substring(CtlBeginIndex).Replace("Begin VB.", "");
                return (_AnalyticalContent.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries)[0]).Trim();
            }
            // Reached when no 'Begin VB.' comes before Ctl.
            return "未找到父控件";
        }//GetParentCtl
        /// <summary>
        /// Returns "True" or "False"; for example 'Dim  a' and 'dim a' both become 'DIMA' and
        /// match. Both branches run the same comparison.
        /// </summary>
        public string FileCompare(string AnalyticalContent, string ComparefileContent, string MatchType)
        {
            // Spaces are ignored, and both texts are upper-cased, so case is ignored too.
            AnalyticalContent = AnalyticalContent.ToUpper().Replace(" ", "");
            ComparefileContent = ComparefileContent.Replace(" ", "");

            if (MatchType != null && MatchType.Equals("97"))
            { 
                return (AnalyticalContent.Equals(ComparefileContent.ToUpper()).ToString());
            }
            return (AnalyticalContent.Equals(ComparefileContent.ToUpper()).ToString());
        }
       #endregion
    }
}
