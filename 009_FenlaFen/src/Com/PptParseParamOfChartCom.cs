using DocumentFormat.OpenXml.Packaging;

namespace FenlaFen.Com
{
    internal partial class PptParseParamOfChartCom : FenlaFen.ParseParam.AbstractPptParseParamOfChart
    {
        /// <summary>
        /// Comma delimiter used when splitting chart value lists into items.
        /// </summary>
        public const string StringSplitConst = ",";
    }
}
