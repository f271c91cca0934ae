/*
 * Extracts a C answer from a source file and normalizes the numbers in it. GetKsAnswer reads the
 * file through TrimProgramComment, which rewrites each line containing the found marker into one
 * fixed form. It then passes the text, with the inherited BeginFlag, EndFlag and SeqOfFind, to
 * ProgPublicParser. The parser's result goes through FormatKsAnswerBySubject, which sets string
 * and char literals aside. On the code between them it first trims decimal zeros with
 * TrimContinueZero and then collapses all-zero words with IdentifierAllZero. GetLeftRight supplies
 * the one-character neighbours of a match, which several helpers test to decide whether the match
 * stands alone as a token.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using RalvaLin.ParseParam;
using RalvaLin.Utils;
namespace RalvaLin.C
{
    class ProgTextFindParamOfC : IFindParseParam
    {
        /// <summary>
        /// scoringResourcePath is the path of the source file. A read failure is rethrown as a
        /// plain Exception that keeps only the original message, prefixed with the class name.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(string scoringResourcePath)
        {
            string strSourceFileName = scoringResourcePath.ToString();
            string strSourceFileContent = "";

            try
            {
                strSourceFileContent = TrimProgramComment(strSourceFileName);
            }
            catch (Exception e)
            {
                throw new Exception("[ProgTextFindParamOfC]" + e.Message);
            }

            ProgPublicParser pubParse = new ProgPublicParser();
            // Only the string returned by the parser is normalized and stored as the answer text.
            string strFindStr = pubParse.AnalyticalPrograming(strSourceFileContent, BeginFlag, EndFlag, SeqOfFind);

            KsAnswerOfString ksAnswerRet = new KsAnswerOfString();
            ksAnswerRet.KsAnswerTxt = FormatKsAnswerBySubject(strFindStr);
            return ksAnswerRet;
        }

        /// <summary>
        /// The split pattern has a capture group, so Regex.Split keeps each matched literal in its
        /// result. Code and literals therefore alternate, with code always at even indices. When
        /// the text opens with a literal, piece 0 is an empty string. An escaped quote inside a
        /// literal, such as \", is consumed by the \\. branch, so it does not end the literal
        /// early.
        /// </summary>
        public override string FormatKsAnswerBySubject(string ksAnswerText)
        {

            // Decimal zeros are trimmed before whole zero words are collapsed; the opposite order
            // would turn "00" inside "00.5" into "0" first and give the same text only by chance.
            // String and char literals (the odd pieces of the split) stay as written, as in the
            // standard answer, so "%.2f" is not taken for a number and made "%0.2f".
            string[] pieces = Regex.Split(ksAnswerText, @"(""(?:\\.|[^""\\])*""|'(?:\\.|[^'\\])*')");
            // Stepping by 2 visits only code pieces. For example, printf("%.2f", 00.50) splits
            // into printf(, the literal, and , 00.50). Only the last piece changes, becoming ,
            // 0.5).
            for (int i = 0; i < pieces.Length; i += 2)
            {
                pieces[i] = IdentifierAllZero(TrimContinueZero(pieces[i]));
            }
            // Concat rejoins the pieces in their original order, so the literals return unchanged
            // to their places.
            return string.Concat(pieces);
        }

        /// <summary>
        /// Reads the file as a list of lines and matches the marker after lowering the case, so
        /// FOUND in capitals also counts. The lines are rejoined with CRLF.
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

        #region replace char
        /// <summary>
        /// Rewrites output idioms into one spelling. A newline char literal and a standalone endl
        /// both become a "\n" string literal, and the '\0' char literal and a standalone NULL both
        /// become 0. Each replacement is padded to the length of the text it replaces: std::endl
        /// becomes endl followed by five spaces, and NULL becomes 0 followed by three spaces. This
        /// keeps the positions computed by the scans in step with the text.
        /// </summary>
        public string ReplaceSpecialChar(string inputString)
        {
            if (string.IsNullOrEmpty(inputString))
            {
                return inputString;
            }

            string ksAnswerTemp = inputString.Replace("'\\n'", "\"\\n\"");

            // The std:: forms are shortened first so that the endl scan below also catches them.
            // For example, cout<<std::endl; becomes cout<<endl     ; and then cout<<"\n"     ;.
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

                    // A letter or digit on either side means endl is part of a longer word, such
                    // as endline or endl2, and is left as it is.
                    if (StringUtils.IsAlpha(pref) || StringUtils.IsNumberic(pref) || StringUtils.IsAlpha(suff) || StringUtils.IsNumberic(suff))
                    {
                        //do nothing
                    }
                    else
                    {
                        ksAnswerTemp = ksAnswerTemp.Substring(0, nPos) + "\"\\n\"" + ksAnswerTemp.Substring(nPos + strFind.Length);
                    }
                    // Resuming right after the match is correct in both branches because the
                    // replacement has the same four-character length as endl.
                    intPos = nPos + strFind.Length;
                }
                else
                {
                    blnHaveMore = false;
                }
            }

            // '\0' is four characters long, so "0   " keeps the length unchanged.
            ksAnswerTemp = ksAnswerTemp.Replace("'\\0'", "0   ");

            intPos = 0;
            strFind = "NULL";
            blnHaveMore = true;
            // This is the same standalone-word scan as for endl, applied to NULL. NULLPTR or
            // MY_NULL1 is left alone because a letter or digit touches the match.
            while (blnHaveMore)
            {
                int nPos = ksAnswerTemp.IndexOf(strFind, intPos);
                if (nPos != -1)
                {
                    string pref, suff;

                    GetLeftRight(ksAnswerTemp, strFind, nPos, out pref, out suff);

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
        /// Returns the single character just before and just after the match of findKey at nPos.
        /// Where the match touches the start or end of the text, the value is an empty string. For
        /// example, for a=NULL; with nPos 2, it gives = and ;.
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
        #endregion replace char

        #region  trim zero
        /// <summary>
        /// 去掉小数点前面的连续零
        /// </summary>
        private string TrimContinueZeroBeforePoint(string inputString)
        {
            // Empty input, input without a dot, and input whose first dot touches a letter are
            // returned unchanged.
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
        /// Walks the text dot by dot. A dot preceded by a run of digits, or by no digits at all, is
        /// treated as a decimal point. An all-zero integer part shrinks to 0, an empty integer part
        /// gains a 0, and trailing zeros are cut from the fraction. For example, y=00.250; becomes
        /// y=0.25;, and 1.0 becomes 1. with no fraction digits left.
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

            // Only the first dot's neighbours are checked here. If a letter touches that dot, the
            // whole text is returned untouched, including numbers after later dots. For example,
            // s.a=00.50 comes back as is.
            if (StringUtils.IsAlpha(pref) || StringUtils.IsAlpha(suff))
            {
                return srcStr;
            }

            // intBegin stays 0, so each pass searches the unconsumed rest held in copyOfsrc. Every
            // branch shortens that rest, which is what ends the loop.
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

                        // Collects the digits just before the dot. The scan stops at the first
                        // non-digit and clears continueFind if that character is a letter or
                        // underscore. So in x1.5 or _2.5, the dot is treated as part of a name.
                        while(continueFind && i > 0)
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

                        // An empty run also becomes "0", because new string('0', 0) equals "".
                        // That is how =.5 turns into =0.5.
                        if (new string('0', continueZero.Length).Equals(continueZero))
                        {
                            continueZero = "0";
                        }

                        // In this branch the dot and everything before it are copied unchanged.
                        // The digits after the dot are not trimmed here.
                        if (continueFind == false)
                        {
                            destStr += copyOfsrc.Substring(0, nPos + 1);
                            copyOfsrc = copyOfsrc.Substring(nPos + 1);
                        }
                        else
                        {
                            // i stops on the first non-digit, or at 0 when the digits reach the
                            // start of the rest. The conditional keeps that non-digit in the
                            // prefix and drops the scanned digits, which continueZero replaces.
                            // For =007.5, i is 0 at =, so the prefix is = and the output begins
                            // =007.. Leading zeros survive unless every digit is 0.
                            destStr = destStr + copyOfsrc.Substring(0, StringUtils.IsNumberic(copyOfsrc.Substring(i, 1)) ? i : i + 1) + continueZero + ".";
                            copyOfsrc = copyOfsrc.Substring(nPos + 1);
                            continueZero = "";
                            int j = 0;

                            // Reads the fraction digits right after the dot and strips trailing
                            // zeros. For example, .250 keeps 25 and .000 keeps nothing.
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
                        // A dot at the very start of the rest has no integer part to inspect. It
                        // is copied alone and no 0 is added, unlike a dot that follows a
                        // non-digit.
                        destStr += ".";
                        copyOfsrc = copyOfsrc.Substring(1);
                    }
                }
            }

            return destStr;

        }

        /// <summary>
        /// 由字母、数字、下划线组成且全部为'0'的连续串替换为单个"0"
        /// </summary>
        /// <param name="srcStr"></param>
        /// <returns></returns>
        private string IdentifierAllZero(string srcStr)
        {
            string outPutString = string.Empty;

            int i = 0;
            string tmpStr = srcStr;
            string destStr = "";
            i = 0;
            string strContinueZero = string.Empty;

            // Each pass consumes either one character that is not a letter, digit or underscore,
            // which is copied as is, or one whole word made of such characters. A word made only
            // of 0s becomes a single 0, so a=000+x00; gives a=0+x00;.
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
                        // i counts the characters of the current word from the start of tmpStr.
                        // After the loop it points just past the word, or equals the length at the
                        // end of the text, so Substring(i) stays in range.
                        if (i >= tmpStr.Length)
                            break;
                        tmp = tmpStr.Substring(i, 1);
                    }

                    if (new string('0', strContinueZero.Length).Equals(strContinueZero))
                    {
                        strContinueZero = "0";
                    }
                    destStr += strContinueZero;
                    tmpStr = tmpStr.Substring(i);
                    // i is reset because the next word is counted from the start of the shortened
                    // tmpStr.
                    i = 0;
                }
            }

            return destStr;
        }
        #endregion trim zero

    }
}
