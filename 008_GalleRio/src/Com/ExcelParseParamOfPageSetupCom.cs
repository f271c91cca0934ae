/*
 * Reads one page-setup value from a worksheet of an Excel workbook through the Interop object
 * model and returns it as text in a KsAnswerOfString. GetKsAnswer first parses OpvbKey.PropKey
 * into an ExcelPageSetupEnum value, then locates the sheet by SheetName or by the position
 * SheetNameAlias, then switches on that value to read the property. Define1 picks the header or
 * footer part or the page-break direction, and Define2 picks which margins to report. Problems are
 * reported through ErrInfo on the returned object rather than thrown.
 */
using System;
using System.Linq;
using GalleRio.ParseParam;
using Microsoft.Office.Interop.Excel;

namespace GalleRio.Com
{
    /// <summary>
    /// Com组件解析Excel页面设置
    /// </summary>
    class ExcelParseParamOfPageSetupCom : AbstractExcelParamOfPageSetup
    {
        /// <summary>
        /// obj must be an Excel _Workbook; any other type, or null, returns at once with only
        /// ErrInfo set.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString ar = new KsAnswerOfString();
            Microsoft.Office.Interop.Excel._Workbook book = obj as Microsoft.Office.Interop.Excel._Workbook;
            if (book == null)
            {
                ar.ErrInfo = "[ExcelParseParamOfPageSetupCom]不是要求的MSExcel._Workbook类型";
                return ar;
            }

            ExcelPageSetupEnum t = ParseParam.ExcelPageSetupEnum.NotSupport;
            try
            {
                // Parsing ignores case, so "papersize" and "PaperSize" both match; a key that
                // names no member throws and falls back to NotSupport.
                t = (ExcelPageSetupEnum)Enum.Parse(typeof(ExcelPageSetupEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                t = ExcelPageSetupEnum.NotSupport;
            }
            // A key that parses to NotSupport itself is rejected here as well.
            if (t == ExcelPageSetupEnum.NotSupport)
            {
                ar.ErrInfo = "不支持的属性类型！";
                return ar;
            }

            try
            {
                //根据sheet名判断sheet
                dynamic sheetObj = null;
                foreach (dynamic item in book.Sheets)
                {
                    // Only the workbook's sheet name has its spaces removed, so a sheet called
                    // "Sheet 1" matches SheetName "sheet1", but a SheetName containing spaces
                    // never matches by name.
                    if (item.Name.Replace(" ", "").Equals(SheetName, StringComparison.OrdinalIgnoreCase))
                    {
                        sheetObj = item;
                        break;
                    }
                }

                // If no name matched, SheetNameAlias is used as a 1-based position in Sheets;
                // zero, negative or past-the-end values end with ErrInfo.
                if (sheetObj == null)
                {
                    //根据序号判断sheet
                    if (SheetNameAlias > 0 && book.Sheets.Count >= SheetNameAlias)
                    {
                        sheetObj = book.Sheets[SheetNameAlias];
                    }
                    else
                    {
                        ar.ErrInfo = "参数指定的sheet:'" + SheetName + "'不存在！";
                        return ar;
                    }
                }
                // Any exception from here down, including COM errors and failed conversions, is
                // caught below and turned into ErrInfo.
                Microsoft.Office.Interop.Excel.PageSetup pagesetup = (Microsoft.Office.Interop.Excel.PageSetup)sheetObj.PageSetup;
                switch (t)
                {
                    case ExcelPageSetupEnum.PaperSize:
                        ar.KsAnswerTxt = pagesetup.PaperSize.ToString();
                        break;
                    case ExcelPageSetupEnum.PaperOrientation:
                        ar.KsAnswerTxt = pagesetup.Orientation.ToString();
                        break;
                    case ExcelPageSetupEnum.FitToPagesWide:
                        ar.KsAnswerTxt = pagesetup.FitToPagesWide.ToString();
                        break;
                    case ExcelPageSetupEnum.FitToPagesTall:
                        ar.KsAnswerTxt = pagesetup.FitToPagesTall.ToString();
                        break;
                    case ExcelPageSetupEnum.CenterHorizontally:
                        ar.KsAnswerTxt = pagesetup.CenterHorizontally.ToString();
                        break;
                    case ExcelPageSetupEnum.CenterVertically:
                        ar.KsAnswerTxt = pagesetup.CenterVertically.ToString();
                        break;
                    case ExcelPageSetupEnum.PrintArea:
                        // Removing "$" turns an absolute reference such as "$A$1:$D$10" into
                        // "A1:D10".
                        ar.KsAnswerTxt = pagesetup.PrintArea.ToString().Replace("$", "");
                        break;
                    case ExcelPageSetupEnum.PrintTitleRows:
                        ar.KsAnswerTxt = pagesetup.PrintTitleRows.ToString();
                        break;
                    case ExcelPageSetupEnum.PrintTitleColumns:
                        ar.KsAnswerTxt = pagesetup.PrintTitleColumns.ToString();
                        break;
                    case ExcelPageSetupEnum.Header:
                        // Define1 must convert to an integer; 1, 2 and 3 select left, centre and
                        // right, and any other number joins all three parts in that order.
                        switch (Convert.ToInt32(Define1))
                        {
                            case 1:
                                ar.KsAnswerTxt = pagesetup.LeftHeader.ToString();
                                break;
                            case 2:
                                ar.KsAnswerTxt = pagesetup.CenterHeader.ToString();
                                break;
                            case 3:
                                ar.KsAnswerTxt = pagesetup.RightHeader.ToString();
                                break;
                            default:
                                ar.KsAnswerTxt = pagesetup.LeftHeader.ToString() + pagesetup.CenterHeader.ToString() + pagesetup.RightHeader.ToString();
                                break;
                        }
                        break;
                    case ExcelPageSetupEnum.Footer:
                        switch (Convert.ToInt32(Define1))
                        {
                            case 1:
                                ar.KsAnswerTxt = pagesetup.LeftFooter.ToString();
                                break;
                            case 2:
                                ar.KsAnswerTxt = pagesetup.CenterFooter.ToString();
                                break;
                            case 3:
                                ar.KsAnswerTxt = pagesetup.RightFooter.ToString();
                                break;
                            default:
                                ar.KsAnswerTxt = pagesetup.LeftFooter.ToString() + pagesetup.CenterFooter.ToString() + pagesetup.RightFooter.ToString();
                                break;
                        }
                        break;
                    case ExcelPageSetupEnum.Zoom:
                        ar.KsAnswerTxt = pagesetup.Zoom.ToString();
                        break;
                    case ExcelPageSetupEnum.HeaderMargin:
                        // Excel reports margins in points; multiplying by 0.03527 gives roughly
                        // centimetres, so 36 points becomes about 1.27.
                        ar.KsAnswerTxt = (pagesetup.HeaderMargin * 0.03527).ToString();
                        break;
                    case ExcelPageSetupEnum.FooterMargin:
                        ar.KsAnswerTxt = (pagesetup.FooterMargin * 0.03527).ToString();
                        break;
                    case ExcelPageSetupEnum.PageBreaks:
                        // The text is tested for "H" before "V", so a Define1 holding both reads
                        // horizontal breaks; holding neither leaves KsAnswerTxt unset.
                        if (Define1.ToUpper().Contains("H"))
                        {
                            // Adding one turns break count into page count: two horizontal breaks
                            // mean three pages down the sheet.
                            ar.KsAnswerTxt = ((int)sheetObj.HPageBreaks.Count + 1).ToString();
                        }
                        else if (Define1.ToUpper().Contains("V"))
                        {
                            ar.KsAnswerTxt = ((int)sheetObj.VPageBreaks.Count + 1).ToString();
                        }
                        break;
                    //url:   
                    //http://msdn.microsoft.com/zh-cn/library/microsoft.office.interop.excel.pagesetup(v=office.11).aspx

                    case ExcelPageSetupEnum.Margin:
                        // Each margin named in Define2 is appended with two decimals and a "|"
                        // separator, always in the order top, bottom, left, right, whatever order
                        // Define2 lists them.
                        if (Define2.Contains("上边距"))
                        {
                            ar.KsAnswerTxt += (pagesetup.TopMargin * 0.03527).ToString("0.00") + "|";
                        }
                        if (Define2.Contains("下边距"))
                        {
                            ar.KsAnswerTxt += (pagesetup.BottomMargin * 0.03527).ToString("0.00") + "|";
                        }
                        if (Define2.Contains("左边距"))
                        {
                            ar.KsAnswerTxt += (pagesetup.LeftMargin * 0.03527).ToString("0.00") + "|";
                        }
                        if (Define2.Contains("右边距"))
                        {
                            ar.KsAnswerTxt += (pagesetup.RightMargin * 0.03527).ToString("0.00") + "|";
                        }
                        // Trimming drops the trailing separator: Define2 naming left and top
                        // margins, with top 72 and left 54 points, gives "2.54|1.90".
                        ar.KsAnswerTxt = ar.KsAnswerTxt.Trim(new char[] { '|' });
                        // The requested margin names are kept alongside the values so the caller
                        // can see which ones the joined text covers.
                        ar.KsAnswerDescription = Define2;
                        break;
                }
            }
            catch
            {
                // Text written before the failure may remain in KsAnswerTxt alongside this
                // message.
                ar.ErrInfo = "无效属性信息";
            }
            finally
            {
            }
            // One object carries both outcomes: KsAnswerTxt on success, ErrInfo on any of the
            // failure paths above.
            return ar;
        }
    }
}
