/*
 * Holds the inputs for one group of score points: file locations, three integer codes, a password
 * and a list of score point definitions. Each property reads or writes its backing field directly
 * with no checks, so any string, including null, and any int value are accepted as given.
 */
namespace FenlaFen.ParseParam
{
    internal class ScorePointGroup
    {
        private string fileName;
        private string determineFile;
        private string judgeAnswerFolder;
        /// <summary>
        /// These three codes default to 0 until set, and this class enforces no range on them.
        /// </summary>
        private int questType;
        private int parseType;
        private int officeType;
        private string passWord;

        #region 成员属性
        //文件路径

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        //判定文件
        public string DetermineFile
        {
            get { return determineFile; }
            set { determineFile = value; }
        }
        //教师答案文件所在文件夹位置
        public string JudgeAnswerFolder
        {
            get { return judgeAnswerFolder; }
            set { judgeAnswerFolder = value; }
        }
        //题目类型
        public int QuestType
        {
            get { return questType; }
            set { questType = value; }
        }
        //解析方式
        public int ParseType
        {
            get { return parseType; }
            set { parseType = value; }
        }
        //office类型
        public int OfficeType
        {
            get { return officeType; }
            set { officeType = value; }
        }
        //office 文件密码
        public string PassWord
        {
            get { return passWord; }
            set { passWord = value; }
        }
        //得分项定义
        public System.Collections.Generic.List<ScorePointDefine> ScorePointDefineLst
        {
            get { return lstScorePointDefineLst; }
            set { lstScorePointDefineLst = value; }
        }
        #endregion
        /// <summary>
        /// The list is created when the object is built, so ScorePointDefineLst starts empty rather
        /// than null, though its setter can later replace it with null.
        /// </summary>
        private System.Collections.Generic.List<ScorePointDefine> lstScorePointDefineLst = new System.Collections.Generic.List<ScorePointDefine>();
    }
}
