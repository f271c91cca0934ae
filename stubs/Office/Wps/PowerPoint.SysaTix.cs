// Stand-in for the COM library of the WPS presentation program (the bare `PowerPoint` namespace of
// its interop assembly), as 004_SysaTix calls it. Only the members the code uses are declared; no
// office program stands behind these interfaces on this machine. Enum values are numbered plainly.
using System.Collections;

namespace PowerPoint
{
    public partial interface _Application
    {
        Presentations Presentations { get; }
        void Quit();
    }

    public partial interface Application : _Application
    {
    }

    public partial interface Presentations
    {
        Presentation Open(string FileName, MsoTriState ReadOnly, MsoTriState Untitled, MsoTriState WithWindow);
    }

    public partial interface _Presentation
    {
        Slides Slides { get; }
        void Close();
    }

    public partial interface Presentation : _Presentation
    {
    }

    public partial interface Slides
    {
        int Count { get; }
        Slide this[int Index] { get; }
    }

    public partial interface Slide
    {
        Shapes Shapes { get; }
    }

    public partial interface Shapes : IEnumerable
    {
        int Count { get; }
        Shape this[int Index] { get; }
    }

    public partial interface Shape
    {
        MsoShapeType Type { get; }
        MsoTriState HasTextFrame { get; }
        MsoTriState HasTable { get; }
        TextFrame TextFrame { get; }
        Table Table { get; }
        PlaceholderFormat PlaceholderFormat { get; }
        float Height { get; }
        float Left { get; }
        float Top { get; }
        MsoTriState LockAspectRatio { get; }
    }

    public partial interface PlaceholderFormat
    {
        MsoShapeType ContainedType { get; }
    }

    public partial interface TextFrame
    {
        MsoTriState HasText { get; }
        TextRange TextRange { get; }
    }

    public partial interface TextRange
    {
        string Text { get; }
        Font Font { get; }
        int IndentLevel { get; }
        ParagraphFormat ParagraphFormat { get; }
        TextRange Find(string FindWhat, int After, MsoTriState MatchCase, MsoTriState WholeWords);
        TextRange Paragraphs(int Start, int Length);
    }

    public partial interface Font
    {
        string Name { get; }
        string NameFarEast { get; }
        float Size { get; }
        MsoTriState Bold { get; }
        ColorFormat Color { get; }
    }

    public partial interface ColorFormat
    {
        int RGB { get; }
    }

    public partial interface ParagraphFormat
    {
        BulletFormat Bullet { get; }
        PpParagraphAlignment Alignment { get; }
    }

    public partial interface BulletFormat
    {
        PpBulletType Type { get; }
        PpNumberedBulletStyle Style { get; }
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
    }

    public partial interface Columns
    {
        int Count { get; }
    }

    public partial interface Cell
    {
        Shape Shape { get; }
    }

    public enum MsoTriState
    {
        msoTrue,
        msoFalse
    }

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

    // Read only as numbers (Convert.ToInt32), so no member is named here.
    public enum PpParagraphAlignment
    {
    }

    public enum PpBulletType
    {
    }

    public enum PpNumberedBulletStyle
    {
    }
}
