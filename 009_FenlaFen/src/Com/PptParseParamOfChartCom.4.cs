using System;
using System.Linq;
using System.Text;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using FenlaFen.Utils;
using FenlaFen.ParseParam;

namespace FenlaFen.Com
{
    partial class PptParseParamOfChartCom: AbstractPptParseParamOfChart
    {
        #region 图表专用

        /// <summary>
        /// 获取绘图区属性
        /// </summary>
        /// <param name="chart"></param>
        private KsAnswerOfString GetChartPlotProps(Chart chart)
        {
            KsAnswerOfString ksResult = new KsAnswerOfString();
            ksResult.KsAnswerTxt = ComReflectionUtils.GetPropertyByProps(chart.PlotArea, Define8).ToString();
            return ksResult;
        }

        /// <summary>
        /// 获取XY轴对象属性属性
        /// </summary>
        /// <returns></returns>
        private void GetChartAxisProps(KsAnswerOfString ksResult, PptChartEnum pptEnum, Chart chart)
        {
            //(1为X轴，2为Y轴);
            int axisIndex = 1;
            // A missing or non-integer Define1 falls back to axis 1.
            if (!string.IsNullOrEmpty(Define1) && StringUtils.IsInteger(Define1))
            {
                axisIndex = Convert.ToInt32(Define1);
            }
            Axis ax = null;
            // Define2 must not be null here, because Contains is called on it directly.
            if (Define2.Contains("次要坐标轴"))
            {
                ax = (Axis)chart.Axes(axisIndex, XlAxisGroup.xlSecondary);
            }
            else
            {
                ax = (Axis)chart.Axes(axisIndex, XlAxisGroup.xlPrimary);
            }
            // For any other pptEnum value KsAnswerTxt is left as it was, but the description below
            // is still set.
            switch (pptEnum)
            {
                case PptChartEnum.ChartAxisMinScale:
                    ksResult.KsAnswerTxt = ax.MinimumScale.ToString();
                    break;
                case PptChartEnum.ChartAxisMaxScale:
                    ksResult.KsAnswerTxt = ax.MaximumScale.ToString();
                    break;
                case PptChartEnum.ChartAxisMajorUnit:
                    ksResult.KsAnswerTxt = ax.MajorUnit.ToString();
                    break;
                case PptChartEnum.ChartAxisHasMajorGridlines:
                    ksResult.KsAnswerTxt = ax.HasMajorGridlines.ToString();
                    break;
                case PptChartEnum.FormatAxis:
                    string definePropsTxt = Define2;
                    string formatTxt = "";
                    if (definePropsTxt.Contains("刻度线标记"))
                    {
                        formatTxt += "刻度线标记（";
                        if (definePropsTxt.Contains("主要类型"))
                        {
                            formatTxt += string.Format("主要类型:{0}|", ax.MajorTickMark.ToString());
                        }
                        if (definePropsTxt.Contains("次要类型"))
                        {
                            formatTxt += string.Format("次要类型:{0}", ax.MinorTickMark.ToString());
                        }
                        formatTxt += "）";
                    }
                    if (definePropsTxt.Contains("坐标轴位置"))
                    {
                        // Reading AxisBetweenCategories can throw on some axes; the catch records
                        // a marker text so the other requested parts are still reported.
                        try
                        {
                            formatTxt += string.Format("坐标轴位置是否在刻度线之间:{0}|", ax.AxisBetweenCategories.ToString());
                        }
                        catch
                        {
                            formatTxt += "未找到坐标轴位置属性|";
                        }
                    }
                    if (definePropsTxt.Contains("坐标轴字体设置"))
                    {
                        // The test is for the literal "*字体" because "坐标轴字体设置" itself contains
                        // "字体", so a plain "字体" check would always match once the font group is
                        // requested.
                        if (definePropsTxt.Contains("*字体"))
                        {
                            formatTxt = (string)(formatTxt + string.Format("字体:{0}|", ax.TickLabels.Font.Name));
                        }
                        if (definePropsTxt.Contains("字号"))
                        {
                            formatTxt = (string)(formatTxt + string.Format("字号:{0}|", ax.TickLabels.Font.Size));
                        }
                    }
                    if (definePropsTxt.Contains("数字格式"))
                    {
                        formatTxt += string.Format("数字格式：{0}|", ax.TickLabels.NumberFormat.ToString());
                    }
                    // Only leading and trailing '|' are removed, so a separator just before "）"
                    // stays, e.g. "刻度线标记（主要类型:x|）".
                    ksResult.KsAnswerTxt = formatTxt.Trim('|');
                    break;
            }
            // Every index other than 1, including the secondary axis group, is labelled "Y轴".
            ksResult.KsAnswerDescription = axisIndex == 1 ? "X轴" : "Y轴";
        }

        /// <summary>
        /// 获取图表的数据点格式属性 -- 暂时只支持线条短划线类型
        /// </summary>
        /// <param name="ksResult"></param>
        /// <param name="chart"></param>
        /// <param name="seriesIndex"></param>
        /// <param name="seriesPoint"></param>
        private void GetChartSeriesProps(KsAnswerOfString ksResult, Chart chart, int seriesIndex, int seriesPoint, string propName)
        {
            int seriesCount = chart.SeriesCollection(System.Type.Missing).count;//系列的数量
            // Series and point indexes are 1-based, as in all Office collections.
            Series series = (Series)chart.SeriesCollection(seriesIndex);
            Point point = (Point)series.Points(seriesPoint);
            string retTxt = "";
            // Only the dash style is read; if propName does not ask for it, the answer is an empty
            // string.
            if (propName.Contains("线条") && propName.Contains("短划线类型"))
            {
                retTxt += "短划线类型:";
                // Only values 1 to 8 get a name; any other DashStyle value is reported as "无".
                switch (Convert.ToInt32(point.Format.Line.DashStyle))
                {
                    case 1: retTxt += "实线"; break;//最为常用
                    case 2: retTxt += "圆点"; break;
                    case 3: retTxt += "方点"; break;
                    case 4: retTxt += "短划线"; break;
                    case 5: retTxt += "划线-点"; break;
                    case 6: retTxt += "长线划"; break;
                    case 7: retTxt += "长线划-点"; break;
                    case 8: retTxt += "长划线-点-点"; break;
                    default: retTxt += "无"; break;
                }
                retTxt += "|";
            }
            ksResult.KsAnswerTxt = retTxt;
            ksResult.KsAnswerDescription = string.Format("系列{0}第{1}个数据点格式", seriesIndex.ToString(), seriesPoint.ToString());
        }


        /// <summary>
        /// 获取图表系列名称
        /// </summary>
        /// <param name="ksResult"></param>
        /// <param name="chart"></param>
        private void GetChartSeriesName(KsAnswerOfString ksResult, Chart chart)
        {
            int seriesCount = chart.SeriesCollection(System.Type.Missing).count;
            // With no Define1, every series name is listed, each followed by ';', e.g. "A;B;".
            if (string.IsNullOrEmpty(Define1))
            {
                StringBuilder serieslistBuilder = new StringBuilder();
                foreach (object item in chart.SeriesCollection(System.Type.Missing))
                {
                    Series series = (Series)item;
                    serieslistBuilder.Append(series.Name + ";");
                }
                ksResult.KsAnswerTxt = serieslistBuilder.ToString();
            }
            else
            {
                int seriesIndex = 1;
                // A non-integer Define1 falls back to the first series.
                if (StringUtils.IsInteger(Define1))
                {
                    seriesIndex = Convert.ToInt32(Define1);
                }
                Series series = (Series)chart.SeriesCollection(seriesIndex);
                ksResult.KsAnswerTxt = series.Name;
            }
        }

        #endregion

    }
}
