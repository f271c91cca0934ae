namespace BrabeRix.ParseParam
{
    /// <summary>
    /// ä¸ºHttp/Httpså‡†å¤‡çš„公共å‚æ•°结构
    /// </summary>
    internal abstract class AbstractBOParamOfHttp : IFindParseParam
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
        #endregion
        #region fields
        private string _fileName;
        #endregion
        #region constructor
        /// <summary>
        /// Protected, so only derived classes create instances; FileName starts as null until a
        /// caller sets it.
        /// </summary>
        protected AbstractBOParamOfHttp()
        {

        }
        #endregion
    }
}
