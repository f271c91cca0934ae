using System;
using System.Linq;
using Excel = Microsoft.Office.Interop.Excel;

namespace GalleRio.Com
{
    class ExcelParseParamOfChartsCom:ParseParam.AbstractExcelParseParamOfCharts
    {
        #region 取得图表自定义属性
        /// <summary>
        /// Appends one "name:value|" pair per setting whose name appears in Define1, in a fixed
        /// order; settings not named are never read from the chart.
        /// </summary>
        string GetChartCustomProperties(Excel.Chart chartObj)
        {
            string chartType = "";
            dynamic targetChart = GetChartObject(chartObj, ref chartType);
            string _paramValue = "";
            if (targetChart != null)
            {
                // Any failing property read discards pairs already collected and returns the
                // not-set note instead.
                try
                {
                    //饼图，第一扇区起始角度
                    if (Define1.Contains("第一扇区起始角度"))
                    {
                        _paramValue += string.Format("第一扇区起始角度:{0}|", targetChart.FirstSliceAngle.ToString());
                    }
                    //饼图分离程度
                    if (Define1.Contains("饼图分离程度"))
                    {
                        _paramValue += string.Format("饼图分离程度:{0}|", targetChart.Explosion.ToString());
                    }
                    //系列绘制在（主/次）坐标轴
                    if (Define1.Contains("系列绘制在"))
                    {
                        // AxisGroup 1 and 2 become primary and secondary axis labels; any other
                        // value is written as its number.
                        _paramValue += string.Format("系列绘制在:{0}|", targetChart.AxisGroup == 1 ? "主坐标轴" : (targetChart.AxisGroup == 2 ? "次坐标轴" : targetChart.AxisGroup.ToString()));
                    }
                    //系列重叠
                    if (Define1.Contains("系列重叠"))
                    {
                        _paramValue += string.Format("系列重叠:{0}|", targetChart.Overlap.ToString());
                    }
                    //分类间距
                    if (Define1.Contains("分类间距"))
                    {
                        _paramValue += string.Format("分类间距:{0}|", targetChart.GapWidth.ToString());
                    }
                }
                catch
                {
                    _paramValue = string.Format("未设置{0}", Define1);
                }
            }
            // Trims only the final separator; empty when the chart object is null or nothing
            // matched.
            return _paramValue.Trim('|');
        }
        #endregion
    }
}
