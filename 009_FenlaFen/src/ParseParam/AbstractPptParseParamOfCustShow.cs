namespace FenlaFen.ParseParam
{
    /// <summary>
    /// 自定义放映的参数
    /// </summary>
    abstract class AbstractPptParseParamOfCustShow : IFindParseParam
    {
        /// <summary>
        /// 自定义放映的名称
        /// </summary>
        public string CustShowName { get; set; }
    }
}
