// Stand-in for the COM library Microsoft.Office.Interop.Excel: the members 008_GalleRio calls beyond
// those in Excel.LorreLio.cs. Members the type library types as VARIANT are `dynamic` here, as the code
// uses them; enums the code prints by name list all their members, numbered plainly (not the
// library's numbers). No office program stands behind these interfaces on this machine.
using System.Collections;

namespace Microsoft.Office.Interop.Excel
{
    public partial interface _Workbook
    {
        /// <summary>
        /// In this stub xlSheetVisible is 0 and xlSheetHidden is 1, while Excel gives
        /// xlSheetVisible -1 and xlSheetHidden 0, so a raw number cast to this enum names a
        /// different member here than in Excel.
        /// </summary>
        Sheets Sheets { get; }
        Windows Windows { get; }
        Names Names { get; }
    }

    public partial interface Names : IEnumerable
    {
    }

    public partial interface Windows
    {
        Window this[object Index] { get; }
    }

    public partial interface Window
    {
        bool DisplayGridlines { get; set; }
        bool DisplayHeadings { get; set; }
        bool DisplayWorkbookTabs { get; set; }
        Sheets SelectedSheets { get; }
    }

    public partial interface _Worksheet
    {
        Tab Tab { get; }
        XlSheetVisibility Visible { get; set; }
        void Activate();
        Range get_Range(object Cell1, object Cell2);
        dynamic PivotTables(object Index = null);
        PageSetup PageSetup { get; }
        HPageBreaks HPageBreaks { get; }
        VPageBreaks VPageBreaks { get; }
        Shapes Shapes { get; }
        ListObjects ListObjects { get; }
    }

    public partial interface Tab
    {
        dynamic Color { get; set; }
        dynamic ColorIndex { get; set; }
    }

    public partial interface Range
    {
        FormatConditions FormatConditions { get; }
        Validation Validation { get; }
    }

    public partial interface FormatConditions
    {
        int Count { get; }
        dynamic this[object Index] { get; }
    }

    public partial interface Validation
    {
        string Formula1 { get; }
    }

    public partial interface Border
    {
        dynamic Color { get; }
    }

    public partial interface _Chart
    {
        string Name { get; set; }
        Tab Tab { get; }
        PlotArea PlotArea { get; }
        Walls BackWall { get; }
        ChartArea ChartArea { get; }
        ChartTitle ChartTitle { get; }
        bool HasTitle { get; set; }
        dynamic ChartGroups(object Index = null);
        void ApplyDataLabels(object Type = null);
    }

    public partial interface PlotArea
    {
    }

    public partial interface Walls
    {
    }

    public partial interface ChartArea
    {
    }

    public partial interface ChartTitle
    {
        string Text { get; set; }
    }

    public partial interface ChartObject
    {
        string Name { get; set; }
    }

    public partial interface ChartObjects
    {
        object Item(object Index);
    }

    public partial interface SeriesCollection : IEnumerable
    {
    }

    public partial interface PivotTables : IEnumerable
    {
        int Count { get; }
    }

    public partial interface PivotTable
    {
        string Location { get; set; }
        dynamic SourceData { get; }
        dynamic PivotFields(object Index = null);
    }

    public partial interface PivotField
    {
        XlPivotFieldOrientation Orientation { get; set; }
    }

    public partial interface ListObjects
    {
        int Count { get; }
        ListObject this[object Index] { get; }
    }

    public partial interface ListObject
    {
        string Name { get; set; }
        dynamic TableStyle { get; }
        bool ShowTotals { get; }
    }

    public partial interface Shapes : IEnumerable
    {
    }

    public partial interface Shape
    {
        Microsoft.Office.Core.MsoTriState HasSmartArt { get; }
        Microsoft.Office.Core.SmartArt SmartArt { get; }
    }

    public partial interface PageSetup
    {
        XlPaperSize PaperSize { get; set; }
        XlPageOrientation Orientation { get; set; }
        dynamic FitToPagesWide { get; set; }
        dynamic FitToPagesTall { get; set; }
        bool CenterHorizontally { get; set; }
        bool CenterVertically { get; set; }
        string PrintArea { get; set; }
        string PrintTitleRows { get; set; }
        string PrintTitleColumns { get; set; }
        string LeftHeader { get; set; }
        string CenterHeader { get; set; }
        string RightHeader { get; set; }
        string LeftFooter { get; set; }
        string CenterFooter { get; set; }
        string RightFooter { get; set; }
        dynamic Zoom { get; set; }
        double HeaderMargin { get; set; }
        double FooterMargin { get; set; }
        double TopMargin { get; set; }
        double BottomMargin { get; set; }
        double LeftMargin { get; set; }
        double RightMargin { get; set; }
    }

    public partial interface HPageBreaks
    {
    }

    public partial interface VPageBreaks
    {
    }

    public enum XlCorruptLoad
    {
        xlNormalLoad,
        xlRepairFile,
        xlExtractData
    }

    public enum XlSheetVisibility
    {
        xlSheetVisible,
        xlSheetHidden,
        xlSheetVeryHidden
    }

    public enum XlPivotFieldOrientation
    {
        xlHidden,
        xlRowField,
        xlColumnField,
        xlPageField,
        xlDataField
    }

    /// <summary>
    /// Here xlPortrait is 0 and xlLandscape is 1, while Excel numbers them 1 and 2, so only the
    /// member names carry over to Excel, not the values.
    /// </summary>
    public enum XlPageOrientation
    {
        xlPortrait,
        xlLandscape
    }

    public enum XlPaperSize
    {
        xlPaper10x14,
        xlPaper11x17,
        xlPaperA3,
        xlPaperA4,
        xlPaperA4Small,
        xlPaperA5,
        xlPaperB4,
        xlPaperB5,
        xlPaperCsheet,
        xlPaperDsheet,
        xlPaperEnvelope10,
        xlPaperEnvelope11,
        xlPaperEnvelope12,
        xlPaperEnvelope14,
        xlPaperEnvelope9,
        xlPaperEnvelopeB4,
        xlPaperEnvelopeB5,
        xlPaperEnvelopeB6,
        xlPaperEnvelopeC3,
        xlPaperEnvelopeC4,
        xlPaperEnvelopeC5,
        xlPaperEnvelopeC6,
        xlPaperEnvelopeC65,
        xlPaperEnvelopeDL,
        xlPaperEnvelopeItaly,
        xlPaperEnvelopeMonarch,
        xlPaperEnvelopePersonal,
        xlPaperEsheet,
        xlPaperExecutive,
        xlPaperFanfoldLegalGerman,
        xlPaperFanfoldStdGerman,
        xlPaperFanfoldUS,
        xlPaperFolio,
        xlPaperLedger,
        xlPaperLegal,
        xlPaperLetter,
        xlPaperLetterSmall,
        xlPaperNote,
        xlPaperQuarto,
        xlPaperStatement,
        xlPaperTabloid,
        xlPaperUser
    }
}
