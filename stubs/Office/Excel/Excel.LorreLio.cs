// Stand-in for the COM library Microsoft.Office.Interop.Excel (Excel / WPS ET automation): only the
// members 003_LorreLio calls; 008_GalleRio adds its members in Excel.GalleRio.cs. Members the type
// library types as VARIANT are `dynamic` here, as the code uses them. No office program stands behind
// these interfaces on this machine.
using System.Collections;

namespace Microsoft.Office.Interop.Excel
{
    public partial interface _Application
    {
        Workbooks Workbooks { get; }

        void Quit();
    }

    public partial interface Application : _Application
    {
    }

    public partial interface Workbooks
    {
        Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
            object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable,
            object Notify, object Converter, object AddToMru, object Local, object CorruptLoad);
    }

    public partial interface _Workbook
    {
        Sheets Worksheets { get; }

        void Close(object SaveChanges, object Filename, object RouteWorkbook);
    }

    public partial interface Workbook : _Workbook
    {
    }

    public partial interface Sheets : IEnumerable
    {
        int Count { get; }

        dynamic this[object Index] { get; }
    }

    public partial interface _Worksheet
    {
        string Name { get; set; }

        /// <summary>The COM indexed property Range[Cell1, Cell2] (see RangeIndexer).</summary>
        RangeIndexer Range { get; }

        dynamic ChartObjects(object Index = null);
    }

    public partial interface Worksheet : _Worksheet
    {
    }

    /// <summary>
    /// C# cannot declare an indexed property on an interface: this stands for the COM property
    /// Worksheet.Range[Cell1, Cell2] so that callers can write it as they do against the real library.
    /// </summary>
    public partial interface RangeIndexer
    {
        Range this[object Cell1, object Cell2 = null] { get; }
    }

    public partial interface Range
    {
        dynamic Value2 { get; set; }
        dynamic Text { get; }
        dynamic HasFormula { get; }
        dynamic FormulaLocal { get; }
        Font Font { get; }
        Interior Interior { get; }
        dynamic MergeCells { get; }
        dynamic HorizontalAlignment { get; }
        dynamic VerticalAlignment { get; }
        dynamic RowHeight { get; }
        dynamic ColumnWidth { get; }
        dynamic NumberFormat { get; }
        Borders Borders { get; }
    }

    public partial interface Font
    {
        dynamic Name { get; }
        dynamic Size { get; }
        dynamic Color { get; }
    }

    public partial interface Interior
    {
        dynamic Color { get; }
    }

    public partial interface Borders
    {
        Border this[XlBordersIndex Index] { get; }
    }

    public partial interface Border
    {
        dynamic LineStyle { get; }
        dynamic Weight { get; }
    }

    public partial interface ChartObjects
    {
        int Count { get; }
    }

    public partial interface ChartObject
    {
        Chart Chart { get; }
    }

    public partial interface _Chart
    {
        dynamic SeriesCollection(object Index = null);
    }

    public partial interface Chart : _Chart
    {
    }

    public partial interface Series
    {
        string Name { get; set; }
        dynamic Values { get; }
        dynamic XValues { get; }
    }

    public enum XlBordersIndex
    {
        xlInsideHorizontal = 1,
        xlInsideVertical = 2,
        xlDiagonalDown = 3,
        xlDiagonalUp = 4,
        xlEdgeBottom = 5,
        xlEdgeLeft = 6,
        xlEdgeRight = 7,
        xlEdgeTop = 8
    }
}
