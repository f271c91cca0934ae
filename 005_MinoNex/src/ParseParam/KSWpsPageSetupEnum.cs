namespace MinoNex.ParseParam
{
    /// <summary>
    /// 页面设置要查找解析的属性
    /// 由评分规则的 PropKey 按名称(忽略大小写)解析
    /// </summary>
    enum KSWpsPageSetupEnum
    {
        /// <summary>
        /// Kept first so that it is value 0, the default of any unset field of this type.
        /// </summary>
        NotSupport,
        HeaderTextPoints,
        HeaderTextFontName,
        HeaderTextAlignment,
        PageWidth,
        PageHeight,
        Page_TopMargin,
        Page_BottomMargin,
        Page_LeftMargin,
        Page_RightMargin,
        BackgroundForeColor,
        Page_BorderOutsideLineStyle,
        Page_BorderOutsideLineWidth,
        Page_BorderOutsideColor
    }
}
