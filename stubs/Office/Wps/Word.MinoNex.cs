// Stand-in for the COM library of the WPS writer (the bare `Word` namespace of its interop
// assembly), as 005_MinoNex calls it. Only the members the code uses are declared; no office
// program stands behind these interfaces on this machine. Enum values are numbered plainly.
using System.Collections;

namespace Word
{
    public partial interface _Application
    {
        Documents Documents { get; }
        void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument);
    }

    public partial interface Application : _Application
    {
    }

    public partial interface Documents
    {
        Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles,
                      ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument,
                      ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible,
                      ref object OpenAndRepair, ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform);
    }

    public partial interface _Document
    {
        Paragraphs Paragraphs { get; }
        Shapes Shapes { get; }
        InlineShapes InlineShapes { get; }
        Sections Sections { get; }
        Tables Tables { get; }
        Shape Background { get; }
        void Activate();
        void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument);
    }

    public partial interface Document : _Document
    {
    }

    public partial interface Paragraphs
    {
        int Count { get; }
        Paragraph this[int Index] { get; }
        WdParagraphAlignment Alignment { get; }
    }

    public partial interface Paragraph
    {
        Range Range { get; }
        WdParagraphAlignment Alignment { get; }
        float CharacterUnitFirstLineIndent { get; }
        float CharacterUnitLeftIndent { get; }
        float CharacterUnitRightIndent { get; }
        float LineUnitBefore { get; }
        float LineUnitAfter { get; }
        WdLineSpacing LineSpacingRule { get; }
        DropCap DropCap { get; }
    }

    public partial interface DropCap
    {
        WdDropPosition Position { get; }
        string FontName { get; }
        int LinesToDrop { get; }
        float DistanceFromText { get; }
    }

    public partial interface Range
    {
        string Text { get; }
        int End { get; }
        Font Font { get; }
        Find Find { get; }
        PageSetup PageSetup { get; }
        Paragraphs Paragraphs { get; }
        ParagraphFormat ParagraphFormat { get; }
    }

    public partial interface ParagraphFormat
    {
        WdParagraphAlignment Alignment { get; }
    }

    public partial interface Font
    {
        string Name { get; }
        string NameFarEast { get; }
        float Size { get; }
        int Bold { get; }
        WdColor Color { get; }
    }

    public partial interface Find
    {
        bool Execute(ref object FindText, ref object MatchCase, ref object MatchWholeWord, ref object MatchWildcards,
                     ref object MatchSoundsLike, ref object MatchAllWordForms, ref object Forward, ref object Wrap,
                     ref object Format, ref object ReplaceWith, ref object Replace, ref object MatchKashida,
                     ref object MatchDiacritics, ref object MatchAlefHamza, ref object MatchControl);
    }

    public partial interface PageSetup
    {
        TextColumns TextColumns { get; }
        float PageWidth { get; }
        float PageHeight { get; }
        float TopMargin { get; }
        float BottomMargin { get; }
        float LeftMargin { get; }
        float RightMargin { get; }
    }

    public partial interface TextColumns
    {
        int Count { get; }
        float Width { get; }
        int LineBetween { get; }
    }

    public partial interface Shapes : IEnumerable
    {
    }

    public partial interface Shape
    {
        string Name { get; }
        Office.MsoShapeType Type { get; }
        WrapFormat WrapFormat { get; }
        Office.ReflectionFormat Reflection { get; }
        FillFormat Fill { get; }
    }

    public partial interface WrapFormat
    {
        WdWrapType Type { get; }
    }

    public partial interface FillFormat
    {
        ColorFormat ForeColor { get; }
    }

    public partial interface ColorFormat
    {
        int RGB { get; }
    }

    public partial interface InlineShapes : IEnumerable
    {
    }

    public partial interface InlineShape
    {
        WdInlineShapeType Type { get; }
    }

    public partial interface Sections
    {
        int Count { get; }
        Section this[int Index] { get; }
    }

    public partial interface Section
    {
        HeadersFooters Headers { get; }
        PageSetup PageSetup { get; }
        Borders Borders { get; }
    }

    public partial interface HeadersFooters
    {
        HeaderFooter this[WdHeaderFooterIndex Index] { get; }
    }

    public partial interface HeaderFooter
    {
        Range Range { get; }
    }

    public partial interface Borders
    {
        WdLineStyle OutsideLineStyle { get; }
        WdLineWidth OutsideLineWidth { get; }
        WdColor OutsideColor { get; }
    }

    public partial interface Tables
    {
        int Count { get; }
        Table this[int Index] { get; }
    }

    public partial interface Table
    {
        Rows Rows { get; }
        Columns Columns { get; }
        Cell Cell(int Row, int Column);
    }

    public partial interface Rows
    {
        int Count { get; }
        Row this[int Index] { get; }
    }

    public partial interface Row
    {
        float Height { get; }
        Cells Cells { get; }
    }

    public partial interface Columns
    {
        int Count { get; }
        Column this[int Index] { get; }
    }

    public partial interface Column
    {
        Cells Cells { get; }
    }

    public partial interface Cells : IEnumerable
    {
    }

    public partial interface Cell
    {
        Range Range { get; }
        float Width { get; }
    }

    public enum WdSaveOptions
    {
        wdDoNotSaveChanges
    }

    /// <summary>
    /// In the library these are numbered from 1 (wdHeaderFooterPrimary is 1). Here they start at 0,
    /// so a stored or cast number names a different header.
    /// </summary>
    public enum WdHeaderFooterIndex
    {
        wdHeaderFooterPrimary,
        wdHeaderFooterFirstPage,
        wdHeaderFooterEvenPages
    }

    /// <summary>
    /// In the library wdInlineShapePicture is 3. Here it is 0.
    /// </summary>
    public enum WdInlineShapeType
    {
        wdInlineShapePicture
    }

    /// <summary>
    /// Here the values run from 0 to 8. In the library wdAlignParagraphJustifyHi is 7, JustifyLow 8
    /// and ThaiJustify 9, so those three names map to different numbers here.
    /// </summary>
    public enum WdParagraphAlignment
    {
        wdAlignParagraphLeft,
        wdAlignParagraphCenter,
        wdAlignParagraphRight,
        wdAlignParagraphJustify,
        wdAlignParagraphDistribute,
        wdAlignParagraphJustifyMed,
        wdAlignParagraphJustifyHi,
        wdAlignParagraphJustifyLow,
        wdAlignParagraphThaiJustify
    }

    public enum WdLineSpacing
    {
        wdLineSpaceSingle,
        wdLineSpace1pt5,
        wdLineSpaceDouble,
        wdLineSpaceAtLeast,
        wdLineSpaceExactly,
        wdLineSpaceMultiple
    }

    public enum WdDropPosition
    {
        wdDropNone,
        wdDropNormal,
        wdDropMargin
    }

    public enum WdWrapType
    {
        wdWrapSquare,
        wdWrapTight,
        wdWrapThrough,
        wdWrapNone,
        wdWrapTopBottom,
        wdWrapBehind,
        wdWrapFront,
        wdWrapInline
    }

    public enum WdLineStyle
    {
        wdLineStyleNone,
        wdLineStyleSingle,
        wdLineStyleDot,
        wdLineStyleDashSmallGap,
        wdLineStyleDashLargeGap,
        wdLineStyleDashDot,
        wdLineStyleDashDotDot,
        wdLineStyleDouble,
        wdLineStyleTriple,
        wdLineStyleThinThickSmallGap,
        wdLineStyleThickThinSmallGap,
        wdLineStyleThinThickThinSmallGap,
        wdLineStyleThinThickMedGap,
        wdLineStyleThickThinMedGap,
        wdLineStyleThinThickThinMedGap,
        wdLineStyleThinThickLargeGap,
        wdLineStyleThickThinLargeGap,
        wdLineStyleThinThickThinLargeGap,
        wdLineStyleSingleWavy,
        wdLineStyleDoubleWavy,
        wdLineStyleDashDotStroked,
        wdLineStyleEmboss3D,
        wdLineStyleEngrave3D,
        wdLineStyleOutset,
        wdLineStyleInset
    }

    public enum WdLineWidth
    {
        wdLineWidth025pt,
        wdLineWidth050pt,
        wdLineWidth075pt,
        wdLineWidth100pt,
        wdLineWidth150pt,
        wdLineWidth225pt,
        wdLineWidth300pt,
        wdLineWidth450pt,
        wdLineWidth600pt
    }

    /// <summary>
    /// Here the values are a plain sequence. The library gives each colour its RGB-derived value
    /// (wdColorBlack is 0, wdColorRed 255, wdColorAutomatic -16777216), so an int taken from
    /// Font.Color differs.
    /// </summary>
    public enum WdColor
    {
        wdColorAutomatic,
        wdColorBlack,
        wdColorBlue,
        wdColorTurquoise,
        wdColorBrightGreen,
        wdColorPink,
        wdColorRed,
        wdColorYellow,
        wdColorWhite,
        wdColorDarkBlue,
        wdColorTeal,
        wdColorGreen,
        wdColorViolet,
        wdColorDarkRed,
        wdColorDarkYellow,
        wdColorBrown,
        wdColorOliveGreen,
        wdColorDarkGreen,
        wdColorDarkTeal,
        wdColorIndigo,
        wdColorOrange,
        wdColorBlueGray,
        wdColorLightOrange,
        wdColorLime,
        wdColorSeaGreen,
        wdColorAqua,
        wdColorLightBlue,
        wdColorGold,
        wdColorSkyBlue,
        wdColorPlum,
        wdColorRose,
        wdColorTan,
        wdColorLightYellow,
        wdColorLightGreen,
        wdColorLightTurquoise,
        wdColorPaleBlue,
        wdColorLavender,
        wdColorGray05,
        wdColorGray10,
        wdColorGray125,
        wdColorGray15,
        wdColorGray20,
        wdColorGray25,
        wdColorGray30,
        wdColorGray35,
        wdColorGray375,
        wdColorGray40,
        wdColorGray45,
        wdColorGray50,
        wdColorGray55,
        wdColorGray60,
        wdColorGray625,
        wdColorGray65,
        wdColorGray70,
        wdColorGray75,
        wdColorGray80,
        wdColorGray85,
        wdColorGray875,
        wdColorGray90,
        wdColorGray95
    }
}
