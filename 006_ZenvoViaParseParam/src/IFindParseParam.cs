namespace ZenvoVia.ParseParam
{
    /// <summary>
    /// 搜索候选人Access答题文件的参数对象：PropKey 为要解析的属性键，其余为它的搜索参数
    /// </summary>
    internal interface IFindParseParam
    {
        /// <summary>
        /// 属性键
        /// </summary>
        string PropKey { get; set; }

        /// <summary>
        /// 属性键描述
        /// </summary>
        string PropKeyDesc { get; set; }

        /// <summary>
        /// 属性键所对应的搜索参数
        /// </summary>
        string PropKeyParam { get; set; }

        /// <summary>
        /// 返回结果的类型
        /// </summary>
        string ReturnDataType { get; set; }

        string Define1 { get; set; }
        string Define2 { get; set; }
        string Define3 { get; set; }
        string Define4 { get; set; }
        string Define5 { get; set; }
        string Define6 { get; set; }
        string Define7 { get; set; }
        string Define8 { get; set; }

        /// <summary>
        /// 根据搜索参数得到候选人的实际答案值
        /// </summary>
        /// <param name="FilePathName">候选人的答题文件</param>
        KsAnswerOfString GetKsAnswer(string FilePathName);
    }
}
