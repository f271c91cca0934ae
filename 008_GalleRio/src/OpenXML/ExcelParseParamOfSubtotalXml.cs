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
    /// 分类汇总(OpenXML)：工作表中的 SUBTOTAL 公式及其个数
    /// </summary>
    class ExcelParseParamOfSubtotalXml : AbstractExcelParamOfSubtotal
    {
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString stringKsAnswer = new KsAnswerOfString();
            ExcelSubtotalEnu kprop;
            SpreadsheetDocument doc = ParseParamUtils.GetDocument(obj, "ExcelParseParamOfSubtotalXml", OpvbKey.PropKey, stringKsAnswer, out kprop);
            if (doc == null)
            {
                return stringKsAnswer;
            }
            try
            {
                WorkbookPart wbPart = doc.WorkbookPart;
                // 按名称找工作表，找不到时取第 SheetNameAlias 个(从1开始)
                List<Sheet> sheets = wbPart.Workbook.Descendants<Sheet>().ToList();
                // Name matching is exact and case-sensitive. The fallback is 1-based, so alias 2
                // picks the second sheet in workbook order, and 0 or an out-of-range alias gives
                // null.
                Sheet theSheet = sheets.FirstOrDefault(s => s.Name == SheetName) ?? (SheetNameAlias > 0 ? sheets.ElementAtOrDefault(SheetNameAlias - 1) : null);
                if (theSheet == null)
                {
                    // The message shows SheetName even when the alias fallback is what failed.
                    stringKsAnswer.ErrInfo = "不存在'" + SheetName + "'Sheet";
                    return stringKsAnswer;
                }
                WorksheetPart wsPart = (WorksheetPart)wbPart.GetPartById(theSheet.Id);
                // Only formulas stored in cells are counted; the text is upper-cased, so
                // "subtotal(9,B2:B5)" is found too.
                List<string> formulas = wsPart.Worksheet.Descendants<CellFormula>()
                    .Select(f => f.Text)
                    .Where(t => t != null && t.ToUpper().Contains("SUBTOTAL("))
                    .ToList();
                switch (kprop)
                {
                    case ExcelSubtotalEnu.SubtotalFormula:
                        if (formulas.Count == 0)
                        {
                            stringKsAnswer.ErrInfo = "工作表'" + SheetName + "'中没有分类汇总";
                            return stringKsAnswer;
                        }
                        // The formulas are returned in the order they appear in the worksheet.
                        stringKsAnswer.LstResult = formulas;
                        break;
                    case ExcelSubtotalEnu.SubtotalCount:
                        // No minimum applies here: a sheet without SUBTOTAL gives "0" and no
                        // error.
                        stringKsAnswer.KsAnswerTxt = formulas.Count.ToString();
                        break;
                }
            }
            catch
            {
                stringKsAnswer.ErrInfo = "无效属性信息";
            }
            return stringKsAnswer;
        }
    }
}
