namespace FenlaFen.ParseParam
{
    /// <summary>
    /// 切换与背景评分规则的属性键（FindParams 的 PropKey，不区分大小写地解析），无法解析时为 NotSupport
    /// </summary>
    internal enum PptTransitionEnum
    {
        /// <summary>
        /// Value 0. PptParseParamOfTransitionXml rejects it and only describes the other members.
        /// </summary>
        NotSupport,
        BackgroundStyle,
        BgFillAttr,
        CustomLayout,
        FillTransparency,
        FillType,
        GradientColorType,
        Layout,
        PresetGradientType,
        PresetTexture,
        Show_EntryEffect,
        SlideBackColor,
        SlideDisplayMasterShapes,
        SlideForeColor,
        TemplateName
    }
}
