/*
 * Turns an Excel cell's data-validation rule into the list of values it allows, for use in a
 * scoring answer. GetKsAnswer finds the worksheet through ParseParamUtils.FindWorksheet, which
 * also outputs the requested property kind. Only the DataValidation kind does any work: it passes
 * the workbook, the sheet and the cell at Row to GetDataValidationContent3, which resolves the
 * validation source and reads its values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalleRio.ParseParam;
using GalleRio.Utils;
using Microsoft.Office.Interop.Excel;

namespace GalleRio.Com
{
    class ExcelParseParamOfParaFontCom : AbstractExcelParamOfParaFont
    {
        /// <summary>
        /// Reads the data validation list of cell Row on sheet SheetName (or the SheetNameAlias-th
        /// sheet when no name matches).
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString ksAnswer = new KsAnswerOfString();
            ExcelParaFontEnu kprop;
            try
            {
                // FindWorksheet also sets kprop, the property kind to read, and obj is later cast
                // to _Workbook, so obj must be a COM workbook.
                Worksheet sheet = ParseParamUtils.FindWorksheet(obj, "ExcelParseParamOfParaFontCom", OpvbKey.PropKey, SheetName, SheetNameAlias, ksAnswer, out kprop);
                // A null sheet means the lookup failed, and ksAnswer is returned exactly as
                // FindWorksheet left it.
                if (sheet == null)
                {
                    return ksAnswer;
                }
                // Only DataValidation is handled, so any other kind returns the empty answer.
                switch (kprop)
                {
                    case ExcelParaFontEnu.DataValidation:
                        ksAnswer = GetDataValidationContent3((Microsoft.Office.Interop.Excel._Workbook)obj, sheet, sheet.Range[Row]);
                        break;
                }
            }
            catch
            {
                // Any exception, including a failed cast or a COM error, is swallowed here and
                // reported only through ErrInfo.
                ksAnswer.ErrInfo = "无效属性信息";
            }
            return ksAnswer;
        }

        /// <summary>
        /// The result holds either LstResult with the allowed values or, if resolving a formula
        /// fails, KsAnswerTxt with the raw formula text.
        /// </summary>
        private KsAnswerOfString GetDataValidationContent3(Microsoft.Office.Interop.Excel._Workbook objWb, Microsoft.Office.Interop.Excel.Worksheet sheet, Microsoft.Office.Interop.Excel.Range fndRange)
        {
            string strValidation = fndRange.Validation.Formula1.ToString();
            List<string> ls = new List<string>();
            KsAnswerOfString kt = new KsAnswerOfString();
            // A Formula1 that starts with '=' (spaces ignored) refers to a range, a defined name
            // or an INDIRECT call; anything else is treated as an inline list.
            if (fndRange.Validation.Formula1 != null && fndRange.Validation.Formula1.Replace(" ", "").IndexOf("=") == 0)
            {
                try
                {
                    // A formula containing both '$' and ':', such as =$A$1:$A$5, is used directly
                    // as an address on the current sheet.
                    if (fndRange.Validation.Formula1.IndexOf("$") != -1 && fndRange.Validation.Formula1.IndexOf(":") != -1)
                    {
                        fndRange = (Range)sheet.Range[fndRange.Validation.Formula1];
                    }
                    else
                    {
                        string name = fndRange.Validation.Formula1.Replace("=", "");
                        // For =INDIRECT(B2), stripping leaves B2; that cell, optionally
                        // sheet-qualified like Lists!B2, is read, and its text becomes the defined
                        // name to look up.
                        if (name.Contains("INDIRECT"))
                        {
                            name = name.Replace("INDIRECT", "").Replace("(", "").Replace(")", "");
                            Range wrg = null;
                            if (name.Contains("!"))
                            {
                                string str = name.Substring(0, name.IndexOf('!'));

                                wrg = ((Worksheet)objWb.Worksheets[str]).Range[name.Replace(str + "!", "")];
                            }
                            else
                            {
                                wrg = (Range)sheet.Range[name];
                            }
                            name = wrg.Value2.ToString();
                        }
                        // Defined names are matched case-insensitively, and the first match is
                        // resolved on its own sheet when qualified, otherwise on the current
                        // sheet; with no match, fndRange stays the validated cell itself.
                        foreach (dynamic item in objWb.Names)
                        {

                            if (item.NameLocal.ToString().Equals(name, StringComparison.OrdinalIgnoreCase))
                            {

                                string namee = item.RefersToLocal.Replace("=", "");

                                if (namee.Contains("!"))
                                {
                                    string str = namee.Substring(0, namee.IndexOf('!'));

                                    fndRange = ((Worksheet)objWb.Worksheets[str]).Range[namee.Replace(str + "!", "")];
                                }
                                else
                                {
                                    fndRange = (Range)sheet.Range[namee];
                                }
                                break;
                            }

                        }
                    }

                    // Null and blank cells are skipped, so gaps in the source range do not appear
                    // in the list.
                    foreach (var item in fndRange.Value2)
                    {
                        if (item != null && !string.IsNullOrWhiteSpace(item.ToString()))
                        {
                            ls.Add(item.ToString());
                        }
                    }
                    kt.LstResult = ls;
                }
                catch
                {
                    return new KsAnswerOfString()
                    {
                        KsAnswerTxt = strValidation
                    };
                }
            }
            else
            {
                // For an inline list, 'Yes,No,,Maybe' gives [Yes, No, Maybe] because empty entries
                // are dropped, while spaces around items are kept.
                kt.LstResult = strValidation.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).ToList();
            }
            return kt;
        }
    }
}
