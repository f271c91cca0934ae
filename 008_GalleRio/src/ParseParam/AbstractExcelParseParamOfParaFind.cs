/*
 * Holds the settings of one Excel lookup as plain get/set properties with no validation. These
 * cover which sheet to use (by name, alias or index), where to search (a row or a range), what to
 * search for, a format string, a border type and the text result. The class implements
 * IFindParseParam and is subclassed by ExcelParseParamOfParaFindCom, whose GetBorderStyle turns a
 * BorderEnu such as BorderType into an Excel border index.
 */
using System;

namespace GalleRio.ParseParam
{
    /// <summary>
    /// 抽象的查找参数
    /// </summary>
    internal abstract class AbstractExcelParseParamOfParaFind : IFindParseParam
    {
        #region IFindParseParam 成员

        /// <summary>
        /// 页签名称
        /// </summary>
        string sheetName;
        /// <summary>
        /// 页签名称
        /// </summary>
        public string SheetName
        {
            get { return sheetName; }
            set { sheetName = value; }
        }

        /// <summary>
        /// 页签别名
        /// </summary>
        int sheetNameAlias;
        /// <summary>
        /// 页签别名
        /// </summary>
        public int SheetNameAlias
        {
            get { return sheetNameAlias; }
            set { sheetNameAlias = value; }
        }

        string row;
        /// <summary>
        /// 行号，用于找列
        /// </summary>
        public string Row
        {
            get { return row; }
            set { row = value; }
        }

        /// <summary>
        /// Row and Range are separate strings, and nothing here ties them together or checks their
        /// format.
        /// </summary>
        string range;
        /// <summary>
        /// 范围，用于在范围内找
        /// </summary>
        public string Range
        {
            get { return range; }
            set { range = value; }
        }

        string findParams;
        /// <summary>
        /// 查找参数，包含#列#行#范围
        /// </summary>
        public string FindParams
        {
            get { return findParams; }
            set { findParams = value; }
        }

        /// <summary>
        /// FindResult and FindContent are stored as single strings, so any dictionary layout lives
        /// in the text itself; this class does not parse them.
        /// </summary>
        string findResult;
        /// <summary>
        /// 找到的结果，是个字典，包含&列或行或范围=结果，该结果可能是图片的名字、文件名、超链接地址
        /// </summary>
        public string FindResult
        {
            get { return findResult; }
            set { findResult = value; }
        }

        string findContent;
        /// <summary>
        /// 查找的属性或关系，是个字典，包含正则表达式=属性|关系|属性与关系
        /// </summary>
        public string FindContent
        {
            get { return findContent; }
            set { findContent = value; }
        }

        /// <summary>
        /// SheetIndex, like SheetNameAlias, is an int that reads 0 until it is set.
        /// </summary>
        int sheetIndex;
        /// <summary>
        /// sheet的索引，无需Row
        /// </summary>
        public int SheetIndex
        {
            get { return sheetIndex; }
            set { sheetIndex = value; }
        }

        string formatString;
        /// <summary>
        /// //格式化的格式
        /// </summary>
        public string FormatString
        {
            get { return formatString; }
            set { formatString = value; }
        }

        BorderEnu borderType;
        /// <summary>
        /// 边框类型
        /// </summary>
        public BorderEnu BorderType
        {
            get { return borderType; }
            set { borderType = value; }
        }
        #endregion
    }
}
