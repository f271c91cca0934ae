using System.Collections.Generic;

namespace BrabeRix.ParseParam
{
    /// <summary>
    /// One scoring condition: either a single check (IsSingleSr true, using FindParams, StdAnswer
    /// and OperatorParam) or a set of nested rules in MarkRuleLst combined by LogicOper.
    /// </summary>
    class MarkRule
    {
        /// <summary>
        /// 逻辑操作：比较出指定参数的逻辑结果
        /// 比如逻辑操作为&&，则左右侧表达式需要均为true，仅当DestAction指定的属性所在节点核验为true时才执行得分
        /// </summary>
        private int intLogicOper=0;
        /// <summary>
        /// 逻辑操作：比较出指定参数的逻辑结果
        /// 比如逻辑操作为&&，则左右侧表达式需要均为true，仅当DestAction指定的属性所在节点核验为true时才执行得分
        /// </summary>
        public int LogicOper{get{return this.intLogicOper;}set{intLogicOper=value;}}
        /// <summary>
        /// 是否一个判断式，如为一个时填充DestAction，否则填充OperatorParam实例
        /// </summary>
        private bool blnIsSingleSr=true;
        /// <summary>
        /// 是否一个判断式，如为一个时填充DestAction，否则填充OperatorParam实例
        /// </summary>
        public bool IsSingleSr{get{return this.blnIsSingleSr;}set{blnIsSingleSr=value;}}
        /// <summary>
        /// 满分
        /// TitleScorePointList.IsPart=true时此记录考点满分，否则为分母
        /// </summary>
        private decimal fltFullScore=0;
        /// <summary>
        /// 满分
        /// TitleScorePointList.IsPart=true时此记录考点满分，否则为分母
        /// </summary>
        public decimal FullScore{get{return this.fltFullScore;}set{fltFullScore=value;}}
        /// <summary>
        /// 查询参数定义
        /// </summary>
        private IFindParseParam findParams = null;
        /// <summary>
        /// 查询参数定义
        /// </summary>
        public IFindParseParam FindParams { get { return this.findParams; } set { findParams = value; } }
        /// <summary>
        /// 标准答案定义
        /// </summary>
        private StdAnswer stdAnswer=null;
        /// <summary>
        /// 标准答案定义
        /// </summary>
        public StdAnswer StdAnswer
        {
            get{return this.stdAnswer;}
            set{stdAnswer = value;}
        }
        /// <summary>
        /// 查询出的结果数据与标准答案的比较算子关系
        /// </summary>
        private OperatorParam operatorParam=null;
        /// <summary>
        /// 查询出的结果数据与标准答案的比较算子关系
        /// </summary>
        public OperatorParam OperatorParam
        {
            get{return this.operatorParam;}
            set{operatorParam=value;}
        }
        /// <summary>
        /// 多重判断表达式，采用&& ||方式连接
        /// </summary>
        private List<MarkRule> lstMarkRuleLst=new List<MarkRule>();
        /// <summary>
        /// 多重判断表达式，采用&& ||方式连接
        /// </summary>
        public List<MarkRule> MarkRuleLst
        {
            // The list starts out empty rather than null, so callers can add to it without
            // creating it first.
            get{return this.lstMarkRuleLst;}
            set{lstMarkRuleLst=value;}
        }
    }

}
