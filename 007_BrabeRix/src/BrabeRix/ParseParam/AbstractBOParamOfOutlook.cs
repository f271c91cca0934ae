namespace BrabeRix.ParseParam
{
    /// <summary>
    /// 为Outlook准备的公共å‚æ•°结构
    /// </summary>
    internal abstract class AbstractBOParamOfOutlook : IFindParseParam
    {
        #region IFindParseParam
        /// <summary>
        /// æ–‡ä»¶å
        /// </summary>
        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }
        /// <summary>
        /// å¯„ä»¶äºº
        /// </summary>
        public string From
        {
            get { return _from; }
            set { _from = value; }
        }
        /// <summary>
        /// æ”¶ä»¶äºº
        /// </summary>
        public string To
        {
            // To and Cc each hold one string; this class never splits or joins a list of several
            // addresses.
            get { return _to; }
            set { _to = value; }
        }
        /// <summary>
        /// å‰¯æœ¬äºº
        /// </summary>
        public string Cc
        {
            get { return _cc; }
            set { _cc = value; }
        }
        /// <summary>
        /// é‚®ä»¶ä¸»é¢˜
        /// </summary>
        public string Subject
        {
            get { return _subject; }
            set { _subject = value; }
        }
        /// <summary>
        /// é‚®ä»¶é™„ä»¶
        /// </summary>
        public string Attach
        {
            get { return _attach; }
            set { _attach = value; }
        }
        /// <summary>
        /// é‚®ä»¶å†…容
        /// </summary>
        public string MailContent
        {
            get { return _mailContent; }
            set { _mailContent = value; }
        }
        /// <summary>
        /// è”系人分组å称
        /// </summary>
        public string GroupName
        {
            // The contact fields are independent of the mail fields; setting one group leaves the
            // other untouched.
            get { return _groupName; }
            set { _groupName = value; }
        }
        /// <summary>
        /// å§“å
        /// </summary>
        public string ContactName
        {
            get { return _cName; }
            set { _cName = value; }
        }
        /// <summary>
        /// é‚®ä»¶åœ°å€
        /// </summary>
        public string ContactEmail
        {
            get { return _cEmail; }
            set { _cEmail = value; }
        }
        #endregion
        #region fields
        /// <summary>
        /// Each property stores its value as given, with no trimming, validation or null check, so
        /// null and empty strings pass through unchanged.
        /// </summary>
        private string _fileName;
        private string _from;
        private string _to;
        private string _cc;
        private string _subject;
        private string _attach;
        private string _mailContent;
        private string _groupName;
        private string _cName;
        private string _cEmail;
        #endregion
        #region constructor
        /// <summary>
        /// Protected, so only derived classes create instances; nothing is set here, so every field
        /// starts as null.
        /// </summary>
        protected AbstractBOParamOfOutlook()
        {

        }
        #endregion
    }
}
