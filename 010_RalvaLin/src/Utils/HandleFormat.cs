/*
 * Normalizes a line of source text by swapping quoted literals for placeholder keys, collapsing
 * runs of spaces to one, and dropping the space beside operators and brackets. HandleStringFormat
 * masks double-quoted and then single-quoted spans, and HandleVBStringFormat masks only
 * double-quoted ones. Each records key and original text in dictionaries the caller supplies.
 * Those dictionaries must then go to the matching Recovery method, which puts the literals back
 * and trims the result. GetWriteCollection supplies the space-and-symbol patterns that both
 * formatters strip.
 */
using System;
using System.Collections.Generic;

namespace RalvaLin.Utils
{
    static class HandleFormat
    {
        /// <summary>
        /// Keys are built as the header, then Seq, "_" and the running index, so Seq 1 with index
        /// 12 and Seq 11 with index 2 give different keys.
        /// </summary>
        public static string HandleStringFormat(string Content, ref Dictionary<string, string> DicDoubleMark, ref Dictionary<string, string> DicSingleMark, int Seq)
        {
            #region 代码格式化 4.2+
            string strContent = Content.Trim();

            #region 特殊处理 双引号
            //保留 语句中的 双引号内的 = ,语句中 的东东

            bool isGoOn = true;
            int nBeginPoint = 0;
            int nEndPoint = 0;
            string doubleQuoteHeader = "@#&%!";
            int index = 1;

            while (isGoOn)
            {
                if (strContent.IndexOf("\"", nBeginPoint) > -1)
                {
                    nBeginPoint = strContent.IndexOf("\"", nBeginPoint);
                    nEndPoint = strContent.IndexOf("\"", nBeginPoint + 1);

                    // The search starts past the opening quote, so a found index is at least 1 and
                    // this case is only an unclosed quote. The rest of the line from that quote is
                    // stored as one literal, and index is not advanced.
                    if (nEndPoint <= 0)
                    {
                        string doubleValue = strContent.Substring(nBeginPoint);
                        string doubleKey = doubleQuoteHeader + Seq + "_" + index + doubleQuoteHeader;

                        // Add throws if the key is already present, so a Seq must not be reused on
                        // a dictionary that still holds entries from an earlier call with that
                        // Seq.
                        DicDoubleMark.Add(doubleKey, doubleValue);

                        break; //break out of the while loop.
                    }
                    else
                    {
                        string doubleValue = strContent.Substring(nBeginPoint, nEndPoint - nBeginPoint + 1);
                        string doubleKey = doubleQuoteHeader + Seq + "_" + index + doubleQuoteHeader;

                        DicDoubleMark.Add(doubleKey, doubleValue);

                        index++;
                        nBeginPoint = nEndPoint + 1;
                        isGoOn = true;
                    }
                }
                else
                {
                    isGoOn = false;
                }
            }

            // Each stored literal is replaced everywhere it occurs, and every entry in the
            // dictionary is applied, including any from earlier calls. When two literals are
            // identical, both occurrences end up under one key and the other key never appears in
            // the text.
            foreach (KeyValuePair<string, string> dm in DicDoubleMark)
            {
                strContent = strContent.Replace(dm.Value, dm.Key);
            }

            #endregion

            #region 特殊处理 单引号
            // This pass scans text whose double-quoted literals are already keys, so an apostrophe
            // inside a double-quoted string is not taken as a delimiter. index keeps counting on
            // from the double-quote pass.
            isGoOn = true;
            nBeginPoint = 0;
            nEndPoint = 0;
            // A different marker keeps single-quote keys apart from double-quote keys that have
            // the same Seq and index.
            doubleQuoteHeader = "!%$@#";
            while (isGoOn)
            {
                if (strContent.IndexOf("'", nBeginPoint) > -1)
                {
                    nBeginPoint = strContent.IndexOf("'", nBeginPoint);
                    nEndPoint = strContent.IndexOf("'", nBeginPoint + 1);
                    // Unlike the double-quote pass, an unclosed single quote stays unmasked in the
                    // text and scanning stops.
                    if (nEndPoint > nBeginPoint)
                    {
                        string singleValue = strContent.Substring(nBeginPoint, nEndPoint - nBeginPoint + 1);
                        string singleKey = doubleQuoteHeader + Seq + "_" + index + doubleQuoteHeader;

                        DicSingleMark.Add(singleKey, singleValue);

                        index++;
                        nBeginPoint = nEndPoint + 1;
                        isGoOn = true;
                    }
                    else
                    {
                        isGoOn = false;
                    }
                }
                else
                {
                    isGoOn = false;
                }
            }

            foreach (KeyValuePair<string, string> dm in DicSingleMark)
            {
                strContent = strContent.Replace(dm.Value, dm.Key);
            }
            #endregion

            bool boolWhile = true;
            string strResult = string.Empty;
            string strLeft = string.Empty;

            while (boolWhile)
            {
                //把多个空格变成一个空格
                if (strContent.IndexOf("  ") > -1)
                {
                    // Keeps the text before the first double space and joins it with one space to
                    // the remainder stripped of spaces, so "a    b" becomes "a b". The loop
                    // repeats until no double space is left.
                    int nLeftIndex = strContent.IndexOf("  ");
                    strLeft = strContent.Substring(0, nLeftIndex);
                    strResult = strContent.Substring(nLeftIndex + 1).Trim(' ');
                    strContent = strLeft + " " + strResult;
                }
                else
                {
                    boolWhile = false;
                }
            }

            //移动 标签符号    
            foreach (KeyValuePair<string, string> dd in GetWriteCollection())
            {
                // Each pattern is a symbol with one space on one side, and replacing it with its
                // trimmed form drops that space, so "x = y" ends as "x=y". Literals are already
                // keys, so spaces inside them are untouched.
                string strLabel = dd.Value.ToString();
                string strLabelAssemb = dd.Value.ToString().Trim();

                strContent = strContent.Replace(strLabel, strLabelAssemb);
            }

            #endregion
            // The result still holds placeholder keys. Passing it with the same two dictionaries
            // to RecoveryJavaAndCAndCPlusStringFormat restores the literals.
            return strContent;
        }

        public static string RecoveryJavaAndCAndCPlusStringFormat(string HandleContent, Dictionary<string, string> DicDoubleMark, Dictionary<string, string> DicSingleMark)
        {
            #region 代码反格式化 4.2+
            string strRecovery = HandleContent;

            // Single-quote keys are restored first because a single-quoted span was captured after
            // double quotes were masked and may hold a double-quote key. For 'a"b"c', the
            // double-quote key reappears only after this pass, and the next loop then restores it.
            foreach (KeyValuePair<string, string> dm in DicSingleMark)
            {
                strRecovery = strRecovery.Replace(dm.Key, dm.Value);
            }

            DicSingleMark = new Dictionary<string, string>();

            foreach (KeyValuePair<string, string> dm in DicDoubleMark)
            {
                strRecovery = strRecovery.Replace(dm.Key, dm.Value);
            }

            DicDoubleMark = new Dictionary<string, string>();


            #endregion
            return strRecovery.Trim();
        }

        /// <summary>
        /// Follows the same steps as HandleStringFormat without the single-quote pass, with keys
        /// built from IndexWhile.
        /// </summary>
        public static string HandleVBStringFormat(string Content, ref Dictionary<string, string> DicDoubleMark, int IndexWhile)
        {
            #region VB代码格式化 4.2+
            #region 代码格式化 4.2
            string strContent = Content.Trim();

            #region 特殊处理 双引号
            bool isGoOn = true;
            int nBeginPoint = 0;
            int nEndPoint = 0;
            string doubleQuoteHeader = "@#&%!";
            int index = 1;

            while (isGoOn)
            {
                if (strContent.IndexOf("\"", nBeginPoint) > -1)
                {
                    nBeginPoint = strContent.IndexOf("\"", nBeginPoint);
                    nEndPoint = strContent.IndexOf("\"", nBeginPoint + 1);

                    // An unclosed quote ends the scan without storing anything, so its text stays
                    // in place and is open to the space changes below.
                    if (nEndPoint < 0)
                    {
                        break;
                    }

                    string doubleValue = strContent.Substring(nBeginPoint, nEndPoint - nBeginPoint + 1);
                    string doubleKey = doubleQuoteHeader + IndexWhile + "_" + index + doubleQuoteHeader;

                    DicDoubleMark.Add(doubleKey, doubleValue);

                    index++;
                    nBeginPoint = nEndPoint + 1;
                    isGoOn = true;
                }
                else
                {
                    isGoOn = false;
                }

            }

            foreach (KeyValuePair<string, string> dm in DicDoubleMark)
            {
                strContent = strContent.Replace(dm.Value, dm.Key);
            }

            #endregion

            bool boolWhile = true;
            string strResult = string.Empty;
            string strLeft = string.Empty;
            while (boolWhile)
            {
                //把多个空格变成一个空格
                if (strContent.IndexOf("  ") > -1)
                {
                    int nLeftIndex = strContent.IndexOf("  ");
                    strLeft = strContent.Substring(0, nLeftIndex);
                    // Trim() strips any whitespace, tabs included, from both ends of the
                    // remainder, whereas the other formatter strips only spaces.
                    strResult = strContent.Substring(nLeftIndex + 1).Trim();
                    strContent = strLeft + " " + strResult.Trim();
                }
                else
                {
                    boolWhile = false;
                }
            }

            //移动 标签符号    
            foreach (KeyValuePair<string, string> dd in GetWriteCollection())
            {
                string strLabel = dd.Value.ToString();
                string strLabelAssemb = dd.Value.ToString().Trim();
                strContent = strContent.Replace(strLabel, strLabelAssemb);
            }

            #endregion 代码格式化 4.2
            #endregion VB代码格式化 4.2+

            return strContent;
        }

        public static string RecoveryVbStringFormat(string HandleContent, Dictionary<string, string> DicDoubleMark)
        {
            #region VB代码反格式化 4.2+
            string strRecovery = HandleContent;

            foreach (KeyValuePair<string, string> dm in DicDoubleMark)
            {
                // Keys built with a different IndexWhile do not occur in this text, so entries
                // from other lines sharing the dictionary find no match.
                strRecovery = strRecovery.Replace(dm.Key, dm.Value);
            }

            DicDoubleMark = new Dictionary<string, string>();
            #endregion
            return strRecovery.Trim();
        }

        private static Dictionary<string, string> GetWriteCollection()
        {
            // Builds a new dictionary on each call. Only the values are used, and the No1 to No43
            // keys just keep the entries distinct.
            Dictionary<string, string> collection = new Dictionary<string, string>();

            collection.Add("No1", " (");
            collection.Add("No2", " =");
            collection.Add("No3", "= ");
            collection.Add("No4", "] ");
            collection.Add("No5", " !=");
            collection.Add("No6", "!= ");
            collection.Add("No7", " <");
            collection.Add("No8", "< ");
            collection.Add("No9", " <=");
            collection.Add("No10", "<= ");
            collection.Add("No11", " >");
            collection.Add("No12", "> ");
            collection.Add("No13", " >=");
            collection.Add("No14", ">= ");
            collection.Add("No15", " <>");
            collection.Add("No16", "<> ");
            collection.Add("No17", "+ ")
            ;
            collection.Add("No18", " +");
            collection.Add("No19", "- ");
            collection.Add("No20", " -");
            collection.Add("No21", "* ");
            collection.Add("No22", " *");
            collection.Add("No23", "/ ");
            collection.Add("No24", " /");
            collection.Add("No25", ", ");
            collection.Add("No26", " ,");
            collection.Add("No27", "; ");
            collection.Add("No28", " ;");
            collection.Add("No29", "{ ");
            collection.Add("No30", " {");
            collection.Add("No31", "} ");
            collection.Add("No32", " }");
            collection.Add("No33", "( ");
            collection.Add("No34", "  )");
            collection.Add("No35", ") ");
            collection.Add("No36", " .");
            collection.Add("No37", ". ");
            collection.Add("No38", " ]");
            collection.Add("No39", "[ ");
            collection.Add("No40", ": ");
            collection.Add("No41", " :");
            collection.Add("No42", "? ");
            collection.Add("No43", " ?");
            return collection;
        }
    }
}
