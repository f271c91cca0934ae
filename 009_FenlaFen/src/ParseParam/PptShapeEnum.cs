namespace FenlaFen.ParseParam
{
    /// <summary>
    /// 形状评分规则的属性键（FindParams 的 PropKey，不区分大小写地解析），无法解析时为 NotSupport
    /// </summary>
    internal enum PptShapeEnum
    {
        /// <summary>
        /// Kept first so it is 0, the unparsed default. Names such as
        /// Shape_Fill_PresetTexturedByFind are matched literally (case aside), so renaming one
        /// silently unsupports older rules.
        /// </summary>
        NotSupport,
        AutoShapeType,
        AutoShapeTypeByFind,
        GetShapePropValsByShpType,
        GrpItemShapeType,
        Line_Weight,
        ShapeFillBackColorByFindTxt,
        ShapeFillType,
        ShapeFill_BackColorByFind,
        ShapeGradientTypeByFind,
        ShapeHeight,
        ShapeHeightByFindTxt,
        ShapeHoriCenter,
        ShapeHyperlinkSoundEffectName,
        ShapeLeft,
        ShapeLeftByFindTxt,
        ShapePropValsByText,
        ShapeStyle,
        ShapeStyleByFindTxt,
        ShapeTop,
        ShapeTopByFindTxt,
        ShapeVertCenter,
        ShapeWidth,
        ShapeWidthByFindTxt,
        Shape_AutoShapeType,
        Shape_DashStyle,
        Shape_FillType,
        Shape_Fill_PresetTextured,
        Shape_Fill_PresetTexturedByFind,
        Shape_Fill_TextureType,
        Shape_LineForeColor,
        Shape_LineStyle,
        Shape_LineWeight,
        Shape_Reflection,
        Shape_Rotation,
        Shape_Text,
        Shape_Text_All
    }
}
