// Stand-in for the COM library Microsoft.Office.Interop.PowerPoint (PowerPoint object model): only the
// types and members that 009_FenlaFen calls, so that the part builds. No PowerPoint stands behind
// them on this machine; enum values are numbered plainly, not taken from the COM library.
using System.Collections;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public partial interface _Application
    {
        Presentations Presentations { get; }
        void Quit();
    }

    // Application is the creatable class of _Application: "new Application()" asks COM for it, which fails
    // where no PowerPoint is registered (the GUIDs below are made up for this stand-in).
    [ComImport, Guid("0f3e9a10-7c2b-4f6e-9d1a-5b0c00000901"), CoClass(typeof(ApplicationClass))]
    public partial interface Application : _Application
    {
    }

    /// <summary>
    /// This class implements no interface and declares no member, unlike the interop library's
    /// ApplicationClass, which implements Application.
    /// </summary>
    [ComImport, Guid("0f3e9a10-7c2b-4f6e-9d1a-5b0c00000902")]
    public class ApplicationClass
    {
    }

    public partial interface Presentations
    {
        /// <summary>
        /// All four arguments must be passed here, while the interop library lets the last three
        /// default to msoFalse, msoFalse and msoTrue.
        /// </summary>
        _Presentation Open(string FileName, MsoTriState ReadOnly, MsoTriState Untitled, MsoTriState WithWindow);
        _Presentation Open2007(string FileName, MsoTriState ReadOnly, MsoTriState Untitled, MsoTriState WithWindow, MsoTriState OpenAndRepair);
    }

    public partial interface _Presentation
    {
        Slides Slides { get; }
        Designs Designs { get; }
        PageSetup PageSetup { get; }
        SectionProperties SectionProperties { get; }
        Master SlideMaster { get; }
        SlideShowSettings SlideShowSettings { get; }
        string TemplateName { get; }
        void Close();
    }

    public partial interface Slides : IEnumerable
    {
        int Count { get; }
        Slide this[object Index] { get; }
    }

    public partial interface Slide
    {
        Shapes Shapes { get; }
        ShapeRange Background { get; }
        int BackgroundStyle { get; }
        Comments Comments { get; }
        CustomLayout CustomLayout { get; }
        Design Design { get; }
        MsoTriState DisplayMasterShapes { get; }
        MsoTriState FollowMasterBackground { get; }
        HeadersFooters HeadersFooters { get; }
        Hyperlinks Hyperlinks { get; }
        PpSlideLayout Layout { get; }
        Master Master { get; }
        int SlideID { get; }
        int SlideIndex { get; }
        SlideShowTransition SlideShowTransition { get; }
        ThemeColorScheme ThemeColorScheme { get; }
        TimeLine TimeLine { get; }
        int sectionIndex { get; }
        SlideRange NotesPage { get; }
    }

    public partial interface Master
    {
        HeadersFooters HeadersFooters { get; }
        Shapes Shapes { get; }
        ShapeRange Background { get; }
        CustomLayouts CustomLayouts { get; }
        float Height { get; }
        float Width { get; }
        TimeLine TimeLine { get; }
        OfficeTheme Theme { get; }
    }

    public partial interface Designs : IEnumerable
    {
        int Count { get; }
        Design this[object Index] { get; }
    }

    public partial interface Design
    {
        string Name { get; }
        Master SlideMaster { get; }
    }

    public partial interface CustomLayouts : IEnumerable
    {
        int Count { get; }
        CustomLayout this[object Index] { get; }
    }

    public partial interface CustomLayout
    {
        ShapeRange Background { get; }
        MsoTriState DisplayMasterShapes { get; }
        float Height { get; }
        float Width { get; }
        string Name { get; }
        Shapes Shapes { get; }
        TimeLine TimeLine { get; }
        MsoTriState FollowMasterBackground { get; }
    }

    public partial interface PageSetup
    {
        int FirstSlideNumber { get; }
        MsoOrientation NotesOrientation { get; }
        MsoOrientation SlideOrientation { get; }
        float SlideHeight { get; }
        float SlideWidth { get; }
        PpSlideSizeType SlideSize { get; }
    }

    public partial interface SectionProperties
    {
        int Count { get; }
        string Name(int sectionIndex);
        int FirstSlide(int sectionIndex);
        int SlidesCount(int sectionIndex);
    }

    public partial interface SlideShowSettings
    {
        PpSlideShowAdvanceMode AdvanceMode { get; }
        NamedSlideShows NamedSlideShows { get; }
        ColorFormat PointerColor { get; }
        int RangeType { get; }
        MsoTriState LoopUntilStopped { get; }
        MsoTriState ShowWithAnimation { get; }
        MsoTriState ShowWithNarration { get; }
        string SlideShowName { get; }
        int ShowType { get; }
    }

    public partial interface NamedSlideShows : IEnumerable
    {
        int Count { get; }
    }

    public partial interface NamedSlideShow
    {
        string Name { get; }
        dynamic SlideIDs { get; }
    }

    public partial interface HeadersFooters
    {
        HeaderFooter DateAndTime { get; }
        HeaderFooter Footer { get; }
        HeaderFooter SlideNumber { get; }
        MsoTriState DisplayOnTitleSlide { get; }
    }

    public partial interface HeaderFooter
    {
        string Text { get; }
        MsoTriState Visible { get; }
        MsoTriState UseFormat { get; }
        int Format { get; }
    }

    public partial interface Hyperlinks : IEnumerable
    {
        int Count { get; }
    }

    public partial interface Hyperlink
    {
        string Address { get; }
        string SubAddress { get; }
        string TextToDisplay { get; }
        dynamic Parent { get; }
    }

    public partial interface Comments : IEnumerable
    {
    }

    public partial interface Comment
    {
        string Text { get; }
    }

    public partial interface SlideShowTransition
    {
        PpEntryEffect EntryEffect { get; }
        MsoTriState AdvanceOnTime { get; }
        float AdvanceTime { get; }
        float Duration { get; }
        SoundEffect SoundEffect { get; }
        MsoTriState Hidden { get; }
    }

    public partial interface SoundEffect
    {
        string Name { get; }
        PpSoundEffectType Type { get; }
    }

    public partial interface SlideRange
    {
        Shapes Shapes { get; }
    }
}
