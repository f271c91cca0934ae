/*
 * Holds the settings for one score point: a name, a type, a description, an integer flag and a
 * MarkRule typed by TFindParams. Each sits behind a plain get/set property, and no property checks
 * its value.
 */
namespace RalvaLin.ParseParam
{
    public class ScorePointDefine<TFindParams>
    {
        /// <summary>
        /// Starts at 1, and any int is accepted because the setter does no range check.
        /// </summary>
        private int intIsSingleMarkRule = 1;

        public int IsSingleMarkRule
        {
            get { return intIsSingleMarkRule; }
            set { intIsSingleMarkRule = value; }
        }

        /// <summary>
        /// The string fields start as empty rather than null, so they can be read without null
        /// checks unless a caller assigns null.
        /// </summary>
        private string strWepName = "";

        public string WepName
        {
            get { return strWepName; }
            set { strWepName = value; }
        }

        private string strWepType = "";

        public string WepType
        {
            get { return strWepType; }
            set { strWepType = value; }
        }

        private string strScorePointDesc = "";

        public string ScorePointDesc
        {
            get { return strScorePointDesc; }
            set { strScorePointDesc = value; }
        }

        /// <summary>
        /// Created at construction, so MarkRule can be used without being set first; the setter
        /// still accepts null.
        /// </summary>
        private MarkRule<TFindParams> markRule = new MarkRule<TFindParams>();

        public MarkRule<TFindParams> MarkRule
        {
            get { return markRule; }
            set { markRule = value; }
        }
    }
}
