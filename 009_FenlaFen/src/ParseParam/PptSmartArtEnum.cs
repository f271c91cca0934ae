namespace FenlaFen.ParseParam
{
    /// <summary>
    /// SmartArt评分规则的属性键（FindParams 的 PropKey，不区分大小写地解析），无法解析时为 NotSupport
    /// </summary>
    internal enum PptSmartArtEnum
    {
        /// <summary>
        /// Must stay first, as 0 is the unparsed result. Names like
        /// SmartArtEffectOptions_Sequence_Xml are matched literally from PropKey, so a rename
        /// breaks rules that use the old spelling.
        /// </summary>
        NotSupport,
        GetSaSubNodeCount,
        HasSmartArt,
        HasSmartArtNodeText,
        IsExistSmartArtNodeText,
        SmartArtAnimateCustom,
        SmartArtAnimateStart,
        SmartArtAnimationEffect,
        SmartArtBgTexture,
        SmartArtColorName,
        SmartArtEffectOptions_Sequence,
        SmartArtEffectOptions_Sequence_Xml,
        SmartArtEffectOptions_VanishingPoint,
        SmartArtEffectType,
        SmartArtFillType,
        SmartArtLayout,
        SmartArtNode,
        SmartArtNodeAnimateDuration,
        SmartArtNodeHyperlink,
        SmartArtNodeIsAssistantByText,
        SmartArtNodeLayoutByText,
        SmartArtNodePresetTextEffect,
        SmartArtNodeShapeAttr,
        SmartArtNodeShapeStyle,
        SmartArtNodeText,
        SmartArtNodeTextFontName,
        SmartArtNodeTextFontPropVals,
        SmartArtNum,
        SmartArtPicNum,
        SmartArtQuickStyle,
        SmartArtShapeGroup,
        SmartArtSoundEffect,
        SmartArtSubNodeText,
        SmartArtTexture,
        SmartArthlinkClick,
        SmartArthlinkClickUri
    }
}
