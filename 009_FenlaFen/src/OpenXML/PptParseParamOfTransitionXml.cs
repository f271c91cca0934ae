using System;
using FenlaFen.ParseParam;

namespace FenlaFen.OpenXML
{
    /// <summary>
    /// 切换与背景（OpenXML）：OpenXML 方式尚未解析其中任何属性，只给出说明；这些属性由
    /// PptParseParamOfTransitionCom 解析。
    /// </summary>
    class PptParseParamOfTransitionXml : AbstractPptParseParamOfTransition
    {
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString rtn = new KsAnswerOfString();
            // obj carries the file path. A non-string obj becomes null here and gets the
            // empty-file message.
            string pptFileFullName = obj as string;
            if (string.IsNullOrEmpty(pptFileFullName))
            {
                rtn.ErrInfo = "[PptParseParamOfTransitionXml]目标文件为空！";
                return rtn;
            }

            PptTransitionEnum pptTransitionEnum = PptTransitionEnum.NotSupport;
            try
            {
                // Enum.Parse throws for unknown names and for a null PropKey; the catch maps both
                // to NotSupport.
                pptTransitionEnum = (PptTransitionEnum)Enum.Parse(typeof(PptTransitionEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                pptTransitionEnum = PptTransitionEnum.NotSupport;
            }

            if (pptTransitionEnum == PptTransitionEnum.NotSupport)
            {
                rtn.ErrInfo = "不支持的属性类型！";
                return rtn;
            }

            // Even a valid key only gets a description. KsAnswerTxt is not assigned, so nothing is
            // compared as an answer.
            rtn.KsAnswerDescription = "目前尚未对【" + pptTransitionEnum.ToString() + "】属性进行解析。";
            return rtn;
        }
    }
}
