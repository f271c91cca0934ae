namespace GalleRio.ParseParam
{
    /// <summary>
    /// 图表(Chart)查找参数
    /// </summary>
    abstract class AbstractExcelParseParamOfCharts : IFindParseParam
    {
        public string SheetName { get; set; }

        public int SheetNameAlias { get; set; }

        /// <summary>
        /// 第几个图表(从1开始)
        /// </summary>
        public int FndChartIndex { get; set; }

        /// <summary>
        /// 第几个系列(从1开始)
        /// </summary>
        public int Find_SeriesIndex { get; set; }

        /// <summary>
        /// 系列中第几个数据点(从1开始)
        /// </summary>
        public int Find_SeriesPoints { get; set; }

        public string Find_SeriesPointsFormat { get; set; }

        public string SeriesName { get; set; }

        public int SortIndexNum { get; set; }

        /// <summary>
        /// 图表初始化脚本所用的数据对象(其 recipeSheetZbChartDb 为图表所在的工作表)
        /// </summary>
        protected dynamic doo;

        /// <summary>
        /// 处理单个图表配置的解析初始化脚本数据，由读取 COM 图表的子类实现
        /// </summary>
        protected virtual void dealChartInitJBScript(int activeChart, int chartIndex, string newFilePath)
        {
        }
    }
}
