namespace LorreLio.ParseParam
{
    /// <summary>
    /// 边框(Border)要解析的属性，规则中 PropKey 取这些名称(不区分大小写)
    /// </summary>
    public enum KsEtBorderEnum
    {
        NotSupport,
        LineStyle,
        LineWeight
    }
}
