/*
 * Reads one answer value from an opened spreadsheet package for the property named by
 * OpvbKey.PropKey. GetKsAnswer parses that key into ExcelParaFindEnum and finds the target sheet
 * by name, or by a relationship id built from the alias. It then branches: it reads a cell's text
 * through GetCellValue, detects a worksheet picture, collects hyperlink targets from diagram data
 * parts, or describes the print scaling. Results and errors come back in one KsAnswerOfString,
 * where ErrInfo carries the failure text and early returns leave KsAnswerTxt unset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalleRio.ParseParam;

using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;

namespace GalleRio.OpenXML
{
    /// <summary>
    /// 提取OpenXML的Xml格式内的信息
    /// </summary>
    class ExcelParseParamOfParaFindXml : AbstractExcelParseParamOfParaFind
    {

        public override KsAnswerOfString GetKsAnswer(Object obj, string scoringResourcePath)
        {
            KsAnswerOfString stringKsAnswer = new KsAnswerOfString();
            // A null argument and an object of another type both give null here, so either ends
            // with the type error message.
            SpreadsheetDocument doc = obj as SpreadsheetDocument;

            if (doc == null)
            {
                stringKsAnswer.ErrInfo = "[ExcelParseParamOfParaFindXml]不是要求的SpreadsheetDocument类型";
                return stringKsAnswer;
            }

            ExcelParaFindEnum kprop = ExcelParaFindEnum.NotSupport;
            try
            {
                // Parsing ignores case, so "findcontent" is accepted; an unknown name throws and
                // falls back to NotSupport, which the next check turns into the
                // unsupported-property error.
                kprop = (ExcelParaFindEnum)Enum.Parse(typeof(ExcelParaFindEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                kprop = ExcelParaFindEnum.NotSupport;
            }
            if(kprop==ExcelParaFindEnum.NotSupport)
            {
                stringKsAnswer.ErrInfo = "不支持的属性类型！";
                return stringKsAnswer;
            }

            try
            {
                //获取所有分表
                WorkbookPart wbPart = doc.WorkbookPart;

                //2.找到对应的表
                Sheet theSheet = wbPart.Workbook.Descendants<Sheet>().Where(s => s.Name == SheetName).FirstOrDefault();
                if (theSheet == null)//SheetNameAlias
                {
                    // The fallback matches the sheet's relationship id, not its name: an alias of
                    // 2 looks for "rId2".
                    theSheet = wbPart.Workbook.Descendants<Sheet>().Where(s => s.Id == ("rId"+SheetNameAlias)).FirstOrDefault();
                    if (theSheet == null)
                    {
                        stringKsAnswer.ErrInfo = "不存在'" + SheetName + "'Sheet";
                        return stringKsAnswer;
                    }
                }

                // Any exception thrown inside the cases is caught below and reported as "无效属性信息",
                // with KsAnswerTxt left as it was at that point.
                switch(kprop)
                {

                    case ExcelParaFindEnum.FindContent:
                        {
                            //3. 获取正确的单元格
                            stringKsAnswer.KsAnswerTxt = GetCellValue(wbPart, theSheet, Row);

                        } break;
                    case ExcelParaFindEnum.IsBackgroundPic:
                        {
                            // Sheet.Id holds a relationship id, and GetPartById resolves it to the
                            // worksheet part that holds the sheet's XML.
                            WorksheetPart wsPart = (WorksheetPart)(wbPart.GetPartById(theSheet.Id));
                            Picture pic = wsPart.Worksheet.Descendants<Picture>().FirstOrDefault();
                            // The answer is "true" when the sheet XML has a Picture element and
                            // the worksheet part also owns an image part; a sheet without a
                            // Picture element gives "false".
                            if (pic != null)
                            {
                                ImagePart imagePart = wsPart.ImageParts.FirstOrDefault();
                                if (imagePart != null)
                                {
                                    stringKsAnswer.KsAnswerTxt = "true";
                                }
                            }
                            else
                            {
                                stringKsAnswer.KsAnswerTxt = "false";
                            }

                        } break;
                    case ExcelParaFindEnum.Hyperlinks:
                        {
                            WorksheetPart wsPart = (WorksheetPart)(wbPart.GetPartById(theSheet.Id));

                            List<string> vls = new List<string>();

                            // Links are collected only from diagram data parts under the sheet's
                            // drawing part; a sheet with no drawing part yields an empty list and
                            // an empty answer.
                            if (wsPart.DrawingsPart != null)
                            {
                                foreach (var dg in wsPart.DrawingsPart.DiagramDataParts)
                                {
                                    foreach (var hl in dg.HyperlinkRelationships)
                                    {
                                        vls.Add(hl.Uri.ToString());
                                    }
                                }
                            }

                            if (!string.IsNullOrEmpty(Define1))
                            {
                                List<string> vsg = new List<string>();
                                // Each '|'-separated pattern pulls out the first remaining link
                                // that contains it, compared upper-cased with spaces removed.
                                // Matched links come first in pattern order, and unmatched links
                                // follow in the order they were found. Example: Define1
                                // "beta|alpha" with links alpha-link, beta-link gives
                                // "beta-link;alpha-link".
                                string[] vss = Define1.Split(new char[] { '|' });

                                foreach (var sa in vss)
                                {
                                    foreach (var sag in vls)
                                    {
                                        if (sag.ToUpper().Replace(" ", "").Contains(sa.ToUpper().Replace(" ", "")))
                                        {
                                            vsg.Add(sag);
                                            // Removing the link stops it matching a later pattern,
                                            // and the break right after ends the loop over the
                                            // changed list. An empty pattern, as in "a||b",
                                            // matches the first remaining link.
                                            vls.Remove(sag);
                                            break;

                                        }
                                    }
                                }
                                if (vls.Count > 0)
                                {
                                    vsg.AddRange(vls);
                                }
                                stringKsAnswer.KsAnswerTxt = string.Join(";", vsg);

                            }
                            else
                            {
                                stringKsAnswer.KsAnswerTxt = string.Join(";", vls);

                            }

                        } break;
                    case ExcelParaFindEnum.PrintSetting:
                        {
                            /*
                            <sheetPr>
                         <pageSetUpPr fitToPage="1"/>
                        </sheetPr>
                        ……………………
                        <pageMargins left="0.78740157480314965" right="0.78740157480314965" top="0.9055118110236221" bottom="0.9055118110236221" header="0.31496062992125984" footer="0.31496062992125984"/>
                        <pageSetup paperSize="9" scale="66" fitToHeight="2" fitToWidth="3" orientation="portrait" verticalDpi="0" r:id="rId3"/
                             */

                           WorksheetPart wsPart = (WorksheetPart)(wbPart.GetPartById(theSheet.Id));
                           // The fit-to-page flag in sheetPr decides between the fit-to-pages
                           // texts and the plain scale percentage.
                           SheetProperties sp= wsPart.Worksheet.SheetProperties;
                           PageSetup pstup = wsPart.Worksheet.Descendants<PageSetup>().FirstOrDefault();

                           string val = "";
                           if (sp != null && sp.PageSetupProperties != null)
                           {
                               // Neither fit value set gives "工作表调为一页". Only fitToWidth="0" gives
                               // "工作表行调为一页". Only fitToHeight="0" gives "工作表列调为一页". Otherwise both
                               // values are printed: fitToWidth="3" fitToHeight="2" gives
                               // "缩为3页宽，2页高".
                               val = pstup.FitToHeight != null || pstup.FitToWidth != null ?
                                                               ((pstup.FitToHeight != null || pstup.FitToWidth == null || pstup.FitToWidth.Value.ToString() != "0") ?
                                                                  (pstup.FitToWidth == null && pstup.FitToHeight != null && pstup.FitToHeight.Value.ToString() == "0" ? "工作表列调为一页" : string.Format("缩为{0}页宽，{1}页高", pstup.FitToWidth, pstup.FitToHeight)) :
                                                                  "工作表行调为一页")
                                                                  : "工作表调为一页";
                           }
                           else if (pstup != null && pstup.Scale != null)
                           {
                               // With no fit-to-page flag, the scale attribute is reported:
                               // scale="66" gives "缩放66%".
                               val = string.Format("缩放{0}%", pstup.Scale.Value.ToString());
                           }
                           else
                           {
                               // Reached when the sheet has neither a fit-to-page flag nor a
                               // pageSetup with a scale.
                               val = "未设置";
                           }
                           stringKsAnswer.KsAnswerTxt = val;

                           stringKsAnswer.KsAnswerDescription = "打印缩放";

                        } break;

                }

            }
            catch
            {
                stringKsAnswer.ErrInfo = "无效属性信息";
            }

            return stringKsAnswer;
        }

        /// <summary>
        /// Returns the text of the cell whose reference equals addressName (for example "B3"), or
        /// null when the sheet has no such cell element.
        /// </summary>
        private string GetCellValue(WorkbookPart wbPart, Sheet sheet, string addressName)
        {
            string value = null;
            // Get the cell                
            WorksheetPart wsPart = (WorksheetPart)(wbPart.GetPartById(sheet.Id));
            // Scans every cell of the sheet, and the reference text must match exactly, including
            // letter case.
            Cell cell = wsPart.Worksheet.Descendants<Cell>().Where(c => c.CellReference == addressName).FirstOrDefault();
            // If the cell represents an integer number, you're done. 
            // For dates, this code returns the serialized value that 
            // represents the date. The code handles strings and booleans
            // individually. For shared strings, the code looks up the corresponding
            // value in the shared string table. For booleans, the code converts 
            // the value into the words TRUE or FALSE.
            if (cell != null)
            {
                value = cell.InnerText;

                // If the cell represents a numeric value, you are done. 
                // For dates, this code returns the serialized value that 
                // represents the date. The code handles strings and 
                // booleans individually. For shared strings, the code 
                // looks up the corresponding value in the shared string 
                // table. For booleans, the code converts the value into
                // the words TRUE or FALSE.
                if (cell.DataType != null)
                {
                    switch (cell.DataType.Value)
                    {
                        case CellValues.SharedString:
                            // For shared strings, look up the value in the
                            // shared strings table.
                            var stringTable = wbPart.GetPartsOfType<SharedStringTablePart>().FirstOrDefault();

                            // If the shared string table is missing, something 
                            // is wrong. Just return the index that you found in the cell.
                            // Otherwise, look up the correct text in the table.
                            if (stringTable != null)
                            {
                                // The cell text is a zero-based index into the table's items, so
                                // "4" picks the fifth item's text.
                                value = stringTable.SharedStringTable.ElementAt(int.Parse(value)).InnerText;
                            }
                            break;

                        case CellValues.Boolean:
                            // Any text other than "0", including an empty value, becomes TRUE.
                            switch (value)
                            {
                                case "0":
                                    value = "FALSE";
                                    break;

                                default:
                                    value = "TRUE";
                                    break;
                            }
                            break;
                    }
                }
            }

            return value;
        }

    }
}
