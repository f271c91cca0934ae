/*
 * Parses a range written as two numbers joined by a hyphen, such as "1.5-3", into Begin and End,
 * and reports failure through the return value and a message.
 */
using System;

namespace RalvaLin.Utils
{
  /// <summary>
  /// 区间值
  /// </summary>
  public class BetweenValue
  {
    private double begin;

    /// <summary>
    /// 区间的进上限
    /// </summary>
    public double Begin
    {
      get { return begin; }
      set { begin = value; }
    }

    private double end;

    /// <summary>
    /// 区间的下限
    /// </summary>
    public double End
    {
      get { return end; }
      set { end = value; }
    }

    /// <summary>
    /// 解析值
    /// </summary>
    /// <param name="strSrc">源字符串</param>
    /// <returns>解析值的结果</returns>
    public bool ParseValue(string strSrc, out string msg)
    {
      bool isSuccess = false;
      msg = string.Empty;

      // Three characters is the shortest text that can hold a number, a hyphen and another number,
      // as in "1-2".
      if (string.IsNullOrEmpty(strSrc) || strSrc.Trim().Length < 3)
      {
        msg = "不是有效的区间表达式！";
        return isSuccess;
      }

      strSrc = strSrc.Trim();
      // Only the first hyphen splits the text, so in "1-2-3" the right part "2-3" fails to parse.
      int index = strSrc.IndexOf("-");
      if (index == -1)
      {
        msg = "不是有效的区间表达式！";
        return isSuccess;
      }

      // 解析前后值
      double v1;
      double v2;
      bool isOk1 = double.TryParse(strSrc.Substring(0, index), out v1);
      bool isOk2 = double.TryParse(strSrc.Substring(index + 1), out v2);
      if (isOk1 && isOk2)
      {
        // Equal bounds fail too: "3-3" is rejected, while "1.5-3" sets Begin 1.5 and End 3. On
        // failure both keep their earlier values.
        if (v1 >= v2)
        {
          msg = "区间上限必须大于下限！";
        }
        else
        {
          this.Begin = v1;
          this.End = v2;

          isSuccess = true;
        }
      }
      else
      {
        msg = "区间表达式区间不能解析成数字！";
      }

      return isSuccess;
    }
  }
}
