/*
 * Extracts a C++ answer from a source file and normalizes its numbers. GetKsAnswer reads the whole
 * file as one string and passes it, with the inherited BeginFlag, EndFlag and SeqOfFind, to
 * ProgPublicParser. It stores FormatKsAnswerBySubject's result as the answer text. That formatting
 * leaves string and char literals alone and rewrites the code between them, first with
 * TrimContinueZero and then with IdentifierAllZero. TrimProgramComment and ReplaceSpecialChar are
 * not called on this path. Like the zero helpers, they use GetLeftRight to find the one-character
 * neighbours of a match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using RalvaLin.ParseParam;
using RalvaLin.Utils;

namespace RalvaLin.CPlus
{
    class ProgTextFindParamOfCPlus : IFindParseParam
    {
        /// <summary>
        /// scoringResourcePath is the source file path. Only the message of a read failure is kept,
        /// prefixed with the class name.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(string scoringResourcePath)
        {
            string strSourceFileName = scoringResourcePath.ToString();
            string strSourceFileContent = "";

            try
            {
                // The file is read whole, with no marker-line rewrite, so marker lines reach the
                // parser exactly as written.
                strSourceFileContent = ReadFileUtils.ReadFileContent(strSourceFileName);
            }
            catch (Exception e)
            {
                throw new Exception("[ProgTextFindParamOfCPlus]" + e.Message);
            }

            ProgPublicParser pubParse = new ProgPublicParser();
            string strFindStr = pubParse.AnalyticalPrograming(strSourceFileContent, BeginFlag, EndFlag, SeqOfFind);

            KsAnswerOfString ksAnswerRet = new KsAnswerOfString();
            ksAnswerRet.KsAnswerTxt = FormatKsAnswerBySubject(strFindStr);
            return ksAnswerRet;
        }

        /// <summary>
        /// Because of the capturing group, the literals found by the regex stay in the split result
        /// at odd indices. Code pieces sit at even indices, beginning with a possibly empty piece
        /// 0. The \\. branch consumes escaped quotes, so "a\"b" counts as one literal.
        /// </summary>
        public override string FormatKsAnswerBySubject(string ksAnswerText)
        {

            // Order matters: decimal zeros are trimmed first, then whole all-zero words are
            // collapsed, so "00.500" becomes "0.5".
            // String and char literals (the odd pieces of the split) stay as written, as in the
            // standard answer, so "%.2f" is not taken for a number and made "%0.2f".
            string[] pieces = Regex.Split(ksAnswerText, @"(""(?:\\.|[^""\\])*""|'(?:\\.|[^'\\])*')");
            // Only even pieces are rewritten. For example, cout<<"%.20"<<000.10; changes only in
            // its code parts and ends up as cout<<"%.20"<<0.1;.
            for (int i = 0; i < pieces.Length; i += 2)
            {
                pieces[i] = IdentifierAllZero(TrimContinueZero(pieces[i]));
            }
            return string.Concat(pieces);
        }

        /// <summary>
        /// Each line whose lowered text contains the found marker is replaced entirely by the fixed
        /// marker line, dropping anything else on that line. The lines are joined again with CRLF.
        /// </summary>
        private string TrimProgramComment(string targetFile)
        {
            List<string> lstLiResult = ReadFileUtils.ReadFileStringList(targetFile);
            for (int i = 0; i < lstLiResult.Count; i++)
            {
                string str = lstLiResult.ElementAt(i);
                if (string.IsNullOrEmpty(str) || (str.ToLower().IndexOf("*****found*****") == -1))
                    continue;

                lstLiResult[i] = "/**********found**********/";
            }
            return string.Join("\r\n", lstLiResult.ToArray());
        }

        /// <summary>
        /// Unifies newline and null spellings: '\n' and standalone endl become "\n", and '\0' and
        /// standalone NULL become 0. Each replacement has the same length as what it replaces
        /// (std::cout becomes cout plus five spaces), so the scan offsets stay valid.
        /// </summary>
        public string ReplaceSpecialChar(string inputString)
        {
            if (string.IsNullOrEmpty(inputString))
            {
                return inputString;
            }

            string ksAnswerTemp = inputString.Replace("'\\n'", "\"\\n\"");

            // The std:: prefixes go first so that the endl scan below also sees the shortened
            // form.
            ksAnswerTemp = ksAnswerTemp.Replace("std::endl", "endl     ");
            ksAnswerTemp = ksAnswerTemp.Replace("std::cout", "cout     ");

            bool blnHaveMore = true;
            int intPos = 0;
            string strFind = "endl";
            while (blnHaveMore)
            {
                int nPos = ksAnswerTemp.IndexOf(strFind, intPos);
                if (nPos != -1)
                {
                    string pref, suff;

                    GetLeftRight(ksAnswerTemp, strFind, nPos, out pref, out suff);

                    // A letter or digit on either side marks a longer word, such as endless or
                    // endl1, which is kept.
                    if (StringUtils.IsAlpha(pref) || StringUtils.IsNumberic(pref) || StringUtils.IsAlpha(suff) || StringUtils.IsNumberic(suff))
                    {
                        //do nothing
                    }
                    else
                    {
                        ksAnswerTemp = ksAnswerTemp.Substring(0, nPos) + "\"\\n\"" + ksAnswerTemp.Substring(nPos + strFind.Length);
                    }
                    // The replacement "\n" is four characters, like endl, so nPos plus 4 is the
                    // first unscanned character either way.
                    intPos = nPos + strFind.Length;
                }
                else
                {
                    blnHaveMore = false;
                }
            }

            // The padding keeps the four-character length of '\0'.
            ksAnswerTemp = ksAnswerTemp.Replace("'\\0'", "0   ");

            intPos = 0;
            strFind = "NULL";
            blnHaveMore = true;
            while (blnHaveMore)
            {
                int nPos = ksAnswerTemp.IndexOf(strFind, intPos);
                if (nPos != -1)
                {
                    string pref, suff;

                    GetLeftRight(ksAnswerTemp, strFind, nPos, out pref, out suff);

                    // For example, p=NULL; becomes p=0   ;, while NULLABLE is kept because a
                    // letter follows the match.
                    if (StringUtils.IsAlpha(pref) || StringUtils.IsNumberic(pref) || StringUtils.IsAlpha(suff) || StringUtils.IsNumberic(suff))
                    {
                        //do nothing
                    }
                    else
                    {
                        ksAnswerTemp = ksAnswerTemp.Substring(0, nPos) + "0   " + ksAnswerTemp.Substring(nPos + strFind.Length);
                    }
                    intPos = nPos + strFind.Length;
                }
                else
                {
                    blnHaveMore = false;
                }
            }

            return ksAnswerTemp;
        }

        /// <summary>
        /// Gives the character before and after the match of findKey at nPos, or an empty string at
        /// the start or end of the text. For example, for x.y with nPos 1 and key ".", it returns x
        /// and y.
        /// </summary>
        private void GetLeftRight(string strResult, string findKey, int nPos, out string pref, out string suff)
        {
            if (nPos <= 0)
            {
                pref = "";
            }
            else
            {
                pref = strResult.Substring(nPos - 1, 1);
            }

            if (nPos + findKey.Length >= strResult.Length)
            {
                suff = "";
            }
            else
            {
                suff = strResult.Substring(nPos + findKey.Length, 1);
            }
        }

        private string TrimContinueZeroBeforePoint(string inputString)
        {
            // Returns the input as is when it is empty, has no dot, or has a letter beside its
            // first dot.
            if (string.IsNullOrEmpty(inputString))
            {
                return inputString;
            }
            string outPutString = string.Empty;
            string strFind = ".";
            int intBegin = 0;
            int nPos = inputString.IndexOf(strFind, intBegin);
            if (nPos == -1)
            {
                return inputString;
            }
            string pref, suff;
            GetLeftRight(inputString, strFind, nPos, out pref, out suff);
            if (StringUtils.IsAlpha(pref) || StringUtils.IsAlpha(suff))
            {
                return inputString;
            }
            intBegin = nPos;
            while (inputString.Length > 0)
            {
                bool continueFind = true;
                string continueZero = "";
                while (continueFind && intBegin >= 1)
                {
                    string tmpstr = inputString.Substring(intBegin - 1, 1);
                    if (StringUtils.IsAlpha(tmpstr) || "_".Equals(tmpstr))
                    {
                        continueFind = false;
                    }
                    if (!StringUtils.IsNumberic(tmpstr))
                    {
                        break;
                    }
                    continueZero = tmpstr + continueZero;
                    intBegin = intBegin - 1;
                }
                if (new string('0', continueZero.Length).Equals(continueZero))
                {
                    continueZero = "0";
                }
                if (continueFind)
                {
                    outPutString = outPutString + inputString.Substring(0, intBegin) + continueZero + ".";
                }
            }
            return outPutString;
        }

        /// <summary>
        /// Normalizes decimal literals one dot at a time. An all-zero or empty integer part becomes
        /// 0 and trailing fraction zeros are dropped, so 000.10 gives 0.1 and =.5 gives =0.5. A dot
        /// reached through a letter or underscore, as in obj1.x, is copied unchanged.
        /// </summary>
        public string TrimContinueZero(string srcStr)
        {
            string outPutString = string.Empty;
            string strFind = ".";
            int intBegin = 0;
            string destStr = "";
            string destStr1 = srcStr;
            string copyOfsrc = srcStr;
            int nPos = srcStr.IndexOf(strFind, intBegin);
            if (nPos == -1)
            {
                return destStr1;
            }
            string pref, suff;
            GetLeftRight(srcStr, strFind, nPos, out pref, out suff);
            // Only the first dot is tested. A letter beside it returns the whole text unchanged,
            // so in a.b+00.5 the number is not trimmed either.
            if (StringUtils.IsAlpha(pref) || StringUtils.IsAlpha(suff))
            {
                return srcStr;
            }
            // copyOfsrc holds the unconsumed rest and shrinks on every branch, so the loop ends.
            // Empty input already returned at the IndexOf check.
            while (copyOfsrc.Length > 0)
            {
                nPos = copyOfsrc.IndexOf(strFind, intBegin);
                if (nPos == -1)
                {
                    destStr += copyOfsrc;
                    copyOfsrc = "";
                    
                }
                else
                {
                    bool continueFind = true;
                    if (nPos > 0)
                    {
                        int i = nPos;
                        string continueZero = "";
                        // Collects the digits directly before the dot. A letter or underscore
                        // clears continueFind and marks the dot as belonging to a name.
                        while (continueFind && i > 0)
                        {
                            i--;
                            string tmpstr = copyOfsrc.Substring(i, 1);
                            if (StringUtils.IsAlpha(tmpstr) || tmpstr.Equals("_"))
                            {
                                continueFind = false;
                            }
                            if (!StringUtils.IsNumberic(tmpstr))
                            {
                                break;
                            }
                            continueZero = tmpstr + continueZero;
                        }
                        // new string('0', 0) is "", so a missing integer part also becomes "0".
                        if (new string('0', continueZero.Length).Equals(continueZero))
                        {
                            continueZero = "0";
                        }
                        // For a name-like token, the text up to and including the dot is copied,
                        // and the digits after it are not trimmed here.
                        if (continueFind == false)
                        {
                            destStr += copyOfsrc.Substring(0, nPos + 1);
                            copyOfsrc = copyOfsrc.Substring(nPos + 1);
                        }
                        else
                        {
                            // When the digits reach the start of the rest, i is 0 and points at a
                            // digit, so the prefix is empty. Otherwise the non-digit at i stays in
                            // the prefix. For +08.30, the output is +08.3, because 08 is not all
                            // zeros.
                            destStr = destStr + copyOfsrc.Substring(0, StringUtils.IsNumberic(copyOfsrc.Substring(i, 1)) ? i : i + 1) + continueZero + ".";
                            copyOfsrc = copyOfsrc.Substring(nPos + 1);
                            continueZero = "";
                            int j = 0;
                            // Takes the digit run after the dot and removes its trailing zeros. A
                            // fraction of only zeros leaves nothing, so 2.00 becomes 2..
                            while (j < copyOfsrc.Length && StringUtils.IsNumberic(copyOfsrc.Substring(j, 1)))
                            {
                                continueZero = continueZero + copyOfsrc.Substring(j, 1);
                                j++;
                            }
                            while (continueZero.Length > 0 && continueZero.Substring(continueZero.Length - 1, 1) == "0")
                            {
                                continueZero = continueZero.Substring(0, continueZero.Length - 1);
                            }
                            destStr += continueZero;
                            copyOfsrc = copyOfsrc.Substring(j);
                        }
                    }
                    else
                    {
                        // A dot at position 0 is copied alone; the text after it is read on the
                        // next pass.
                        destStr += ".";
                        copyOfsrc = copyOfsrc.Substring(1);
                    }
                }
            }

            return destStr;

        }

        private string IdentifierAllZero(string srcStr)
        {
            string outPutString = string.Empty;
            int i = 0;
            string tmpStr = srcStr;
            string destStr = "";
            i = 0;
            string strContinueZero = string.Empty;
            // Each pass takes one non-word character as is, or one whole run of letters, digits
            // and underscores. A run consisting only of 0s is replaced by a single 0, so f(00,a0)
            // gives f(0,a0).
            while (tmpStr.Length > 0)
            {
                string tmp = tmpStr.Substring(0, 1);
                if (!StringUtils.IsAlpha(tmp) && !tmp.Equals("_") && !StringUtils.IsNumberic(tmp))
                {
                    destStr += tmp;
                    tmpStr = tmpStr.Substring(1);
                }
                else
                {
                    strContinueZero = "";
                    while (StringUtils.IsAlpha(tmp) || tmp.Equals("_") || StringUtils.IsNumberic(tmp))
                    {
                        strContinueZero += tmp;
                        i++;
                        // The stop at the end leaves i equal to the length, so Substring(i) yields
                        // an empty rest and the outer loop ends.
                        if (i >= tmpStr.Length)
                        {
                            break;
                        }
                        tmp = tmpStr.Substring(i, 1);
                    }
                    if (new string('0', strContinueZero.Length).Equals(strContinueZero))
                    {
                        strContinueZero = "0";
                    }
                    destStr += strContinueZero;
                    tmpStr = tmpStr.Substring(i);
                    i = 0;
                }
            }
            return destStr;
        }
    }
}
