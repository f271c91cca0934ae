/*
 * Turns an XML element describing one Excel check into a concrete check object, then asks that
 * object for the answer. GetKsAnswer reads the element's WepType attribute, fixes the parse mode
 * at COM, and passes both, along with the element, to ParseFindParam. ParseFindParam compares
 * WepType case-insensitively against a fixed set of kinds. It builds the matching COM or OpenXML
 * subclass, copies that kind's attributes onto it, and sets OpvbKey from the whole element.
 * Unknown kinds, and kinds with no builder for the requested mode, raise PingException. The
 * xeFindParams field must be assigned before GetKsAnswer runs.
 */
using GalleRio.OpenXML;
using GalleRio.ParseParam;
using GalleRio.Utils;
using System;
using System.Xml;

namespace GalleRio.Com
{
    class ExcelParseParamOfCustom : IFindParseParam
    {
        /// <summary>
        /// Source element read by GetKsAnswer. Inside this class it is assigned only on a new
        /// object in the Custom branch, so a caller must set it first; otherwise the GetAttribute
        /// call below throws NullReferenceException.
        /// </summary>
        public XmlElement xeFindParams;

        /// <summary>
        /// Builds the check afresh on every call, and nothing is cached between calls.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            // GetAttribute returns an empty string when WepType is absent, and an empty value
            // matches no branch below.
            string WepType = xeFindParams.GetAttribute("WepType");
            // Fixed at 1, so every kind with both builders gets its COM version, and a kind with
            // only an OpenXML builder (Subtotal) throws.
            int ParseType = 1;
            // The answer comes from the built check, not from this object; a Custom element whose
            // WepType is itself "Custom" ends in the "not supported" exception.
            return ParseFindParam(WepType, ParseType, xeFindParams).GetKsAnswer(obj, scoringResourcePath);
        }

        /// <summary>
        /// 判题类型-导入
        /// </summary>
        /// <param name="WepType">-判题类型简称</param>
        /// <param name="ParseType">表示Excel解析类型：1为Excel以COM-Interop解析, 2为Excel以OpenXml解析</param>
        private IFindParseParam ParseFindParam(string WepType, int ParseType, XmlElement xmlElement5)
        {
            // Branches are tried in order with ordinal case-insensitive comparison, so "parafind"
            // and "PARAFIND" both select this one. Each matching branch returns or throws, so
            // control never passes into a later branch.
            if ("ParaFind".Equals(WepType, StringComparison.OrdinalIgnoreCase))
            {
                // The OpenXML instance is built first and replaced when ParseType is 1. The
                // abstract variable type lets both variants receive the same attribute assignments
                // that follow.
                AbstractExcelParseParamOfParaFind iFindParseParam = new ExcelParseParamOfParaFindXml();
                if (ParseType == 1)
                {
                    iFindParseParam = new ExcelParseParamOfParaFindCom();
                }

                iFindParseParam.SheetName = xmlElement5.GetAttribute("SheetName");
                // An empty or missing SheetNameAlias gives 1 without calling SetFindParam; any
                // other text goes to SetFindParam and its result is stored as returned.
                iFindParseParam.SheetNameAlias = string.IsNullOrEmpty(xmlElement5.GetAttribute("SheetNameAlias")) ? 1 : ScoringConst.SetFindParam(xmlElement5.GetAttribute("SheetNameAlias"));
                iFindParseParam.Row = xmlElement5.GetAttribute("Row");
                iFindParseParam.Range = xmlElement5.GetAttribute("Range");
                iFindParseParam.FindParams = xmlElement5.GetAttribute("FindParams");
                iFindParseParam.FindResult = xmlElement5.GetAttribute("FindReault");
                iFindParseParam.FindContent = xmlElement5.GetAttribute("Find");

                // A missing FindTableIndex gives 0. Otherwise Convert.ToInt32 parses it, so "2"
                // gives 2, non-numeric text throws FormatException, and a value beyond the Int32
                // range throws OverflowException.
                iFindParseParam.SheetIndex = xmlElement5.GetAttribute("FindTableIndex") != "" ? Convert.ToInt32(xmlElement5.GetAttribute("FindTableIndex")) : 0;
                // BorderType has no empty-value default. Whatever SetFindParam returns for the raw
                // text is cast to BorderEnu, and the cast does no range check, so an integer that
                // is not an enum member is stored unchanged.
                iFindParseParam.BorderType = (BorderEnu)ScoringConst.SetFindParam(xmlElement5.GetAttribute("BorderType"));
                iFindParseParam.FormatString = xmlElement5.GetAttribute("FormatString");
                iFindParseParam.Define1 = xmlElement5.GetAttribute("Define1");
                iFindParseParam.Define2 = xmlElement5.GetAttribute("Define2");
                iFindParseParam.Define3 = xmlElement5.GetAttribute("Define3");
                iFindParseParam.Define4 = xmlElement5.GetAttribute("Define4");
                iFindParseParam.Define5 = xmlElement5.GetAttribute("Define5");
                iFindParseParam.Define6 = xmlElement5.GetAttribute("Define6");
                iFindParseParam.Define7 = xmlElement5.GetAttribute("Define7");
                iFindParseParam.Define8 = xmlElement5.GetAttribute("Define8");
                // The standard answer key is taken from the whole element rather than one
                // attribute, and every branch makes this same assignment before returning.
                iFindParseParam.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElement5);

                return iFindParseParam;

            }
            else if ("Border".Equals(WepType, StringComparison.OrdinalIgnoreCase))
            {
                // Border has only a COM builder, so any ParseType other than 1 is refused before
                // anything is created.
                if (ParseType != 1)
                {
                    throw new PingException("[Border]不存在OpenXML解析方式");
                }

                AbstractExcelParseParamOfBorder iFindParseParam = new ExcelParseParamOfBorderCom();
                iFindParseParam.SheetName = xmlElement5.GetAttribute("SheetName");
                iFindParseParam.SheetNameAlias = string.IsNullOrEmpty(xmlElement5.GetAttribute("SheetNameAlias")) ? 1 : ScoringConst.SetFindParam(xmlElement5.GetAttribute("SheetNameAlias"));
                iFindParseParam.Row = xmlElement5.GetAttribute("Row");
                iFindParseParam.Range = xmlElement5.GetAttribute("Range");

                iFindParseParam.BorderType = (BorderEnu)ScoringConst.SetFindParam(xmlElement5.GetAttribute("BorderType"));
                iFindParseParam.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElement5);

                return iFindParseParam;
            }
            else if ("FormatCondition".Equals(WepType, StringComparison.OrdinalIgnoreCase))
            {
                // Same replace-on-COM pattern as ParaFind: the OpenXML variant stays in place for
                // any ParseType other than 1.
                AbstractExcelParseParamOfFormatCondition iFindParseParam = new ExcelParseParamOfFormatConditionXml();
                if (ParseType == 1)
                {
                    iFindParseParam = new ExcelParseParamOfFormatConditionCom();
                }

                iFindParseParam.SheetName = xmlElement5.GetAttribute("SheetName");
                iFindParseParam.SheetNameAlias = string.IsNullOrEmpty(xmlElement5.GetAttribute("SheetNameAlias")) ? 1 : ScoringConst.SetFindParam(xmlElement5.GetAttribute("SheetNameAlias"));
                iFindParseParam.Row = xmlElement5.GetAttribute("Row");
                iFindParseParam.Range = xmlElement5.GetAttribute("Range");

                // A missing attribute is replaced by "0" before parsing, so the index defaults to
                // 0. "3" gives 3, and non-numeric text throws FormatException.
                iFindParseParam.Find_FormatConditionsIndex = Convert.ToInt32(xmlElement5.GetAttribute("Find_FormatConditionsIndex") == "" ? "0" : xmlElement5.GetAttribute("Find_FormatConditionsIndex"));

                iFindParseParam.BorderType = (BorderEnu)ScoringConst.SetFindParam(xmlElement5.GetAttribute("BorderType"));
                iFindParseParam.Define1 = xmlElement5.GetAttribute("Define1");
                iFindParseParam.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElement5);

                return iFindParseParam;
            }
            else if ("WorksheetTab".Equals(WepType, StringComparison.OrdinalIgnoreCase))
            {
                if (ParseType != 1)
                {
                    throw new PingException("[WorksheetTab]不存在OpenXML解析方式");
                }

                AbstractExcelParseParamOfWorkSheetTab iFindParseParam = new ExcelParseParamOfWorkSheetTabCom();
                iFindParseParam.SheetName = xmlElement5.GetAttribute("SheetName");
                iFindParseParam.SheetNameAlias = string.IsNullOrEmpty(xmlElement5.GetAttribute("SheetNameAlias")) ? 1 : ScoringConst.SetFindParam(xmlElement5.GetAttribute("SheetNameAlias"));
                // Unlike SheetNameAlias, SheetNum gets no default for an empty attribute; the raw
                // text goes straight to SetFindParam.
                iFindParseParam.SheetNum = ScoringConst.SetFindParam(xmlElement5.GetAttribute("SheetNum"));
                iFindParseParam.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElement5);

                return iFindParseParam;
            }
            else if ("Chart".Equals(WepType, StringComparison.OrdinalIgnoreCase))
            {
                AbstractExcelParseParamOfCharts iFindParseParam = new ExcelParseParamOfChartsXml();
                if (ParseType == 1)
                {
                    iFindParseParam = new ExcelParseParamOfChartsCom();
                }

                iFindParseParam.SheetName = xmlElement5.GetAttribute("SheetName");

                iFindParseParam.FndChartIndex = ScoringConst.SetFindParam(xmlElement5.GetAttribute("FndChartIndex"));
                // SetFindParam runs twice on the same text. A result of 0 or below becomes 1, and
                // a positive result is kept, so these positions never go below 1.
                iFindParseParam.Find_SeriesIndex = ScoringConst.SetFindParam(xmlElement5.GetAttribute("Find_SeriesIndex")) <= 0 ? 1 : ScoringConst.SetFindParam(xmlElement5.GetAttribute("Find_SeriesIndex"));
                iFindParseParam.Find_SeriesPoints = ScoringConst.SetFindParam(xmlElement5.GetAttribute("Find_SeriesPoints")) <= 0 ? 1 : ScoringConst.SetFindParam(xmlElement5.GetAttribute("Find_SeriesPoints"));
                iFindParseParam.Find_SeriesPointsFormat = xmlElement5.GetAttribute("PointsFormat");

                iFindParseParam.SeriesName = xmlElement5.GetAttribute("SeriesName");
                iFindParseParam.SheetNameAlias = string.IsNullOrEmpty(xmlElement5.GetAttribute("SheetNameAlias")) ? 1 : ScoringConst.SetFindParam(xmlElement5.GetAttribute("SheetNameAlias"));
                // SortIndexNum defaults to 1 only when the attribute is empty; an explicit value
                // goes through SetFindParam even if that yields 0.
                iFindParseParam.SortIndexNum = string.IsNullOrEmpty(xmlElement5.GetAttribute("SortIndexNum")) ? 1 : ScoringConst.SetFindParam(xmlElement5.GetAttribute("SortIndexNum"));
                iFindParseParam.Define1 = xmlElement5.GetAttribute("Define1");
                iFindParseParam.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElement5);

                return iFindParseParam;
            }
            else if ("ParaFont".Equals(WepType, StringComparison.OrdinalIgnoreCase))
            {
                AbstractExcelParamOfParaFont iFindParseParam = new ExcelParseParamOfParaFontXml();
                if (ParseType == 1)
                {
                    iFindParseParam = new ExcelParseParamOfParaFontCom();
                }

                iFindParseParam.SheetName = xmlElement5.GetAttribute("SheetName");
                iFindParseParam.SheetNameAlias = string.IsNullOrEmpty(xmlElement5.GetAttribute("SheetNameAlias")) ? 1 : ScoringConst.SetFindParam(xmlElement5.GetAttribute("SheetNameAlias"));
                iFindParseParam.Row = xmlElement5.GetAttribute("Row");
                iFindParseParam.Col = xmlElement5.GetAttribute("Col");
                // This branch converts SortIndexNum with StringUtils.SetFindParam, not
                // ScoringConst.SetFindParam, and supplies no empty-value default of its own.
                iFindParseParam.SortIndexNum = StringUtils.SetFindParam(xmlElement5.GetAttribute("SortIndexNum"));
                iFindParseParam.Define1 = xmlElement5.GetAttribute("Define1");
                iFindParseParam.Define2 = xmlElement5.GetAttribute("Define2");
                iFindParseParam.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElement5);

                return iFindParseParam;
            }
            else if ("Subtotal".Equals(WepType, StringComparison.OrdinalIgnoreCase))
            {
                // Subtotal has only an OpenXML builder. Because GetKsAnswer always passes 1, a
                // Subtotal element reached through GetKsAnswer ends in this exception.
                if (ParseType == 1)
                {
                    throw new PingException("[Subtotal]不存在Com解析方式");
                }

                AbstractExcelParamOfSubtotal iFindParseParam = new ExcelParseParamOfSubtotalXml();
                iFindParseParam.SheetName = xmlElement5.GetAttribute("SheetName");
                iFindParseParam.SheetNameAlias = string.IsNullOrEmpty(xmlElement5.GetAttribute("SheetNameAlias")) ? 1 : ScoringConst.SetFindParam(xmlElement5.GetAttribute("SheetNameAlias"));
                iFindParseParam.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElement5);

                return iFindParseParam;
            }
            else if ("Table".Equals(WepType, StringComparison.OrdinalIgnoreCase))
            {
                if (ParseType != 1)
                {
                    throw new PingException("[Table]不存在OpenXML解析方式");
                }

                AbstractExcelParamOfTable iFindParseParam = new ExcelParseParamOfTableCom();
                iFindParseParam.SheetName = xmlElement5.GetAttribute("SheetName");
                iFindParseParam.SheetNameAlias = string.IsNullOrEmpty(xmlElement5.GetAttribute("SheetNameAlias")) ? 1 : ScoringConst.SetFindParam(xmlElement5.GetAttribute("SheetNameAlias"));
                // Same FindTableIndex rule as ParaFind: empty gives 0, and any other text goes
                // through Convert.ToInt32, which throws on non-numeric input.
                iFindParseParam.FndTableIndex = xmlElement5.GetAttribute("FindTableIndex") != "" ? Convert.ToInt32(xmlElement5.GetAttribute("FindTableIndex")) : 0;

                iFindParseParam.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElement5);

                return iFindParseParam;
            }
            else if ("PivotTable".Equals(WepType, StringComparison.OrdinalIgnoreCase))
            {
                if (ParseType != 1)
                {
                    throw new PingException("[PivotTable]不存在OpenXML解析方式");
                }

                AbstractExcelParamOfPivotTable iFindParseParam = new ExcelParseParamOfPivotTableCom();
                iFindParseParam.SheetName = xmlElement5.GetAttribute("SheetName");
                iFindParseParam.SheetNameAlias = string.IsNullOrEmpty(xmlElement5.GetAttribute("SheetNameAlias")) ? 1 : ScoringConst.SetFindParam(xmlElement5.GetAttribute("SheetNameAlias"));
                iFindParseParam.ExcelFieldName = xmlElement5.GetAttribute("ExcelFieldName");
                iFindParseParam.FilterIndexNum = ScoringConst.SetFindParam(xmlElement5.GetAttribute("FilterIndexNum"));
                // PivotTablesNum defaults to 1 when empty, while FilterIndexNum above gets no such
                // default.
                iFindParseParam.PivotTablesNum = string.IsNullOrEmpty(xmlElement5.GetAttribute("PivotTablesNum")) ? 1 : ScoringConst.SetFindParam(xmlElement5.GetAttribute("PivotTablesNum"));
                iFindParseParam.ExcelFieldType = xmlElement5.GetAttribute("ExcelFieldType");

                iFindParseParam.SourceName = xmlElement5.GetAttribute("SourceName");
                iFindParseParam.Range = xmlElement5.GetAttribute("Range");
                // Cell is filled from the Row attribute; this branch reads no attribute named
                // Cell.
                iFindParseParam.Cell = xmlElement5.GetAttribute("Row");
                iFindParseParam.Find = xmlElement5.GetAttribute("Find");

                iFindParseParam.Define1 = xmlElement5.GetAttribute("Define1");
                iFindParseParam.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElement5);

                return iFindParseParam;
            }
            else if ("ParaTitleFind".Equals(WepType, StringComparison.OrdinalIgnoreCase))
            {
                if (ParseType != 1)
                {
                    throw new PingException("[ParaTitleFind]不存在OpenXML解析方式");
                }

                AbstractExcelParamOfParaTitleFind iFindParseParam = new ExcelParseParamOfParaTitleFindCom();

                iFindParseParam.SheetName = xmlElement5.GetAttribute("SheetName");
                iFindParseParam.SheetNameAlias = string.IsNullOrEmpty(xmlElement5.GetAttribute("SheetNameAlias")) ? 1 : ScoringConst.SetFindParam(xmlElement5.GetAttribute("SheetNameAlias"));

                iFindParseParam.Row = xmlElement5.GetAttribute("Row");
                iFindParseParam.Range = xmlElement5.GetAttribute("Range");
                iFindParseParam.Find = xmlElement5.GetAttribute("Find");
                iFindParseParam.FindNum = ScoringConst.SetFindParam(xmlElement5.GetAttribute("FindNum"));
                iFindParseParam.FindResult = xmlElement5.GetAttribute("FindResult");
                iFindParseParam.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElement5);

                return iFindParseParam;
            }
            else if ("Workbook".Equals(WepType, StringComparison.OrdinalIgnoreCase))
            {
                // Besides the answer key, Workbook reads only Find and SheetNameAlias, with no
                // sheet name.
                AbstractExcelParseParamOfWorkbook iFindParseParam = new ExcelParseParamOfWorkbookXml();
                if (ParseType == 1)
                {
                    iFindParseParam = new ExcelParseParamOfWorkbookCom();
                }
                iFindParseParam.Find = xmlElement5.GetAttribute("Find");
                iFindParseParam.SheetNameAlias = string.IsNullOrEmpty(xmlElement5.GetAttribute("SheetNameAlias")) ? 1 : ScoringConst.SetFindParam(xmlElement5.GetAttribute("SheetNameAlias"));
                iFindParseParam.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElement5);

                return iFindParseParam;
            }
            else if ("Sheet".Equals(WepType, StringComparison.OrdinalIgnoreCase))
            {
                if (ParseType != 1)
                {
                    throw new PingException("[Sheet]不存在OpenXML解析方式");
                }

                // Built like WorksheetTab but with the work-or-chart sheet type, reading the same
                // three attributes.
                AbstractExcelParseParamOfWorkOrChartSheetTab iFindParseParam = new ExcelParseParamOfWorkOrChartSheetTabCom();
                iFindParseParam.SheetName = xmlElement5.GetAttribute("SheetName");
                iFindParseParam.SheetNameAlias = string.IsNullOrEmpty(xmlElement5.GetAttribute("SheetNameAlias")) ? 1 : ScoringConst.SetFindParam(xmlElement5.GetAttribute("SheetNameAlias"));
                iFindParseParam.SheetNum = ScoringConst.SetFindParam(xmlElement5.GetAttribute("SheetNum"));
                iFindParseParam.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElement5);

                return iFindParseParam;
            }
            else if ("PageSetup".Equals(WepType, StringComparison.OrdinalIgnoreCase))
            {
                if (ParseType != 1)
                {
                    throw new PingException("[PageSetup]不存在OpenXML解析方式");
                }

                AbstractExcelParamOfPageSetup iFindParseParam = new ExcelParseParamOfPageSetupCom();
                iFindParseParam.SheetName = xmlElement5.GetAttribute("SheetName");
                iFindParseParam.SheetNameAlias = string.IsNullOrEmpty(xmlElement5.GetAttribute("SheetNameAlias")) ? 1 : ScoringConst.SetFindParam(xmlElement5.GetAttribute("SheetNameAlias"));
                // Define1 is settled in three steps. Empty gives "0". "H" or "V" in any case is
                // kept with its original casing, so "h" stays "h". Any other text goes through
                // SetFindParam and is stored as the string form of the result.
                iFindParseParam.Define1 = string.IsNullOrEmpty(xmlElement5.GetAttribute("Define1")) ? "0" : "H".Equals(xmlElement5.GetAttribute("Define1"), StringComparison.OrdinalIgnoreCase) || "V".Equals(xmlElement5.GetAttribute("Define1"), StringComparison.OrdinalIgnoreCase) ? xmlElement5.GetAttribute("Define1") : ScoringConst.SetFindParam(xmlElement5.GetAttribute("Define1")).ToString();

                iFindParseParam.Define2 = xmlElement5.GetAttribute("Define2");
                iFindParseParam.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElement5);

                return iFindParseParam;
            }
            else if ("Custom".Equals(WepType, StringComparison.OrdinalIgnoreCase))
            {
                if (ParseType != 1)
                {
                    throw new PingException("[Custom]不存在OpenXML解析方式");
                }

                if (ReferenceEquals(xmlElement5, xeFindParams))
                {
                    throw new PingException("暂不支持题型'" + WepType + "'的解析");
                }

                // A nested Custom keeps the same element, so one built from this object's own
                // element is refused above.
                ExcelParseParamOfCustom iFindParseParam = new ExcelParseParamOfCustom();
                // The returned object resolves its own kind only when its GetKsAnswer is called,
                // which reads WepType from this same element again.
                iFindParseParam.xeFindParams = xmlElement5;
                return iFindParseParam;
            }

            // Reached for any WepType not listed above. The message quotes the value received.
            throw new PingException("暂不支持题型'" + WepType + "'的解析");
        }
    }
}
