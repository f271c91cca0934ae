using System;
using GalleRio.ParseParam;
using GalleRio.Utils;
using Excel = Microsoft.Office.Interop.Excel;

namespace GalleRio.Com
{
    /// <summary>
    /// 工作簿(通过COM组件实现)：工作表个数、第 SheetNameAlias 个工作表的名称、名称 Find 所引用的区域
    /// </summary>
    internal class ExcelParseParamOfWorkbookCom : AbstractExcelParseParamOfWorkbook
    {
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString ksAnswer = new KsAnswerOfString();
            ExcelWorkbookEnu propEnu;
            // This call sits outside the try, so an exception thrown here is not turned into
            // 无效属性信息.
            Excel._Workbook workbook = ParseParamUtils.GetWorkbook(obj, "ExcelParseParamOfWorkbookCom", OpvbKey.PropKey, ksAnswer, out propEnu);
            if (workbook == null)
            {
                return ksAnswer;
            }
            try
            {
                switch (propEnu)
                {
                    case ExcelWorkbookEnu.SheetCount:
                        ksAnswer.KsAnswerTxt = workbook.Worksheets.Count.ToString();
                        break;
                    case ExcelWorkbookEnu.SheetName:
                        // SheetNameAlias is 1-based; zero, a negative value or one above the count
                        // gets this explicit message.
                        if (SheetNameAlias <= 0 || workbook.Worksheets.Count < SheetNameAlias)
                        {
                            ksAnswer.ErrInfo = "第" + SheetNameAlias + "个工作表不存在！";
                            return ksAnswer;
                        }
                        ksAnswer.KsAnswerTxt = ((Excel.Worksheet)workbook.Worksheets[SheetNameAlias]).Name;
                        break;
                    case ExcelWorkbookEnu.DefinedName:
                        foreach (dynamic item in workbook.Names)
                        {
                            // Names match ignoring case, and the first match returns at once; only
                            // a loop that finds nothing reaches the error.
                            if (item.NameLocal.ToString().Equals(Find, StringComparison.OrdinalIgnoreCase))
                            {
                                // RefersToLocal begins with "=", so "=Sheet1!$A$1:$B$5" gives
                                // "Sheet1!$A$1:$B$5".
                                ksAnswer.KsAnswerTxt = item.RefersToLocal.ToString().TrimStart('=');
                                return ksAnswer;
                            }
                        }
                        ksAnswer.ErrInfo = "名称'" + Find + "'不存在！";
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
