using System;
using System.Linq;
using System.Text;

using Microsoft.Office.Interop.PowerPoint;

namespace FenlaFen.Com
{
    partial class PptParseParamOfChartCom : ParseParam.AbstractPptParseParamOfChart
    {
        private string GetSeriesValues(Series ArrySeries)
        {
            StringBuilder sbValues = new StringBuilder(string.Empty);

            // Null cells are skipped rather than written as empty entries, so positions can shift
            // and values may no longer line up with their category labels.
            foreach (var chartValue in ArrySeries.Values as Array)
            {
                if (chartValue != null)
                {
                    JoinToString(sbValues, chartValue);
                }
            }
            // Drops the trailing comma. A series with no non-null values returns an empty string.
            return RemoveLastSplitChar(sbValues.ToString());
        }
        private string GetSeriesXValues(Series ArrySeries)
        {
            StringBuilder sbXValues = new StringBuilder(string.Empty);

            foreach (var chartXValue in ArrySeries.XValues as Array)
            {
                if (chartXValue != null)
                {
                    JoinToString(sbXValues, chartXValue);
                }
            }
            return RemoveLastSplitChar(sbXValues.ToString());
        }
        private void JoinToString(StringBuilder sb, object item)
        {
            if (IsNumeric(item.ToString()))
            {
                // Math.Round uses banker's rounding by default, so 0.125 becomes 0.12 while 0.375
                // becomes 0.38. Parsing follows the current culture, and thousands separators are
                // accepted, so "1,000" is written as 1000.
                sb.Append(Math.Round(double.Parse(item.ToString()), 2) + ",");
            }
            else { sb.Append(item.ToString() + ","); }
        }

        public static string RemoveLastSplitChar(string strSrc)
        {
            // Whitespace-only input is returned unchanged.
            if (string.IsNullOrWhiteSpace(strSrc))
            {
                return strSrc;
            }
            else
            {
                if (strSrc.EndsWith(","))
                {
                    return strSrc.Substring(0, strSrc.Length - 1);
                }
                else
                    return strSrc;
            }

        }
        /// <summary>
        /// 判断是否是数字
        /// </summary>
        /// <param name="strSrc"></param>
        /// <returns></returns>
        public static bool IsNumeric(string strSrc)
        {
            if (string.IsNullOrEmpty(strSrc)) return false;
            double tempdbl;
            if (double.TryParse(strSrc, out tempdbl))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
