namespace BrabeRix.ParseParam
{
    /// <summary>
    /// Defines one scoring point. By default it has a single MarkRule (IsSingleMarkRule = 1), which
    /// is already created, so MarkRule is not null unless it is set to null.
    /// </summary>
    class ScorePointDefine
    {
        /// <summary>
        /// 是否单一判断规则 0=多个 1=单一
        /// </summary>
        private int intIsSingleMarkRule = 1;
        /// <summary>
        /// 是否单一判断规则 0=多个 1=单一
        /// </summary>
        public int IsSingleMarkRule { get { return this.intIsSingleMarkRule; } set { this.intIsSingleMarkRule = value; } }
        /// <summary>
        /// WE区域名称，一般用在word解析时指定区域节点ID
        /// </summary>
        private string strWepName="";
        /// <summary>
        /// WE区域名称，一般用在word解析时指定区域节点ID
        /// </summary>
        public string WepName{get{return this.strWepName;}set{strWepName=value;}}
        /// <summary>
        /// 数据类型
        /// </summary>
        private string strWepType="";
        /// <summary>
        /// 数据类型
        /// </summary>
        public string WepType{get{return this.strWepType;}set{strWepType=value;}}
        /// <summary>
        /// 描述
        /// </summary>
        private string strScorePointDesc="";
        /// <summary>
        /// 描述
        /// </summary>
        public string ScorePointDesc{get{return this.strScorePointDesc;}set{strScorePointDesc=value;}}
        /// <summary>
        /// 得分判断规则
        /// </summary>
        private MarkRule markRule = new MarkRule();
        /// <summary>
        /// 得分判断规则
        /// </summary>
        public MarkRule MarkRule { get { return this.markRule; } set { markRule = value; } }
    }

}
