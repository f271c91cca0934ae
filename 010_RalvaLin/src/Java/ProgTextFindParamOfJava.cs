/*
 * Extracts a Java answer from a source file as plain text. GetKsAnswer reads the file as UTF-8
 * when FileEncoding is exactly "UTF8", and with the ReadFileUtils default otherwise. It passes the
 * content, with the inherited BeginFlag, EndFlag and SeqOfFind, to ProgPublicParser and stores the
 * result. FormatKsAnswerBySubject returns its input unchanged, so Java answers get no zero
 * trimming.
 */
using System;
using System.Text;
using RalvaLin.ParseParam;
using RalvaLin.Utils;
using System.Xml.XPath;

namespace RalvaLin.Java
{
    class ProgTextFindParamOfJava : IFindParseParam
    {
        public override KsAnswerOfString GetKsAnswer(string scoringResourcePath)
        {
            string strSourceFileName = scoringResourcePath.ToString();
            string strSourceFileContent = "";

            try
            {
                // The comparison is exact and case-sensitive, so "utf8" or "UTF-8" falls through
                // to the default read.
                if (FileEncoding == "UTF8")
                    strSourceFileContent = ReadFileUtils.ReadFileContent(strSourceFileName, Encoding.UTF8);
                else
                    strSourceFileContent = ReadFileUtils.ReadFileContent(strSourceFileName);
            }
            catch (Exception e)
            {
                // Only the message of a read failure is kept, prefixed with the class name.
                throw new Exception("[ProgTextFindParamOfJava]" + e.Message);
            }

            ProgPublicParser pubParse = new ProgPublicParser();
            string strFindStr = pubParse.AnalyticalPrograming(strSourceFileContent, BeginFlag, EndFlag, SeqOfFind);

            KsAnswerOfString ksAnswerRet = new KsAnswerOfString();
            ksAnswerRet.KsAnswerTxt = FormatKsAnswerBySubject(strFindStr);
            return ksAnswerRet;
        }

        /// <summary>
        /// 文本查找结果按题型格式化
        /// </summary>
        /// <param name="ksAnswerText"></param>
        /// <returns></returns>
        public override string FormatKsAnswerBySubject(string ksAnswerText)
        {
            return ksAnswerText;
        }
    }
}
