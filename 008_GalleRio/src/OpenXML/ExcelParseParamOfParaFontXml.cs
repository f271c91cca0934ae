/*
 * Reads a sheet-scoped filter range or criteria range from a spreadsheet package's defined names,
 * for the property named by OpvbKey.PropKey. GetKsAnswer parses that key into ExcelParaFontEnu and
 * finds the sheet by name, or by "rId" plus the alias as a relationship id. It computes the
 * sheet's zero-based position so defined names can be matched on LocalSheetId. The matching name's
 * reference is then stripped of its sheet prefix and dollar signs, and errors go to ErrInfo of the
 * returned KsAnswerOfString.
 */
using System;
using System.Linq;
using GalleRio.ParseParam;

using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace GalleRio.OpenXML
{
    /// <summary>
    /// 提取OpenXML的Xml格式内的信息
    /// </summary>
    class ExcelParseParamOfParaFontXml : AbstractExcelParamOfParaFont
    {

        /// <summary>
        /// Set during GetKsAnswer and kept afterwards, so each call overwrites both fields with
        /// that call's workbook and worksheet parts.
        /// </summary>
        private WorkbookPart wbPart = null;
        private WorksheetPart sp = null;

        public override KsAnswerOfString GetKsAnswer(Object obj, string scoringResourcePath)
        {
            KsAnswerOfString stringKsAnswer = new KsAnswerOfString();
            SpreadsheetDocument doc = obj as SpreadsheetDocument;

            if (doc == null)
            {
                stringKsAnswer.ErrInfo = "[ExcelParseParamOfParaFontXml]不是要求的SpreadsheetDocument类型";
                return stringKsAnswer;
            }

            ExcelParaFontEnu kprop = ExcelParaFontEnu.NotSupport;
            try
            {
                // Parsing ignores case; an unknown name throws and falls back to NotSupport, which
                // ends in the unsupported-property error.
                kprop = (ExcelParaFontEnu)Enum.Parse(typeof(ExcelParaFontEnu), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                kprop = ExcelParaFontEnu.NotSupport;
            }
            if (kprop == ExcelParaFontEnu.NotSupport)
            {
                stringKsAnswer.ErrInfo = "不支持的属性类型！";
                return stringKsAnswer;
            }

            try
            {
                //获取所有分表
                wbPart = doc.WorkbookPart;

                //2.找到对应的表
                Sheet theSheet = wbPart.Workbook.Descendants<Sheet>().Where(s => s.Name == SheetName).FirstOrDefault();
                if (theSheet == null)
                {
                    theSheet = wbPart.Workbook.Descendants<Sheet>().Where(s => s.Id == ("rId" + SheetNameAlias)).FirstOrDefault();
                    if (theSheet == null)
                    {
                        stringKsAnswer.ErrInfo = "不存在'" + SheetName + "'Sheet";
                        return stringKsAnswer;
                    }
                }

                sp = (WorksheetPart)(wbPart.GetPartById(theSheet.Id));
                // Position among the workbook's Sheet elements, zero-based like LocalSheetId, so
                // the third sheet gives 2.
                uint sheetIndex = (uint)wbPart.Workbook.Descendants<Sheet>().ToList().IndexOf(theSheet);

                switch (kprop)
                {

                    case ExcelParaFontEnu.FilterDatabaseRange:
                        {
                            // A workbook without a definedNames element leaves DefinedNames null,
                            // so Count throws and the outer catch reports "无效属性信息".
                            int iwbcount = wbPart.Workbook.DefinedNames.Count();
                            string Qds = "";
                            for (int ij=0;ij<iwbcount;ij++)
                            {
                                DefinedName dn = (DefinedName)(wbPart.Workbook.DefinedNames.ElementAt(ij));
                                string dnName = (string)(dn.Name);
                                // Only the first defined name called "_xlnm._FilterDatabase" that
                                // belongs to the located sheet is used.
                                if (dnName != "_xlnm._FilterDatabase" || (dn.LocalSheetId != null && dn.LocalSheetId.Value != sheetIndex))
                                    continue;

                                // A name without LocalSheetId applies to the whole workbook and is
                                // accepted for any sheet.
                                Qds = dn.Text;

                                int indexofGap = Qds.IndexOf("!");

                                if (indexofGap != -1)
                                {
                                    // Example: "Sheet1!$A$1:$D$20" becomes "A1:D20". A reference
                                    // without ':' such as "Sheet1!$B$2" keeps "$B$2", and text
                                    // without '!' is kept whole.
                                    Qds = Qds.Substring(indexofGap + 1);
                                    indexofGap = Qds.IndexOf("$");
                                    if (indexofGap != -1)
                                    {
                                        indexofGap = Qds.IndexOf(":");
                                        if (indexofGap != -1)
                                        {
                                            Qds = Qds.Replace("$", "");
                                        }

                                    }
                                }

                                stringKsAnswer.KsAnswerTxt = Qds;

                                // If no name matches, this case leaves KsAnswerTxt unset.
                                break;
                            }

                        } break;
                    case ExcelParaFontEnu.CriteriaRange:
                        {
                            int iwbcount = wbPart.Workbook.DefinedNames.Count();
                            string Qds = "";
                            for (int ij = 0; ij < iwbcount; ij++)
                            {
                                DefinedName dn = (DefinedName)(wbPart.Workbook.DefinedNames.ElementAt(ij));
                                string dnName = (string)(dn.Name);
                                if (dnName != "_xlnm.Criteria" || (dn.LocalSheetId != null && dn.LocalSheetId.Value != sheetIndex))
                                    continue;

                                Qds = dn.Text;

                                int indexofGap = Qds.IndexOf("!");

                                if (indexofGap != -1)
                                {
                                    Qds = Qds.Substring(indexofGap + 1);
                                    indexofGap = Qds.IndexOf("$");
                                    if (indexofGap != -1)
                                    {
                                        indexofGap = Qds.IndexOf(":");
                                        if (indexofGap != -1)
                                        {
                                            Qds = Qds.Replace("$", "");
                                        }
                                    }
                                }

                                stringKsAnswer.KsAnswerTxt = Qds;

                                break;
                            }
                            // Unlike the filter case, this always assigns, giving an empty string
                            // when no matching criteria name exists.
                            stringKsAnswer.KsAnswerTxt = Qds;

                        } break;

                }

            }
            catch
            {
                stringKsAnswer.ErrInfo = "无效属性信息";
            }

            return stringKsAnswer;
        }

    }
}
