/*
 * Converts point measurements to millimetres, centimetres or inches, and helps build
 * comma-separated value strings. JoinToString appends one value plus a comma, rounding numeric
 * text via IsNumeric. RemoveLastSplitChar trims the final comma once the string is complete. The
 * other helpers are independent static conversions.
 */
using System;
using System.Linq;
using System.Text;


namespace GalleRio.Utils
{
    class ScoringConst
    {
        /// <summary>
        /// transType is matched against Chinese unit labels for millimetres, centimetres, inches
        /// and points, and any other label returns 0. Example: 72 points gives 25.4 for millimetres
        /// (72 / 2.835 = 25.397, rounded to 25.40), 2.54 for centimetres and 1 for inches.
        /// </summary>
        public static double PointsToCm_Mm_Inch(float PointsNumb, String transType)
        {
            double doubleData = 0.00;
            switch (transType)
            {
                case "毫米":
                    doubleData = Math.Round(PointsNumb / 2.835, 2, MidpointRounding.AwayFromZero);
                    break;
                case "厘米":
                    doubleData = Math.Round(PointsNumb / 28.35, 2, MidpointRounding.AwayFromZero);
                    break;
                case "英寸":
                    doubleData = Math.Round(PointsNumb / (72), 2, MidpointRounding.AwayFromZero);
                    break;
                case "磅":
                    doubleData = Math.Round(PointsNumb, 2, MidpointRounding.AwayFromZero);
                    break;         
            }
            return doubleData;
        }

        /// <summary>
        ///  PowerPoint 中字符高度与实际高度的转换
        /// </summary>
        /// <param name="srcData"></param>
        /// <returns></returns>
        public static double ConvertToCm(short srcData)
        {
            // srcData is taken in twentieths of a point, so cm = srcData × 2.54 / 1440. For
            // example, 1440 gives 2.54, and 567 gives 1.000 after rounding to 3 places. The double
            // multiplication keeps short values from overflowing.
            return Math.Round(((srcData * 2.54) / (72 * 20)), 3, MidpointRounding.AwayFromZero);             
        }

        /// <summary>
        /// 将字符串转换为整型数值
        /// </summary>
        /// <param name="strSrc"></param>
        /// <returns></returns>
        public static int SetFindParam(String strSrc)
        {
            if(String.IsNullOrEmpty(strSrc))
            {
                return 0;
            }
            else
            {
                // Non-numeric text throws FormatException and values outside the int range throw
                // OverflowException; neither is caught here.
                return Convert.ToInt32(strSrc);
            }    
        }

        /// <summary>
        ///  去掉最后一个“，”
        /// </summary>
        /// <param name="strSrc"></param>
        /// <returns></returns>
        public static String RemoveLastSplitChar(String strSrc)
        {
            if(String.IsNullOrEmpty(strSrc))
            {
                return strSrc;
            }
            else
            {
                // Only one trailing ASCII comma is removed, e.g. "a,b,," becomes "a,b,".
                if (strSrc.EndsWith(","))
                {
                    return strSrc.Substring(0, strSrc.Length - 1);
                }
                else
                {
                    return strSrc;   
                }
            }    
        }

        /// <summary>
        /// 将数据按照标准进行拼接（numfloat|notebody|other）
        /// </summary>
        /// <param name="sb"></param>
        /// <param name="item"></param>
        public static void JoinToString(StringBuilder sb, Object item)
        {
            // A null item throws here. Numeric text is rounded to 2 places with Math.Round's
            // default to-even midpoint rule, e.g. "3.14159" appends "3.14,", and other text is
            // appended unchanged. Every call leaves a trailing comma for RemoveLastSplitChar.
            if (IsNumeric(item.ToString()))
            {
                sb.Append(Math.Round(double.Parse(item.ToString()), 2) + ",");
            }
            else
            {
                sb.Append(item.ToString() + ",");
            }
        }

        /// <summary>
        /// 判断是否为数字型
        /// </summary>
        /// <param name="strSrc"></param>
        /// <returns></returns>
        public static Boolean IsNumeric(String strSrc)
        {
            if(String.IsNullOrEmpty(strSrc))
            {
                return false;
            }
            else
            {
                double tempValue = 0.00;
                // TryParse uses the current culture, as double.Parse in JoinToString does, so text
                // accepted here also parses there.
                if(Double.TryParse(strSrc,out tempValue))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }       
        }

        /// <summary>
        /// 磅转厘米 /28.35
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public static double PToCm(float src)
        {
            // Uses the same divisor as the centimetre case of PointsToCm_Mm_Inch, e.g. 28.35
            // points gives 1.00.
            return Math.Round(src / 28.35, 2, MidpointRounding.AwayFromZero);
        }
    }
}
