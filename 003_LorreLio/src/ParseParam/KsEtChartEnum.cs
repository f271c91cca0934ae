namespace LorreLio.ParseParam
{
    /// <summary>
    /// 图表(Chart)要解析的属性，规则中 PropKey 取这些名称(不区分大小写)
    /// </summary>
    public enum KsEtChartEnum
    {
        NotSupport,
        /// <summary>系列名称</summary>
        SeriesName,
        /// <summary>系列中第 Find_SeriesXValueIndex 个值</summary>
        SeriesValue,
        /// <summary>系列中第 Find_SeriesXValueIndex 个横分类</summary>
        SeriesXValue
    }
}
