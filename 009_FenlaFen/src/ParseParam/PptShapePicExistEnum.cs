namespace FenlaFen.ParseParam
{
    /// <summary>
    /// 图片评分规则的属性键（FindParams 的 PropKey，不区分大小写地解析），无法解析时为 NotSupport
    /// </summary>
    internal enum PptShapePicExistEnum
    {
        /// <summary>
        /// Value 0 and the result of a failed parse. Each name, including spellings like
        /// IsExistTwoPicHaveThaSameDidFromLeftRigth, is the exact PropKey text in rules; renaming
        /// one makes those rules unsupported.
        /// </summary>
        NotSupport,
        IsExistTwoPicHaveThaSameDidFromLeftRigth,
        IsLockAspectRatio,
        IsPicBackgroundRemoval,
        MasterPicRecolor,
        MasterPicStyle,
        MaxEqualDistancePicCount,
        PicAlignment_Top,
        PicAngleOfRotation,
        PicAnimateProps,
        PicAnimateStart,
        PicAnimationEffect,
        PicAnimationEffectType,
        PicBorderColor,
        PicBorderWeight,
        PicEffects_3DRotation_PresetCamera,
        PicEffects_3D_ExtRgb,
        PicEffects_3D_PresetMaterial,
        PicEffects_ArtisticEffect,
        PicEffects_Bevel_BevelBottomType,
        PicEffects_Bevel_BevelTopType,
        PicEffects_Custom,
        PicEffects_Glow_ThemeColor,
        PicEffects_PresetThreeDFormat,
        PicEffects_Reflection,
        PicEffects_Shadow_Blur,
        PicEffects_Shadow_ForeColor,
        PicEffects_Shadow_Style,
        PicEffects_Shadow_Transparency,
        PicEffects_Shadow_Type,
        PicEffects_ShapeStyle,
        PicEffects_SoftEdge_Radius,
        PicEffects_SoftEdge_Type,
        PicFmtBrightness,
        PicFmtContrast,
        PicHeight,
        PicIsExist,
        PicLeft,
        PicSize,
        PicStyle,
        PicTop,
        PicWidth,
        PicZOrderPosition
    }
}
