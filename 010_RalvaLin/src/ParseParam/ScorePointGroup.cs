/*
 * Holds one group's settings (three path-like strings, two integer codes, a password string) and a
 * list of ScorePointDefine entries that share this class's type parameter, all through plain
 * get/set properties with no validation.
 */
namespace RalvaLin.ParseParam
{
    using System.Collections.Generic;

    public class ScorePointGroup<TFindParams>
    {
        private string fileName;
        private string determineFile;
        private string judgeAnswerFolder;
        private int questType;
        private int parseType;
        private string passWord;
        /// <summary>
        /// Starts as an empty list, so a new group reports no entries rather than null unless null
        /// is assigned.
        /// </summary>
        private List<ScorePointDefine<TFindParams>> lstScorePointDefineLst = new List<ScorePointDefine<TFindParams>>();

        public string FileName
        {
            get => this.fileName;
            set => this.fileName = value;
        }
        public string DetermineFile
        {
            get => this.determineFile;
            set => this.determineFile = value;
        }
        public string JudgeAnswerFolder
        {
            get => this.judgeAnswerFolder;
            set => this.judgeAnswerFolder = value;
        }
        public int QuestType
        {
            get => this.questType;
            set => this.questType = value;
        }
        public int ParseType
        {
            get => this.parseType;
            set => this.parseType = value;
        }
        public string PassWord { get => this.passWord; set => this.passWord = value; }

        public List<ScorePointDefine<TFindParams>> ScorePointDefineLst
        {
            get
            {
                return this.lstScorePointDefineLst;
            }
            set
            {
                // Replaces the reference outright, and the getter hands out the same list, so
                // callers' edits change this group directly.
                this.lstScorePointDefineLst = value;
            }
        }
    }
}
