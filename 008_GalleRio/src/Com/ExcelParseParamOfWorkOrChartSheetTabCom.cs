/*
 * Reads one property of a sheet tab from an Excel workbook passed in as a COM object and returns
 * it as text in a KsAnswerOfString, or sets ErrInfo when the input or property can't be used. The
 * property to read comes from OpvbKey.PropKey, parsed case-insensitively into
 * WorkOrChartSheetTabEnu. The name query picks its sheet by SheetNum. Other queries match
 * SheetName against worksheet and chart sheet names, and the colour and position queries fall back
 * to SheetNameAlias as a 1-based position. Exceptions raised during the property lookup are turned
 * into one generic error message.
 */
using System;
using System.Linq;
using Microsoft.Office.Interop.Excel;
using GalleRio.ParseParam;

namespace GalleRio.Com
{
    /// <summary>
    /// 工作薄标签页解析参数对象
    /// </summary>
    class ExcelParseParamOfWorkOrChartSheetTabCom : GalleRio.ParseParam.AbstractExcelParseParamOfWorkOrChartSheetTab
    {
        /// <summary>
        /// Failures are reported through ErrInfo rather than thrown, so callers must check ErrInfo
        /// before trusting KsAnswerTxt.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(Object obj, string scoringResourcePath)
        {
            KsAnswerOfString rev_ksAnswer = new KsAnswerOfString();
            // The as-cast yields null for any other type and for a null obj, so both cases are
            // caught by the check below.
            Microsoft.Office.Interop.Excel._Workbook opv_workbook = obj as Microsoft.Office.Interop.Excel._Workbook;
            if (opv_workbook == null)
            {
                rev_ksAnswer.ErrInfo = "[ExcelParseParamOfWorkOrChartSheetTabCom]不是要求的MSExcel._Workbook类型！";
                return rev_ksAnswer;
            }

            WorkOrChartSheetTabEnu opv_workOrChartSheetTab = GalleRio.ParseParam.WorkOrChartSheetTabEnu.NotSupport;
            try
            {
                // Parsing ignores case, so "wookbooktype" selects WookbookType; an unknown or
                // empty key throws and falls back to NotSupport.
                opv_workOrChartSheetTab = (GalleRio.ParseParam.WorkOrChartSheetTabEnu)Enum
                .Parse(typeof(GalleRio.ParseParam.WorkOrChartSheetTabEnu), OpvbKey.PropKey, true);
            }
            catch (System.Exception)
            {
                opv_workOrChartSheetTab = GalleRio.ParseParam.WorkOrChartSheetTabEnu.NotSupport;
            }

            try
            {
                switch (opv_workOrChartSheetTab)
                {
                    case GalleRio.ParseParam.WorkOrChartSheetTabEnu.NotSupport:
                        {
                            rev_ksAnswer.ErrInfo = "不支持的属性类型！";
                            return rev_ksAnswer;
                        }
                    case GalleRio.ParseParam.WorkOrChartSheetTabEnu.WookbookName:
                        {
                            // Sheets is 1-based, so SheetNum 3 in a three-sheet workbook passes
                            // and reads the last sheet; a SheetNum of zero or less also passes
                            // this test, and the indexer failure then ends in the outer catch.
                            if (SheetNum > opv_workbook.Sheets.Count)
                            {
                                rev_ksAnswer.ErrInfo = "在Excel文件中查找的第" + SheetNum + "工作薄不存在！";
                                return rev_ksAnswer;
                            }
                            rev_ksAnswer.KsAnswerTxt = opv_workbook.Sheets[SheetNum].Name;
                            break;
                        }
                    default:
                        Worksheet opv_tab_worksheet = null;
                        Chart opv_tab_chart = null;
                        string opv_tab_obj_name = string.Empty;
                        // Counts the sheets visited up to and including a match, so it ends as the
                        // 1-based position of the matched sheet, or as the total sheet count when
                        // nothing matches; WookbookNum reports this value.
                        int opv_sheet_num = 0;
                        foreach (Object obj_sheet in opv_workbook.Sheets)
                        {
                            opv_sheet_num++;
                            if (obj_sheet is Worksheet)
                            {
                                // Spaces are removed only from the workbook's sheet name before
                                // the case-insensitive comparison, so a sheet named "My Data"
                                // matches SheetName "mydata".
                                if (((Worksheet)obj_sheet).Name.Replace(" ", "").Equals(SheetName, StringComparison.OrdinalIgnoreCase))
                                {
                                    opv_tab_worksheet = (Worksheet)obj_sheet;
                                    opv_tab_obj_name = ((Worksheet)obj_sheet).Name;
                                    break;
                                }
                            }
                            else if (obj_sheet is Chart)
                            {
                                if (((Chart)obj_sheet).Name.Replace(" ", "").Equals(SheetName, StringComparison.OrdinalIgnoreCase))
                                {
                                    opv_tab_chart = (Chart)obj_sheet;
                                    opv_tab_obj_name = ((Chart)obj_sheet).Name;
                                    break;
                                }
                            }
                        }
                        // These two queries return here on the name match alone, so the
                        // SheetNameAlias fallback below never applies to them.
                        switch (opv_workOrChartSheetTab)
                        {
                            //工作表是否存在
                            case GalleRio.ParseParam.WorkOrChartSheetTabEnu.Wookbook:
                                {
                                    if ((opv_tab_worksheet != null) || (opv_tab_chart != null))
                                    {
                                        rev_ksAnswer.KsAnswerTxt = "true";
                                        rev_ksAnswer.KsAnswerDescription = "工作表存在";
                                    }
                                    else
                                    {
                                        rev_ksAnswer.KsAnswerTxt = "false";
                                        rev_ksAnswer.KsAnswerDescription = "工作表不存在";
                                    }
                                    return rev_ksAnswer;
                                }
                            case GalleRio.ParseParam.WorkOrChartSheetTabEnu.WookbookType:
                                {
                                    if (opv_tab_worksheet != null)
                                    {
                                        rev_ksAnswer.KsAnswerTxt = "普通工作表";
                                        rev_ksAnswer.KsAnswerDescription = string.Format("'{0}'工作表类型", SheetName);
                                    }
                                    else if (opv_tab_chart != null)
                                    {
                                        rev_ksAnswer.KsAnswerTxt = "图表工作表";
                                        rev_ksAnswer.KsAnswerDescription = string.Format("'{0}'工作表类型", SheetName);
                                    }
                                    else
                                    {
                                        rev_ksAnswer.ErrInfo = string.Format("工作表'{0}'不存在", SheetName);
                                    }
                                    return rev_ksAnswer;
                                }
                        }

                        // When no name matched, SheetNameAlias is used as a 1-based position: with
                        // SheetName "Totals" absent and SheetNameAlias 2, the second sheet is
                        // used; a position holding neither a worksheet nor a chart sheet leaves
                        // both references null.
                        if ((opv_tab_worksheet == null) && (opv_tab_chart == null))
                        {
                            if ((SheetNameAlias <= 0) || (opv_workbook.Sheets.Count < SheetNameAlias))
                            {
                                rev_ksAnswer.ErrInfo = "参数指定的sheet:'" + SheetName + "'不存在！";
                                return rev_ksAnswer;
                            }
                            if (opv_workbook.Sheets[SheetNameAlias] is Worksheet)
                            {
                                opv_tab_worksheet = (Worksheet)opv_workbook.Sheets[SheetNameAlias];
                            }
                            else if (opv_workbook.Sheets[SheetNameAlias] is Chart)
                            {
                                opv_tab_chart = (Chart)opv_workbook.Sheets[SheetNameAlias];
                            }
                        }

                        switch (opv_workOrChartSheetTab)
                        {
                            case GalleRio.ParseParam.WorkOrChartSheetTabEnu.SheetTabColor:
                                {
                                    if (opv_tab_worksheet != null)
                                    {
                                        // Either string form of ColorIndex is treated as no tab
                                        // colour being set; otherwise Tab.Color is returned as its
                                        // numeric text.
                                        if ("-4142".Equals(opv_tab_worksheet.Tab.ColorIndex.ToString())
                                            || "xlColorIndexNone".Equals(opv_tab_worksheet.Tab.ColorIndex.ToString()))
                                        {
                                            rev_ksAnswer.KsAnswerTxt = "未设置标签颜色";
                                        }
                                        else
                                        {
                                            rev_ksAnswer.KsAnswerTxt = opv_tab_worksheet.Tab.Color.ToString();
                                        }
                                    }
                                    else
                                    {
                                        // Reached whenever the worksheet reference is null, which
                                        // relies on a chart sheet having been found by name or
                                        // picked by position.
                                        if ("-4142".Equals(opv_tab_chart.Tab.ColorIndex.ToString()) || "xlColorIndexNone".Equals(opv_tab_chart.Tab.ColorIndex.ToString()))
                                        {
                                            rev_ksAnswer.KsAnswerTxt = "未设置标签颜色";
                                        }
                                        else
                                        {
                                            rev_ksAnswer.KsAnswerTxt = opv_tab_chart.Tab.Color.ToString();
                                        }
                                    }
                                    break;
                                }
                            // Example: for sheets "A", "B", "C" with SheetName "B" the answer is
                            // "2"; with no name match it stays "3" even when SheetNameAlias picked
                            // another sheet.
                            case GalleRio.ParseParam.WorkOrChartSheetTabEnu.WookbookNum:
                                {
                                    rev_ksAnswer.KsAnswerTxt = opv_sheet_num.ToString();
                                    break;
                                }
                        }

                        // Property values that none of the inner switches handle leave KsAnswerTxt
                        // and ErrInfo untouched by this method.
                        break;
                }
            }
            catch
            {
                // Any exception from the interop calls, casts or sheet indexing inside the try is
                // reported with this single message.
                rev_ksAnswer.ErrInfo = "无效属性信息";
            }
            return rev_ksAnswer;
        }
    }
}
