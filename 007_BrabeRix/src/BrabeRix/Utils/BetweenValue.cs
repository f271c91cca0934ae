/*
 * Parses a numeric interval written as "begin-end" and stores its bounds, reporting any failure
 * through a message instead of an exception.
 */
namespace BrabeRix.Utils
{
    class BetweenValue
    {
        /// <summary>
        /// 区间起始值
        /// </summary>
        private double dblBegin;
        /// <summary>
        /// 区间起始值
        /// </summary>
        public double Begin { get { return dblBegin;} set { dblBegin = value;} }
        /// <summary>
        /// 区间截至值
        /// </summary>
        private double dblEnd;
        /// <summary>
        /// 区间截至值
        /// </summary>
        public double End { get { return dblEnd;} set { dblEnd = value;} }
        /// <summary>
        /// 从一个字符串中解析出区间
        /// </summary>
        /// <param name="strSrc">具有区间值的字符串</param>
        /// <param name="msg">返回解析时的错误信息</param>
        /// <returns></returns>
        public bool ParseValue(string strSrc,out string msg)
        {
            bool isRet = false;
            msg = string.Empty;
            //存在有效的区间解析表达式
            if(string.IsNullOrEmpty(strSrc) || strSrc.Trim().Length <3 )
            {
                msg = "不是有效的区间表达式！";
                return isRet;
            }
            strSrc = strSrc.Trim();
            //获取-下标位置
            int intIndex = strSrc.IndexOf("-");
            if (intIndex == -1)
            {
                msg = "不是有效的区间表达式！";
                return isRet;
            }
            double dblBegin = 0;
            //获取参数
            bool isTryRet = double.TryParse(strSrc.Substring(0, intIndex), out dblBegin);
            double dblEnd = 0;
            //获取参数
            bool isTryRet2 = double.TryParse(strSrc.Substring(intIndex + 1), out dblEnd);

            if (isTryRet && isTryRet2)
            {
                // Bounds must be strictly increasing: "1-10" sets Begin 1 and End 10, while "5-5"
                // is rejected.
                if (dblBegin >= dblEnd)
                {
                    msg = "区间上限必须大于下限！";
                }
                else
                {
                    Begin = dblBegin;
                    End = dblEnd;
                    isRet = true;
                }
            }
            else
            {
                msg = "区间表达式区间不能解析成数字！";
            }
            return isRet;
        }
    }
}
