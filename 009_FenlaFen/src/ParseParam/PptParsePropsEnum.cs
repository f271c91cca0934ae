namespace FenlaFen.ParseParam
{
    /// <summary>
    /// 通用属性解析评分规则的属性键（FindParams 的 PropKey，不区分大小写地解析），无法解析时为 NotSupport
    /// </summary>
    internal enum PptParsePropsEnum
    {
        /// <summary>
        /// Must remain first; member names are the PropKey strings rules use.
        /// </summary>
        NotSupport,
        EffectPropValuesOfPpt,
        ObjectAlignmentInSlide,
        PptFindNumsByType,
        PptPropValsByFindParam,
        PptShapePropValsByPlaceholderFormatType,
        PptShapePropValsByTextOrType,
        PptSlidePropValuesOfPpt,
        PresentationPropValuesOfPpt
    }
}
