using System;
using GalleRio.ParseParam;
using GalleRio.Utils;
using Excel = Microsoft.Office.Interop.Excel;

namespace GalleRio.Com
{
    /// <summary>
    /// 单元格区域边框(通过COM组件实现)：区域 Row:Range 上 BorderType 所指边框的线型、粗细、颜色
    /// </summary>
    internal class ExcelParseParamOfBorderCom : AbstractExcelParseParamOfBorder
    {
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString ksAnswer = new KsAnswerOfString();
            ExcelBorderEnu propEnu;
            try
            {
                Excel.Worksheet sheet = ParseParamUtils.FindWorksheet(obj, "ExcelParseParamOfBorderCom", OpvbKey.PropKey, SheetName, SheetNameAlias, ksAnswer, out propEnu);
                if (sheet == null)
                {
                    return ksAnswer;
                }
                // With Range empty, Row alone names the area, such as "A1" or "A1:C3"; otherwise
                // Row and Range are its two corners.
                Excel.Range range = string.IsNullOrEmpty(Range) ? sheet.Range[Row] : sheet.Range[Row, Range];
                Excel.Border border = range.Borders[ExcelParseParamOfParaFindCom.GetBorderStyle(BorderType)];
                // Any value other than these three leaves KsAnswerTxt unset and records no error.
                switch (propEnu)
                {
                    case ExcelBorderEnu.LineStyle:
                        ksAnswer.KsAnswerTxt = border.LineStyle.ToString();
                        break;
                    case ExcelBorderEnu.LineWeight:
                        ksAnswer.KsAnswerTxt = border.Weight.ToString();
                        break;
                    case ExcelBorderEnu.LineColor:
                        ksAnswer.KsAnswerTxt = border.Color.ToString();
                        break;
                }
            }
            catch
            {
                // Every COM failure, such as a bad address or border index, is reported with this
                // one message.
                ksAnswer.ErrInfo = "无效属性信息";
            }
            return ksAnswer;
        }
    }
}
