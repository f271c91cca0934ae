/*
 * Holds, as read-write properties with no checks, some file and folder strings, two integer codes,
 * a password string and a list of ScorePointDefine entries for callers to fill and read.
 */
using System.Collections.Generic;


namespace SysaTix.ParseParam
{
    class ScorePointGroup
    {
        private string _FileName;
        public string FileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }


        private string _DetermineFile;
        public string DetermineFile
        {
            get { return _DetermineFile; }
            set { _DetermineFile = value; }
        }


        private string _JudgeAnswerFolder;
        public string JudgeAnswerFolder
        {
            get { return _JudgeAnswerFolder; }
            set { _JudgeAnswerFolder = value; }
        }

        /// <summary>
        /// Has no range check and reads as 0 until set.
        /// </summary>
        private int _QuestType;
        public int QuestType
        {
            get { return _QuestType; }
            set { _QuestType = value; }
        }

        private int _ParseType;
        public int ParseType
        {
            get { return _ParseType; }
            set { _ParseType = value; }
        }


        private string _PassWord;
        public string PassWord
        {
            get { return _PassWord; }
            set { _PassWord = value; }
        }

        /// <summary>
        /// Starts as an empty list, so a new instance returns an empty list rather than null.
        /// </summary>
        private List<ScorePointDefine> lstScorePointDefineLst = new List<ScorePointDefine>();
        public List<ScorePointDefine> ScorePointDefineLst
        {
            get
            {
                return this.lstScorePointDefineLst;
            }
            // Stores the given reference as is, with no copy and no null check, so a null here
            // makes the getter return null.
            set
            {
                this.lstScorePointDefineLst = value;
            }
        }
    }
}
