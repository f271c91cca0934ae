using System;
using System.Linq;
using System.Text;
using Excel = Microsoft.Office.Interop.Excel;
using GalleRio.ParseParam;

namespace GalleRio.Com
{
    internal partial class ExcelParseParamOfChartsCom : AbstractExcelParseParamOfCharts
    {

        #region 图表相关

        private string GetSeriesValues(Excel.Series ArrySeries)
        {
            StringBuilder Result_sb = new StringBuilder(string.Empty);

            string strValuesSplitChar = string.Empty;


            // Null cells are skipped, so the joined text has fewer entries than the series has
            // points when any value is empty.
            foreach (object item in (ArrySeries.Values as Array))
            {
                if (item != null)
                    JoinToString(Result_sb, item);

            }
            return RemoveLastSplitChar(Result_sb.ToString());
            
        }

        private string GetSeriesXValues(Excel.Series ArrySeries)
        {
            string strXValuesSplitChar = string.Empty;

            StringBuilder Result_sb = new StringBuilder(string.Empty);

            // XValues is cast to Array; if it is not an Array the cast yields null and the foreach
            // throws. Null cells are skipped, so blanks leave no empty slot.
            foreach (object item in (ArrySeries.XValues as Array))
            {
                if (item != null)
                    JoinToString(Result_sb, item); 
            }
            return RemoveLastSplitChar(Result_sb.ToString());
            

        }

        private void JoinToString(StringBuilder sb, object item)
        {
            if (IsNumeric(item.ToString()))
            {
                // Rounds to two decimals, e.g. 3.14159 becomes 3.14; the trailing comma is
                // stripped once by RemoveLastSplitChar after the loop.
                sb.Append(Math.Round(double.Parse(item.ToString()), 2) + ",");
            }
            else
            {
                sb.Append(item.ToString() + ",");
            }
        }

        /// <summary>
        /// 去掉字符串里最后一个分割符
        /// </summary>
        /// <param name="strSrc"></param>
        /// <returns></returns>
        public static string RemoveLastSplitChar(string strSrc)
        {
            if (string.IsNullOrWhiteSpace(strSrc))
                return strSrc;

            // Only one trailing comma is removed; a text item that itself ends with a comma keeps
            // its own.
            if (strSrc.EndsWith(","))
            {
                return strSrc.Substring(0, strSrc.Length - 1);
            }
            else
                return strSrc;
        }

        /// <summary>
        /// 判断字符是否是数字类型
        /// </summary>
        /// <param name="strSrc"></param>
        /// <returns></returns>
        public static bool IsNumeric(string strSrc)
        {
            if (string.IsNullOrEmpty(strSrc)) return false;

            double dValue;

            // TryParse uses the current culture, so the same text can count as numeric on one
            // machine and not another; double.Parse above uses that culture too.
            if (double.TryParse(strSrc, out dValue) == true)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 根据命令字获取图表对象，获取到直接修改其属性
        /// </summary>
        /// <param name="chartObj"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        private object GetChartObject(Excel.Chart chartObj,ref string type)
        {
            object result = null;

            // The first matching label wins, so the check order decides which element is returned
            // when Define1 names several.
            if (Define1.Contains(("绘图区：")))
            {
                result = chartObj.PlotArea;
                type = "绘图区";
            }
            else if (Define1.Contains(("背景墙：")))
            {
                result = chartObj.BackWall;
                type = "背景墙";
            }
            else if (Define1.Contains(("图表区：")))
                result = chartObj.ChartArea;
            else if (Define1.Contains(("系列：")))
                result = chartObj.SeriesCollection(Find_SeriesIndex);
            else if (Define1.Contains(("数据点：")))
            {
                // The "数据点" command returns a chart group, not a point, indexed by the series
                // index.
                result = chartObj.ChartGroups(Find_SeriesIndex);
            }
            else if (Define1.Contains(("数据标签：")))
            {
                result = chartObj.SeriesCollection(Find_SeriesIndex).Points(Find_SeriesPoints).DataLabel;
            }

            // Null when Define1 names no known element; type is only set for plot area and back
            // wall.
            return result;
        }

        #endregion
    }
}
