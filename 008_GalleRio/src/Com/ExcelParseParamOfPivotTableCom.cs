/*
 * Finds a pivot table on a worksheet and compares data-source strings loosely. A lookup by Range,
 * tried first when Range is not blank, takes priority. The position-based lookup is used only as a
 * fallback.
 */
using System;
using System.Linq;
using GalleRio.ParseParam;
using Excel = Microsoft.Office.Interop.Excel;

namespace GalleRio.Com
{
    internal partial class ExcelParseParamOfPivotTableCom: AbstractExcelParamOfPivotTable
    {
        private Excel.PivotTable GetPivotTable(Excel.Worksheet sheet, int index)
        { 
            Excel.PivotTable pivotTable = null;
            if (!string.IsNullOrWhiteSpace(Range))
            {
                pivotTable = GetPivotTable(sheet);
            }
            // Falls back to the index-th pivot table, counted from 1, only when Count reaches
            // index; for example, with 2 tables and index 3 the result stays null.
            if (pivotTable == null && ((Excel.PivotTables)sheet.PivotTables()).Count >= index)
            {
                pivotTable = (Excel.PivotTable)sheet.PivotTables(index);
            }
            return pivotTable;
        }

        private bool IsConDataSource(string str1, string str2)
        {
            // Ignoring spaces and case makes "Sheet1!A1:C5" and "sheet1! a1:c5" compare equal.
            str1 = str1.Replace(" ", "").ToUpper();
            str2 = str2.Replace(" ", "").ToUpper();
            // Containment in either direction also matches a fragment, and an empty string after
            // stripping matches anything.
            return str1.Contains(str2) || str2.Contains(str1);
        }
    }
}
