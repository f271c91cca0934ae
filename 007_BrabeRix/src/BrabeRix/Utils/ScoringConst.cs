/*
 * Stateless numeric and string helpers. They convert point values to millimetres, centimetres or
 * inches, and 1/1440-inch values to centimetres, rounding the results. Other helpers turn an
 * optional numeric string into an int, build comma-separated lists and remove the trailing comma
 * those lists end with. One method renames point sizes in place to Chinese font-size names. Most
 * conversions round with MidpointRounding.AwayFromZero, but JoinToString uses Math.Round's default
 * banker's rounding, so the same value can round differently depending on the path it takes.
 */
using System;
using System.Text;

namespace BrabeRix.Utils
{
    public class ScoringConst
    {
        /// <summary>
        /// 将磅单位转换为 厘米，毫米，英寸
        /// </summary>
        /// <param name="PointsNumb">磅为单位的数值</param>
        /// <param name="transType">要转换的单位</param>
        public static double PointsToCm_Mm_Inch(float PointsNumb, string transType)
        {
            // If transType matches none of the four unit labels, the result stays 0; the match is
            // exact and case-sensitive.
            double convNumb = 0;
            switch (transType)
            {
                case "毫米":
                    // Uses 2.835 points per millimetre (72 points per inch / 25.4): 72 points
                    // gives 25.397, which rounds to 25.4.
                    convNumb = Math.Round(PointsNumb / 2.835, 2, MidpointRounding.AwayFromZero);//换算成毫米 
                    break;
                case "厘米":
                    // Uses 28.35 points per centimetre: 72 points gives 2.5397, which rounds to
                    // 2.54.
                    convNumb = Math.Round(PointsNumb / 28.35, 2, MidpointRounding.AwayFromZero);//换算成厘米
                    break;
                case "磅":
                    convNumb = Math.Round((double)PointsNumb, 2, MidpointRounding.AwayFromZero);//换算成磅
                    break;
                case "英寸":
                    //换算成英寸
                    convNumb = Math.Round((double)(PointsNumb / 72f), 2, MidpointRounding.AwayFromZero);
                    break;
                default:
                    break;
            }
            return convNumb;

        }

        /// <summary>
        /// ScoringConvert.ConvertToCm:20150708来自words
        /// </summary>
        /// <param name="srcData">读取文件中的原始数据</param>
        /// <returns>厘米</returns>
        public static double ConvertToCm(short srcData)
        {
            // Treats srcData as 1/1440-inch units: 1440 gives 2.54 cm and 567 gives 1.000125,
            // rounded to 1.000 at three decimals.
            return Math.Round((double)srcData * 2.54 / 1440, 3, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// 设置拼写检查语言
        /// </summary>
        /// <param name="strSrc"></param>
        /// <returns></returns>
        public static int SetFindParam(string strSrc)
        {
            //strSrc 为空或者 ""时，代表任意
            if (string.IsNullOrEmpty(strSrc))
            {
                // Null or empty input means "any" and maps to 0.
                return (int)0;
            }

            // Convert.ToInt32 throws FormatException for non-numeric text, including
            // whitespace-only strings, and OverflowException for values outside the int range.
            return Convert.ToInt32(strSrc);
        }

        /// <summary>
        /// 去掉string 末尾的 "," 字符。
        /// </summary>
        /// <param name="strSrc"></param>
        /// <returns></returns>
        public static string RemoveLastSplitChar(string strSrc)
        {
            if (string.IsNullOrEmpty(strSrc))
            {
                return strSrc;
            }
            else if (strSrc.EndsWith(","))
            {
                // Removes just one comma: "a,b,," becomes "a,b,".
                return strSrc.Substring(0, strSrc.Length - 1);
            }
            else
            {
                return strSrc;
            }
        }

        /// <summary>
        /// 将item 强制转换为string,加字符，并写入到sb
        /// </summary>
        /// <param name="sb"></param>
        /// <param name="item"></param>
        public static void JoinToString(StringBuilder sb, object item)
        {
            // The item is always followed by a comma, so a list built with repeated calls ends in
            // "," and needs RemoveLastSplitChar. A null item throws NullReferenceException.
            if (IsNumeric(item.ToString()))
            {
                // Math.Round without a MidpointRounding argument rounds halves to even: "2.345"
                // gives 2.34 (subject to binary representation), and "3.14159" gives "3.14,".
                sb.Append(Math.Round(double.Parse(item.ToString()), 2) + ",");
            }
            else
            {
                sb.Append(item.ToString() + ",");
            }
        }

        public static bool IsNumeric(string strSrc)
        {
            if (string.IsNullOrEmpty(strSrc))
                return false;
            else
            {
                double dbl = 0;
                // double.TryParse uses the current culture and allows leading and trailing
                // whitespace, signs, exponents and group separators, so the result depends on the
                // culture; text that is only whitespace returns false.
                if (double.TryParse(strSrc, out dbl))
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// 将现有的磅值单位转换为cm
        /// 公式 = x/T28.35cm
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public static double PToCm(float src)
        {
            // Gives the same result as the "厘米" branch of PointsToCm_Mm_Inch.
            return Math.Round((double)src / 28.35, 2, MidpointRounding.AwayFromZero);
        }
        /// <summary>
        /// 将现有的磅值单位转换为mm
        /// 公式 = x*10mm/28.35cm
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public static double PToMm(float src)
        {
            // The multiplication by 10 is done in float and then divided as a double, which
            // matches dividing by 2.835 up to float precision: 72 gives 720 / 28.35 = 25.397,
            // rounded to 25.4.
            return Math.Round(src * 10f / 28.35, 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Words字体数值 转换 wps的字体对应值
        /// </summary>
        /// <param name="fontSize"></param>
        /// <returns></returns>
        public static void Wps_FontNumb(ref string fontSize)
        {
            // The match is exact string equality, so "10.5" matches but "10.50" or "12.0" do not;
            // an unmatched value is left unchanged.
            switch (fontSize)
            {
                case "42"://0:'初号'
                    fontSize = "初号";
                    break;
                case "36"://1:'小初'
                    fontSize = "小初";
                    break;
                case "26"://2:'一号'
                    fontSize = "一号";
                    break;
                case "24"://3:'小一'
                    fontSize = "小一";
                    break;
                case "22"://4:'二号'
                    fontSize = "二号";
                    break;
                case "18"://5:'小二'
                    fontSize = "小二";
                    break;
                case "16"://6:'三号'
                    fontSize = "三号";
                    break;
                case "15"://7:'小三'
                    fontSize = "小三";
                    break;
                case "14"://8:'四号'
                    fontSize = "四号";
                    break;
                case "12"://9:'小四'
                    fontSize = "小四";
                    break;
                case "10.5"://10:'五号'
                    fontSize = "五号";
                    break;
                case "9"://11:'小五'
                    fontSize = "小五";
                    break;
                case "7.5"://12:'六号'
                    fontSize = "六号";
                    break;
                case "5.5":// 13:'七号'
                    fontSize = "七号";
                    break;
                case "5"://14:'八号'
                    fontSize = "八号";
                    break;
                case "9999999"://15:'混合型'
                    fontSize = "混合型";
                    break;
                default:
                    break;
            }
        }
    }
}
