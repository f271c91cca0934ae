namespace FenlaFen.ParseParam
{
    /// <summary>
    /// 文本效果评分规则的属性键（FindParams 的 PropKey，不区分大小写地解析），无法解析时为 NotSupport
    /// </summary>
    internal enum PptTextEffectEnum
    {
        /// <summary>
        /// Kept first so it stays 0, the fallback for an unparsable key. IsExists also exists in
        /// PptCustShowEnum; each enum parses independently.
        /// </summary>
        NotSupport,
        FindShapeStyle,
        FindWordArtStyle,
        IsExists,
        PresetShape,
        PresetTextEffect,
        ShapeAllHyperlinks,
        ShapeAnimDelay,
        ShapeAnimDuration,
        ShapeAnimEffect,
        ShapeAnimEffect_Options,
        ShapeAnimTimingRepeatCount,
        ShapeAnimTimingRepeatDuration,
        ShapeAnimTriggerType,
        ShapeAnimateStartByShapeName,
        ShapeAutoType,
        ShapeByName_Height,
        ShapeByName_Left,
        ShapeByName_LineColor,
        ShapeByName_Top,
        ShapeByName_Width,
        ShapeGlowColorObjTheme,
        ShapeGlowRadius,
        ShapeHeight,
        ShapeHyperlink,
        ShapeIsExistAnimateByShapeName,
        ShapeLeft,
        ShapeName,
        ShapeNumbers,
        ShapeTextEffectText,
        ShapeTextShadowStyle,
        ShapeTextShadowType,
        ShapeThreeD_Preset3DFmt,
        ShapeThreeD_RotationX,
        ShapeThreeD_RotationZ,
        ShapeTop,
        ShapeWidth
    }
}
