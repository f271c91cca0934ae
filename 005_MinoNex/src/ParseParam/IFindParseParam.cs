namespace MinoNex.ParseParam
{
    /// <summary>
    /// Base for all property checkers: OpvbKey.PropKey selects which property to read, and
    /// GetKsAnswer returns it as text or fills ErrInfo.
    /// </summary>
    public abstract class IFindParseParam
    {
        /// <summary>
        /// 属性查找的类型
        /// </summary>
        public OfficePropValueBase OpvbKey { get; set; }

        /// <summary>
        /// 自定义参数1
        /// 文本型
        /// </summary>
        public string Define1 { get; set; }

        /// <summary>
        /// 自定义参数2 
        /// 文本型
        /// </summary>
        public string Define2 { get; set; }

        /// <summary>
        /// 自定义参数3
        /// 文本型
        /// </summary>
        public string Define3 { get; set; }

        /// <summary>
        /// 自定义参数4
        /// 文本型
        /// </summary>
        public string Define4 { get; set; }

        /// <summary>
        /// 自定义参数5
        /// </summary>
        public string Define5 { get; set; }

        /// <summary>
        /// 自定义参数6
        /// </summary>
        public string Define6 { get; set; }

        /// <summary>
        /// 自定义参数7
        /// </summary>
        public string Define7 { get; set; }

        /// <summary>
        /// 自定义参数8
        /// </summary>
        public string Define8 { get; set; }

        /// <summary>
        /// 分析指定属性的值
        /// </summary>
        public abstract KsAnswerOfString GetKsAnswer(object obj, string FilePathName);

        /// <summary>
        /// 将参数里重要的信息输出到文本中
        /// </summary>
        public virtual string GetFindParseParamToString()
        {
            // Throws if OpvbKey has not been set.
            return "要查找解析的属性为："+OpvbKey.PropKey+"("+OpvbKey.PropDesc+")";
        }

     
    }
}
