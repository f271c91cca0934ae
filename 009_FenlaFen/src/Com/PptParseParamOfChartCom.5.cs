using System;
using Microsoft.Office.Interop.PowerPoint;
using FenlaFen.ParseParam;
using FenlaFen;

namespace FenlaFen.Com
{
    internal partial class PptParseParamOfChartCom : AbstractPptParseParamOfChart
    {
        /// <summary>
        /// Selects one label property of the given series point by dataLabelName and writes it to
        /// ksResult.KsAnswerTxt as text.
        /// </summary>
        private void GetSeriesPointDataLabelStyle(KsAnswerOfString ksResult, Microsoft.Office.Interop.PowerPoint.Chart chart, int seriesIndex, int seriesPoint, string dataLabelName)
        {
            // Any COM failure, such as a bad index or an unreadable label, ends in the catch, and
            // KsAnswerTxt keeps its previous value.
            try
            {
                switch (dataLabelName)
                {
                    case "显示范围":
                        ksResult.KsAnswerTxt = chart.SeriesCollection(seriesIndex).Points(seriesPoint).DataLabel.ShowRange.ToString();
                        break;
                    case "系列名称":
                        ksResult.KsAnswerTxt = chart.SeriesCollection(seriesIndex).Points(seriesPoint).DataLabel.ShowSeriesName.ToString();
                        break;
                    case "类别名称":
                        ksResult.KsAnswerTxt = chart.SeriesCollection(seriesIndex).Points(seriesPoint).DataLabel.ShowCategoryName.ToString();
                        break;
                    case "值":
                        ksResult.KsAnswerTxt = chart.SeriesCollection(seriesIndex).Points(seriesPoint).DataLabel.ShowValue.ToString();
                        break;
                    case "百分比":
                        ksResult.KsAnswerTxt = chart.SeriesCollection(seriesIndex).Points(seriesPoint).DataLabel.ShowPercentage.ToString();
                        break;
                    case "图例项标示":
                        ksResult.KsAnswerTxt = chart.SeriesCollection(seriesIndex).Points(seriesPoint).DataLabel.ShowLegendKey.ToString();
                        break;
                    case "标签位置":
                        // Only these four position codes map to answer text. Any other position
                        // leaves KsAnswerTxt unchanged and records no error.
                        switch (Convert.ToInt32(chart.SeriesCollection(seriesIndex).Points(seriesPoint).DataLabel.Position))
                        {
                            case -4018:
                                ksResult.KsAnswerTxt = "居中";
                                break;
                            case 2:
                                ksResult.KsAnswerTxt = "数据标签外";
                                break;
                            case 3:
                                ksResult.KsAnswerTxt = "数据标签内";
                                break;
                            case 5:
                                ksResult.KsAnswerTxt = "最佳匹配";
                                break;
                            default:
                                break;
                        }
                        break;
                    case "数据标签位置":
                        // Unlike the mapped case above, this returns the position's own string
                        // form.
                        ksResult.KsAnswerTxt = chart.SeriesCollection(seriesIndex).Points(seriesPoint).DataLabel.Position.ToString();
                        break;
                    case "数据标签字体大小":
                        ksResult.KsAnswerTxt = chart.SeriesCollection(seriesIndex).Points(seriesPoint).DataLabel.Font.Size.ToString();
                        break;
                    default:
                        // Any unlisted name, including null, reads the number format, so a
                        // misspelled name returns the format instead of failing.
                        ksResult.KsAnswerTxt = chart.SeriesCollection(seriesIndex).Points(seriesPoint).DataLabel.NumberFormat.ToString();
                        break;
                }
            }
            catch
            {
                ksResult.ErrInfo = "未设置数据标签格式!";
            }
        }
    }
}
