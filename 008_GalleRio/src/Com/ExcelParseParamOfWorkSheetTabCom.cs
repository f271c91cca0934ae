/*
 * Reads one property of a worksheet or its tab from an Excel workbook passed in as a plain object,
 * and returns it as text in a KsAnswerOfString. The property to read is chosen by parsing
 * OpvbKey.PropKey into WorkSheetTabEnu. The target sheet is found by its number, by a list of
 * names, by a single name, or by SheetNameAlias used as a position. Failures are not thrown; the
 * message goes into ErrInfo and the answer is returned.
 */
using System;
using GalleRio.ParseParam;

namespace GalleRio.Com
{
    class ExcelParseParamOfWorkSheetTabCom : AbstractExcelParseParamOfWorkSheetTab
    {
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString cmAns = new KsAnswerOfString();
            Microsoft.Office.Interop.Excel._Workbook workBook = obj as Microsoft.Office.Interop.Excel._Workbook;
            if (workBook == null)
            {
                cmAns.ErrInfo = "[ExcelParseParamOfWorkSheetTabCom]不是要求的MSExcel._Workbook类型！";
                return cmAns;
            }
            WorkSheetTabEnu keyOfProperty = WorkSheetTabEnu.NotSupport;
            try
            {
                // The parse ignores case, and a name it can't match throws, so the catch turns
                // unknown keys into NotSupport and the check below rejects them.
                keyOfProperty = (WorkSheetTabEnu)Enum.Parse(typeof(WorkSheetTabEnu), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                keyOfProperty = WorkSheetTabEnu.NotSupport;
            }
            if (keyOfProperty == WorkSheetTabEnu.NotSupport)
            {
                cmAns.ErrInfo = "不支持的属性类型！";
                return cmAns;
            }
            try
            {
                bool isFind = false;
                string answerTxt;
                string[] headArr, nameArr;
                string sheetName;
                switch (keyOfProperty)
                {
                    case WorkSheetTabEnu.WookbookNum:
                        // Excel's Worksheets collection counts from 1, so only the upper bound is
                        // checked here; an index of zero or less throws inside the try and ends in
                        // the outer catch.
                        if (this.SheetNum > workBook.Worksheets.Count)
                        {
                            cmAns.ErrInfo = "在Excel文件中查找的第" + this.SheetNum + "工作薄不存在！";
                            return cmAns;
                        }
                        else
                        {
                            answerTxt = cmAns.KsAnswerTxt = workBook.Worksheets[this.SheetNum].Name;
                        }
                        return cmAns;
                    case WorkSheetTabEnu.WookbookLst:
                        // The answer follows the workbook's tab order, not the order given in
                        // SheetName, so the caller can compare it with the expected order. For
                        // example, with SheetName "B|A" and tabs A, B, C, the result is "A|B".
                        // Each matched tab adds the spelling from the parameter, not its own name.
                        headArr = this.SheetName.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                        cmAns.KsAnswerTxt = "";
                        //检查指定工作表是否存在
                        foreach (Microsoft.Office.Interop.Excel.Worksheet item in workBook.Worksheets)
                        {
                            nameArr = headArr;
                            foreach (string name in nameArr)
                            {
                                if (item.Name.Trim().Equals(name, StringComparison.OrdinalIgnoreCase))
                                {
                                    cmAns.KsAnswerTxt += name+"|";
                                    // The break stops a tab from being added twice when the
                                    // parameter repeats a name.
                                    break;
                                }
                            }
                        }
                        // This strips the trailing separator; if no tab matched, the answer is an
                        // empty string.
                        cmAns.KsAnswerTxt = cmAns.KsAnswerTxt.Trim(new char[] { '|' });
                        cmAns.KsAnswerDescription = "工作表[" + this.SheetName + "]的显示顺序";
                        return cmAns;
                    default:
                        sheetName = string.Empty;
                        // The first tab whose trimmed name matches SheetName, ignoring case, wins;
                        // its untrimmed name is kept for the lookup below.
                        foreach (Microsoft.Office.Interop.Excel.Worksheet item in workBook.Worksheets)
                        {
                            if (item.Name.Trim().Equals(this.SheetName, StringComparison.OrdinalIgnoreCase))
                            {
                                sheetName = item.Name;
                                isFind = true;
                                break;
                            }
                        }
                        if (keyOfProperty == WorkSheetTabEnu.Wookbook)
                        {
                            if (isFind == true)
                            {
                                // bool.ToString gives "True" or "False", so the text is lowered to
                                // "true" or "false".
                                cmAns.KsAnswerTxt = true.ToString().ToLower();
                                cmAns.KsAnswerDescription = "工作表存在";
                            }
                            else
                            {
                                cmAns.KsAnswerTxt = false.ToString().ToLower();
                                cmAns.KsAnswerDescription = "工作表不存在";
                            }
                            return cmAns;
                        }
                        Microsoft.Office.Interop.Excel.Worksheet sheet = null;
                        if (!isFind)
                        {
                            // When no name matches, SheetNameAlias is used as a 1-based tab
                            // position; any value outside 1 to Count is reported as a missing
                            // sheet.
                            if (this.SheetNameAlias <= 0 || workBook.Worksheets.Count < SheetNameAlias)
                            {
                                cmAns.ErrInfo = "参数指定的sheet:'" + this.SheetName + "'不存在！";
                                return cmAns;
                            }
                            sheet = (Microsoft.Office.Interop.Excel.Worksheet)workBook.Worksheets[this.SheetNameAlias];
                        }
                        else
                        {
                            // The stored name is used rather than SheetName, so the lookup matches
                            // exactly even when the parameter differed in case or spaces.
                            sheet = (Microsoft.Office.Interop.Excel.Worksheet)workBook.Worksheets[sheetName];
                        }
                        switch (keyOfProperty)
                        {
                            case WorkSheetTabEnu.WorkSheetTabColor:
                                // Either string form tested here means the tab has no color, so
                                // Tab.Color is not reported in that case.
                                if ("-4142".Equals(sheet.Tab.ColorIndex.ToString()) || "xlColorIndexNone".Equals(sheet.Tab.ColorIndex.ToString()))
                                {
                                    cmAns.KsAnswerTxt = "未设置标签颜色";
                                }
                                else
                                {
                                    cmAns.KsAnswerTxt = sheet.Tab.Color.ToString();
                                }
                                break;
                            case WorkSheetTabEnu.IsHide:
                                // Any state other than visible or hidden is reported as VeryHide.
                                switch (sheet.Visible)
                                {
                                    case Microsoft.Office.Interop.Excel.XlSheetVisibility.xlSheetVisible:
                                        cmAns.KsAnswerTxt = "Show";
                                        break;
                                    case Microsoft.Office.Interop.Excel.XlSheetVisibility.xlSheetHidden:
                                        cmAns.KsAnswerTxt = "Hide";
                                        break;
                                    default:
                                        cmAns.KsAnswerTxt = "VeryHide";
                                        break;
                                }
                                break;
                            case WorkSheetTabEnu.DisplayGridlines:
                                // The first window shows the active sheet's gridline setting, so
                                // the sheet is activated first; this changes which sheet is active
                                // in the workbook.
                                sheet.Activate();
                                cmAns.KsAnswerTxt = workBook.Windows[1].DisplayGridlines.ToString();
                                break;
                            case WorkSheetTabEnu.DisplayHeadings:
                               
                                // As with gridlines, the target sheet is activated first so the
                                // value read from the first window reflects the requested sheet.
                                sheet.Activate();
                                cmAns.KsAnswerTxt = workBook.Windows[1].DisplayHeadings.ToString();
                                break;
                            case WorkSheetTabEnu.DisplayWorkbookTabs:
                                
                                // This setting applies to the whole window, so the resolved sheet
                                // is not activated or used.
                                cmAns.KsAnswerTxt =  workBook.Windows[1].DisplayWorkbookTabs.ToString();
                                break;
                            case WorkSheetTabEnu.ActivateSheetName:
                                
                                // This returns the first selected sheet of the first window,
                                // whatever sheet the parameters named; it still runs only after
                                // that sheet has been found.
                                cmAns.KsAnswerTxt =  workBook.Windows[1].SelectedSheets[1].Name.ToString();
                                break;
                        }
                        // Keys that no inner case handles return here without any answer text set.
                        return cmAns;
                }
            }
            catch
            {
                // Any COM or indexing failure in the steps above lands here and is reported with
                // one generic message.
                cmAns.ErrInfo = "无效属性信息";
                return cmAns;
            }
        }
    }
}
