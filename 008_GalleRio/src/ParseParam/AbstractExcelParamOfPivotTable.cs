using System;
using GalleRio.Utils;

namespace GalleRio.ParseParam
{
    /// <summary>
    /// 透视表第二页布局
    /// Main
    /// 
    /// </summary>
    internal abstract class AbstractExcelParamOfPivotTable : IFindParseParam
    {
        /// <summary>
        /// 所位置sheet
        /// </summary>
        public string SheetName { get; set; }
        /// <summary>
        /// 所位置的sheet替代方式编号
        /// </summary>
        public int SheetNameAlias { get; set; }
        /// <summary>
        /// 指定字段的名称
        /// </summary>
        public string ExcelFieldName { get; set; }
        /// <summary>
        /// 课目筛选条件
        /// 指定课目单元格筛选条件
        /// </summary>
        public int FilterIndexNum { get; set; }
        /// <summary>
        /// 透视表的编号
        /// </summary>
        public int PivotTablesNum { get; set; }
        /// <summary>
        /// 列标签
        /// </summary>
        public string ExcelFieldType { get; set; }
        /// <summary>
        /// 数据源数据的range名称
        /// </summary>
        public string SourceName { get; set; }
        /// <summary>
        /// 指定属性列：
        /// </summary>
        public string Cell { get; set; }
        /// <summary>
        /// First cell of the search block; its first letter sets the start column.
        /// </summary>
        public string Range { get; set; }
        /// <summary>
        /// Text that a cell must equal exactly, case included, to count as the title.
        /// </summary>
        public string Find { get; set; }
    }
}
