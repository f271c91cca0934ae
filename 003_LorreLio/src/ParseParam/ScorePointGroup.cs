/*
 * Holds settings for one group of score points: three path strings, two integer type codes, a
 * password string and a list of ScorePointDefine entries.
 */
using System.Collections.Generic;

namespace LorreLio.ParseParam
{
    /// <summary>
    /// Each property reads or writes its backing field with no checks, so any value, null included,
    /// is stored as given.
    /// </summary>
    class ScorePointGroup
    {
        string strFileName;
        public string FileName
        {
            get { return this.strFileName; }
            set { this.strFileName = value; }
        }

        string strDetermineFile;
        public string DetermineFile
        {
            get { return this.strDetermineFile; }
            set { this.strDetermineFile = value; }
        }
        
        string strJudgeAnswerFolder;
        public string JudgeAnswerFolder
        {
            get { return this.strJudgeAnswerFolder; }
            set { this.strJudgeAnswerFolder = value; }
        }

        int intQuestType;
        public int QuestType
        {
            get { return this.intQuestType; }
            set { this.intQuestType = value; }
        }

        int intParseType;
        public int ParseType
        {
            get { return this.intParseType; }
            set { this.intParseType = value; }
        }

        string strPassWord;
        public string PassWord
        {
            get { return this.strPassWord; }
            set { this.strPassWord = value; }
        }

        /// <summary>
        /// The setter can replace the list with null or with a list the caller still holds.
        /// </summary>
        public List<ScorePointDefine> ScorePointDefineLst
        {
            get { return this.lstScorePointDefineLst; }
            set { this.lstScorePointDefineLst = value; }
        }
        /// <summary>
        /// Starts empty, so entries can be added without assigning a list first.
        /// </summary>
        List<ScorePointDefine> lstScorePointDefineLst = new List<ScorePointDefine>();

    }
}
