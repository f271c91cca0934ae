namespace FenlaFen.ParseParam
{
    /// <summary>
    /// 自定义放映评分规则的属性键（FindParams 的 PropKey，不区分大小写地解析），无法解析时为 NotSupport
    /// </summary>
    internal enum PptCustShowEnum
    {
        /// <summary>
        /// First and thus 0, the value used for an unparsable PropKey. Names here are the rule
        /// strings.
        /// </summary>
        NotSupport,
        CustShowSlideIDsLst,
        CustShowSlideNum,
        CustShowSlideOrderLst,
        IsExists,
        PointerColor,
        ShowOptions_LoopContinueUntilEsc,
        ShowOptions_ShowWithoutAnima,
        ShowOptions_ShowWithoutNarr,
        SlideShowManualAdvance,
        SlideShowName,
        SlideShowRangeType,
        SlideShowType,
        UsingTimingIfPresent
    }
}
