/*
 * Reads the fill color of one bar-chart data series on a worksheet and turns it into an answer
 * string or an error message. GetKsAnswer parses the requested attribute from OpvbKey.PropKey. It
 * then finds the sheet by name or by relationship id and picks the chart and series by 1-based
 * indexes. For a scheme-color fill it builds an index, a theme-color name and a tint or shade
 * text, and passes the raw values through TestExcelContentChange_xml. That method maps them to
 * display names using the workbook's theme name.
 */
using System;
using System.Linq;
using GalleRio.ParseParam;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml.Spreadsheet;
using A = DocumentFormat.OpenXml.Drawing;

namespace GalleRio.OpenXML
{
    /// <summary>
    /// Office2007-图表操作类,采用OpenXml 2.0实现
    /// </summary>
    class ExcelParseParamOfChartsXml : AbstractExcelParseParamOfCharts
    {
        /// <summary>
        /// Workbook part of the document from the most recent GetKsAnswer call; it is also handed
        /// to TestExcelContentChange_xml, which reads its theme part.
        /// </summary>
        WorkbookPart wbPart = null;
        /// <summary>
        /// Worksheet part of the sheet matched in the most recent call; chart parts are read from
        /// its drawings part.
        /// </summary>
        WorksheetPart sp = null;

        /// <summary>
        /// Sets KsAnswerTxt on success and carries the reason in ErrInfo otherwise;
        /// scoringResourcePath is not read here. Failures inside the main try, including null parts
        /// or elements, end with the generic ErrInfo message instead of an exception.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            var pKsAnswerOfString = new KsAnswerOfString();
            SpreadsheetDocument spdoc = obj as SpreadsheetDocument;
            if (spdoc == null)
            {
                pKsAnswerOfString.ErrInfo = "[ExcelParseParamOfChartsXml]不是要求的SpreadsheetDocument类型";
                return pKsAnswerOfString;
            }

            var ChartsEmExecelAttr = ExcelChartsEnu.NotSupport;

            try
            {
                // Parses the property key case-insensitively against ExcelChartsEnu; an unknown or
                // null key throws and falls back to NotSupport, so both paths end at the same
                // error below.
                ChartsEmExecelAttr = (ExcelChartsEnu)Enum.Parse(typeof(ExcelChartsEnu), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                ChartsEmExecelAttr = ExcelChartsEnu.NotSupport;
            }

            if (ChartsEmExecelAttr == ExcelChartsEnu.NotSupport)
            {
                pKsAnswerOfString.ErrInfo = "不支持的属性类型！";
                return pKsAnswerOfString;
            }

            try
            {
                this.wbPart = spdoc.WorkbookPart;
                // Looks up the sheet by display name first. When that fails, the alias is tried as
                // the numeric part of the sheet's relationship id, so an alias of "2" matches the
                // sheet whose Id is "rId2".
                Sheet theSheet = wbPart.Workbook.Descendants<Sheet>().Where(s => (string)s.Name == SheetName).FirstOrDefault();
                if (theSheet == null)
                {
                    theSheet = wbPart.Workbook.Descendants<Sheet>().Where(s => (string)s.Id == "rId" + SheetNameAlias).FirstOrDefault();
                    if (theSheet == null)
                    {
                        pKsAnswerOfString.ErrInfo = "不存在'" + this.SheetName + "'Sheet";
                        return pKsAnswerOfString;
                    }
                }
                // The sheet's Id is the relationship id of its worksheet part, which resolves that
                // part from the workbook.
                this.sp = (WorksheetPart)wbPart.GetPartById(theSheet.Id);
                // DrawingsPart is null when the sheet has no drawings; that throws here and lands
                // in the catch below.
                int nnn = sp.DrawingsPart.ChartParts.Count();
                // FndChartIndex is 1-based: with two charts, index 3 fails here while index 2
                // selects the second chart part. An index of zero or below passes this check,
                // yields a null part below and ends in the generic error.
                if (nnn < this.FndChartIndex)
                {
                    pKsAnswerOfString.ErrInfo = "没有找到第" + this.FndChartIndex.ToString() + "个Chart";
                    return pKsAnswerOfString;
                }
                var chart = sp.DrawingsPart.ChartParts.ElementAtOrDefault(this.FndChartIndex - 1);
                var L_Chart = chart.ChartSpace
                    .Descendants<DocumentFormat.OpenXml.Drawing.Charts.Chart>().FirstOrDefault();


                // A 3D bar chart takes priority over a 2D bar chart, and Find_SeriesIndex is also
                // 1-based. If the plot area has neither chart, or the 3D chart lacks that series,
                // bseries stays null. Reading its fill then throws into the catch, which replaces
                // any earlier ErrInfo with the generic message.
                DocumentFormat.OpenXml.Drawing.Charts.BarChartSeries bseries = null;
                if (L_Chart.PlotArea.Descendants<DocumentFormat.OpenXml.Drawing.Charts.Bar3DChart>().FirstOrDefault() != null)
                {
                    bseries = L_Chart.PlotArea.Descendants<DocumentFormat.OpenXml.Drawing.Charts.Bar3DChart>().FirstOrDefault()
                        .Descendants<DocumentFormat.OpenXml.Drawing.Charts.BarChartSeries>().
                        ElementAtOrDefault(this.Find_SeriesIndex - 1);

                }
                else if (L_Chart.PlotArea.Descendants<DocumentFormat.OpenXml.Drawing.Charts.BarChart>().FirstOrDefault() != null)
                {
                    if (L_Chart.PlotArea.Descendants<DocumentFormat.OpenXml.Drawing.Charts.BarChart>().FirstOrDefault()
                        .Descendants<DocumentFormat.OpenXml.Drawing.Charts.BarChartSeries>().
                        ElementAtOrDefault(this.Find_SeriesIndex - 1) != null)
                    {
                        bseries = L_Chart.PlotArea.Descendants<DocumentFormat.OpenXml.Drawing.Charts.BarChart>().FirstOrDefault()
                            .Descendants<DocumentFormat.OpenXml.Drawing.Charts.BarChartSeries>().
                            ElementAtOrDefault(this.Find_SeriesIndex - 1);
                    }
                    else
                    {
                        // Only reached for a 2D bar chart without the requested series; this
                        // message stays unless the fill lookup below throws.
                        pKsAnswerOfString.ErrInfo = "未设置过图表系列格式";
                    }
                }

                // Only this attribute produces answer text; any other parsed attribute returns the
                // object as it stands, possibly with the message set above.
                if (ChartsEmExecelAttr == ExcelChartsEnu.SeriesInteriorSolidThemeColor)
                {
                    string Theme_ColorName = "";
                    string SchemeColor_ColName = "";
                    string RealThemeColor = "";
                    string RandomThemeeColor = "";

                    if (bseries.ChartShapeProperties != null)
                    {
                        var bsp = bseries.ChartShapeProperties.Descendants<DocumentFormat.OpenXml.Drawing.SolidFill>().FirstOrDefault();
                        if (bsp != null)
                        {
                            if (bsp.SchemeColor != null)
                            {
                                // Theme_ColorName is the lowercase member name of the scheme color
                                // value, and SchemeColor_ColName is its numeric enum value as
                                // text; both are converted to display names further down.
                                Theme_ColorName = bsp.SchemeColor.Val.Value.ToString().ToLower();
                                SchemeColor_ColName = Convert.ToInt32(bsp.SchemeColor.Val.Value).ToString();

                                // -1 marks an absent luminance element. Present values are in
                                // thousandths of a percent, so 75000 means 75%.
                                int int_lumOff = -1;
                                int int_lumMod = -1;
                                if (bsp.SchemeColor.Descendants<LuminanceOffset>().FirstOrDefault() != null)
                                {
                                    int_lumOff = bsp.SchemeColor.Descendants<LuminanceOffset>().FirstOrDefault().Val.Value;
                                }
                                if (bsp.SchemeColor.Descendants<LuminanceModulation>().FirstOrDefault() != null)
                                {
                                    int_lumMod = bsp.SchemeColor.Descendants<LuminanceModulation>().FirstOrDefault().Val.Value;
                                }

                                // Chooses between a shade and a tint suffix. With only lumMod,
                                // 75000 gives 100 - 75 = 25 and "深色 25%". With only lumOff, 40000
                                // gives "淡色 40%". With neither, there is no suffix. Integer
                                // division drops fractions, so 85500 counts as 85.
                                if (int_lumOff == -1 && int_lumMod > -1)
                                {
                                    RealThemeColor = "深色 " + (100 - int_lumMod / 1000).ToString() + "%";
                                }
                                else if (int_lumOff > -1 && int_lumMod == -1)
                                {
                                    RandomThemeeColor = "淡色 " + (int_lumOff / 1000).ToString() + "%";
                                }
                                else if (int_lumOff > -1 && int_lumMod > -1)
                                {
                                    // With both values present, the scheme index decides. Indexes
                                    // 0 and 2 use the shade from lumMod, and 1 uses the tint from
                                    // lumOff. Larger indexes use the tint when lumOff is at least
                                    // 40% and the shade otherwise, so lumOff 20000 with lumMod
                                    // 80000 on index 4 gives "深色 20%".
                                    if (SchemeColor_ColName == "0" || SchemeColor_ColName == "2")
                                    {
                                        RealThemeColor = "深色 " + (100 - int_lumMod / 1000).ToString() + "%";
                                    }
                                    else if (SchemeColor_ColName == "1")
                                    {
                                        RandomThemeeColor = "淡色 " + (int_lumOff / 1000).ToString() + "%";
                                    }
                                    else if (Convert.ToInt32(SchemeColor_ColName) > 2)
                                    {
                                        if ((int_lumOff / 1000) < 40)
                                        {
                                            RealThemeColor = "深色 " + (100 - int_lumMod / 1000).ToString() + "%";
                                        }
                                        else
                                        {
                                            RandomThemeeColor = "淡色 " + (int_lumOff / 1000).ToString() + "%";
                                        }
                                    }
                                }


                                // Both raw values are mapped to display names; a value with no
                                // mapping becomes an empty string.
                                Theme_ColorName = this.TestExcelContentChange_xml("ThemeColorName1", wbPart, Theme_ColorName);
                                SchemeColor_ColName = this.TestExcelContentChange_xml("SchemeColorName2", wbPart, SchemeColor_ColName);

                                // Answer format is "<scheme name> <theme name>", plus a comma and
                                // the single tint or shade text when one was set. For example,
                                // mapped names "蓝色" and "个性色 1" with lumMod 75000 give "蓝色 个性色
                                // 1,深色 25%".
                                pKsAnswerOfString.KsAnswerTxt = SchemeColor_ColName + " " + Theme_ColorName + (string.IsNullOrWhiteSpace(RealThemeColor + RandomThemeeColor) ? "" : "," + RealThemeColor + RandomThemeeColor);

                            }
                            else if (bsp.RgbColorModelHex != null)
                            {
                                // A literal RGB fill is answered as its decimal value: "FF0000"
                                // parses from hex to 16711680.
                                Theme_ColorName = bsp.RgbColorModelHex.Val.Value;
                                pKsAnswerOfString.KsAnswerTxt = Convert.ToInt32(Theme_ColorName, 16).ToString();
                            }

                            else
                            {
                                pKsAnswerOfString.ErrInfo = "第 " + this.Find_SeriesIndex + " 个数据系列的底纹颜色未设置成主题颜色";
                            }
                        }
                        else
                        {
                            pKsAnswerOfString.ErrInfo = "第 " + this.Find_SeriesIndex + " 个数据系列的底纹主题颜色未设置成纯色填充";
                        }
                    }
                    else
                    {
                        pKsAnswerOfString.ErrInfo = "未设置过第 " + this.Find_SeriesIndex + " 个数据系列的底纹的主题颜色";
                    }
                }

            }
            catch
            {
                // Catches every failure inside the block, including null references from absent
                // drawings, charts, series or theme parts, and overwrites any earlier ErrInfo.
                pKsAnswerOfString.ErrInfo = "无效属性信息";
            }
            return pKsAnswerOfString;

        }

        #region 内容测试转换

        /// <summary>
        /// Maps a raw color value to a display name. tTestSource picks the table, and an unknown
        /// source or unmatched content returns an empty string.
        /// </summary>
        public string TestExcelContentChange_xml(string tTestSource, WorkbookPart wbPart, string tTestContent)
        {
            string result = "";
            switch (tTestSource)
            {
                case "ThemeColorName1":
                    {
                        // Matched against the lowercased scheme-color member name; short and long
                        // spellings share a result.
                        switch (tTestContent)
                        {
                            case "none":
                                result = "无";
                                break;
                            case "accent1":
                                result = "个性色 1";
                                break;
                            case "accent2":
                                result = "个性色 2";
                                break;
                            case "accent3":
                                result = "个性色 3";
                                break;
                            case "accent4":
                                result = "个性色 4";
                                break;
                            case "accent5":
                                result = "个性色 5";
                                break;
                            case "accent6":
                                result = "个性色 6";
                                break;

                            // 以下没见示例，但貌似系统允许
                            case "background1":
                            case "bg1":
                                result = "背景 1";
                                break;

                            case "background2":
                            case "bg2":
                                result = "背景 2";
                                break;

                            case "hyperlink":
                                result = "超链接颜色";
                                break;

                            case "followedHyperlink":
                                result = "已访问的超链接颜色";
                                break;

                            case "dark1":
                            case "dk1":
                                result = "深色主色 1";
                                break;

                            case "dark2":
                            case "dk2":
                                result = "深色主色 2";
                                break;

                            case "light1":
                            case "lt1":
                                result = "浅色主色 1";
                                break;

                            case "light2":
                            case "lt2":
                                result = "浅色主色 2";
                                break;

                            case "text1":
                            case "tx1":
                                result = "文本 1";
                                break;

                            case "text2":
                            case "tx2":
                                result = "文本 2";
                                break;
                        } break;
                    }

                case "SchemeColorName2":
                    {
                        // The theme's name chooses the table. The first name, or that name
                        // followed by two zero-width spaces, yields color names for indexes 0 to
                        // 9. Any other theme yields ordinal column labels, so "3" becomes "深蓝" or
                        // "第四列". Indexes above 9 give an empty string. A workbook without a theme
                        // part throws here, and the caller's catch turns that into the generic
                        // error.
                        string TheThemeName = wbPart.ThemePart.Theme.Name.ToString();
                        switch (TheThemeName)
                        {
                            case "Office 主题":
                                switch (tTestContent)
                                {
                                    case "0":
                                        result = "白色";
                                        break;
                                    case "1":
                                        result = "黑色";
                                        break;
                                    case "2":
                                        result = "茶色";
                                        break;
                                    case "3":
                                        result = "深蓝";
                                        break;
                                    case "4":
                                        result = "蓝色";
                                        break;
                                    case "5":
                                        result = "红色";
                                        break;
                                    case "6":
                                        result = "橄榄色";
                                        break;
                                    case "7":
                                        result = "紫色";
                                        break;
                                    case "8":
                                        result = "水绿色";
                                        break;
                                    case "9":
                                        result = "橙色";
                                        break;
                                }
                                break;
                            case "Office 主题\u200B\u200B":
                                switch (tTestContent)
                                {
                                    case "0":
                                        result = "白色";
                                        break;
                                    case "1":
                                        result = "黑色";
                                        break;
                                    case "2":
                                        result = "茶色";
                                        break;
                                    case "3":
                                        result = "深蓝";
                                        break;
                                    case "4":
                                        result = "蓝色";
                                        break;
                                    case "5":
                                        result = "红色";
                                        break;
                                    case "6":
                                        result = "橄榄色";
                                        break;
                                    case "7":
                                        result = "紫色";
                                        break;
                                    case "8":
                                        result = "水绿色";
                                        break;
                                    case "9":
                                        result = "橙色";
                                        break;
                                }
                                break;
                            default:
                                switch (tTestContent)
                                {
                                    case "0":
                                        result = "第一列";
                                        break;
                                    case "1":
                                        result = "第二列";
                                        break;
                                    case "2":
                                        result = "第三列";
                                        break;
                                    case "3":
                                        result = "第四列";
                                        break;
                                    case "4":
                                        result = "第五列";
                                        break;
                                    case "5":
                                        result = "第六列";
                                        break;
                                    case "6":
                                        result = "第七列";
                                        break;
                                    case "7":
                                        result = "第八列";
                                        break;
                                    case "8":
                                        result = "第九列";
                                        break;
                                    case "9":
                                        result = "第十列";
                                        break;
                                }
                                break;
                        }
                    } break;

            }
            return result;
        }

        #endregion
    }
}
