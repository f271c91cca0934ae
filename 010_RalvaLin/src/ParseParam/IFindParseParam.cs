namespace RalvaLin.ParseParam
{
    /// <summary>
    /// 程序题查找解析参数基类：在考生源文件中按标记查找作答内容
    /// </summary>
    public abstract class IFindParseParam
    {
        /// <summary>
        /// 开始标记
        /// </summary>
        public string BeginFlag { get; set; }

        /// <summary>
        /// 结束标记，为空时取开始标记后的第一行
        /// </summary>
        public string EndFlag { get; set; }

        /// <summary>
        /// 第几个标记（从1开始）
        /// </summary>
        public int SeqOfFind { get; set; }

        /// <summary>
        /// 源文件编码
        /// </summary>
        public string FileEncoding { get; set; }

        /// <summary>
        /// 得到考生答案
        /// </summary>
        /// <param name="scoringResourcePath">考生源文件</param>
        public abstract KsAnswerOfString GetKsAnswer(string scoringResourcePath);

        /// <summary>
        /// 按科目格式化考生答案
        /// </summary>
        public virtual string FormatKsAnswerBySubject(string ksAnswerText)
        {
            return ksAnswerText;
        }

        /// <summary>
        /// 获取当前对象序列化后的合并字符串
        /// </summary>
        public virtual string GetFindParseParamToString()
        {
            return "";
        }
    }
}
