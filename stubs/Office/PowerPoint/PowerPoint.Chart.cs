// Stand-in for the COM library Microsoft.Office.Interop.PowerPoint (PowerPoint object model): only the
// types and members that 009_FenlaFen calls, so that the part builds. No PowerPoint stands behind
// them on this machine; enum values are numbered plainly, not taken from the COM library.
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public partial interface Chart
    {
        dynamic Axes(object Type, XlAxisGroup AxisGroup);
        dynamic BackWall { get; }
        dynamic SideWall { get; }
        dynamic Floor { get; }
        dynamic ChartArea { get; }
        dynamic ChartStyle { get; }
        dynamic ChartTitle { get; }
        int ChartType { get; }
        int GapDepth { get; }
        bool HasDataTable { get; }
        bool HasLegend { get; }
        bool HasPivotFields { get; }
        bool HasTitle { get; }
        int HeightPercent { get; }
        dynamic Legend { get; }
        dynamic Parent { get; }
        dynamic PlotArea { get; }
        dynamic SeriesCollection(object Index = null);
        Shapes Shapes { get; }
    }

    public partial interface Axis
    {
        bool AxisBetweenCategories { get; }
        dynamic AxisTitle { get; }
        bool HasMajorGridlines { get; }
        bool HasMinorGridlines { get; }
        bool HasTitle { get; }
        double Height { get; }
        int MajorTickMark { get; }
        double MajorUnit { get; }
        double MaximumScale { get; }
        double MinimumScale { get; }
        int MinorTickMark { get; }
        dynamic TickLabels { get; }
        int TickMarkSpacing { get; }
        double Width { get; }
    }

    public partial interface Series
    {
        int ChartType { get; }
        dynamic DataLabels(object Index = null);
        bool HasDataLabels { get; }
        int MarkerBackgroundColor { get; }
        int MarkerSize { get; }
        int MarkerStyle { get; }
        string Name { get; }
        dynamic Points(object Index);
        dynamic Values { get; }
        dynamic XValues { get; }
    }

    public partial interface Point
    {
        dynamic Format { get; }
    }
}
