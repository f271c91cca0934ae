/*
 * Answers a query about one Excel table (list object) on a worksheet. FindWorksheet resolves the
 * sheet and also outputs which table property to report. The code then checks the table index and
 * writes that property as text into the answer. Failures are reported through ErrInfo rather than
 * thrown.
 */
namespace GalleRio.Com
{
    using ParseParam;
    using Utils;
    using Excel = Microsoft.Office.Interop.Excel;

    internal class ExcelParseParamOfTableCom : AbstractExcelParamOfTable
    {
        /// <summary>
        /// Reads the FndTableIndex-th table (list object, from 1) on sheet SheetName, or on the
        /// SheetNameAlias-th sheet when no name matches.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString ksAnswer = new KsAnswerOfString();
            ExcelTableEnu propEnu;
            try
            {
                // A null sheet ends the query here, and ksAnswer is returned as FindWorksheet left
                // it.
                Excel.Worksheet sheet = ParseParamUtils.FindWorksheet(obj, "ExcelParseParamOfTableCom", OpvbKey.PropKey, SheetName, SheetNameAlias, ksAnswer, out propEnu);
                if (sheet == null)
                {
                    return ksAnswer;
                }
                // ListObjects is 1-based, so valid indexes run from 1 to Count; with 2 tables,
                // indexes 0 and 3 both get the not-found message.
                if (FndTableIndex <= 0 || sheet.ListObjects.Count < FndTableIndex)
                {
                    ksAnswer.ErrInfo = "没有找到第" + FndTableIndex + "个表格";
                    return ksAnswer;
                }
                Excel.ListObject table = sheet.ListObjects[FndTableIndex];
                // Any other property value leaves KsAnswerTxt unset, with no error.
                switch (propEnu)
                {
                    case ExcelTableEnu.TableName:
                        ksAnswer.KsAnswerTxt = table.Name;
                        break;
                    case ExcelTableEnu.TableStyle:
                        ksAnswer.KsAnswerTxt = table.TableStyle.Name.ToString();
                        break;
                    case ExcelTableEnu.ShowTotals:
                        // Reports the boolean as "True" or "False".
                        ksAnswer.KsAnswerTxt = table.ShowTotals.ToString();
                        break;
                }
            }
            catch
            {
                // Any exception, including a COM failure while reading a property, collapses into
                // this single generic message.
                ksAnswer.ErrInfo = "无效属性信息";
            }
            return ksAnswer;
        }
    }
}
