using System;
using Excel = Microsoft.Office.Interop.Excel;
using LorreLio.ParseParam;

namespace LorreLio.Com
{
    partial class EtParseParamOfChartCom
    {
        /// <summary>
        /// 读取工作表中第 FndChartIndex 个图表的第 Find_SeriesIndex 个系列：系列名称，
        /// 或其第 Find_SeriesXValueIndex 个值、横分类
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            // Any other object throws instead of setting ErrInfo.
            Excel._Workbook excelworkbook = obj as Excel._Workbook;
            if (excelworkbook == null)
            {
                throw new Exception("[EtParseParamOfChartCom]不是要求的ET._Workbook类型！");
            }
            KsEtChartEnum chartEnu = KsEtChartEnum.NotSupport;
            try
            {
                // Names match ignoring case. A numeric PropKey also parses: "1" gives SeriesName,
                // while a number outside the enum matches no case below and leaves KsAnswerTxt
                // unset.
                chartEnu = (KsEtChartEnum)Enum.Parse(typeof(KsEtChartEnum), this.OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                chartEnu = KsEtChartEnum.NotSupport;
            }
            KsAnswerOfString answer = new KsAnswerOfString();
            if (chartEnu == KsEtChartEnum.NotSupport)
            {
                answer.ErrInfo = "不支持的属性类型！";
                return answer;
            }
            //Sheet是否存在
            Excel.Worksheet sheet = null;
            // Names are compared ignoring case; the first match wins.
            foreach (Excel.Worksheet v in excelworkbook.Worksheets)
            {
                if (v.Name.Equals(this.SheetName, StringComparison.OrdinalIgnoreCase))
                {
                    sheet = v; break;
                }
            }
            if (sheet == null)
            {
                // SheetNameAlias, a 1-based sheet position, is used only when no sheet has
                // SheetName.
                if (SheetNameAlias <= 0 || excelworkbook.Worksheets.Count < SheetNameAlias)
                {
                    answer.ErrInfo = "参数指定的sheet:'" + SheetName + "'不存在！"; return answer;
                }
                sheet = (Excel.Worksheet)excelworkbook.Worksheets[SheetNameAlias];
            }
            Excel.ChartObjects chartObjects = (Excel.ChartObjects)sheet.ChartObjects();
            // FndChartIndex is 1-based.
            if (FndChartIndex <= 0 || chartObjects.Count < FndChartIndex)
            {
                answer.ErrInfo = "没有找到第" + FndChartIndex + "个图表"; return answer;
            }
            try
            {
                Excel.Chart chart = ((Excel.ChartObject)sheet.ChartObjects(FndChartIndex)).Chart;
                // Find_SeriesIndex is not checked here; an invalid one ends in the catch below.
                Excel.Series series = (Excel.Series)chart.SeriesCollection(Find_SeriesIndex);
                switch (chartEnu)
                {
                    case KsEtChartEnum.SeriesName:
                        answer.KsAnswerTxt = series.Name;
                        break;
                    case KsEtChartEnum.SeriesValue:
                        answer.KsAnswerTxt = GetItem(series.Values);
                        break;
                    case KsEtChartEnum.SeriesXValue:
                        answer.KsAnswerTxt = GetItem(series.XValues);
                        break;
                }
            }
            catch
            {
                answer.ErrInfo = "无效属性信息";
            }
            return answer;
        }

        /// <summary>
        /// 系列数组中第 Find_SeriesXValueIndex 个(从1开始)
        /// </summary>
        private string GetItem(object values)
        {
            // Indexed from the array's own lower bound, so Find_SeriesXValueIndex 3 picks the
            // third item whether the bound is 0 or 1. An index out of range throws into the
            // caller's catch.
            Array arr = (Array)values;
            object item = arr.GetValue(arr.GetLowerBound(0) + Find_SeriesXValueIndex - 1);
            // An empty cell comes back null and gives an empty string.
            return item == null ? string.Empty : item.ToString();
        }
    }
}
