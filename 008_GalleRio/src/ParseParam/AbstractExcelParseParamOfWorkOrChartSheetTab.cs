namespace GalleRio.ParseParam
{
    /// <summary>
    /// 工作表或图表工作表(Sheet)查找参数
    /// </summary>
    abstract class AbstractExcelParseParamOfWorkOrChartSheetTab : IFindParseParam
    {
        public string SheetName { get; set; }

        /// <summary>
        /// 1-based position, used when no sheet matches SheetName.
        /// </summary>
        public int SheetNameAlias { get; set; }

        public int SheetNum { get; set; }
    }
}
