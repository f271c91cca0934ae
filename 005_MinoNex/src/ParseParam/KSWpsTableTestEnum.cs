namespace MinoNex.ParseParam
{
    /// <summary>
    /// 表格要查找解析的属性
    /// 由评分规则的 PropKey 按名称(忽略大小写)解析
    /// </summary>
    enum KSWpsTableTestEnum
    {
        NotSupport,
        TableCount,
        Rows,
        Columns,
        CellText,
        RowHeight,
        ColumnWidth
    }
}
