namespace SysaTix.ParseParam
{
    /// <summary>
    /// 幻灯片要查找解析的属性
    /// 由评分规则的 PropKey 按名称(忽略大小写)解析
    /// </summary>
    enum KsWppSlideFindEnum
    {
        /// <summary>
        /// Kept first so that it is value 0, the default of any unset field of this type.
        /// </summary>
        NotSupport,
        SlideExist,
        IsExistsText,
        Font,
        FontFarEast,
        SlidePartFontName,
        SlidePartFontFarEast,
        Points,
        Bold,
        SlidePartFontBold,
        Color,
        SlideParaIndentLevel,
        NumberStyle,
        Alignment,
        ShapeHeight,
        ShapeLeft,
        ShapeTop,
        ShapeLockAspectRatio,
        PicFrameExist
    }
}
