/*
 * Returns a new, empty answer object on every call, ignoring both the target object and the
 * resource path.
 */
using FenlaFen.ParseParam;


namespace FenlaFen.OpenXML
{
    class PptParseParamOfParsePropsXml : AbstractPptParseParamOfParseProps
    {
        #region AbstractPptParseParamOfParseProps 成员

        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString ksTxt = new KsAnswerOfString();
            return ksTxt;
        }
        #endregion
    }
}
