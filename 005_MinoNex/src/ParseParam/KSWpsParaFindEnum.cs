namespace MinoNex.ParseParam
{
    /// <summary>
    /// 段落(或表格选定区域)中查找文本要查找解析的属性
    /// 由评分规则的 PropKey 按名称(忽略大小写)解析
    /// </summary>
    enum KSWpsParaFindEnum
    {
        NotSupport,
        IsExistsText,
        Font,
        FontFarEast,
        Points,
        Bold,
        Color,
        Alignment
    }
}
