/*
 * Parses a text range such as "1.5-3" into Begin and End, storing them only when both sides parse
 * as numbers and the lower is strictly less than the upper; otherwise msg explains the rejection
 * and the earlier bounds stay.
 */
using System;

namespace FenlaFen.Utils
{
    class BetweenValue
    {
        double _begin;
        public double Begin
        {
            get
            {
                return _begin;
            }
            set
            {
                _begin = value;
            }
        }

        double _end;
        public double End
        {
            get
            {
                return _end;
            }
            set
            {
                _end = value;
            }
        }

        public bool ParseValue(string strSrc, out string msg)
        {
            bool rs = false;
            msg = string.Empty;
            // Fewer than three trimmed characters cannot hold a number, a hyphen and another
            // number, so "1-" stops here.
            if (string.IsNullOrEmpty(strSrc) || strSrc.Trim().Length < 3)
            {
                msg = "不是有效的区间表达式！";
                return rs;
            }
            strSrc = strSrc.Trim();
            // The split is at the first hyphen, so "-5-3" yields an empty left part that fails to
            // parse.
            int p = strSrc.IndexOf("-");
            if (p == -1)
            {
                msg = "不是有效的区间表达式！";
                return rs;
            }

            double t1;
            var bo1 = double.TryParse(strSrc.Substring(0, p), out t1);

            double t2;
            var bo2 = double.TryParse(strSrc.Substring(p + 1), out t2);

            if (bo1 && bo2)
            {
                // Equal bounds such as "3-3" are rejected along with reversed ones.
                if (t1 >= t2)
                {
                    msg = "区间上限必须大于下限！";
                    return rs;
                }
                Begin = t1;
                End = t2;
                rs = true;
            }
            else
            {
                msg = "区间表达式区间不能解析成数字！";
            }
            return rs;
        }
    }
}
