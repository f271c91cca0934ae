/*
 * Holds the parameters used to find a chart value in a worksheet. The sheet is chosen by name or
 * by the SheetNameAlias position, and the chart, series and category are each chosen by an index.
 * The constructor sets all three chart-related indices to 1, so a new instance points at the first
 * chart, its first series and that series' first category.
 */
using Excel = Microsoft.Office.Interop.Excel;
using KingSoftET = Microsoft.Office.Interop.Excel;  //如果是WPS需要使用这行
using LorreLio.ParseParam;

namespace LorreLio.Com
{
    partial class EtParseParamOfChartCom : IFindParseParam
    {
        #region 属性
        private string sheetname;
        public string SheetName
        {
            get { return sheetname; }
            set { sheetname = value; }
        }
        private int sheetnameAlias;
        public int SheetNameAlias
        { get { return sheetnameAlias; } set { sheetnameAlias = value; } }

        private int findChartindex;
        /// <summary>
        /// Index of the chart to inspect among the sheet's charts; it starts at 1.
        /// </summary>
        public int FndChartIndex
        { get { return findChartindex; } set { findChartindex = value; } }

        //注意，2016图表中，查找系列，不是按照TYPES集合中索引，而是按定义的系列序号（而不是类型中的序列）
        private int find_SeriesIndex;
        public int Find_SeriesIndex
        { get { return find_SeriesIndex; } set { find_SeriesIndex = value; } }

        //XValueIndex 为系列中的横分类集合中的序号
        //注意它的序号从1开始，所以这里是1
        private int find_SeriesXValueIndex;
        public int Find_SeriesXValueIndex
        { get { return find_SeriesXValueIndex; } set { find_SeriesXValueIndex = value; } }
        #endregion

        public EtParseParamOfChartCom()
        {
            FndChartIndex = 1;
            Find_SeriesIndex = 1;
            Find_SeriesXValueIndex = 1;
        }
    }
}
