using System;
using System.Collections.Generic;
using System.Linq;
using GalleRio.ParseParam;
using GalleRio.Utils;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace GalleRio.OpenXML
{
    /// <summary>
    /// 工作簿(OpenXML)：工作表个数、第 SheetNameAlias 个工作表的名称、名称 Find 所引用的区域
    /// </summary>
    class ExcelParseParamOfWorkbookXml : AbstractExcelParseParamOfWorkbook
    {
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString stringKsAnswer = new KsAnswerOfString();
            ExcelWorkbookEnu kprop;
            // GetDocument writes ErrInfo and returns null when obj is not a SpreadsheetDocument or
            // PropKey is not a member other than NotSupport. kprop is only meaningful when doc is
            // non-null.
            SpreadsheetDocument doc = ParseParamUtils.GetDocument(obj, "ExcelParseParamOfWorkbookXml", OpvbKey.PropKey, stringKsAnswer, out kprop);
            if (doc == null)
            {
                return stringKsAnswer;
            }
            try
            {
                Workbook workbook = doc.WorkbookPart.Workbook;
                // Sheets keep workbook order, and SheetNameAlias counts positions in that order.
                List<Sheet> sheets = workbook.Descendants<Sheet>().ToList();
                switch (kprop)
                {
                    case ExcelWorkbookEnu.SheetCount:
                        stringKsAnswer.KsAnswerTxt = sheets.Count.ToString();
                        break;
                    case ExcelWorkbookEnu.SheetName:
                        // SheetNameAlias is 1-based. With 3 sheets, values 1 to 3 are valid; 0,
                        // negatives and 4 give the error.
                        if (SheetNameAlias <= 0 || sheets.Count < SheetNameAlias)
                        {
                            stringKsAnswer.ErrInfo = "第" + SheetNameAlias + "个工作表不存在！";
                            return stringKsAnswer;
                        }
                        stringKsAnswer.KsAnswerTxt = sheets[SheetNameAlias - 1].Name;
                        break;
                    case ExcelWorkbookEnu.DefinedName:
                        // Takes the first defined name equal to Find, ignoring case. Its Text is
                        // the referenced area.
                        DefinedName dn = workbook.Descendants<DefinedName>()
                            .FirstOrDefault(d => ((string)d.Name).Equals(Find, StringComparison.OrdinalIgnoreCase));
                        if (dn == null)
                        {
                            stringKsAnswer.ErrInfo = "名称'" + Find + "'不存在！";
                            return stringKsAnswer;
                        }
                        stringKsAnswer.KsAnswerTxt = dn.Text;
                        break;
                }
            }
            catch
            {
                // Any exception in the lookups above ends up as this one message, with no
                // KsAnswerTxt.
                stringKsAnswer.ErrInfo = "无效属性信息";
            }
            return stringKsAnswer;
        }
    }
}
