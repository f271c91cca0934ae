using System;
using GalleRio.ParseParam;
using GalleRio.Utils;
using Excel = Microsoft.Office.Interop.Excel;

namespace GalleRio.Com
{
    internal partial class ExcelParseParamOfParaFindCom
    {
        /// <summary>
        /// 读取工作表 SheetName(找不到时取第 SheetNameAlias 个)中单元格 Row(与 Range 构成区域)的属性
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString ksAnswer = new KsAnswerOfString();
            ExcelParaFindEnum propEnu;
            try
            {
                Excel.Worksheet sheet = ParseParamUtils.FindWorksheet(obj, "ExcelParseParamOfParaFindCom", OpvbKey.PropKey, SheetName, SheetNameAlias, ksAnswer, out propEnu);
                if (sheet == null)
                {
                    return ksAnswer;
                }
                string msg = "";
                switch (propEnu)
                {
                    // The SmartArt cases return before a cell range is built, so Row and Range
                    // play no part in them.
                    case ExcelParaFindEnum.SmartArt:
                    case ExcelParaFindEnum.SmartArtNode:
                        Microsoft.Office.Core.SmartArt smartArt = null;
                        // Only the first shape that has SmartArt is read; any later ones are
                        // ignored.
                        foreach (Excel.Shape shape in sheet.Shapes)
                        {
                            if (shape.HasSmartArt == Microsoft.Office.Core.MsoTriState.msoTrue)
                            {
                                smartArt = shape.SmartArt;
                                break;
                            }
                        }
                        if (smartArt == null)
                        {
                            ksAnswer.ErrInfo = "工作表中没有智能图形";
                            return ksAnswer;
                        }
                        ksAnswer.KsAnswerTxt = propEnu == ExcelParaFindEnum.SmartArt ? SmartArtAttr(smartArt, ref msg) : NodeTextAttr(smartArt, ref msg);
                        // An empty result means the read failed, so msg becomes the error;
                        // otherwise msg is kept as the description.
                        if (string.IsNullOrEmpty(ksAnswer.KsAnswerTxt))
                        {
                            ksAnswer.ErrInfo = msg;
                        }
                        else
                        {
                            ksAnswer.KsAnswerDescription = msg;
                        }
                        return ksAnswer;
                }
                Excel.Range range = string.IsNullOrEmpty(Range) ? sheet.Range[Row.ToUpper()] : sheet.Range[Row.ToUpper(), Range.ToUpper()];
                switch (propEnu)
                {
                    case ExcelParaFindEnum.FindContent:
                        ksAnswer.KsAnswerTxt = range.Text.ToString();
                        break;
                    case ExcelParaFindEnum.IsContainsFormula:
                        // The boolean is lower-cased, giving "true" or "false".
                        ksAnswer.KsAnswerTxt = IsContainsFormula(range, FindParams).ToString().ToLower();
                        break;
                    case ExcelParaFindEnum.NumberFormat:
                        // Excel returns null when cells in the range have different formats, and
                        // that case is reported as 混合型.
                        ksAnswer.KsAnswerTxt = range.NumberFormat == null ? "混合型" : range.NumberFormat.ToString();
                        break;
                    case ExcelParaFindEnum.BorderLineStyle:
                        ksAnswer.KsAnswerTxt = range.Borders[GetBorderStyle(BorderType)].LineStyle.ToString();
                        break;
                }
            }
            catch
            {
                ksAnswer.ErrInfo = "无效属性信息";
            }
            return ksAnswer;
        }
    }
}
