using System;
using GalleRio.ParseParam;
using GalleRio.Utils;
using Excel = Microsoft.Office.Interop.Excel;

namespace GalleRio.Com
{
    internal partial class ExcelParseParamOfChartsCom
    {
        /// <summary>
        /// 读取工作表中第 FndChartIndex 个图表：第 Find_SeriesIndex 个系列(给出 SeriesName 时取该名称的系列)
        /// 的名称、值、分类，或 Define1 所指对象的填充、三维格式、自定义属性
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString ksAnswer = new KsAnswerOfString();
            ExcelChartsEnu propEnu;
            try
            {
                Excel.Worksheet sheet = ParseParamUtils.FindWorksheet(obj, "ExcelParseParamOfChartsCom", OpvbKey.PropKey, SheetName, SheetNameAlias, ksAnswer, out propEnu);
                if (sheet == null)
                {
                    return ksAnswer;
                }
                Excel.ChartObjects chartObjects = (Excel.ChartObjects)sheet.ChartObjects();
                // Chart indexes start at 1; zero, a negative index or one past the end gets this
                // message instead of a COM exception.
                if (FndChartIndex <= 0 || chartObjects.Count < FndChartIndex)
                {
                    ksAnswer.ErrInfo = "没有找到第" + FndChartIndex + "个Chart";
                    return ksAnswer;
                }
                Excel.Chart chart = ((Excel.ChartObject)sheet.ChartObjects(FndChartIndex)).Chart;
                // series stays null for the chart-level properties, which never read it.
                Excel.Series series = null;
                switch (propEnu)
                {
                    case ExcelChartsEnu.SeriesName:
                    case ExcelChartsEnu.SeriesValues:
                    case ExcelChartsEnu.SeriesXValues:
                        if (string.IsNullOrEmpty(SeriesName))
                        {
                            // Without SeriesName the series is chosen by the 1-based
                            // Find_SeriesIndex; an index out of range throws and ends in the
                            // generic message.
                            series = (Excel.Series)chart.SeriesCollection(Find_SeriesIndex);
                        }
                        else
                        {
                            foreach (Excel.Series item in (Excel.SeriesCollection)chart.SeriesCollection())
                            {
                                // Spaces are removed on both sides and case is ignored, so "Sales
                                // 2" matches "sales2"; the first match wins.
                                if (item.Name.Replace(" ", "").Equals(SeriesName.Replace(" ", ""), StringComparison.OrdinalIgnoreCase))
                                {
                                    series = item;
                                    break;
                                }
                            }
                            if (series == null)
                            {
                                ksAnswer.ErrInfo = "没有找到系列'" + SeriesName + "'";
                                return ksAnswer;
                            }
                        }
                        break;
                }
                // Lookup and reading are split so the lookup can return early with its own error
                // before anything is read.
                switch (propEnu)
                {
                    case ExcelChartsEnu.SeriesName:
                        ksAnswer.KsAnswerTxt = series.Name;
                        break;
                    case ExcelChartsEnu.SeriesValues:
                        ksAnswer.KsAnswerTxt = GetSeriesValues(series);
                        break;
                    case ExcelChartsEnu.SeriesXValues:
                        ksAnswer.KsAnswerTxt = GetSeriesXValues(series);
                        break;
                    case ExcelChartsEnu.ChartFill:
                        ksAnswer.KsAnswerTxt = GetChartFill(chart);
                        // Define1 is echoed as the description because it decides which parts the
                        // returned text contains.
                        ksAnswer.KsAnswerDescription = Define1;
                        break;
                    case ExcelChartsEnu.ChartFormat:
                        ksAnswer.KsAnswerTxt = GetChartFormat(chart);
                        ksAnswer.KsAnswerDescription = Define1;
                        break;
                    case ExcelChartsEnu.ChartCustomProperties:
                        ksAnswer.KsAnswerTxt = GetChartCustomProperties(chart);
                        ksAnswer.KsAnswerDescription = Define1;
                        break;
                }
            }
            catch
            {
                ksAnswer.ErrInfo = "无效属性信息";
            }
            return ksAnswer;
        }
    }
}
