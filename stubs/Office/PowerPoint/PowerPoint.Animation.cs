// Stand-in for the COM library Microsoft.Office.Interop.PowerPoint (PowerPoint object model): only the
// types and members that 009_FenlaFen calls, so that the part builds. No PowerPoint stands behind
// them on this machine; enum values are numbered plainly, not taken from the COM library.
using System.Collections;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public partial interface AnimationSettings
    {
        PpEntryEffect EntryEffect { get; }
        MsoTriState Animate { get; }
        int AdvanceMode { get; }
        PpTextLevelEffect TextLevelEffect { get; }
        PlaySettings PlaySettings { get; }
    }

    public partial interface PlaySettings
    {
        MsoTriState PlayOnEntry { get; }
        MsoTriState HideWhileNotPlaying { get; }
        MsoTriState LoopUntilStopped { get; }
        MsoTriState RewindMovie { get; }
        int StopAfterSlides { get; }
    }

    public partial interface TimeLine
    {
        Sequence MainSequence { get; }
        Sequences InteractiveSequences { get; }
    }

    public partial interface Sequences
    {
        int Count { get; }
        Sequence this[int Index] { get; }
    }

    public partial interface Sequence
    {
        int Count { get; }
        Effect this[int Index] { get; }
        Effect FindFirstAnimationFor(Shape Shape);
    }

    public partial interface Effect
    {
        AnimationBehaviors Behaviors { get; }
        string DisplayName { get; }
        EffectInformation EffectInformation { get; }
        EffectParameters EffectParameters { get; }
        MsoAnimEffect EffectType { get; }
        MsoTriState Exit { get; }
        Shape Shape { get; }
        Timing Timing { get; }
        int Index { get; }
    }

    public partial interface EffectInformation
    {
        MsoAnimAfterEffect AfterEffect { get; }
        MsoTriState AnimateTextInReverse { get; }
        int BuildByLevelEffect { get; }
        SoundEffect SoundEffect { get; }
        int TextUnitEffect { get; }
        ColorFormat Dim { get; }
    }

    public partial interface EffectParameters
    {
        float Amount { get; }
        int Direction { get; }
    }

    public partial interface Timing
    {
        float Duration { get; }
        float TriggerDelayTime { get; }
        MsoAnimTriggerType TriggerType { get; }
        Shape TriggerShape { get; }
        int RepeatCount { get; }
        float RepeatDuration { get; }
        float Speed { get; }
    }

    public partial interface AnimationBehaviors : IEnumerable
    {
        int Count { get; }
        AnimationBehavior this[int Index] { get; }
    }

    public partial interface AnimationBehavior
    {
        MsoAnimType Type { get; }
        PropertyEffect PropertyEffect { get; }
        RotationEffect RotationEffect { get; }
        ScaleEffect ScaleEffect { get; }
        MotionEffect MotionEffect { get; }
    }

    public partial interface PropertyEffect
    {
        AnimationPoints Points { get; }
    }

    public partial interface AnimationPoints : IEnumerable
    {
    }

    public partial interface AnimationPoint
    {
        float Time { get; }
        dynamic Value { get; }
    }

    public partial interface RotationEffect
    {
        float By { get; }
        float From { get; }
        float To { get; }
    }

    public partial interface ScaleEffect
    {
        float ByX { get; }
        float ByY { get; }
        float FromX { get; }
        float FromY { get; }
        float ToX { get; }
        float ToY { get; }
    }

    public partial interface MotionEffect
    {
        string Path { get; }
    }
}
