using System;
using GalleRio.ParseParam;
using Excel = Microsoft.Office.Interop.Excel;
namespace GalleRio.Com {
    /// <summary>
    /// 解析含图表的参数(通过COM组家实现)
    /// </summary>
    class ExcelParseParamOfChartsCom : AbstractExcelParseParamOfCharts {
        /// <summary>
        /// 类构造函数
        /// </summary>
        public ExcelParseParamOfChartsCom() {

        }

        /// <summary>
        /// 处理单个图表配置的解析初始化脚本数据
        /// </summary>
        /// <param name="activeChart">当前操作图表配置数量</param>
        /// <param name="chartIndex">图表索引</param>
        /// <param name="newFilePath">生存文件的路径信息</param>
        protected override void dealChartInitJBScript(int activeChart, int chartIndex, string newFilePath) {
            Excel.Worksheet sheetZBTB = doo.recipeSheetZbChartDb;
            // Excel collections are 1-based, so index 1 is the first chart object on the sheet.
            Excel.ChartObject first = sheetZBTB.ChartObjects(1);
            Excel.Chart chart = (Excel.Chart)first.Chart;
            chart.ApplyDataLabels(true);

            Excel.ChartObjects excelchtobjs = (Excel.ChartObjects)sheetZBTB.ChartObjects();
            // Reads the same first chart object again through the collection, to get its name.
            Excel.ChartObject cobj = excelchtobjs.Item(1) as Excel.ChartObject;
            string title;
            // A null or empty name falls back to "unnamed", so the title is never blank.
            if (cobj.Name != null&&!"".Equals(cobj.Name)) {
                title = cobj.Name;
            } else {
                title = "未命名";
            }
            chart.ChartTitle.Text = title;
        }
    }
}
