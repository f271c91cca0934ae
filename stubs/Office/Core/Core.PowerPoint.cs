// Stand-in for the COM library Microsoft.Office.Core (Office shared object model), the part that the
// PowerPoint scoring (009_FenlaFen) calls: only those types and members, so that it builds (what 008 calls
// too, e.g. MsoTriState, MsoBevelType, SmartArt, TextFrame2, stands in Core.Excel.cs). No Office stands
// behind them on this machine; enum values are numbered plainly, not taken from the COM library.
using System.Collections;

namespace Microsoft.Office.Core
{
    public enum MsoShapeType
    {
        msoShapeTypeMixed,
        msoAutoShape,
        msoCallout,
        msoChart,
        msoComment,
        msoFreeform,
        msoGroup,
        msoEmbeddedOLEObject,
        msoFormControl,
        msoLine,
        msoLinkedOLEObject,
        msoLinkedPicture,
        msoOLEControlObject,
        msoPicture,
        msoPlaceholder,
        msoTextEffect,
        msoMedia,
        msoTextBox,
        msoScriptAnchor,
        msoTable,
        msoCanvas,
        msoDiagram,
        msoInk,
        msoInkComment,
        msoSmartArt,
        msoSlicer,
        msoWebVideo,
        msoContentApp,
        msoGraphic,
        msoLinkedGraphic,
        mso3DModel,
        msoLinked3DModel
    }

    public enum MsoFillType
    {
        msoFillMixed,
        msoFillSolid,
        msoFillPatterned,
        msoFillGradient,
        msoFillTextured,
        msoFillBackground,
        msoFillPicture
    }

    public enum MsoOrientation
    {
        msoOrientationMixed,
        msoOrientationHorizontal,
        msoOrientationVertical
    }

    public enum MsoThemeColorSchemeIndex
    {
        msoThemeDark1,
        msoThemeLight1,
        msoThemeDark2,
        msoThemeLight2,
        msoThemeAccent1,
        msoThemeAccent2,
        msoThemeAccent3,
        msoThemeAccent4,
        msoThemeAccent5,
        msoThemeAccent6,
        msoThemeHyperlink,
        msoThemeFollowedHyperlink
    }

    public enum MsoThemeColorIndex
    {
        msoThemeColorMixed,
        msoNotThemeColor,
        msoThemeColorDark1,
        msoThemeColorLight1,
        msoThemeColorDark2,
        msoThemeColorLight2,
        msoThemeColorAccent1,
        msoThemeColorAccent2,
        msoThemeColorAccent3,
        msoThemeColorAccent4,
        msoThemeColorAccent5,
        msoThemeColorAccent6,
        msoThemeColorHyperlink,
        msoThemeColorFollowedHyperlink,
        msoThemeColorText1,
        msoThemeColorBackground1,
        msoThemeColorText2,
        msoThemeColorBackground2
    }

    public enum MsoAutoShapeType
    {
        msoShapeMixed,
        msoShapeRectangle,
        msoShapeParallelogram,
        msoShapeTrapezoid,
        msoShapeDiamond,
        msoShapeRoundedRectangle,
        msoShapeOctagon,
        msoShapeIsoscelesTriangle,
        msoShapeRightTriangle,
        msoShapeOval,
        msoShapeHexagon,
        msoShapeCross,
        msoShapeRegularPentagon,
        msoShapeCan,
        msoShapeCube,
        msoShapeBevel,
        msoShapeFoldedCorner,
        msoShapeSmileyFace,
        msoShapeDonut,
        msoShapeNoSymbol,
        msoShapeBlockArc,
        msoShapeHeart,
        msoShapeLightningBolt,
        msoShapeSun,
        msoShapeMoon,
        msoShapeArc,
        msoShapeDoubleBracket,
        msoShapeDoubleBrace,
        msoShapePlaque,
        msoShapeLeftBracket,
        msoShapeRightBracket,
        msoShapeLeftBrace,
        msoShapeRightBrace,
        msoShapeRightArrow,
        msoShapeLeftArrow,
        msoShapeUpArrow,
        msoShapeDownArrow,
        msoShapeLeftRightArrow,
        msoShapeUpDownArrow,
        msoShapeQuadArrow,
        msoShapeLeftRightUpArrow,
        msoShapeBentArrow,
        msoShapeUTurnArrow,
        msoShapeLeftUpArrow,
        msoShapeBentUpArrow,
        msoShapeCurvedRightArrow,
        msoShapeCurvedLeftArrow,
        msoShapeCurvedUpArrow,
        msoShapeCurvedDownArrow,
        msoShapeStripedRightArrow,
        msoShapeNotchedRightArrow,
        msoShapePentagon,
        msoShapeChevron,
        msoShapeRightArrowCallout,
        msoShapeLeftArrowCallout,
        msoShapeUpArrowCallout,
        msoShapeDownArrowCallout,
        msoShapeLeftRightArrowCallout,
        msoShapeUpDownArrowCallout,
        msoShapeQuadArrowCallout,
        msoShapeCircularArrow,
        msoShapeFlowchartProcess,
        msoShapeFlowchartAlternateProcess,
        msoShapeFlowchartDecision,
        msoShapeFlowchartData,
        msoShapeFlowchartPredefinedProcess,
        msoShapeFlowchartInternalStorage,
        msoShapeFlowchartDocument,
        msoShapeFlowchartMultidocument,
        msoShapeFlowchartTerminator,
        msoShapeFlowchartPreparation,
        msoShapeFlowchartManualInput,
        msoShapeFlowchartManualOperation,
        msoShapeFlowchartConnector,
        msoShapeFlowchartOffpageConnector,
        msoShapeFlowchartCard,
        msoShapeFlowchartPunchedTape,
        msoShapeFlowchartSummingJunction,
        msoShapeFlowchartOr,
        msoShapeFlowchartCollate,
        msoShapeFlowchartSort,
        msoShapeFlowchartExtract,
        msoShapeFlowchartMerge,
        msoShapeFlowchartStoredData,
        msoShapeFlowchartDelay,
        msoShapeFlowchartSequentialAccessStorage,
        msoShapeFlowchartMagneticDisk,
        msoShapeFlowchartDirectAccessStorage,
        msoShapeFlowchartDisplay,
        msoShapeExplosion1,
        msoShapeExplosion2,
        msoShape4pointStar,
        msoShape5pointStar,
        msoShape8pointStar,
        msoShape16pointStar,
        msoShape24pointStar,
        msoShape32pointStar,
        msoShapeUpRibbon,
        msoShapeDownRibbon,
        msoShapeCurvedUpRibbon,
        msoShapeCurvedDownRibbon,
        msoShapeVerticalScroll,
        msoShapeHorizontalScroll,
        msoShapeWave,
        msoShapeDoubleWave,
        msoShapeRectangularCallout,
        msoShapeRoundedRectangularCallout,
        msoShapeOvalCallout,
        msoShapeCloudCallout,
        msoShapeLineCallout1,
        msoShapeLineCallout2,
        msoShapeLineCallout3,
        msoShapeLineCallout4,
        msoShapeLineCallout1AccentBar,
        msoShapeLineCallout2AccentBar,
        msoShapeLineCallout3AccentBar,
        msoShapeLineCallout4AccentBar,
        msoShapeLineCallout1NoBorder,
        msoShapeLineCallout2NoBorder,
        msoShapeLineCallout3NoBorder,
        msoShapeLineCallout4NoBorder,
        msoShapeLineCallout1BorderandAccentBar,
        msoShapeLineCallout2BorderandAccentBar,
        msoShapeLineCallout3BorderandAccentBar,
        msoShapeLineCallout4BorderandAccentBar,
        msoShapeActionButtonCustom,
        msoShapeActionButtonHome,
        msoShapeActionButtonHelp,
        msoShapeActionButtonInformation,
        msoShapeActionButtonBackorPrevious,
        msoShapeActionButtonForwardorNext,
        msoShapeActionButtonBeginning,
        msoShapeActionButtonEnd,
        msoShapeActionButtonReturn,
        msoShapeActionButtonDocument,
        msoShapeActionButtonSound,
        msoShapeActionButtonMovie,
        msoShapeBalloon,
        msoShapeNotPrimitive,
        msoShapeFlowchartOfflineStorage,
        msoShapeLeftRightRibbon,
        msoShapeDiagonalStripe,
        msoShapePie,
        msoShapeNonIsoscelesTrapezoid,
        msoShapeDecagon,
        msoShapeHeptagon,
        msoShapeDodecagon,
        msoShapeStar6Point,
        msoShapeStar7Point,
        msoShapeStar10Point,
        msoShapeStar12Point,
        msoShapeRound1Rectangle,
        msoShapeRound2SameRectangle,
        msoShapeRound2DiagRectangle,
        msoShapeSnipRoundRectangle,
        msoShapeSnip1Rectangle,
        msoShapeSnip2SameRectangle,
        msoShapeSnip2DiagRectangle,
        msoShapeFrame,
        msoShapeHalfFrame,
        msoShapeTear,
        msoShapeChord,
        msoShapeCorner,
        msoShapeMathPlus,
        msoShapeMathMinus,
        msoShapeMathMultiply,
        msoShapeMathDivide,
        msoShapeMathEqual,
        msoShapeMathNotEqual,
        msoShapeCornerTabs,
        msoShapeSquareTabs,
        msoShapePlaqueTabs,
        msoShapeGear6,
        msoShapeGear9,
        msoShapeFunnel,
        msoShapePieWedge,
        msoShapeLeftCircularArrow,
        msoShapeLeftRightCircularArrow,
        msoShapeSwooshArrow,
        msoShapeCloud,
        msoShapeChartX,
        msoShapeChartStar,
        msoShapeChartPlus,
        msoShapeLineInverse
    }

    public enum MsoShapeStyleIndex
    {
        msoShapeStyleMixed,
        msoShapeStyleNotAPreset,
        msoShapeStylePreset1,
        msoShapeStylePreset2,
        msoShapeStylePreset3,
        msoShapeStylePreset4,
        msoShapeStylePreset5,
        msoShapeStylePreset6,
        msoShapeStylePreset7,
        msoShapeStylePreset8,
        msoShapeStylePreset9,
        msoShapeStylePreset10,
        msoShapeStylePreset11,
        msoShapeStylePreset12,
        msoShapeStylePreset13,
        msoShapeStylePreset14,
        msoShapeStylePreset15,
        msoShapeStylePreset16,
        msoShapeStylePreset17,
        msoShapeStylePreset18,
        msoShapeStylePreset19,
        msoShapeStylePreset20,
        msoShapeStylePreset21,
        msoShapeStylePreset22,
        msoShapeStylePreset23,
        msoShapeStylePreset24,
        msoShapeStylePreset25,
        msoShapeStylePreset26,
        msoShapeStylePreset27,
        msoShapeStylePreset28,
        msoShapeStylePreset29,
        msoShapeStylePreset30,
        msoShapeStylePreset31,
        msoShapeStylePreset32,
        msoShapeStylePreset33,
        msoShapeStylePreset34,
        msoShapeStylePreset35,
        msoShapeStylePreset36,
        msoShapeStylePreset37,
        msoShapeStylePreset38,
        msoShapeStylePreset39,
        msoShapeStylePreset40,
        msoShapeStylePreset41,
        msoShapeStylePreset42,
        msoShapeStylePreset43,
        msoShapeStylePreset44,
        msoShapeStylePreset45,
        msoShapeStylePreset46,
        msoShapeStylePreset47,
        msoShapeStylePreset48,
        msoShapeStylePreset49,
        msoShapeStylePreset50,
        msoShapeStylePreset51,
        msoShapeStylePreset52,
        msoShapeStylePreset53,
        msoShapeStylePreset54,
        msoShapeStylePreset55,
        msoShapeStylePreset56,
        msoShapeStylePreset57,
        msoShapeStylePreset58,
        msoShapeStylePreset59,
        msoShapeStylePreset60,
        msoShapeStylePreset61,
        msoShapeStylePreset62,
        msoShapeStylePreset63,
        msoShapeStylePreset64,
        msoShapeStylePreset65,
        msoShapeStylePreset66,
        msoShapeStylePreset67,
        msoShapeStylePreset68,
        msoShapeStylePreset69,
        msoShapeStylePreset70,
        msoShapeStylePreset71,
        msoShapeStylePreset72,
        msoShapeStylePreset73,
        msoShapeStylePreset74,
        msoShapeStylePreset75,
        msoShapeStylePreset76,
        msoShapeStylePreset77,
        msoLineStylePreset1,
        msoLineStylePreset2,
        msoLineStylePreset3,
        msoLineStylePreset4,
        msoLineStylePreset5,
        msoLineStylePreset6,
        msoLineStylePreset7,
        msoLineStylePreset8,
        msoLineStylePreset9,
        msoLineStylePreset10,
        msoLineStylePreset11,
        msoLineStylePreset12,
        msoLineStylePreset13,
        msoLineStylePreset14,
        msoLineStylePreset15,
        msoLineStylePreset16,
        msoLineStylePreset17,
        msoLineStylePreset18,
        msoLineStylePreset19,
        msoLineStylePreset20,
        msoLineStylePreset21
    }

    public partial interface ShapeRange
    {
        FillFormat Fill { get; }
        ThreeDFormat ThreeD { get; }
        MsoAutoShapeType AutoShapeType { get; }
        MsoShapeStyleIndex ShapeStyle { get; }
        TextFrame2 TextFrame2 { get; }
    }

    public partial interface ShadowFormat
    {
        MsoTriState Visible { get; }
        float Blur { get; }
        ColorFormat ForeColor { get; }
        float OffsetX { get; }
        float OffsetY { get; }
        /// <summary>
        /// Style and Type are int here, where Office types them as MsoShadowStyle and
        /// MsoShadowType, so they print as numbers, not names.
        /// </summary>
        int Style { get; }
        float Transparency { get; }
        int Type { get; }
    }

    public partial interface SmartArt
    {
        SmartArtColor Color { get; }
        SmartArtQuickStyle QuickStyle { get; }
    }

    public partial interface SmartArtNodes : IEnumerable
    {
    }

    public partial interface SmartArtNode
    {
        ShapeRange Shapes { get; }
        /// <summary>
        /// Type is int here, not MsoSmartArtNodeType.
        /// </summary>
        int Type { get; }
    }

    public partial interface TextFrame2
    {
        TextColumn2 Column { get; }
        MsoTriState HasText { get; }
        ThreeDFormat ThreeD { get; }
        /// <summary>
        /// VerticalAnchor, WordArtFormat and Orientation are int here, not Office's Mso enums, so
        /// they print as numbers.
        /// </summary>
        int VerticalAnchor { get; }
        int WordArtFormat { get; }
        int Orientation { get; }
    }

    public partial interface TextRange2
    {
        TextRange2 Find(string FindWhat, int After, MsoTriState MatchCase, MsoTriState WholeWords);
        Font2 Font { get; }
        ParagraphFormat2 ParagraphFormat { get; }
    }

    public partial interface ThemeColorScheme
    {
        ThemeColor Colors(MsoThemeColorSchemeIndex Index);
    }

    public partial interface ThemeColor
    {
        int RGB { get; }
    }

    public partial interface PictureEffects : IEnumerable
    {
    }

    public partial interface PictureEffect
    {
        /// <summary>
        /// Type is int here, not MsoPictureEffectType.
        /// </summary>
        int Type { get; }
        EffectParameters EffectParameters { get; }
    }

    public partial interface EffectParameters : IEnumerable
    {
    }

    public partial interface EffectParameter
    {
        string Name { get; }
        dynamic Value { get; }
    }

    public partial interface GlowFormat
    {
        float Radius { get; }
        ColorFormat Color { get; }
    }

    public partial interface SoftEdgeFormat
    {
        /// <summary>
        /// Type is int here, not MsoSoftEdgeType.
        /// </summary>
        int Type { get; }
        float Radius { get; }
    }

    public partial interface ReflectionFormat
    {
        /// <summary>
        /// Type is int here, not MsoReflectionType.
        /// </summary>
        int Type { get; }
        float Blur { get; }
        float Offset { get; }
        float Size { get; }
        float Transparency { get; }
    }

    public partial interface FillFormat
    {
        ColorFormat ForeColor { get; }
        ColorFormat BackColor { get; }
        MsoFillType Type { get; }
        float Transparency { get; }
        /// <summary>
        /// These six are int here, where Office types them as Mso enums, so they print as numbers,
        /// not names.
        /// </summary>
        int GradientColorType { get; }
        int GradientStyle { get; }
        int PresetGradientType { get; }
        int PresetTexture { get; }
        int TextureType { get; }
        int TextureAlignment { get; }
        MsoPatternType Pattern { get; }
        PictureEffects PictureEffects { get; }
    }

    public partial interface ColorFormat
    {
        int RGB { get; }
        MsoThemeColorIndex ObjectThemeColor { get; }
    }

    public partial interface LineFormat
    {
        ColorFormat ForeColor { get; }
        float Weight { get; }
        /// <summary>
        /// DashStyle and Style are int here, not MsoLineDashStyle and MsoLineStyle, so they print
        /// as numbers.
        /// </summary>
        int DashStyle { get; }
        int Style { get; }
    }

    public partial interface ThreeDFormat
    {
        MsoBevelType BevelBottomType { get; }
        MsoBevelType BevelTopType { get; }
        float BevelBottomDepth { get; }
        float BevelBottomInset { get; }
        float BevelTopDepth { get; }
        float BevelTopInset { get; }
        ColorFormat ContourColor { get; }
        float ContourWidth { get; }
        float Depth { get; }
        ColorFormat ExtrusionColor { get; }
        /// <summary>
        /// The three preset properties are int here, not Office's Mso preset enums, so they print
        /// as numbers.
        /// </summary>
        int PresetCamera { get; }
        int PresetMaterial { get; }
        int PresetThreeDFormat { get; }
        float RotationX { get; }
        float RotationZ { get; }
    }

    public partial interface TextColumn2
    {
        int Number { get; }
        float Spacing { get; }
    }

    public partial interface Font2
    {
        FillFormat Fill { get; }
        ShadowFormat Shadow { get; }
        string Name { get; }
        float Spacing { get; }
    }

    public partial interface ParagraphFormat2
    {
        /// <summary>
        /// Alignment is int here, not MsoParagraphAlignment, so it prints as a number.
        /// </summary>
        int Alignment { get; }
        float FirstLineIndent { get; }
        float LeftIndent { get; }
    }

    public partial interface SmartArtColor
    {
        string Name { get; }
    }

    public partial interface SmartArtQuickStyle
    {
        string Name { get; }
    }

    public partial interface OfficeTheme
    {
        ThemeColorScheme ThemeColorScheme { get; }
    }
}
