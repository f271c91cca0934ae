using System;
using GalleRio.ParseParam;
using GalleRio.Utils;
using Excel = Microsoft.Office.Interop.Excel;

namespace GalleRio.Com
{
    internal partial class ExcelParseParamOfPivotTableCom
    {
        /// <summary>
        /// Reads the pivot table at Range (or the PivotTablesNum-th one) on sheet SheetName, or on
        /// the SheetNameAlias-th sheet when no name matches.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString ksAnswer = new KsAnswerOfString();
            ExcelPivotTableEnu propEnu;
            try
            {
                Excel.Worksheet sheet = ParseParamUtils.FindWorksheet(obj, "ExcelParseParamOfPivotTableCom", OpvbKey.PropKey, SheetName, SheetNameAlias, ksAnswer, out propEnu);
                if (sheet == null)
                {
                    return ksAnswer;
                }
                Excel.PivotTable pivotTable = GetPivotTable(sheet, PivotTablesNum);
                if (pivotTable == null)
                {
                    ksAnswer.ErrInfo = "没有找到指定的数据透视表";
                    return ksAnswer;
                }
                switch (propEnu)
                {
                    case ExcelPivotTableEnu.IsConDataSource:
                        // The boolean is lower-cased, giving "true" or "false".
                        ksAnswer.KsAnswerTxt = IsConDataSource(pivotTable.SourceData.ToString(), SourceName).ToString().ToLower();
                        break;
                    case ExcelPivotTableEnu.FieldOrientation:
                        ksAnswer.KsAnswerTxt = ((Excel.PivotField)pivotTable.PivotFields(ExcelFieldName)).Orientation.ToString();
                        break;
                    case ExcelPivotTableEnu.CellValue:
                        // Cell is read from the whole sheet, not only the pivot table's area, and
                        // Text gives the displayed string.
                        ksAnswer.KsAnswerTxt = sheet.Range[Cell].Text.ToString();
                        break;
                }
            }
            catch
            {
                ksAnswer.ErrInfo = "无效属性信息";
            }
            return ksAnswer;
        }

        /// <summary>
        /// The pivot table whose location on the sheet contains Range; null when none does.
        /// </summary>
        private Excel.PivotTable GetPivotTable(Excel.Worksheet sheet)
        {
            // Tables are checked in the order of the sheet's PivotTables collection, and the first
            // match is returned.
            foreach (Excel.PivotTable item in (Excel.PivotTables)sheet.PivotTables())
            {
                // "$" is removed and both sides are upper-cased, so "$A$3:$D$20" contains "a3".
                // This is a substring test, so "A3" also matches a location starting at "A30".
                if (item.Location.Replace("$", "").ToUpper().Contains(Range.Replace("$", "").ToUpper()))
                {
                    return item;
                }
            }
            return null;
        }
    }
}
