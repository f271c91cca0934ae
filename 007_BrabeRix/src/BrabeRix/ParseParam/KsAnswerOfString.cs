/*
 * Holds a candidate's answer for scoring and formats it for display. A multi-value parse result
 * takes precedence over the single text answer, and the description is appended after either one.
 */
using System.Collections.Generic;

namespace BrabeRix.ParseParam
{
    /// <summary>
    /// 考生特定字符串答案：目前仅用于考生输入计算得分项用
    /// </summary>
    class KsAnswerOfString
    {
        /// <summary>
        /// 考生答案
        /// </summary>
        public string KsAnswerTxt{get;set;}

        /// <summary>
        /// 考生答题说明
        /// </summary>
        public string KsAnswerDescription{get;set;}

        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrInfo { get; set; }

        /// <summary>
        /// 解析过程结果可能返回多个值时，填充该属性
        /// </summary>
        public List<string> LstResult { get; set; }

        /// <summary>
        /// 返回考生答案说明
        /// </summary>
        /// <returns></returns>
        public string GetKsAnswerDesc()
        {
            return KsAnswerDescription;
        }

        /// <summary>
        /// 获取考生答案
        /// </summary>
        /// <returns></returns>
        public string GetKsAnswerInfo()
        {
            string strRet = "";

            // The list wins over KsAnswerTxt only when it has items. For example, LstResult
            // ["A","B"] with description "x" yields "A || B【x】". With neither a list nor text, the
            // result is just "【x】", or empty.
            if (LstResult != null && LstResult.Count > 0)
            {
                strRet = string.Join(" || ", LstResult.ToArray());
            }
            else if (!string.IsNullOrEmpty(KsAnswerTxt))
            {
                strRet = KsAnswerTxt;
            }

            if (!string.IsNullOrEmpty(KsAnswerDescription))
            {
                strRet = strRet + "【" + KsAnswerDescription + "】";
            }

            return strRet;
        }
    }
}
