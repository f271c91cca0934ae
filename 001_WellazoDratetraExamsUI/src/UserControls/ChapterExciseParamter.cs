/*
 * Holds a ChoiceQuestionMode together with a Knowledge so both travel as one value.
 */
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.Dratetra;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    public class ChapterExciseParamter
    {
        public ChoiceQuestionMode Mode { get; set; }
        public Knowledge Knowledge { get; set; }
    }
}
