/*
 * Answers grading queries about one chart on a PowerPoint slide through COM interop. GetKsAnswer
 * checks that the input is a presentation and maps the property key to a PptChartEnum value. It
 * then opens the requested slide, counts only the shapes that hold a chart to reach the
 * ChartNum-th one, and reads a single property into a KsAnswerOfString. Most properties are read
 * inline. Walls, plot area, axes, point formats, series names and data-label options go to private
 * helpers that take their selectors from the inherited Define fields and SeriesIndex. Most
 * failures end up as text in ErrInfo rather than as exceptions.
 */
using DocumentFormat.OpenXml.Packaging;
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
using FenlaFen;

using A = DocumentFormat.OpenXml.Drawing;
using C = DocumentFormat.OpenXml.Drawing.Charts;
using Cdr = DocumentFormat.OpenXml.Drawing.ChartDrawing;
using F = DocumentFormat.OpenXml;
using M = DocumentFormat.OpenXml.Math;
using P = DocumentFormat.OpenXml.Presentation;
using P14 = DocumentFormat.OpenXml.Office2010.PowerPoint;
using XDR = DocumentFormat.OpenXml.Drawing.Spreadsheet;

namespace FenlaFen.Com
{
    /// <summary>
    /// 获取图表组件中Chart图表中指定（定位字符串表达）对象的指定（解析）属性信息（属性集合、属性方法调用时返回的结果）
    /// <seealso cref="FenlaFen.ParseParam.AbstractPptParseParamOfChart"/>
    /// </summary>
    internal partial class PptParseParamOfChartCom : FenlaFen.ParseParam.AbstractPptParseParamOfChart
    {
        /// <summary>
        /// Holds the same comma that JoinToString and RemoveLastSplitChar write literally when they
        /// flatten series values.
        /// </summary>
        public const string StringSplitConst = ",";

        /// <summary>
        /// Works in a fixed order: type check, property key check, slide bounds, then a walk over
        /// the slide's shapes. Every outcome, error or answer, comes back in the same
        /// KsAnswerOfString. The text is the answer and ErrInfo is the reason none was found.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString kAnswer = new KsAnswerOfString();

            // Any other object, including null, gives an answer whose only content is the ErrInfo
            // message set below.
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
                // The parse ignores case, so "charttype" and "ChartType" both match. A key that
                // names no member makes Enum.Parse throw; the catch turns that into NotSupport so
                // both cases share one error path.
                PropEunm = (PptChartEnum)Enum.Parse(typeof(PptChartEnum), this.OpvbKey.PropKey, true);
            }
            catch (Exception) { PropEunm = PptChartEnum.NotSupport; }
            if (PropEunm == PptChartEnum.NotSupport)
            {
                kAnswer.ErrInfo = "不支持的属性类型！";
                return kAnswer;
            }


            // Any COM or conversion failure inside this block, including the Convert.ToInt32 calls
            // on Define fields, is caught at the end and reported as "无效属性信息".
            try
            {
                int slideCountStudent = pptFile.Slides.Count;
                // COM slide collections are 1-based, so SlideNum 3 needs at least 3 slides. The
                // bound checked here is only the upper one.
                if (slideCountStudent < this.SlideNum)
                {
                    kAnswer.ErrInfo = "考生幻灯片个数小于指定的参数！";
                    return kAnswer;
                }

                Slide slideOfAnswer = pptFile.Slides[this.SlideNum];

                int shapeCountOfSlideAnswer = slideOfAnswer.Shapes.Count;
                // This is a coarse early exit. Charts are a subset of shapes, so a ChartNum within
                // the shape count can still miss, which then ends in the "not found" message after
                // the loop.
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

                int chartIndex = 0;
                // chartIndex counts only chart shapes, so ChartNum 2 picks the second chart in
                // shape order even when text boxes sit between the two charts. The loop body runs
                // past the continue statements at most once, and that pass always returns.
                for (int i = 1; i <= shapeCountOfSlideAnswer; i++)
                {
                    if (slideOfAnswer.Shapes[i].HasChart != MsoTriState.msoTrue)
                    {
                        continue;
                    }
                    chartIndex++;
                    if (this.ChartNum != chartIndex)
                    {
                        continue;
                    }
                    Microsoft.Office.Interop.PowerPoint.Chart chart = slideOfAnswer.Shapes[i].Chart;

                    if (PropEunm == PptChartEnum.HasChart)//是否含图表
                    {
                        // Reaching this branch already proves the chart exists, so the answer is
                        // the constant "true".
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
                            // Top plus Height gives the bottom edge of the title, and that edge is
                            // compared with the top of the plot area. Example: a title at top 10
                            // with height 20 ends at 30. A plot area starting at 25 then counts as
                            // overlaid; one starting at 40 counts as above the chart.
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
                        // The description is set for both outcomes and for a chart with no title.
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
                            // SeriesIndex is compared with the series count before the collection
                            // is indexed. An out-of-range index also makes the COM call throw, and
                            // the catch below turns that into "false".
                            if ((int)chart.SeriesCollection().Count < this.SeriesIndex)//系列
                            {
                                kAnswer.KsAnswerTxt = "false";
                            }
                            var  aseries = (Series)chart.SeriesCollection(this.SeriesIndex);
                            StringBuilder sbValue = new StringBuilder();
                            // The first X value whose text contains Find ends the whole call with
                            // "true". Example: with Find "Q1", the categories "2023 Q1" and "Q2"
                            // give "true" at the first item. Null items are skipped by the check.
                            foreach (var item in aseries.XValues as Array)
                            {
                                ScoringConst.JoinToString(sbValue, Convert.ToString(item));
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
                        // The lower-case count goes through late binding on the object that
                        // SeriesCollection() returns.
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
                                            // Data labels are read one by one, from 1 to the label
                                            // count. Each label's text is followed by "|", so
                                            // labels "10" and "20" give "10|20|", trailing bar
                                            // included.
                                            while (labelIndex <= series.DataLabels().Count)
                                            {
                                                KsAnswerOfString vtkAnswer = kAnswer;
                                                vtkAnswer.KsAnswerTxt = (string)(vtkAnswer.KsAnswerTxt + series.DataLabels(labelIndex).Text + "|");
                                                labelIndex++;
                                            }
                                        }
                                        else
                                        {
                                            // "#" stands in for the text whenever the series has
                                            // no data labels, and the description says why.
                                            kAnswer.KsAnswerTxt = "#";
                                            kAnswer.KsAnswerDescription = "图表未设置数据标签";
                                        }
                                        // The test is for the literal backslash-r text in Find,
                                        // while the Replace removes real carriage-return
                                        // characters. Either flag can be present or absent on its
                                        // own.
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
                        // Shapes without a text frame throw, and the empty catch skips them. Each
                        // text that is read is followed by "|".
                        for (int w = 1; w <= chart.Shapes.Count; w++)
                        {
                            try
                            {

                                kAnswer.KsAnswerTxt += chart.Shapes[w].TextFrame.TextRange.Text + "|";
                            }
                            catch { }
                        }
                        // With Find exactly "1", slide shapes are added whose top-left corner
                        // falls strictly inside a box anchored at the chart parent's top-left. The
                        // vertical span adds pWidth, which holds the plot area height, and the
                        // horizontal span adds pHeight, which holds its width. Example: cTop 100
                        // and a plot height of 200 accept an sTop from 100.01 up to just under
                        // 300.
                        if (this.Find == "1")
                        {
                            double cTop = chart.Parent.Top;
                            double cLeft = chart.Parent.Left;
                            double pHeight = chart.PlotArea.Width;//绘图区宽度
                            double pWidth = chart.PlotArea.Height;//绘图区高度
                            for (int w = 1; w <= slideOfAnswer.Shapes.Count; w++)
                            {
                                var sTop = slideOfAnswer.Shapes[w].Top;//当前形状顶端距幻灯片顶端距离
                                var sLeft = slideOfAnswer.Shapes[w].Left;//当前形状左端距离幻灯片左端距离

                                if (sTop > cTop && sTop < cTop + pWidth && sLeft > cLeft && sLeft < cLeft + pHeight)
                                {
                                    try
                                    {

                                        kAnswer.KsAnswerTxt += slideOfAnswer.Shapes[w].TextFrame.TextRange.Text + "|";
                                    }
                                    catch { }
                                }
                            }
                        }

                        // Runs after both groups of text have been gathered, so carriage returns
                        // and newlines are removed from slide shapes as well as chart shapes.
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
                        // The list collects the chart's own shapes first. When Define1 asks for
                        // them, slide shapes that pass the same corner-in-box test used for
                        // ChartShapeText are added after.
                        List<Microsoft.Office.Interop.PowerPoint.Shape> shapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();

                        for (int w = 1; w <= chart.Shapes.Count; w++)
                        {
                            shapes.Add(chart.Shapes[w]);
                        }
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

                                if (sTop > cTop && sTop < cTop + pWidth && sLeft > cLeft && sLeft < cLeft + pHeight)
                                {
                                    shapes.Add(slideOfAnswer.Shapes[w]);

                                }
                            }

                        }

                        // Define1 is both the switch for including slide shapes and the list of
                        // attributes to report. One Define1 can name AutoShapeType and a style
                        // keyword together, which gives two entries per shape.
                        string type = Define1;
                        foreach (var item in shapes)
                        {
                            if (type.Contains("AutoShapeType"))
                            {
                                cmpTxt += string.Format("{0}|", item.AutoShapeType);
                            }
                            if (type.Contains("形状效果") || type.Contains("形状轮廓")|| type.Contains("形状填充"))
                            {

                                // FindShapeStyle receives the whole Define1 text, so it sees the
                                // same keywords that chose this branch.
                                cmpTxt += PptComUntils.FindShapeStyle(item, type)+"|";

                            }

                        }
                        // Trim('|') removes bars only at the two ends, so an empty style result in
                        // the middle still leaves "||" in the answer.
                        kAnswer.KsAnswerTxt = cmpTxt.Trim('|');

                    } else if (PropEunm == PptChartEnum.ChartAreaLineColor)//图表区线颜色
                    {
                        // RGB is the packed integer colour value, and it is reported as decimal
                        // text.
                        kAnswer.KsAnswerTxt = chart.ChartArea.Format.Line.ForeColor.RGB.ToString();
                    }
                    else if (PropEunm == PptChartEnum.ChartGridlines)//图表网格线
                    {
                        // Despite the names, both axes belong to the primary group. axisSecondary
                        // is the value axis and gives the horizontal gridlines; axisPrimary is the
                        // category axis and gives the vertical ones.
                        var axisSecondary = (Microsoft.Office.Interop.PowerPoint.Axis)chart.Axes(XlAxisType.xlValue, XlAxisGroup.xlPrimary);
                        var axisPrimary = (Microsoft.Office.Interop.PowerPoint.Axis)chart.Axes(XlAxisType.xlCategory, XlAxisGroup.xlPrimary);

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

                        // Convert.ToBoolean maps a non-zero size to True and zero to False.
                        // Example: a category axis with Height 0 gives "主要横坐标轴_False". An axis
                        // that the chart lacks makes the Axes call throw, and the outer catch
                        // handles that.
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
                            // The category title comes first and the value title is appended after
                            // a ';'. When only the value axis has a title, it stands alone without
                            // a separator.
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
                        // Animation belongs to the slide shape, so index i is used here, not the
                        // chart object. Without animation only ErrInfo is set.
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
                        // Define1 is the series and Define2 is the point. Convert.ToInt32 turns a
                        // null string into 0 and throws on non-numeric text, which the outer catch
                        // reports.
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
                        // The helper fills the caller's kAnswer in place, so returning it here
                        // hands back what GetChartAxisProps wrote.
                        GetChartAxisProps(kAnswer,PropEunm, chart);
                        return kAnswer;
                    }
                    else if (PropEunm == PptChartEnum.FormatDataSeries)
                    {
                        var seriesIndex = Convert.ToInt32(this.Define1);
                        // The argument order matters: the series comes from SeriesIndex and the
                        // point from Define1. The helper's seriesPoint parameter therefore
                        // receives the variable named seriesIndex.
                        GetChartSeriesProps(kAnswer, chart,this.SeriesIndex, seriesIndex, this.Define2);
                        return kAnswer;
                    }

                    return kAnswer;
                }
                // Reached only when fewer than ChartNum shapes on the slide hold a chart.
                kAnswer.ErrInfo = "未找到指定的图表相关对象";
            }
            catch
            {
                kAnswer.ErrInfo = "无效属性信息";
                return kAnswer;
            }
            return kAnswer;
        }

        /// <summary>
        /// 获取图表对象指定背景（壁、墙）包含的所有属性值集合（可用与分析）
        /// </summary>
        /// <param name="chart">图表对象</param>
        /// <returns></returns>
        private KsAnswerOfString GetChartBackWallPropVals(Chart chart)
        {
            KsAnswerOfString ksAnswerTxt = new KsAnswerOfString();
            //根据关键字获取指定图表的背景对象、侧面墙对象、地板对象
            dynamic objBackWallEtc = null;
            if (string.IsNullOrEmpty(this.Define1))
            {
                ksAnswerTxt.ErrInfo = "Define1参数为空！";
                return ksAnswerTxt;
            }

            if ("BackWall".Equals(this.Define1, StringComparison.OrdinalIgnoreCase))
            {
                objBackWallEtc = chart.BackWall;
            }
            else if ("SideWall".Equals(this.Define1, StringComparison.OrdinalIgnoreCase))
            {
                objBackWallEtc = chart.SideWall;
            }
            else if ("Floor".Equals(this.Define1, StringComparison.OrdinalIgnoreCase))
            {
                objBackWallEtc = chart.Floor;
            }
            // Covers a Define1 that names none of the three surfaces as well as a surface the
            // chart returns as null.
            if (objBackWallEtc == null)
            {
                ksAnswerTxt.ErrInfo = "获取指定背景对象为空！";
                return ksAnswerTxt;
            }

            //根据关键字，取得指定图表的指定属性集合
            if (objBackWallEtc == null || string.IsNullOrEmpty(this.Define2))
            {
                ksAnswerTxt.ErrInfo = "Define2参数为空！";
                return ksAnswerTxt;
            }
            if ("FillType".Equals(this.Define2, StringComparison.OrdinalIgnoreCase))
            {
                ksAnswerTxt.KsAnswerTxt = objBackWallEtc.Fill.Type.ToString();
            }
            else if ("GradientStyle".Equals(this.Define2, StringComparison.OrdinalIgnoreCase))
            {
                ksAnswerTxt.KsAnswerTxt = objBackWallEtc.Fill.GradientStyle.ToString();
            }
            else if ("PresetGradientType".Equals(this.Define2, StringComparison.OrdinalIgnoreCase))
            {
                ksAnswerTxt.KsAnswerTxt = objBackWallEtc.Fill.PresetGradientType.ToString();
            }
            else if ("PresetTexture".Equals(this.Define2, StringComparison.OrdinalIgnoreCase))
            {
                ksAnswerTxt.KsAnswerTxt = objBackWallEtc.Fill.PresetTexture.ToString();
            }
            else if ("TextureType".Equals(this.Define2, StringComparison.OrdinalIgnoreCase))
            {//TextureType
                ksAnswerTxt.KsAnswerTxt = objBackWallEtc.Fill.TextureType.ToString();
            }
            return ksAnswerTxt;
        }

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
            if (!string.IsNullOrEmpty(Define1) && StringUtils.IsInteger(Define1))
            {
                axisIndex = Convert.ToInt32(Define1);
            }
            Axis ax = null;
            // Only the text "次要坐标轴" switches to the secondary group. Any other Define2 reads the
            // primary axis of the chosen type.
            if (Define2.Contains("次要坐标轴"))
            {
                ax = (Axis)chart.Axes(axisIndex, XlAxisGroup.xlSecondary);
            }
            else
            {
                ax = (Axis)chart.Axes(axisIndex, XlAxisGroup.xlPrimary);
            }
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
                    // Keywords in Define2 are tested independently and appended in a fixed order.
                    // Example: "刻度线标记主要类型次要类型" gives the 刻度线标记（ prefix, then
                    // "主要类型:<major>|次要类型:<minor>", then the closing bracket. The bar between the
                    // two types stays inside the brackets.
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
                        // A failed read is reported as text inside the answer, so the other
                        // requested parts are still returned.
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
                        // The test is for a literal asterisk before 字体. Text that contains 字体
                        // alone does not add the font name.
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
                    // The trim removes only the outer bars, so inner separators stay. If no
                    // keyword matches, the answer is empty.
                    ksResult.KsAnswerTxt = formatTxt.Trim('|');
                    break;
            }
            // Any axis type other than 1 is labelled Y, including types above 2.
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
            Series series = (Series)chart.SeriesCollection(seriesIndex);
            Point point = (Point)series.Points(seriesPoint);
            string retTxt = "";
            if (propName.Contains("线条") && propName.Contains("短划线类型"))
            {
                retTxt += "短划线类型:";
                // Only the MsoLineDashStyle values 1 to 9 get a name; any other DashStyle value is
                // reported as "无".
                switch (Convert.ToInt32(point.Format.Line.DashStyle))
                {
                    case 1: retTxt += "实线"; break;//最为常用
                    case 3: retTxt += "圆点"; break;
                    case 2: retTxt += "方点"; break;
                    case 4: retTxt += "短划线"; break;
                    case 5: retTxt += "划线-点"; break;
                    case 6: retTxt += "划线-点-点"; break;
                    case 7: retTxt += "长线划"; break;
                    case 8: retTxt += "长线划-点"; break;
                    case 9: retTxt += "长划线-点-点"; break;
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
                if (StringUtils.IsInteger(Define1))
                {
                    seriesIndex = Convert.ToInt32(Define1);
                }
                Series series = (Series)chart.SeriesCollection(seriesIndex);
                ksResult.KsAnswerTxt = series.Name;
            }
        }

        #endregion


        /// <summary>
        /// dataLabelName chooses which data-label setting of one point is read. The calls go
        /// through late binding on what SeriesCollection returns, so a missing series, point or
        /// label surfaces as an exception, and the catch turns it into ErrInfo. Any unlisted name,
        /// including null, falls to the default branch and reads the number format.
        /// </summary>
        private void GetSeriesPointDataLabelStyle(KsAnswerOfString ksResult, Microsoft.Office.Interop.PowerPoint.Chart chart, int seriesIndex, int seriesPoint, string dataLabelName)
        {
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
                        // Four position codes are given Chinese names. Any other code leaves the
                        // text untouched; "数据标签位置" returns the raw enum text instead.
                        switch (Convert.ToInt32(chart.SeriesCollection(seriesIndex).Points(seriesPoint).DataLabel.Position))
                        {
                            case -4108:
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
                        ksResult.KsAnswerTxt = chart.SeriesCollection(seriesIndex).Points(seriesPoint).DataLabel.Position.ToString();
                        break;
                    case "数据标签字体大小":
                        ksResult.KsAnswerTxt = chart.SeriesCollection(seriesIndex).Points(seriesPoint).DataLabel.Font.Size.ToString();
                        break;
                    default:
                        ksResult.KsAnswerTxt = chart.SeriesCollection(seriesIndex).Points(seriesPoint).DataLabel.NumberFormat.ToString();
                        break;
                }
            }
            catch
            {
                ksResult.ErrInfo = "未设置数据标签格式!";
            }
        }

        /// <summary>
        /// Null entries are skipped, each value is written with a trailing comma, and the final
        /// comma is removed. Example: values 1.234, null and 5 give "1.23,5".
        /// </summary>
        private string GetSeriesValues(Series ArrySeries)
        {
            StringBuilder sbValues = new StringBuilder(string.Empty);

            foreach (var chartValue in ArrySeries.Values as Array)
            {
                if (chartValue != null)
                {
                    JoinToString(sbValues, chartValue);
                }
            }
            return RemoveLastSplitChar(sbValues.ToString());
        }
        private string GetSeriesXValues(Series ArrySeries)
        {
            StringBuilder sbXValues = new StringBuilder(string.Empty);

            foreach (var chartXValue in ArrySeries.XValues as Array)
            {
                if (chartXValue != null)
                {
                    JoinToString(sbXValues, chartXValue);
                }
            }
            return RemoveLastSplitChar(sbXValues.ToString());
        }
        /// <summary>
        /// Text that parses as a double is rounded to two decimals and written back in the current
        /// culture's format. Other text is written unchanged. Example: 3.14159 becomes "3.14" and
        /// "North" stays "North". A null item throws when ToString is called.
        /// </summary>
        private void JoinToString(StringBuilder sb, object item)
        {
            if (IsNumeric(item.ToString()))
            {
                sb.Append(Math.Round(double.Parse(item.ToString()), 2) + ",");
            }
            else { sb.Append(item.ToString() + ","); }
        }

        /// <summary>
        /// Removes at most one trailing comma, so "1,2,," becomes "1,2,". Null, empty and
        /// whitespace-only input is returned unchanged.
        /// </summary>
        public static string RemoveLastSplitChar(string strSrc)
        {
            if (string.IsNullOrWhiteSpace(strSrc))
            {
                return strSrc;
            }
            else
            {
                if (strSrc.EndsWith(","))
                {
                    return strSrc.Substring(0, strSrc.Length - 1);
                }
                else
                    return strSrc;
            }

        }
        /// <summary>
        /// 判断是否是数字
        /// </summary>
        /// <param name="strSrc"></param>
        /// <returns></returns>
        public static bool IsNumeric(string strSrc)
        {
            // Parsing uses double.TryParse with the current culture and default number styles, so
            // leading and trailing spaces and an exponent are accepted.
            if (string.IsNullOrEmpty(strSrc)) return false;
            double tempdbl;
            if (double.TryParse(strSrc, out tempdbl))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
