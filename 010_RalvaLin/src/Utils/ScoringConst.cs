/*
 * Converts point and twip measurements to millimetres, centimetres or inches, parses optional
 * integer parameters and builds comma-separated text. JoinToString appends each item with a
 * trailing comma, using IsNumeric to decide whether to round it. RemoveLastSplitChar then strips
 * the final comma. No state is kept between calls.
 */
using System;
using System.Linq;
using System.Text;

namespace RalvaLin.Utils
{
    /// <summary>
    /// Points点值转化成cm值
    /// </summary>
    class ScoringConst
    {
        /// <summary>
        /// The case label picks the divisor: 2.835 points per millimetre, 28.35 per centimetre, or
        /// 72 per inch. For example, 28.35 points in centimetres gives 1.0. An unmatched label
        /// returns 0.0.
        /// </summary>
        public static double PointsToCm_Mm_Inch(float PointsNumb, string transType)
        {
            double resultNum = 0.0;
            switch (transType)
            {
                case "毫米":
                    resultNum = Math.Round(PointsNumb / 2.835, 2, MidpointRounding.AwayFromZero);
                    break;
                case "厘米":
                    resultNum = Math.Round(PointsNumb / 28.35, 2, MidpointRounding.AwayFromZero);
                    break;
                case "磅":
                    resultNum = Math.Round(PointsNumb, 2, MidpointRounding.AwayFromZero);
                    break;
                case "英寸":
                    // The division here happens in float before Math.Round receives it as double,
                    // so it carries float precision.
                    resultNum = Math.Round(PointsNumb / 72.0F, 2, MidpointRounding.AwayFromZero);
                    break;
            }
            return resultNum;
        }

        /// <summary>
        /// 缇转厘米
        /// </summary>
        /// <param name="srcData"></param>
        /// <returns></returns>
        public static double ConvertToCm(short srcData)
        {
            // There are 1440 twips per inch and 2.54 cm per inch. For example, 567 twips gives
            // 1.000125, which rounds to 1.000.
            return Math.Round(srcData * 2.54 / 1440, 3, MidpointRounding.AwayFromZero);

        }

        /// <summary>
        /// 设置系统查找参数
        /// </summary>
        /// <param name="strSrc"></param>
        /// <returns></returns>
        public static int SetFindParam(string strSrc)
        {
            // Null or empty gives 0. Any other text, including " ", goes to Convert.ToInt32, which
            // throws FormatException or OverflowException.
            if (string.IsNullOrEmpty(strSrc))
                return 0;
            return Convert.ToInt32(strSrc);
        }

        /// <summary>
        /// 去掉最后的",",号后使用
        /// </summary>
        ///<param name="strSrc"></param>
        ///<returns></returns>
        public static string RemoveLastSplitChar(string strSrc)
        {
            if (!string.IsNullOrEmpty(strSrc))
            {
                // Only one trailing comma is removed: "a,b,," becomes "a,b,".
                if (strSrc.EndsWith(","))
                {
                    return strSrc.Substring(0, strSrc.Length - 1);
                }
            }
            return strSrc;
        }



        /// <summary>
        /// 加点和逗号
        /// </summary>
        /// <param name="sb"></param>
        /// <param name="item"></param>
        public static void JoinToString(StringBuilder sb, object item)
        {
            bool temp = IsNumeric(item.ToString());
            if (temp)
            {
                // Math.Round with no mode uses banker's rounding, unlike the AwayFromZero calls
                // elsewhere here: 0.125 becomes 0.12, not 0.13. A null item throws
                // NullReferenceException.
                sb.Append(Math.Round(double.Parse(item.ToString()), 2) + ",");
            }
            else
            {
                sb.Append(item.ToString() + ",");
            }

        }

        /// <summary>
        ///判断是否为数字
        /// </summary>
        /// <param name="strSrc"></param>
        /// <returns></returns>
        public static bool IsNumeric(string strSrc)
        {
            if (string.IsNullOrEmpty(strSrc))
                return false;

            double vv = 0;
            // TryParse uses the current culture, so the decimal and group separators it accepts
            // vary by system.
            if (double.TryParse(strSrc, out vv))
                return true;
            else
                return false;
        }

        /// <summary>
        /// 四舍五入保留2位小数
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public static double PToCm(float src)
        {
            // Same result as the centimetre case of PointsToCm_Mm_Inch, but with double division:
            // 56.7 points gives 2.0.
            return Math.Round(src / 28.35, 2, MidpointRounding.AwayFromZero);
        }
    }
}
