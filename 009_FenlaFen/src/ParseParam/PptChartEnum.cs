namespace FenlaFen.ParseParam
{
    /// <summary>
    /// 图表评分规则的属性键（FindParams 的 PropKey，不区分大小写地解析），无法解析时为 NotSupport
    /// </summary>
    internal enum PptChartEnum
    {
        /// <summary>
        /// NotSupport stays first so it is value 0, the fallback when PropKey cannot be parsed.
        /// Members are matched by name, so renaming one breaks every rule spelling the old name.
        /// </summary>
        NotSupport,
        ChartAnimationEffect,
        ChartAnimationEffectOptions_Sequence,
        ChartAreaLineColor,
        ChartAxis,
        ChartAxisHasMajorGridlines,
        ChartAxisMajorUnit,
        ChartAxisMaxScale,
        ChartAxisMinScale,
        ChartAxisTickMarkSpacing,
        ChartAxisTitles,
        ChartBackWall,
        ChartCount,
        ChartDataLabelValue,
        ChartGridlines,
        ChartLegendPosition,
        ChartPlotProps,
        ChartSeriesName,
        ChartSeriesPointsDataLabelStyle,
        ChartShapeAttr,
        ChartShapeText,
        ChartStyle,
        ChartTitle,
        ChartTitleOverlay,
        ChartType,
        FormatAxis,
        FormatDataSeries,
        GapDepth,
        HasChart,
        HasDataTable,
        HasLegend,
        HasPivotFields,
        HasTitle,
        HeightPercent,
        IsSeriesXValuesContainText,
        MarkerBackgroundColor,
        MarkerSize,
        MarkerStyle,
        SeriesChartType,
        SeriesValue,
        SeriesXValues,
        TextLevelEffect
    }
}
