/*
 * Reads chart data and settings from Excel through COM interop and turns them into flat text,
 * choosing what to read by keyword matches against the inherited Define1 string. GetChartObject
 * picks the chart part that a command names. GetChartFormat and GetChartCustomProperties then read
 * properties from that part late-bound and join them as "label:value|" pairs. The series helpers
 * flatten a series' Values or XValues into a comma-separated list, rounding numbers to two
 * decimals. The dealChartInitJBScript override prepares the first chart on a recipe sheet by
 * turning on its data labels and titling it after its chart object's name.
 */
using System;
using System.Linq;
using System.Text;
using Microsoft.Office.Core;
using Excel = Microsoft.Office.Interop.Excel;
using GalleRio.ParseParam;

namespace GalleRio.Com
{
    internal partial class ExcelParseParamOfChartsCom : AbstractExcelParseParamOfCharts
    {

        #region 图表相关

        /// <summary>
        /// Walks the series' Values array in order and skips null entries. JoinToString writes each
        /// remaining entry followed by a comma, and the final comma is then stripped. For example,
        /// values 1.234, null and 5 give "1.23,5".
        /// </summary>
        private string GetSeriesValues(Excel.Series ArrySeries)
        {
            StringBuilder Result_sb = new StringBuilder(string.Empty);

            string strValuesSplitChar = string.Empty;


            foreach (object item in (ArrySeries.Values as Array))
            {
                if (item != null)
                    JoinToString(Result_sb, item);

            }
            return RemoveLastSplitChar(Result_sb.ToString());
            
        }

        /// <summary>
        /// Builds the category list the same way as GetSeriesValues, but from XValues. Text
        /// categories pass through unchanged, so labels {"Q1","Q2"} give "Q1,Q2".
        /// </summary>
        private string GetSeriesXValues(Excel.Series ArrySeries)
        {
            string strXValuesSplitChar = string.Empty;

            StringBuilder Result_sb = new StringBuilder(string.Empty);

            foreach (object item in (ArrySeries.XValues as Array))
            {
                if (item != null)
                    JoinToString(Result_sb, item); 
            }
            return RemoveLastSplitChar(Result_sb.ToString());
            

        }

        private void JoinToString(StringBuilder sb, object item)
        {
            // Uses the text form of the item for the numeric test, so a string such as "3.14159"
            // is treated as a number too. It becomes "3.14," after Math.Round to two places.
            if (IsNumeric(item.ToString()))
            {
                sb.Append(Math.Round(double.Parse(item.ToString()), 2) + ",");
            }
            else
            {
                sb.Append(item.ToString() + ",");
            }
        }

        /// <summary>
        /// 去掉字符串里最后一个分割符
        /// </summary>
        /// <param name="strSrc"></param>
        /// <returns></returns>
        public static string RemoveLastSplitChar(string strSrc)
        {
            if (string.IsNullOrWhiteSpace(strSrc))
                return strSrc;

            if (strSrc.EndsWith(","))
            {
                return strSrc.Substring(0, strSrc.Length - 1);
            }
            else
                return strSrc;
        }

        /// <summary>
        /// 判断字符是否是数字类型
        /// </summary>
        /// <param name="strSrc"></param>
        /// <returns></returns>
        public static bool IsNumeric(string strSrc)
        {
            if (string.IsNullOrEmpty(strSrc)) return false;

            double dValue;

            // Parsing follows double.TryParse with the current culture, so what counts as numeric
            // depends on that culture's separators.
            if (double.TryParse(strSrc, out dValue) == true)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 根据命令字获取图表对象，获取到直接修改其属性
        /// </summary>
        /// <param name="chartObj"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        private object GetChartObject(Excel.Chart chartObj,ref string type)
        {
            object result = null;

            if (Define1.Contains(("绘图区：")))
            {
                result = chartObj.PlotArea;
                type = "绘图区";
            }
            else if (Define1.Contains(("背景墙：")))
            {
                result = chartObj.BackWall;
                type = "背景墙";
            }
            else if (Define1.Contains(("图表区：")))
                result = chartObj.ChartArea;
            else if (Define1.Contains(("系列：")))
                result = chartObj.SeriesCollection(Find_SeriesIndex);
            else if (Define1.Contains(("数据点：")))
            {
                // The data point marker resolves to a chart group at Find_SeriesIndex, not to a
                // single point.
                result = chartObj.ChartGroups(Find_SeriesIndex);
            }
            else if (Define1.Contains(("数据标签：")))
            {
                // Chains series, then point, then DataLabel, so both the series index and the
                // point index must address existing items.
                result = chartObj.SeriesCollection(Find_SeriesIndex).Points(Find_SeriesPoints).DataLabel;
            }

            return result;
        }

        #endregion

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
            // Always works on the first chart object of this sheet; the method's parameters are
            // not consulted here.
            Excel.Worksheet sheetZBTB = doo.recipeSheetZbChartDb;
            Excel.ChartObject first = sheetZBTB.ChartObjects(1);
            Excel.Chart chart = (Excel.Chart)first.Chart;
            // Turns on data labels before the title is set, so the chart gets both changes in one
            // pass.
            chart.ApplyDataLabels(true);

            Excel.ChartObjects excelchtobjs = (Excel.ChartObjects)sheetZBTB.ChartObjects();
            Excel.ChartObject cobj = excelchtobjs.Item(1) as Excel.ChartObject;
            string title;
            // Falls back to the literal title "未命名" when the chart object's name is null or empty.
            if (cobj.Name != null&&!"".Equals(cobj.Name)) {
                title = cobj.Name;
            } else {
                title = "未命名";
            }
            chart.HasTitle = true;
            chart.ChartTitle.Text = title;
        }

        /// <summary>
        /// Reads 3-D format values from the resolved chart part through dynamic COM calls. Each
        /// keyword group in Define1 adds its own "label:value|" segment, and the trailing pipe is
        /// kept.
        /// </summary>
        private string GetChartFormat(Microsoft.Office.Interop.Excel.Chart chartObj)
        {
            string str = "";
            dynamic obj2 = GetChartObject(chartObj, ref str);
            StringBuilder builder = new StringBuilder();
            if (obj2 != null)
            {
                try
                {
                    // Nothing is read unless Define1 contains "三维格式". Inside that group, "类型",
                    // "宽度" and "高度" each select a property for whichever bevel keywords are also
                    // present.
                    if (Define1.Contains("三维格式"))
                    {
                        if (Define1.Contains("顶部棱台"))
                        {
                            if (Define1.Contains("类型"))
                            {
                                // The bevel type comes back as a number and is cast to
                                // MsoBevelType, so the enum member name is written instead of the
                                // raw value.
                                builder.AppendFormat("顶部棱台类型:{0}|", ((MsoBevelType)obj2.Format.ThreeD.BevelTopType).ToString());
                            }
                            if (Define1.Contains("宽度"))
                            {
                                builder.AppendFormat("顶部棱台宽度:{0}|", obj2.Format.ThreeD.BevelTopInset.ToString());
                            }
                            if (Define1.Contains("高度"))
                            {
                                builder.AppendFormat("顶部棱台高度:{0}|", obj2.Format.ThreeD.BevelTopDepth.ToString());
                            }
                        }
                        if (Define1.Contains("底部棱台"))
                        {
                            if (Define1.Contains("类型"))
                            {
                                builder.AppendFormat("底部棱台类型:{0}|", ((MsoBevelType)obj2.Format.ThreeD.BevelBottomType).ToString());
                            }
                            if (Define1.Contains("宽度"))
                            {
                                builder.AppendFormat("底部棱台宽度:{0}|", obj2.Format.ThreeD.BevelBottomInset.ToString());
                            }
                            if (Define1.Contains("高度"))
                            {
                                builder.AppendFormat("底部棱台高度:{0}|", obj2.Format.ThreeD.BevelBottomDepth.ToString());
                            }
                        }
                        // Depth is read only when both "深度" and "棱台深度" appear in Define1.
                        if (Define1.Contains("深度") && Define1.Contains("棱台深度"))
                        {
                            builder.AppendFormat("深度:{0}|", obj2.Format.ThreeD.Depth.ToString());
                        }
                        if (Define1.Contains("曲面图"))
                        {
                            if (Define1.Contains("曲面图大小"))
                            {
                                builder.AppendFormat("曲面图大小:{0}|", obj2.Format.ThreeD.ContourWidth.ToString());
                            }
                            if (Define1.Contains("曲面图颜色"))
                            {
                                builder.AppendFormat("曲面图颜色:{0}|", obj2.Format.ThreeD.ContourColor.RGB.ToString());
                            }
                        }
                        if (Define1.Contains("材料"))
                        {
                            builder.AppendFormat("材料:{0}|", obj2.Format.ThreeD.PresetMaterial.ToString());
                        }
                    }
                }
                catch
                {
                    // Any failure while reading discards every segment collected so far and
                    // returns a single message. Its part name is empty unless GetChartObject set
                    // one, which only happens for the plot area or the back wall.
                    builder = new StringBuilder(string.Format("图表{0}无效果", str));
                }
            }
            return builder.ToString();
        }

        #region 取得图表自定义属性
        /// <summary>
        /// Reads chart-type settings such as pie angle, explosion, axis group, overlap and gap
        /// width, chosen by keywords in Define1. The result is a pipe-joined string with pipes
        /// trimmed from both ends. An unmatched part gives an empty string.
        /// </summary>
        string GetChartCustomProperties(Excel.Chart chartObj)
        {
            string chartType = "";
            dynamic targetChart = GetChartObject(chartObj, ref chartType);
            string _paramValue = "";
            if (targetChart != null)
            {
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
                        // Maps AxisGroup 1 to "主坐标轴" and 2 to "次坐标轴". Any other value is written
                        // as its number.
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
                    // On any COM or late-binding failure, all collected values are replaced by one
                    // message that echoes the whole Define1 command.
                    _paramValue = string.Format("未设置{0}", Define1);
                }
            }
            // Trim('|') drops the separator left by the last segment, so "分类间距:150|" is returned
            // as "分类间距:150".
            return _paramValue.Trim('|');
        }
        #endregion
    }
}
