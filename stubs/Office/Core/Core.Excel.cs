// Stand-in for the COM library Microsoft.Office.Core (Office shared types): only the members
// 008_GalleRio calls. MsoPatternType and MsoBevelType are printed by name, so they list all their
// members; their numbers here are plain and are not the library's. No office program stands behind
// these interfaces on this machine.
namespace Microsoft.Office.Core
{
    public partial interface SmartArt
    {
        SmartArtLayout Layout { get; }
        SmartArtNodes Nodes { get; }
    }

    public partial interface SmartArtLayout
    {
        string Name { get; }
    }

    public partial interface SmartArtNodes
    {
        int Count { get; }
        SmartArtNode this[object Index] { get; }
    }

    public partial interface SmartArtNode
    {
        SmartArtNodes Nodes { get; }
        TextFrame2 TextFrame2 { get; }
    }

    public partial interface TextFrame2
    {
        TextRange2 TextRange { get; }
    }

    public partial interface TextRange2
    {
        string Text { get; set; }
    }

    /// <summary>
    /// Office numbers msoTrue as -1 and msoFalse as 0. Here msoTrue is 0, so default(MsoTriState)
    /// and a cast zero read as msoTrue, not msoFalse.
    /// </summary>
    public enum MsoTriState
    {
        msoTrue,
        msoFalse,
        msoCTrue,
        msoTriStateToggle,
        msoTriStateMixed
    }

    public enum MsoPatternType
    {
        msoPatternMixed,
        msoPattern5Percent,
        msoPattern10Percent,
        msoPattern20Percent,
        msoPattern25Percent,
        msoPattern30Percent,
        msoPattern40Percent,
        msoPattern50Percent,
        msoPattern60Percent,
        msoPattern70Percent,
        msoPattern75Percent,
        msoPattern80Percent,
        msoPattern90Percent,
        msoPatternDarkHorizontal,
        msoPatternDarkVertical,
        msoPatternDarkDownwardDiagonal,
        msoPatternDarkUpwardDiagonal,
        msoPatternSmallCheckerBoard,
        msoPatternTrellis,
        msoPatternLightHorizontal,
        msoPatternLightVertical,
        msoPatternLightDownwardDiagonal,
        msoPatternLightUpwardDiagonal,
        msoPatternSmallGrid,
        msoPatternDottedDiamond,
        msoPatternWideDownwardDiagonal,
        msoPatternWideUpwardDiagonal,
        msoPatternDashedUpwardDiagonal,
        msoPatternDashedDownwardDiagonal,
        msoPatternNarrowVertical,
        msoPatternNarrowHorizontal,
        msoPatternDashedVertical,
        msoPatternDashedHorizontal,
        msoPatternLargeConfetti,
        msoPatternLargeGrid,
        msoPatternHorizontalBrick,
        msoPatternLargeCheckerBoard,
        msoPatternSmallConfetti,
        msoPatternZigZag,
        msoPatternSolidDiamond,
        msoPatternDiagonalBrick,
        msoPatternOutlinedDiamond,
        msoPatternPlaid,
        msoPatternSphere,
        msoPatternWeave,
        msoPatternDottedGrid,
        msoPatternDivot,
        msoPatternShingle,
        msoPatternWave,
        msoPatternHorizontal,
        msoPatternVertical,
        msoPatternCross,
        msoPatternDownwardDiagonal,
        msoPatternUpwardDiagonal,
        msoPatternDiagonalCross
    }

    public enum MsoBevelType
    {
        msoBevelTypeMixed,
        msoBevelNone,
        msoBevelRelaxedInset,
        msoBevelCircle,
        msoBevelSlope,
        msoBevelCross,
        msoBevelAngle,
        msoBevelSoftRound,
        msoBevelConvex,
        msoBevelCoolSlant,
        msoBevelDivot,
        msoBevelRiblet,
        msoBevelHardEdge,
        msoBevelArtDeco
    }
}
