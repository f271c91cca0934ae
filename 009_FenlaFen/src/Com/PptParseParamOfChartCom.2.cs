using DocumentFormat.OpenXml.Office2010.PowerPoint;
using DocumentFormat.OpenXml.Office2013.Word;
using FenlaFen.ParseParam;
using FenlaFen.Utils;
using Ionic.Zip;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Policy;
using System.Text;
using System.Drawing.Printing;


using A = DocumentFormat.OpenXml.Drawing;
using C = DocumentFormat.OpenXml.Drawing.Charts;
using Cdr = DocumentFormat.OpenXml.Drawing.ChartDrawing;
using CStyles = DocumentFormat.OpenXml.Office2013.Word.CommandStyles;
using F = DocumentFormat.OpenXml;
using M = DocumentFormat.OpenXml.Math;
using P = DocumentFormat.OpenXml.Presentation;
using P14 = DocumentFormat.OpenXml.Office2010.PowerPoint;
using PSC = DocumentFormat.OpenXml.Office2013.PowerPoint.Style;
using XDR = DocumentFormat.OpenXml.Drawing.Spreadsheet;
namespace FenlaFen.Com
{
    internal partial class PptParseParamOfChartCom : AbstractPptParseParamOfChart
	{
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString kAnswer = new KsAnswerOfString();

            _Presentation pptFile = obj as _Presentation;
            if (pptFile == null)
            {
                kAnswer.ErrInfo = "[PptParseParamOfChartCom]不是要求的MSPowerPoint._Presentation类型！";
                return kAnswer;
            }

            //是否为有效属性类型
            PptChartEnum PropEunm = PptChartEnum.NotSupport;
            try
            {
                // The property key is matched without regard to case. An unknown key, or one that
                // is null, falls back to NotSupport.
                PropEunm = (PptChartEnum)Enum.Parse(typeof(PptChartEnum), this.OpvbKey.PropKey, true);
            }
            catch (Exception) { PropEunm = PptChartEnum.NotSupport; }
            if (PropEunm == PptChartEnum.NotSupport)
            {
                kAnswer.ErrInfo = "不支持的属性类型！";
                return kAnswer;
            }


            try
            {
                int slideCountStudent = pptFile.Slides.Count;
                // SlideNum is one-based, as the PowerPoint collections are, so a count equal to
                // SlideNum is still valid.
                if (slideCountStudent < this.SlideNum)
                {
                    kAnswer.ErrInfo = "考生幻灯片个数小于指定的参数！";
                    return kAnswer;
                }

                Slide slideOfAnswer = pptFile.Slides[this.SlideNum];

                int shapeCountOfSlideAnswer = slideOfAnswer.Shapes.Count;
                // ChartNum is compared with the count of all shapes, not charts. Passing this
                // check does not mean the chart exists; that case ends with the not-found message
                // after the loop.
                if (this.ChartNum > shapeCountOfSlideAnswer)
                {
                    kAnswer.ErrInfo = "未在指定的位置找到Chart！";
                    return kAnswer;
                }

                string cmpValue = string.Empty;
                //求幻灯片chart数量
                if (PropEunm == PptChartEnum.ChartCount)
                {
                    int chartNumAnswer = 0;//图表数量 
                    for (int i = 1; i <= shapeCountOfSlideAnswer; i++)
                    {
                        if (slideOfAnswer.Shapes[i].HasChart == MsoTriState.msoTrue)
                        {
                            chartNumAnswer++;
                        }
                    }

                    kAnswer.KsAnswerTxt = chartNumAnswer.ToString();
                    return kAnswer;
                }

                // Charts are counted one-based among chart-bearing shapes only. ChartNum 2 means
                // the second shape that has a chart, whatever its position in the shape list.
                int chartIndex = 0;
                for (int i = 1; i <= shapeCountOfSlideAnswer; i++)
                {
                    if (slideOfAnswer.Shapes[i].HasChart != MsoTriState.msoTrue)
                    {
                        continue;
                    }
                    chartIndex++;
                    // Only the matching chart is read. Every branch below ends in a return, so at
                    // most one chart is inspected.
                    if (this.ChartNum != chartIndex)
                    {
                        continue;
                    }
                    Microsoft.Office.Interop.PowerPoint.Chart chart = slideOfAnswer.Shapes[i].Chart;

                    if (PropEunm == PptChartEnum.HasChart)//是否含图表
                    {
                        kAnswer.KsAnswerTxt = "true";
                    }
                    else if (PropEunm == PptChartEnum.ChartType)//图表类型
                    {
                        kAnswer.KsAnswerTxt = chart.ChartType.ToString();
                    }
                    else if (PropEunm == PptChartEnum.ChartStyle)
                    {
                        kAnswer.KsAnswerTxt = chart.ChartStyle.ToString();
                    }
                    else if (PropEunm == PptChartEnum.HasDataTable)
                    {
                        kAnswer.KsAnswerTxt = chart.HasDataTable.ToString();
                    }
                    else if (PropEunm == PptChartEnum.HasLegend)
                    {
                        kAnswer.KsAnswerTxt = chart.HasLegend.ToString();
                    }
                    else if (PropEunm == PptChartEnum.HasTitle)
                    {
                        kAnswer.KsAnswerTxt = chart.HasTitle.ToString();
                    }
                    else if (PropEunm == PptChartEnum.ChartTitle)
                    {
                        kAnswer.KsAnswerTxt = chart.ChartTitle.Text;
                    }
                    else if (PropEunm == PptChartEnum.ChartTitleOverlay)
                    {
                        if (chart.HasTitle)
                        {
                            // The title counts as overlaying the plot when its bottom edge, top
                            // plus height, falls below the plot area's top. Both are measured from
                            // the chart's top, so a larger value is lower on the chart.
                            double t = chart.ChartTitle.Height + chart.ChartTitle.Top; //标题文本所在区域底部
                            double pSrtTop = chart.PlotArea.Top;//绘图区顶部
                            if (t > pSrtTop)
                            {
                                kAnswer.KsAnswerTxt = "居中覆盖";
                            }
                            else
                            {
                                kAnswer.KsAnswerTxt = "图表上方";
                            }
                        }
                        else
                        {
                            kAnswer.KsAnswerTxt = "无标题";
                        }
                        kAnswer.KsAnswerDescription = "标题位置";
                    }
                    else if (PropEunm == PptChartEnum.HasPivotFields)
                    {
                        kAnswer.KsAnswerTxt = chart.HasPivotFields.ToString();
                    }
                    else if (PropEunm == PptChartEnum.HeightPercent)
                    {
                        kAnswer.KsAnswerTxt = chart.HeightPercent.ToString();
                    }
                    else if (PropEunm == PptChartEnum.GapDepth)
                    {
                        kAnswer.KsAnswerTxt = chart.GapDepth.ToString();
                    }
                    else if(PropEunm== PptChartEnum.ChartBackWall)
                    {
                        return GetChartBackWallPropVals(chart);
                    }
                    else if (PropEunm == PptChartEnum.ChartPlotProps)
                    {
                        return GetChartPlotProps(chart);
                    }
                    else if (PropEunm == PptChartEnum.IsSeriesXValuesContainText)
                    {
                        try
                        {
                            // Seven is rarely this low, but SeriesIndex is one-based, so any index
                            // above the series count has no series to read.
                            if ((int)chart.SeriesCollection().Count < this.SeriesIndex)//系列
                            {
                                kAnswer.KsAnswerTxt = "false";
                            }
                            var  aseries = (Series)chart.SeriesCollection(this.SeriesIndex);
                            StringBuilder sbValue = new StringBuilder();
                            // The search stops at the first category that contains Find and
                            // returns "true". If nothing matches, KsAnswerTxt keeps its earlier
                            // value. Any automation error, including a bad series index, produces
                            // "false".
                            foreach (var item in aseries.XValues as Array)
                            {
                                ScoringConst.JoinToString(sbValue, item.ToString());
                                // Contains with an empty Find matches every category text.
                                if (item != null && item.ToString().Contains(this.Find))
                                {
                                    kAnswer.KsAnswerTxt = "true";
                                    return kAnswer;
                                }
                            }
                        }
                        catch {
                            kAnswer.KsAnswerTxt = "false";
                        }
                        
                    }
                    else if (PropEunm == PptChartEnum.SeriesXValues
                        || PropEunm == PptChartEnum.SeriesValue
                        || PropEunm == PptChartEnum.MarkerStyle
                        || PropEunm == PptChartEnum.MarkerSize
                        || PropEunm == PptChartEnum.MarkerBackgroundColor
                        || PropEunm == PptChartEnum.ChartDataLabelValue || PropEunm == PptChartEnum.SeriesChartType)
                    {
                        // The series count is checked first so that an index past the end gives a
                        // readable message rather than a COM error. An index of zero or below
                        // still reaches the catch.
                        int countOfSeries = (int)chart.SeriesCollection().count;
                        if (countOfSeries < this.SeriesIndex)
                        {
                            kAnswer.ErrInfo = "没有设置轴值...";
                        }
                        else
                        {
                            var series = (Series)chart.SeriesCollection(this.SeriesIndex);
                            if (series != null)
                            {
                                switch (PropEunm)
                                {
                                    case PptChartEnum.SeriesValue:
                                        kAnswer.KsAnswerTxt = GetSeriesValues(series);
                                        break;
                                    case PptChartEnum.SeriesXValues:
                                        kAnswer.KsAnswerTxt = GetSeriesXValues(series);
                                        break;
                                    case PptChartEnum.MarkerStyle:
                                        kAnswer.KsAnswerTxt = series.MarkerStyle.ToString();
                                        break;
                                    case PptChartEnum.MarkerSize:
                                        kAnswer.KsAnswerTxt = series.MarkerSize.ToString();
                                        break;
                                    case PptChartEnum.MarkerBackgroundColor:
                                        kAnswer.KsAnswerTxt = series.MarkerBackgroundColor.ToString();
                                        break;
                                    case PptChartEnum.ChartDataLabelValue:
                                        kAnswer.KsAnswerTxt = "";
                                        if (series.HasDataLabels)
                                        {
                                            int labelIndex = 1;
                                            while (labelIndex <= series.DataLabels().Count)
                                            {
                                                KsAnswerOfString vtkAnswer = kAnswer;
                                                // The labels are joined in point order with a
                                                // trailing "|" after each one. For example, three
                                                // labels "10", "20" and "30" give "10|20|30|".
                                                vtkAnswer.KsAnswerTxt = (string)(vtkAnswer.KsAnswerTxt + series.DataLabels(labelIndex).Text + "|");
                                                labelIndex++;
                                            }
                                        }
                                        else
                                        {
                                            // "#" marks a series with no data labels, so that
                                            // result cannot be confused with an empty label text.
                                            kAnswer.KsAnswerTxt = "#";
                                            kAnswer.KsAnswerDescription = "图表未设置数据标签";
                                        }
                                        // Find is a flag string here, not a search text. "替换\r"
                                        // and "替换\n" strip carriage returns and line feeds, so
                                        // labels that wrap in the candidate's file still compare
                                        // equal.
                                        if (this.Find.Contains("替换\\r"))
                                        {
                                            kAnswer.KsAnswerTxt = kAnswer.KsAnswerTxt.Replace("\r", "");
                                        }
                                        if (this.Find.Contains("替换\\n"))
                                        {
                                            kAnswer.KsAnswerTxt = kAnswer.KsAnswerTxt.Replace("\n", "");
                                        }
                                        break;
                                    case PptChartEnum.SeriesChartType:
                                        kAnswer.KsAnswerTxt =series.ChartType.ToString();
                                        break;
                                }
                            }
                            else { kAnswer.KsAnswerDescription = "没有查找到指定的目标轴。"; }
                        }
                    }else if (PropEunm == PptChartEnum.ChartShapeText)//图表形状文本
                    {
                        kAnswer.KsAnswerTxt = "";
                        for (int w = 1; w <= chart.Shapes.Count; w++)
                        {
                            try
                            {

                                // Shapes without a text frame throw through the automation call.
                                // Each one is skipped on its own, so one picture or line does not
                                // stop the rest from being collected.
                                kAnswer.KsAnswerTxt += chart.Shapes[w].TextFrame.TextRange.Text + "|";
                            }
                            catch { }
                        }
                        if (this.Find == "1")
                        {
                            // Find equal to "1" widens the result with text from slide shapes near
                            // the chart, appended after the chart's own shapes. Any other value
                            // keeps only the text from shapes embedded in the chart.
                            double cTop = chart.Parent.Top;
                            double cLeft = chart.Parent.Left;
                            double pHeight = chart.PlotArea.Width;//绘图区宽度
                            double pWidth = chart.PlotArea.Height;//绘图区高度
                            for (int w = 1; w <= slideOfAnswer.Shapes.Count; w++)
                            {
                                var sTop = slideOfAnswer.Shapes[w].Top;//当前形状顶端距幻灯片顶端距离
                                var sLeft = slideOfAnswer.Shapes[w].Left;//当前形状左端距离幻灯片左端距离

                                // A slide shape is added only when its top-left corner lies
                                // strictly inside the box that starts at the chart shape's
                                // top-left and spans the two plot-area sizes read above. A shape
                                // whose corner sits exactly on an edge is left out. The chart's
                                // own slide shape starts exactly at that corner, so it is never
                                // added here.
                                if (sTop > cTop && sTop < cTop + pWidth && sLeft > cLeft && sLeft < cLeft + pHeight)
                                {
                                    try
                                    {

                                        // Slide shapes without a text frame are skipped the same
                                        // way.
                                        kAnswer.KsAnswerTxt += slideOfAnswer.Shapes[w].TextFrame.TextRange.Text + "|";
                                    }
                                    catch { }
                                }
                            }
                        }

                        // These are the same line-break options as for data labels. They are
                        // applied after the nearby slide-shape text has been appended, so that
                        // text is stripped as well.
                        if (this.Find.Contains("替换\\r"))
                        {
                            kAnswer.KsAnswerTxt = kAnswer.KsAnswerTxt.Replace("\r", "");
                        }
                        if (this.Find.Contains("替换\\n"))
                        {
                            kAnswer.KsAnswerTxt = kAnswer.KsAnswerTxt.Replace("\n", "");
                        }

                    } else if (PropEunm == PptChartEnum.ChartShapeAttr)
                    {
                        string cmpTxt = "";
                        List<Microsoft.Office.Interop.PowerPoint.Shape> shapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();

                        for (int w = 1; w <= chart.Shapes.Count; w++)
                        {
                            shapes.Add(chart.Shapes[w]);
                        }
                        // Define1 is both a switch and a selector. "包含幻灯片图形" pulls in nearby slide
                        // shapes, while "AutoShapeType" and the shape-style keywords pick which
                        // attributes are reported, one "|"-joined entry per shape.
                        if (this.Define1.Contains("包含幻灯片图形"))
                        {
                            double cTop = chart.Parent.Top;
                            double cLeft = chart.Parent.Left;
                            double pHeight = chart.PlotArea.Width;//绘图区宽度
                            double pWidth = chart.PlotArea.Height;//绘图区高度
                            for (int w = 1; w <= slideOfAnswer.Shapes.Count; w++)
                            {
                                var sTop = slideOfAnswer.Shapes[w].Top;//当前形状顶端距幻灯片顶端距离
                                var sLeft = slideOfAnswer.Shapes[w].Left;//当前形状左端距离幻灯片左端距离

                                // This uses the same strict corner test as the text case. For
                                // example, with the chart at top 100 and left 50 and spans of 200
                                // and 300, a shape at top 150 and left 120 is included, but one at
                                // top 100 is not.
                                if (sTop > cTop && sTop < cTop + pWidth && sLeft > cLeft && sLeft < cLeft + pHeight)
                                {
                                    shapes.Add(slideOfAnswer.Shapes[w]);

                                }
                            }

                        }

                        string type = Define1;
                        foreach (var item in shapes)
                        {
                            if (type.Contains("AutoShapeType"))
                            {
                                cmpTxt += string.Format("{0}|", item.AutoShapeType);
                            }
                            if (type.Contains("形状效果") || type.Contains("形状轮廓")|| type.Contains("形状填充"))
                            {

                                cmpTxt += PptComUntils.FindShapeStyle(item, type)+"|";

                            }

                        }
                        // Only the trailing and leading separators are trimmed, so a shape that
                        // yields an empty style still leaves its inner "|" in place.
                        kAnswer.KsAnswerTxt = cmpTxt.Trim('|');

                    } else if (PropEunm == PptChartEnum.ChartAreaLineColor)//图表区线颜色
                    {
                        kAnswer.KsAnswerTxt = chart.ChartArea.Format.Line.ForeColor.RGB.ToString();
                    }
                    else if (PropEunm == PptChartEnum.ChartGridlines)//图表网格线
                    {
                        // The value axis is the one that carries the horizontal gridlines and the
                        // category axis carries the vertical ones, which is why the labels are
                        // paired this way.
                        var axisSecondary = (Microsoft.Office.Interop.PowerPoint.Axis)chart.Axes(XlAxisType.xlValue, XlAxisGroup.xlPrimary);
                        var axisPrimary = (Microsoft.Office.Interop.PowerPoint.Axis)chart.Axes(XlAxisType.xlCategory, XlAxisGroup.xlPrimary);

                        // The result is a fixed four-part string in a fixed order. The answer text
                        // must list the four entries in the same order to match.
                        kAnswer.KsAnswerTxt = string.Format("主轴主要水平网格线_{0}|主轴主要垂直网格线_{1}|主轴次要水平网格线_{2}|主轴次要垂直网格线_{3}",
                            axisSecondary.HasMajorGridlines.ToString(),
                            axisPrimary.HasMajorGridlines.ToString(),
                            axisSecondary.HasMinorGridlines.ToString(),
                            axisPrimary.HasMinorGridlines.ToString());
                    }
                    else if (PropEunm == PptChartEnum.ChartAxis)
                    {
                        var axisSecondary = (Microsoft.Office.Interop.PowerPoint.Axis)chart.Axes(XlAxisType.xlValue, XlAxisGroup.xlPrimary);
                        var axisPrimary = (Microsoft.Office.Interop.PowerPoint.Axis)chart.Axes(XlAxisType.xlCategory, XlAxisGroup.xlPrimary);

                        kAnswer.KsAnswerTxt = string.Format("主要横坐标轴_{0}|主要纵坐标轴_{1}", Convert.ToBoolean(axisPrimary.Height).ToString(), Convert.ToBoolean(axisSecondary.Width).ToString());
                    }
                    else if (PropEunm == PptChartEnum.ChartAxisTitles)
                    {
                        var axisPrimary = (Microsoft.Office.Interop.PowerPoint.Axis)chart.Axes(XlAxisType.xlCategory, XlAxisGroup.xlPrimary);
                        string cmpStr = string.Empty;
                        if (axisPrimary.HasTitle)
                        {
                            cmpStr = axisPrimary.AxisTitle.Text;
                        }
                        var axisSecondary = (Microsoft.Office.Interop.PowerPoint.Axis)chart.Axes(XlAxisType.xlValue, XlAxisGroup.xlPrimary);
                        if (axisSecondary.HasTitle)
                        {
                            // The category axis title comes first, then the value axis title,
                            // joined by ";". If only one axis has a title, there is no separator.
                            cmpStr = string.IsNullOrEmpty(cmpStr) ? axisSecondary.AxisTitle.Text : cmpStr + ';' + axisSecondary.AxisTitle.Text;
                        }
                        kAnswer.KsAnswerTxt = cmpStr;
                    }
                    else if (PropEunm == PptChartEnum.ChartAxisTickMarkSpacing)
                    {
                        var axis = (Microsoft.Office.Interop.PowerPoint.Axis)chart.Axes(XlAxisType.xlCategory, XlAxisGroup.xlPrimary);

                        kAnswer.KsAnswerTxt = axis.TickMarkSpacing.ToString();
                    }
                    else if (PropEunm == PptChartEnum.ChartAnimationEffect || PropEunm == PptChartEnum.TextLevelEffect)
                    {
                        // Animation is read from the slide shape that holds the chart, not from
                        // the chart itself. The same index i is used because the loop is still
                        // positioned on the matched shape.
                        if (slideOfAnswer.Shapes[i].AnimationSettings.Animate == MsoTriState.msoTrue)
                        {
                            switch (PropEunm)
                            {
                                case PptChartEnum.ChartAnimationEffect:
                                    kAnswer.KsAnswerTxt = slideOfAnswer.Shapes[i].AnimationSettings.EntryEffect.ToString();
                                    kAnswer.KsAnswerDescription = "动画效果名称";
                                    break;
                                case PptChartEnum.TextLevelEffect:
                                    kAnswer.KsAnswerTxt = slideOfAnswer.Shapes[i].AnimationSettings.TextLevelEffect.ToString();
                                    break;
                            }

                        }
                        else
                        {
                            kAnswer.ErrInfo = "未设置动画效果.";
                        }
                    }
                    else if (PropEunm == PptChartEnum.ChartSeriesPointsDataLabelStyle)
                    {
                        // Define1 and Define2 carry the series and point numbers as text. A
                        // non-numeric value throws, which ends in the generic invalid-property
                        // message.
                        var seriesIndex = Convert.ToInt32(this.Define1);
                        var pointsIndex = Convert.ToInt32(this.Define2);

                        GetSeriesPointDataLabelStyle(kAnswer, chart, seriesIndex, pointsIndex, this.Define3);

                    }
                    else if (PropEunm == PptChartEnum.ChartSeriesName)
                    {
                        GetChartSeriesName(kAnswer, chart);
                    }
                    else if (PropEunm == PptChartEnum.ChartLegendPosition)
                    {
                        if (chart.HasLegend)
                        {
                            kAnswer.KsAnswerTxt = chart.Legend.Position.ToString();
                        }
                        else
                        {
                            kAnswer.ErrInfo = "未设置图例";
                        }

                    }
                    else if (PropEunm == PptChartEnum.ChartAxisMinScale || PropEunm == PptChartEnum.ChartAxisMaxScale ||
                        PropEunm == PptChartEnum.ChartAxisMajorUnit || PropEunm == PptChartEnum.ChartAxisHasMajorGridlines ||
                        PropEunm == PptChartEnum.FormatAxis)
                    {
                        // These branches return early. The helper methods fill kAnswer themselves,
                        // and this keeps a shared return path from later overwriting their
                        // results.
                        GetChartAxisProps(kAnswer,PropEunm, chart);
                        return kAnswer;
                    }
                    else if (PropEunm == PptChartEnum.FormatDataSeries)
                    {
                        // SeriesIndex and Define1 are passed together, because the helper receives
                        // two separate series numbers.
                        var seriesIndex = Convert.ToInt32(this.Define1);
                        GetChartSeriesProps(kAnswer, chart,this.SeriesIndex, seriesIndex, this.Define2);
                        return kAnswer;
                    }

                    return kAnswer;
                }
                // This is reached when the slide has fewer charts than ChartNum.
                kAnswer.ErrInfo = "未找到指定的图表相关对象";
            }
            catch
            {
                kAnswer.ErrInfo = "无效属性信息";
                return kAnswer;
            }
            return kAnswer;
        }
    }
}
