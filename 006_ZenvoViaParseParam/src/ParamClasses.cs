/*
 * Plain holder classes describe one scoring check and its data. BetweenValue turns text such as
 * "10-20" into two bounds and reports any problem through an out message. StdAnswer holds a
 * reference answer and renders it for display. KsAnswerOfString holds a candidate's raw answer and
 * renders it for display. MarkRule ties together a search object, a StdAnswer and an
 * OperatorParam, and it nests further MarkRule items in MarkRuleLst, with LogicOper as the joining
 * operator. Apart from MarkRuleLst, the reference-type members start as null or empty and must be
 * set by the caller before use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ZenvoVia.ParseParam
{
    /// <summary>
    /// 表示区间的对象
    /// </summary>
    internal class BetweenValue
    {
        /// <summary>
        /// 区间下限
        /// </summary>
        private double _Begin;
        /// <summary>
        /// 区间下限
        /// </summary>
        public double Begin
        {
            get
            {
                return _Begin;
            }
            set
            {
                _Begin = value;
            }
        }

        /// <summary>
        /// 区间上限
        /// </summary>
        private double _End;
        /// <summary>
        /// 区间上限
        /// </summary>
        public double End
        {
            get
            {
                return _End;
            }
            set
            {
                _End = value;
            }
        }

        /// <summary>
        /// 解析区间值，区间表达式的格式为：10-20形式
        /// </summary>
        public bool ParseValue(string strSrc, out string msg)
        {
            // Stays false on every early exit and becomes true only in the success branch.
            bool result = false;
            msg = string.Empty;

            // Three characters after trimming is the shortest shape that could hold a number, a
            // dash and a number, such as "1-2". Null, empty or shorter input stops here.
            if (string.IsNullOrEmpty(strSrc) || strSrc.Trim().Length < 3)
            {
                msg = "不是有效的区间表达式！";
                return result;
            }

            // The trimmed text is used for both the dash search and the substrings, so outer
            // spaces cannot shift the split.
            strSrc = strSrc.Trim();
            // The split happens at the first dash. Any later dash ends up in the right-hand part,
            // and TryParse then rejects that part.
            var indexLine = strSrc.IndexOf("-");

            if (indexLine == -1)
            {
                msg = "不是有效的区间表达式！";
                return result;
            }

            double min = 0.0;
            // double.TryParse uses the current culture, so the accepted decimal and grouping
            // separators follow the machine settings.
            bool bltok = double.TryParse(strSrc.Substring(0, indexLine), out min);

            double max = 0.0;
            bool bltok2 = double.TryParse(strSrc.Substring(indexLine + 1), out max);

            if (bltok && bltok2)
            {
                // Equal bounds are treated as invalid, so a valid interval always has nonzero
                // width.
                if (min >= max)
                {
                    msg = "区间上限必须大于下限！";
                }
                else
                {
                    // The bounds are assigned only after both numbers are validated, so the object
                    // is never left half-updated.
                    this.Begin = min;
                    this.End = max;
                    result = true;
                }
            }
            else
            {
                msg = "区间表达式区间不能解析成数字！";
            }

            return result;
        }
    }

    /// <summary>
    /// 表示一个对象的参考答案的对象
    /// </summary>
    internal class StdAnswer
    {
        /// <summary>
        /// The numeric codes are stored as given, and no setter here checks that they fall in the
        /// documented range.
        /// </summary>
        private int intAnsType = 0;
        /// <summary>
        /// 答案的类型:0,未定义；1，字符串；2，浮点；3，整数；4，日期时间
        /// </summary>
        public int AnsType
        {
            get
            {
                return intAnsType;
            }
            set
            {
                intAnsType = value;
            }
        }

        private string strStdAnswerText = "";
        /// <summary>
        /// 参考答案为软件约定的字符串格式，若有多选项，可用'|&'隔开。
        /// </summary>
        public string StdAnswerText
        {
            get
            {
                return strStdAnswerText;
            }
            set
            {
                strStdAnswerText = value;
            }
        }

        private string strStdAnswerValueDesc = "";
        /// <summary>
        /// 参考答案的说明文本
        /// </summary>
        public string StdAnswerValueDesc
        {
            get
            {
                return strStdAnswerValueDesc;
            }
            set
            {
                strStdAnswerValueDesc = value;
            }
        }

        /// <summary>
        /// Null means there is no alternatives list. The choice between the list and StdAnswerText
        /// in GetStdAnswerToString depends only on this being non-null.
        /// </summary>
        private List<string> lstStdAnswerLst = null;
        /// <summary>
        /// 以泛型集合作为参考答案
        /// </summary>
        public List<string> StdAnswerLst
        {
            get
            {
                return lstStdAnswerLst;
            }
            set
            {
                lstStdAnswerLst = value;
            }
        }

        /// <summary>
        /// 将字符串型答案转换成字符串型
        /// </summary>
        public string GetStdAnswerToString()
        {
            string strResult;

            if (lstStdAnswerLst != null)
            {
                //为可选答案
                strResult = string.Join( " 或 ",lstStdAnswerLst.ToArray());
            }
            else
            {
                //不是可选答案
                strResult = StdAnswerText;
            }
            return strResult;
        }
    }

    /// <summary>
    /// 表示操作符相关参数
    /// </summary>
    internal class OperatorParam
    {
        /// <summary>
        /// All options default to false or 0. Properties store values without validation, and their
        /// effect depends on whoever reads them.
        /// </summary>
        private bool blnCaseSensitive = false;
        /// <summary>
        /// 匹配中是否区分大小写，true:表示区分大小写对比,false:表示不区分大小写对比
        /// </summary>
        public bool CaseSensitive
        {
            get
            {
                return blnCaseSensitive;
            }
            set
            {
                blnCaseSensitive = value;
            }
        }

        private bool blnIgnoreAllBlanks = false;
        /// <summary>
        /// 匹配中是否忽略切割词句后（分源字符串和目标答案字符串)两边空格。(若设置CaseSensitive 为CaseSensitive则该项忽略)
        /// false:不忽略；true：：忽略结果字符串，标准字符串两边的空白
        /// </summary>
        public bool IgnoreAllBlanks
        {
            get
            {
                return blnIgnoreAllBlanks;
            }
            set
            {
                blnIgnoreAllBlanks = value;
            }
        }

        private bool blnIgnorePunctuations = false;
        /// <summary>
        /// 匹配中是否忽略中英文标点符号(若设置CaseSensitive 为CaseSensitive则该项忽略)
        /// </summary>
        public bool IgnorePunctuations
        {
            get
            {
                return blnIgnorePunctuations;
            }
            set
            {
                blnIgnorePunctuations = value;
            }
        }

        private bool blnIgnoreQuotesCase = false;
        /// <summary>
        /// 匹配中是否忽略单引号，双引号与大小写(忽略双引号，忽略单引号，忽略大小写区分)
        /// </summary>
        public bool IgnoreQuotesCase
        {
            get
            {
                return blnIgnoreQuotesCase;
            }
            set
            {
                blnIgnoreQuotesCase = value;
            }
        }

        private int intValueType = 0;
        /// <summary>
        /// 匹配时两字符串（结果字符串与目标字符串)转换为大值类型（整数，浮点数，日期），
        /// 故除了判断是否相等外，还可以判断大小关系
        /// 0：不转换成大值类型，1：转换成大值类型
        /// </summary>
        public int ValueType
        {
            get
            {
                return intValueType;
            }
            set
            {
                intValueType = value;
            }
        }

        private int intOperType = 0;
        /// <summary>
        /// 采用哪一种两个值之间的操作,
        /// 0:等于匹配
        /// 1:右匹配
        /// 2:左匹配
        /// 3:全部包含匹配
        /// 4：任意包含匹配
        /// 5:区间匹配
        /// 6:大于匹配
        /// 7：小于匹配
        /// 8：大于等于匹配
        /// 9：小于等于匹配
        /// 10：正则匹配
        /// </summary>
        public int OperType
        {
            get
            {
                return intOperType;
            }
            set
            {
                intOperType = value;
            }
        }

        private int intIsTrueOrFalseToInt = 0;
        /// <summary>
        /// 获取真假是否映射为 0,1, 0:表示不映射，1表示映射
        /// </summary>
        public int IsTrueOrFalseToInt
        {
            get
            {
                return intIsTrueOrFalseToInt;
            }
            set
            {
                intIsTrueOrFalseToInt = value;
            }
        }

        /// <summary>
        /// Defaults to an empty string rather than null, so readers can use it without a null
        /// check.
        /// </summary>
        private string strIgnorePuncStrings = "";
        public string IgnorePuncStrings
        {
            get
            {
                return strIgnorePuncStrings;
            }
            set
            {
                strIgnorePuncStrings = value;
            }
        }

        /// <summary>
        /// Also defaults to an empty string rather than null.
        /// </summary>
        private string strIgnorePuncWordStrings = "";
        public string IgnorePuncWordStrings
        {
            get
            {
                return strIgnorePuncWordStrings;
            }
            set
            {
                strIgnorePuncWordStrings = value;
            }
        }

    }

    /// <summary>
    /// 表示访问Access后，得到的原始候选人答案
    /// </summary>
    internal class KsAnswerOfString
    {
        /// <summary>
        /// 候选人原始答案
        /// </summary>
        private string _KsAnswerTxt;

        public string KsAnswerTxt
        {
          get { return _KsAnswerTxt; }
          set { _KsAnswerTxt = value; }
        }

        /// <summary>
        /// 候选人原始答案描述文本
        /// </summary>
        private string _KsAnswerDescription;

        public string KsAnswerDescription
        {
          get { return _KsAnswerDescription; }
          set { _KsAnswerDescription = value; }
        }

        /// <summary>
        /// 异常信息，获取结果时若发生异常，则记录在该字段
        /// </summary>
        private string _ErrInfo;

        public string ErrInfo
        {
          get { return _ErrInfo; }
          set { _ErrInfo = value; }
        }


        /// <summary>
        /// 返回结果列表，若是一个结果，返回的泛型集合统一包含一个元素，
        /// 若是多个结果，则此处列出所有的结果
        /// </summary>
        private List<string> _LstResult;

        public List<string> LstResult
        {
          get { return _LstResult; }
          set { _LstResult = value; }
        }

        /// <summary>
        /// 返回候选人答案的描述文本
        /// </summary>
        public string GetKsAnswerDesc()
        {
            return this.KsAnswerDescription;
        }

        /// <summary>
        /// 得到候选人的答案的综合所有信息的字符串
        /// </summary>
        public string GetKsAnswerInfo()
        {
            String strResult = "";

            if (this.LstResult != null && this.LstResult.Count > 0)
            {
                //多个结果之间，用 || 分割开
                strResult = String.Join(" || ", this.LstResult.ToArray());
            }
            else if (!String.IsNullOrEmpty(this.KsAnswerTxt))
            {
                //原始结果
                strResult = this.KsAnswerTxt;
            }

            // The description is appended even when no answer text was found, so the result can be
            // just the bracketed description.
            if (!String.IsNullOrEmpty(this.KsAnswerDescription))
            {
                strResult += "【" + this.KsAnswerDescription + "】";
            }

            return strResult;
        }
    }

    /// <summary>
    /// 表示一个评分规则的对象
    /// </summary>
    internal class MarkRule
    {
        /// <summary>
        /// The value is stored as given. Interpreting codes 0, 1 and 2 and combining child rules is
        /// left to the consumer.
        /// </summary>
        private int intLogicOper = 0;
        /// <summary>
        /// 规则之间的逻辑关系,关系发生在 FirstRule 内的或是发生在MarkRuleLst集合中的相邻两个规则之间的逻辑关系
        /// 0：与关系，1：或关系，2：异或关系
        /// </summary> 
        public int LogicOper
        {
            get
            {
                return intLogicOper;
            }
            set
            {
                intLogicOper = value;
            }
        }

        private bool blnIsSingleSr = true;
        /// <summary>
        /// 每一条的规则是否属单规则，若是单规则则没有敌方学生的规则，false表示双规则
        /// </summary>
        public bool IsSingleSr
        {
            get
            {
                return blnIsSingleSr;
            }
            set
            {
                blnIsSingleSr = value;
            }
        }

        /// <summary>
        /// Stored as decimal, so fractional scores keep exact decimal values.
        /// </summary>
        private decimal fltFullScore = 0M;
        /// <summary>
        /// 总分值
        /// </summary>
        public decimal FullScore
        {
            get
            {
                return fltFullScore;
            }
            set
            {
                fltFullScore = value;
            }
        }

        /// <summary>
        /// Starts as null, and no check here requires it to be set before the rule is used.
        /// </summary>
        private IFindParseParam findParams = null;
        /// <summary>
        /// 搜索候选人答案的对象
        /// </summary>
        public IFindParseParam FindParams
        {
            get
            {
                return findParams;
            }
            set
            {
                findParams = value;
            }
        }

        private StdAnswer stdAnswer = null;
        /// <summary>
        /// 参考答案
        /// </summary>
        public StdAnswer StdAnswer
        {
            get
            {
                return stdAnswer;
            }
            set
            {
                stdAnswer = value;
            }
        }

        private OperatorParam operatorParam = null;
        /// <summary>
        /// 操作符的各项参数
        /// </summary>
        public OperatorParam OperatorParam
        {
            get
            {
                return operatorParam;
            }
            set
            {
                operatorParam = value;
            }
        }

        /// <summary>
        /// Starts as an empty list so that children can be added at once. The setter still accepts
        /// null, and readers would then receive null.
        /// </summary>
        private List<MarkRule> lstMarkRuleLst = new List<MarkRule>();
        /// <summary>
        /// 评分规则集合,集合中的规则可融合组合
        /// </summary>
        public List<MarkRule> MarkRuleLst
        {
            get
            {
                return lstMarkRuleLst;
            }
            set
            {
                lstMarkRuleLst = value;
            }
        }
    }

}
