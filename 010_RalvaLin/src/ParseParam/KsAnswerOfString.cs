/*
 * Holds the data used in scoring. KsAnswerOfString carries one extracted answer with its
 * description, error text and an optional list of results. MarkRule is a node in a tree of scoring
 * rules, holding its score, search parameters, standard answer, comparison options and child
 * rules. OperatorParam collects a rule's comparison options. GetKsAnswerInfo builds the display
 * text of an answer and prefers the result list over the single answer text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.XPath;

namespace RalvaLin.ParseParam
{
    /// <summary>
    /// 数值-字符串类型KsAnswer
    /// </summary>
    public class KsAnswerOfString
    {
        /// <summary>
        /// KsAnswer的值
        /// </summary>
        private string _ksAnswerTxt;
        public string KsAnswerTxt
        {
            get { return _ksAnswerTxt; }
            set { _ksAnswerTxt = value; }
        }

        /// <summary>
        /// KsAnswer的描述(人看得懂的)
        /// </summary>
        private string _ksAnswerDescription;
        public string KsAnswerDescription
        {
            get { return _ksAnswerDescription; }
            set { _ksAnswerDescription = value; }
        }

        /// <summary>
        /// 错误信息
        /// </summary>
        private string _errInfo;
        public string ErrInfo
        {
            get { return _errInfo; }
            set { _errInfo = value; }
        }

        /// <summary>
        /// 结论列表
        /// </summary>
        private List<string> _lstResult;
        public List<string> LstResult
        {
            get { return _lstResult; }
            set { _lstResult = value; }
        }

        /// <summary>
        /// Returns only the description, without the answer text.
        /// </summary>
        public string GetKsAnswerDesc()
        {
            return this.KsAnswerDescription;
        }
        /// <summary>
        /// Uses the result list when it has items, and otherwise the answer text. A non-empty
        /// description is then appended inside 【】. For example, results a and b with description d
        /// give a || b【d】. With no list, text or description, the result is an empty string.
        /// </summary>
        public string GetKsAnswerInfo()
        {
            string ret = "";
            if (this.LstResult != null && this.LstResult.Count > 0)
            {
                ret = string.Join(" || ", this.LstResult.ToArray());
            }
            else if (!string.IsNullOrEmpty(this.KsAnswerTxt))
            {
                ret = this.KsAnswerTxt;
            }

            if (!string.IsNullOrEmpty(this.KsAnswerDescription))
            {
                ret = ret + "【"+this.KsAnswerDescription +"】";
            }

            return ret;
        }
    }

        /// <summary>
        /// 评分规则
        /// </summary>
        public class MarkRule<TFindParams>
        {
            /// <summary>
            /// Starts at 0.
            /// </summary>
            private int intLogicOper = 0;//规则根节点之间的逻辑关系
            /// <summary>
            /// 规则根节点之间的逻辑关系
            /// </summary>
            public int LogicOper
            {
                get { return intLogicOper; }
                set { intLogicOper = value; }
            }

            /// <summary>
            /// 是否单一评分规则
            /// </summary>
            private bool blnIsSingleSr = true;
            public bool IsSingleSr
            {
                get { return blnIsSingleSr; }
                set { blnIsSingleSr = value; }
            }

            /// <summary>
            /// 规则在规则树中的层级
            /// </summary>
            public int Level { get; set; }

            /// <summary>
            /// 该规则的满分值
            /// </summary>
            private decimal fltFullScore = 0;
            public decimal FullScore
            {
                get { return fltFullScore; }
                set { fltFullScore = value; }
            }

            /// <summary>
            /// 查找规则
            /// </summary>
            private TFindParams findParams;
            /// <summary>
            /// The type argument TFindParams fixes what kind of search parameters a rule carries.
            /// </summary>
            public TFindParams FindParams
            {
                get { return findParams; }
                set { findParams = value; }
            }


            /// <summary>
            /// Null until assigned.
            /// </summary>
            private StdAnswer stdAnswer = null;
            public StdAnswer StdAnswer
            {
                get { return stdAnswer; }
                set { stdAnswer = value; }
            }

            /// <summary>
            /// Null until assigned.
            /// </summary>
            private OperatorParam operatorParam = null;
            public OperatorParam OperatorParam
            {
                get { return operatorParam; }
                set { operatorParam = value; }
            }

            /// <summary>
            /// 下层规则的集合
            /// </summary>
            private List<MarkRule<TFindParams>> lstMarkRuleLst = new List<MarkRule<TFindParams>>();
            /// <summary>
            /// Starts as an empty list, so a new rule has no children rather than null. The setter
            /// can still replace the list.
            /// </summary>
            public List<MarkRule<TFindParams>> MarkRuleLst
            {
                get { return lstMarkRuleLst; }
                set { lstMarkRuleLst = value; }
            }
            
        }

        /// <summary>
        /// 运算因子
        /// </summary>
        public class OperatorParam
        {
            /// <summary>
            /// Starts as true.
            /// </summary>
            private bool blnCaseSensitive = true;//大小写敏感
            public bool CaseSensitive
            {
                get { return blnCaseSensitive; }
                set { blnCaseSensitive = value; }
            }

            /// <summary>
            /// 忽略引号前的大小写
            /// </summary>
            private bool blnIgnoreQuotesCase = false;
            /// <summary>
            /// Starts as false.
            /// </summary>
            public bool IgnoreQuotesCase
            {
                get { return blnIgnoreQuotesCase; }
                set { blnIgnoreQuotesCase = value; }
            }

            /// <summary>
            /// Starts as true.
            /// </summary>
            private bool blnIgnoreAllBlanks = true;//忽略所有空格
            public bool IgnoreAllBlanks
            {
                get { return blnIgnoreAllBlanks; }
                set { blnIgnoreAllBlanks = value; }
            }

            /// <summary>
            /// Starts as false.
            /// </summary>
            private bool blnIgnorePunctuations = false;//忽略标点
            public bool IgnorePunctuations
            {
                get { return blnIgnorePunctuations; }
                set { blnIgnorePunctuations = value; }
            }

            /// <summary>
            /// Starts at 0.
            /// </summary>
            private int intValueType = 0;
            public int ValueType
            {
                get { return intValueType; }
                set { intValueType = value; }
            }

            /// <summary>
            /// 匹配类型
            /// </summary>
            private int intOperType = 0;
            /// <summary>
            /// Starts at 0.
            /// </summary>
            public int OperType
            {
                get { return intOperType; }
                set { intOperType = value; }
            }

            /// <summary>
            /// Starts at 0.
            /// </summary>
            private int intIsTrueOrFalseToInt = 0;//把boolean类型值转成整数型
            public int IsTrueOrFalseToInt
            {
                get { return intIsTrueOrFalseToInt; }
                set { intIsTrueOrFalseToInt = value; }
            }
            /// <summary>
            /// 界面配置忽略标点的识别模式
            /// </summary>
            private string strIgnorePuncStrings = "";
            /// <summary>
            /// Starts as an empty string.
            /// </summary>
            public string IgnorePuncStrings
            {
                get { return strIgnorePuncStrings; }
                set { strIgnorePuncStrings = value; }
            }
            private string strIgnorePuncWordStrings = "";//忽略标点的关联关键词
            /// <summary>
            /// 界面配置忽略标点的关联关键词
            /// </summary>
            public string IgnorePuncWordStrings
            {
                get { return strIgnorePuncWordStrings; }
                set { strIgnorePuncWordStrings = value; }
            }

            /// <summary>
            /// 忽略所有换行
            /// </summary>
            public bool IgnoreAllLineBreak { get; set; }
        }
}
