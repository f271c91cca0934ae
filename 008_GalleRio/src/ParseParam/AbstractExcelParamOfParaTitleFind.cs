/*
 * Holds the settings for a find-based Excel parameter: which sheet (by name or by SheetNameAlias
 * index), the row and range, the text to find, which occurrence to use and the find result. Every
 * property is a plain get/set over its own field.
 */
using DocumentFormat.OpenXml.Drawing.Charts;
using System;

namespace GalleRio.ParseParam
{
    abstract class AbstractExcelParamOfParaTitleFind : IFindParseParam
    {
        string sheetName;

        public string SheetName
        {
            get { return sheetName; }
            set { sheetName = value; }
        }
        int sheetNameAlias;

        public int SheetNameAlias
        {
            get { return sheetNameAlias; }
            set { sheetNameAlias = value; }
        }
        string row;

        public string Row
        {
            get { return row; }
            set { row = value; }
        }
        string range;

        public string Range
        {
            get { return range; }
            set { range = value; }
        }
        string find;

        public string Find
        {
            get { return find; }
            set { find = value; }
        }
        int findNum;

        public int FindNum
        {
            get { return findNum; }
            set { findNum = value; }
        }
        string findResult;

        public string FindResult
        {
            get { return findResult; }
            set { findResult = value; }
        }
        /// <summary>
        /// FindNum starts at 1 unless a caller sets it, so an unset value never stays at zero.
        /// </summary>
        public AbstractExcelParamOfParaTitleFind()
        {
            FindNum = 1;
        }
    }
}
