/*
 * Holds the sheet, cell-range, border and conditional-format index selectors that
 * ExcelParseParamOfCustom fills from XML before calling GetKsAnswer on the COM or OpenXML subclass
 * it chose.
 */
using GalleRio.OpenXML;
using GalleRio.Utils;
using System;

namespace GalleRio.ParseParam
{
    abstract class AbstractExcelParseParamOfFormatCondition : IFindParseParam
    {
        private string Sheetname;

        public string SheetName
        {
            get { return Sheetname; }
            set { Sheetname = value; }
        }
        private int sheetnameAlias;

        public int SheetNameAlias
        {
            get { return sheetnameAlias; }
            set { sheetnameAlias = value; }
        }
        private string row;

        public string Row
        {
            get { return row; }
            set { row = value; }
        }
        private string range;

        public string Range
        {
            get { return range; }
            set { range = value; }
        }
        /// <summary>
        /// Set to 0 when the attribute is missing; nothing here checks its range.
        /// </summary>
        private int find_formatConditionsIndex;

        public int Find_FormatConditionsIndex
        {
            get { return find_formatConditionsIndex; }
            set { find_formatConditionsIndex = value; }
        }
        private BorderEnu borderType;

        public BorderEnu BorderType
        {
            get { return borderType; }
            set { borderType = value; }
        }
    }
}
