// Stand-in for the COM library Microsoft.Office.Interop.PowerPoint (PowerPoint object model): only the
// types and members that 009_FenlaFen calls, so that the part builds. No PowerPoint stands behind
// them on this machine; enum values are numbered plainly, not taken from the COM library.
using System.Collections;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public partial interface Shapes : IEnumerable
    {
        int Count { get; }
        Shape this[object Index] { get; }
        Placeholders Placeholders { get; }
        MsoTriState HasTitle { get; }
        Shape Title { get; }
    }

    public partial interface Placeholders
    {
        int Count { get; }
        Shape this[int Index] { get; }
    }

    public partial interface GroupShapes : IEnumerable
    {
        int Count { get; }
        Shape this[object Index] { get; }
    }

    public partial interface Shape
    {
        ActionSettings ActionSettings { get; }
        AnimationSettings AnimationSettings { get; }
        MsoAutoShapeType AutoShapeType { get; }
        int BlackWhiteMode { get; }
        FillFormat Fill { get; }
        GlowFormat Glow { get; }
        GroupShapes GroupItems { get; }
        MsoTriState HasSmartArt { get; }
        MsoTriState HasTable { get; }
        MsoTriState HasTextFrame { get; }
        MsoTriState HasChart { get; }
        float Height { get; }
        float Left { get; }
        LineFormat Line { get; }
        MsoTriState LockAspectRatio { get; }
        string Name { get; }
        ShapeNodes Nodes { get; }
        OLEFormat OLEFormat { get; }
        LinkFormat LinkFormat { get; }
        MediaFormat MediaFormat { get; }
        PpMediaType MediaType { get; }
        PictureFormat PictureFormat { get; }
        PlaceholderFormat PlaceholderFormat { get; }
        ReflectionFormat Reflection { get; }
        float Rotation { get; }
        ShadowFormat Shadow { get; }
        MsoShapeStyleIndex ShapeStyle { get; }
        SoftEdgeFormat SoftEdge { get; }
        Table Table { get; }
        Chart Chart { get; }
        SmartArt SmartArt { get; }
        TextEffectFormat TextEffect { get; }
        TextFrame TextFrame { get; }
        TextFrame2 TextFrame2 { get; }
        ThreeDFormat ThreeD { get; }
        float Top { get; }
        MsoShapeType Type { get; }
        MsoTriState Visible { get; }
        float Width { get; }
        int ZOrderPosition { get; }
    }

    public partial interface ShapeRange
    {
        FillFormat Fill { get; }
    }

    public partial interface ShapeNodes : IEnumerable
    {
        int Count { get; }
    }

    public partial interface ShapeNode
    {
        int SegmentType { get; }
    }

    public partial interface TextFrame
    {
        MsoTriState HasText { get; }
        TextRange TextRange { get; }
        int AutoSize { get; }
        int Orientation { get; }
        int VerticalAnchor { get; }
    }

    public partial interface TextRange : IEnumerable
    {
        string Text { get; }
        Font Font { get; }
        ParagraphFormat ParagraphFormat { get; }
        int IndentLevel { get; }
        ActionSettings ActionSettings { get; }
        /// <summary>
        /// Start and Length must be passed here, while the interop library defaults both to -1, as
        /// it does for Characters.
        /// </summary>
        TextRange Paragraphs(int Start, int Length);
        TextRange Characters(int Start, int Length);
        TextRange Find(string FindWhat, int After = 0, MsoTriState MatchCase = MsoTriState.msoFalse, MsoTriState WholeWords = MsoTriState.msoFalse);
    }

    public partial interface Font
    {
        MsoTriState Bold { get; }
        MsoTriState Underline { get; }
        MsoTriState Shadow { get; }
        MsoTriState Superscript { get; }
        ColorFormat Color { get; }
        string Name { get; }
        string NameAscii { get; }
        string NameFarEast { get; }
        float Size { get; }
    }

    public partial interface ParagraphFormat
    {
        int Alignment { get; }
        BulletFormat Bullet { get; }
        float SpaceAfter { get; }
        float SpaceBefore { get; }
        float SpaceWithin { get; }
    }

    public partial interface BulletFormat
    {
        int Character { get; }
        Font Font { get; }
        float RelativeSize { get; }
        int Style { get; }
        PpBulletType Type { get; }
        int Number { get; }
        MsoTriState Visible { get; }
    }

    public partial interface TextEffectFormat
    {
        int PresetTextEffect { get; }
        int PresetShape { get; }
        string Text { get; }
        int Alignment { get; }
    }

    public partial interface ActionSettings
    {
        ActionSetting this[PpMouseActivation Index] { get; }
    }

    public partial interface ActionSetting
    {
        PpActionType Action { get; }
        Hyperlink Hyperlink { get; }
        SoundEffect SoundEffect { get; }
    }

    public partial interface PlaceholderFormat
    {
        PpPlaceholderType Type { get; }
        MsoShapeType ContainedType { get; }
    }

    public partial interface OLEFormat
    {
        string ProgID { get; }
        dynamic Object { get; }
        ObjectVerbs ObjectVerbs { get; }
    }

    public partial interface LinkFormat
    {
        string SourceFullName { get; }
    }

    public partial interface MediaFormat
    {
        MsoTriState Muted { get; }
        float Volume { get; }
        int Length { get; }
        int EndPoint { get; }
    }

    public partial interface ObjectVerbs
    {
        int Count { get; }
    }
}
