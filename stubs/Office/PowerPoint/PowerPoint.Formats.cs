// Stand-in for the COM library Microsoft.Office.Interop.PowerPoint (PowerPoint object model): only the
// types and members that 009_FenlaFen calls, so that the part builds. No PowerPoint stands behind
// them on this machine; enum values are numbered plainly, not taken from the COM library.
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public partial interface PictureFormat
    {
        float Brightness { get; }
        float Contrast { get; }
        int ColorType { get; }
        int TransparencyColor { get; }
    }

    public partial interface Table
    {
        Rows Rows { get; }
        Columns Columns { get; }
        Cell Cell(int Row, int Column);
        TableBackground Background { get; }
        MsoTriState FirstRow { get; }
        MsoTriState HorizBanding { get; }
        MsoTriState VertBanding { get; }
        TableStyle Style { get; }
    }

    public partial interface Rows
    {
        int Count { get; }
        Row this[int Index] { get; }
    }

    public partial interface Row
    {
        float Height { get; }
    }

    public partial interface Columns
    {
        int Count { get; }
        Column this[int Index] { get; }
    }

    public partial interface Column
    {
        float Width { get; }
    }

    public partial interface Cell
    {
        Shape Shape { get; }
        dynamic Borders { get; }
    }

    public partial interface TableBackground
    {
        FillFormat Fill { get; }
    }

    public partial interface TableStyle
    {
        string Name { get; }
    }

    public partial interface ColorFormat
    {
        int RGB { get; }
        MsoThemeColorIndex ObjectThemeColor { get; }
        PpColorSchemeIndex SchemeColor { get; }
    }
}
