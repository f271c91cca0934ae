/*
 * Reads one conditional-formatting property for a given cell range on a worksheet. GetKsAnswer
 * parses the attribute from OpvbKey.PropKey and finds the sheet by name or by relationship id. It
 * then walks every conditional-formatting rule on the sheet, pairing each with its differential
 * format from the workbook stylesheet by FormatId. Rules whose region text contains the requested
 * range supply the answer, and a later matching rule overwrites an earlier one.
 */
using System;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using A = DocumentFormat.OpenXml.Drawing;
using XDR = DocumentFormat.OpenXml.Drawing.Spreadsheet;
using DocumentFormat.OpenXml.Drawing;
using GalleRio.ParseParam;
using DocumentFormat.OpenXml.Spreadsheet;

namespace GalleRio.OpenXML
{
    /// <summary>
    /// Office2007-条件格式操作类
    /// </summary>
    class ExcelParseParamOfFormatConditionXml : AbstractExcelParseParamOfFormatCondition
    {
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            var pKsAnswerOfString = new KsAnswerOfString();
            SpreadsheetDocument spdoc = obj as SpreadsheetDocument;
            if (spdoc == null)
            {
                pKsAnswerOfString.ErrInfo = "[ExcelParseParamOfFormatConditionXml]不是要求的SpreadsheetDocument类型";
                return pKsAnswerOfString;
            }

            var WpFormatConditionEnu = FormatConditionEnu.NotSupport;

            try
            {
                WpFormatConditionEnu = (FormatConditionEnu)Enum.Parse(typeof(FormatConditionEnu), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                WpFormatConditionEnu = FormatConditionEnu.NotSupport;
            }

            if (WpFormatConditionEnu == FormatConditionEnu.NotSupport)
            {
                pKsAnswerOfString.ErrInfo = "不支持的属性类型！";
                return pKsAnswerOfString;
            }

            try
            {
                WorkbookPart wbPart = spdoc.WorkbookPart;
                Sheet theSheet = wbPart.Workbook.Descendants<Sheet>().Where(s => (string)s.Name == SheetName).FirstOrDefault();
                if (theSheet == null)
                {
                    // Falls back to the alias as the numeric part of the relationship id, so alias
                    // "3" matches Id "rId3".
                    theSheet = wbPart.Workbook.Descendants<Sheet>().Where(s => (string)s.Id == "rId" + SheetNameAlias).FirstOrDefault();
                    if (theSheet == null)
                    {
                        pKsAnswerOfString.ErrInfo = "不存在'" + this.SheetName + "'Sheet";
                        return pKsAnswerOfString;
                    }
                }


                var sp = (WorksheetPart)wbPart.GetPartById(theSheet.Id);
                // Each rule's region is read from its parent element's reference list, which can
                // hold several space-separated ranges.
                foreach (DocumentFormat.OpenXml.Spreadsheet.ConditionalFormattingRule testcondformat in sp.Worksheet.Descendants<DocumentFormat.OpenXml.Spreadsheet.ConditionalFormattingRule>().ToList())
                {
                    //获取当前区域
                    string testcondformat_Range = ((DocumentFormat.OpenXml.Spreadsheet.ConditionalFormatting)testcondformat.Parent).SequenceOfReferences.InnerText;

                    //从整表的共用lfb表格中根据 指定位置 取出相应的格式
                    DifferentialFormat testcondfbformat;
                    try
                    {
                        // FormatId is a zero-based index into the stylesheet's differential
                        // formats. A rule without one, or with an index past the end, is skipped
                        // rather than failing the call.
                        testcondfbformat = wbPart.WorkbookStylesPart.Stylesheet.DifferentialFormats.Descendants<DifferentialFormat>().ToList()[Convert.ToInt32(testcondformat.FormatId.Value)];
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                    //判断条件格式是否在指定区域中，并获取格式属性
                    if (testcondformat_Range.Contains(this.Row.ToString() + ":" + this.Range.ToString()))
                    {
                        // The region match is a substring test on Row and Range joined by a colon,
                        // so Row "B2" and Range "B8" match a region of "B2:B8 D2:D8".
                        switch (WpFormatConditionEnu)
                        {
                            case FormatConditionEnu.FormatConditionsRank:
                                pKsAnswerOfString.KsAnswerTxt = testcondformat.Rank.Value.ToString();
                                break;
                            case FormatConditionEnu.FormatConditionsColor:
                                pKsAnswerOfString.KsAnswerTxt = testcondfbformat.Font.Color.Rgb.Value;
                                break;
                            case FormatConditionEnu.FormatConditionsBold:
                                // A bold element with no val attribute counts as bold, giving
                                // "true".
                                pKsAnswerOfString.KsAnswerTxt = testcondfbformat.Font.Bold.Val == null ? "true" : testcondfbformat.Font.Bold.Val.Value.ToString();
                                break;
                            case FormatConditionEnu.FormatConditionsInteriorColor:
                                pKsAnswerOfString.KsAnswerTxt = testcondfbformat.Descendants<DocumentFormat.OpenXml.Spreadsheet.BackgroundColor>().FirstOrDefault().Rgb.Value;
                                break;
                        }
                    }
                }
            }
            catch
            {
                // Any missing element while reading a matched rule, such as an absent rank or font
                // color, stops the whole loop and sets this message. Answer text already set by an
                // earlier rule stays.
                pKsAnswerOfString.ErrInfo = "无效属性信息";
            }
            return pKsAnswerOfString;
        }
    }
}
