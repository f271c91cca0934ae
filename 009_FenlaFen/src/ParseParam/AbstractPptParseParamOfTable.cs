namespace FenlaFen.ParseParam
{
    /// <summary>
    /// 表格解析参数抽象类
    /// </summary>
    internal abstract class AbstractPptParseParamOfTable : IFindParseParam
    {
        /// <summary>
        /// 幻灯片序号（从1开始）
        /// </summary>
        public int SlideNum { get; set; }

        /// <summary>
        /// 第几个表格（从1开始）
        /// </summary>
        public int TableNum { get; set; }

        /// <summary>
        /// 单元格行号（从1开始）
        /// </summary>
        public int Row { get; set; }

        /// <summary>
        /// 单元格列号（从1开始）
        /// </summary>
        public int Col { get; set; }

        /// <summary>
        /// 单元格边框类型
        /// </summary>
        public int CellsType { get; set; }

        /// <summary>
        /// 链接的Excel文件名
        /// </summary>
        public string LinkedExcelName { get; set; }

        /// <summary>
        /// 第几个对象（从1开始）
        /// </summary>
        public int Count { get; set; }
    }
}
