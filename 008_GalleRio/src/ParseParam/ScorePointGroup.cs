/*
 * Holds parsing settings as plain mutable properties: four strings, three integers and a list of
 * ScorePointDefine items. Each property only reads or writes its backing field, with no checks.
 */
using System.Collections.Generic;
namespace GalleRio.ParseParam
{
    class ScorePointGroup
    {
        private string strFileName;
        public string FileName
        {
            get { return this.strFileName; }
            set { this.strFileName = value; }
        }

        private string _determineFile;
        public string DetermineFile
        {
            get { return _determineFile; }
            set { _determineFile = value; }
        }

        private string _judgeAnswerFolder;
        public string JudgeAnswerFolder
        {
            get { return _judgeAnswerFolder; }
            set { _judgeAnswerFolder = value; }
        }

        /// <summary>
        /// The three integer properties start at 0, while the string properties start as null until
        /// set.
        /// </summary>
        private int _questType = 0;
        public int QuestType
        {
            get { return _questType;}
            set { _questType = value;}
        }

        private int _parseType = 0;
        public int ParseType
        {
            get { return _parseType;}
            set { _parseType = value;}
        }

        private int _officeType = 0;
        public int OfficeType
        {
            get { return _officeType; }
            set { _officeType = value; }
        }

        private string _passWord;
        public string PassWord
        {
            get { return _passWord; }
            set { _passWord = value; }
        }

        /// <summary>
        /// Starts as an empty list, so the getter never returns null unless null is assigned.
        /// </summary>
        private List<ScorePointDefine> lstScorePointDefineLst = new List<ScorePointDefine>();
        public List<ScorePointDefine> ScorePointDefineLst
        {
            get
            {
                // Returns the stored list itself, so callers adding items change this object.
                return this.lstScorePointDefineLst;
            }
            set
            {
                // Keeps the given reference without copying, so later changes to the caller's list
                // appear here.
                this.lstScorePointDefineLst = value;
            }
        }

    }
}
