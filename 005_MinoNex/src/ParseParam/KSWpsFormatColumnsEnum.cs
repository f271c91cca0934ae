namespace MinoNex.ParseParam
{
    /// <summary>
    /// 分栏格式要查找解析的属性
    /// 由评分规则的 PropKey 按名称(忽略大小写)解析
    /// </summary>
    enum KSWpsFormatColumnsEnum
    {
        NotSupport,
        Columns,
        ColumnWidth,
        ColLine
    }
}
