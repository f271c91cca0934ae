namespace GalleRio.ParseParam
{
    // 各类评分点要解析的属性：规则 <FindParams PropKey="..."> 取这些成员名(不区分大小写)，
    // 名称不在其中时为 NotSupport(“不支持的属性类型！”)

    /// <summary>单元格(ParaFind)</summary>
    public enum ExcelParaFindEnum
    {
        /// <summary>
        /// Must stay first in every enum here. TryGetPropKey rejects default(TEnum), which is this
        /// member, so PropKey "NotSupport" is refused like an unknown name.
        /// </summary>
        NotSupport,
        FindContent,
        IsBackgroundPic,
        Hyperlinks,
        PrintSetting,
        /// <summary>COM：单元格公式是否包含 FindParams 中的各个条件</summary>
        IsContainsFormula,
        /// <summary>COM：数字格式</summary>
        NumberFormat,
        /// <summary>COM：BorderType 所指边框的线型</summary>
        BorderLineStyle,
        /// <summary>COM：工作表中第一个智能图形的属性(Define1)</summary>
        SmartArt,
        /// <summary>COM：智能图形节点(Define2、Define3)的属性(Define1)</summary>
        SmartArtNode
    }

    /// <summary>筛选区域、数据有效性(ParaFont)</summary>
    public enum ExcelParaFontEnu
    {
        /// <summary>
        /// Rules spell these member names in PropKey. Renaming or removing a member makes rules
        /// using the old name unsupported.
        /// </summary>
        NotSupport,
        FilterDatabaseRange,
        CriteriaRange,
        /// <summary>COM：单元格 Row 的数据有效性序列</summary>
        DataValidation
    }

    /// <summary>条件格式(FormatCondition)</summary>
    public enum FormatConditionEnu
    {
        NotSupport,
        FormatConditionsRank,
        FormatConditionsColor,
        FormatConditionsBold,
        FormatConditionsInteriorColor,
        IsFormatConditionsFormula
    }

    /// <summary>图表(Chart)</summary>
    public enum ExcelChartsEnu
    {
        NotSupport,
        SeriesInteriorSolidThemeColor,
        /// <summary>COM：系列名称</summary>
        SeriesName,
        /// <summary>COM：系列的值</summary>
        SeriesValues,
        /// <summary>COM：系列的分类</summary>
        SeriesXValues,
        /// <summary>COM：Define1 所指对象的填充、边框、线条</summary>
        ChartFill,
        /// <summary>COM：Define1 所指对象的三维格式</summary>
        ChartFormat,
        /// <summary>COM：Define1 所列的图表自定义属性</summary>
        ChartCustomProperties
    }

    /// <summary>工作表标签(WorksheetTab)</summary>
    public enum WorkSheetTabEnu
    {
        NotSupport,
        /// <summary>
        /// Spellings such as Wookbook are the exact PropKey strings rules use (case aside).
        /// Changing the spelling breaks existing rules.
        /// </summary>
        WookbookNum,
        WookbookLst,
        Wookbook,
        WorkSheetTabColor,
        IsHide,
        DisplayGridlines,
        DisplayHeadings,
        DisplayWorkbookTabs,
        ActivateSheetName
    }

    /// <summary>工作表或图表工作表(Sheet)</summary>
    public enum WorkOrChartSheetTabEnu
    {
        NotSupport,
        WookbookName,
        Wookbook,
        WookbookType,
        SheetTabColor,
        WookbookNum
    }

    /// <summary>按标题查找(ParaTitleFind)</summary>
    public enum ExcelParaTitleFindEnu
    {
        NotSupport,
        Find_Value,
        FindHasTitleFormula
    }

    /// <summary>页面设置(PageSetup)</summary>
    public enum ExcelPageSetupEnum
    {
        NotSupport,
        PaperSize,
        PaperOrientation,
        FitToPagesWide,
        FitToPagesTall,
        CenterHorizontally,
        CenterVertically,
        PrintArea,
        PrintTitleRows,
        PrintTitleColumns,
        Header,
        Footer,
        Zoom,
        HeaderMargin,
        FooterMargin,
        PageBreaks,
        Margin
    }

    /// <summary>边框(Border)</summary>
    public enum ExcelBorderEnu
    {
        NotSupport,
        LineStyle,
        LineWeight,
        LineColor
    }

    /// <summary>工作簿(Workbook)</summary>
    public enum ExcelWorkbookEnu
    {
        /// <summary>
        /// No case for this in the workbook switch: GetDocument already returns null for it, so the
        /// switch never sees it.
        /// </summary>
        NotSupport,
        /// <summary>工作表个数</summary>
        SheetCount,
        /// <summary>第 SheetNameAlias 个工作表的名称</summary>
        SheetName,
        /// <summary>名称 Find 所引用的区域</summary>
        DefinedName
    }

    /// <summary>分类汇总(Subtotal)</summary>
    public enum ExcelSubtotalEnu
    {
        NotSupport,
        /// <summary>工作表中的 SUBTOTAL 公式</summary>
        SubtotalFormula,
        /// <summary>工作表中 SUBTOTAL 公式的个数</summary>
        SubtotalCount
    }

    /// <summary>数据透视表(PivotTable)</summary>
    public enum ExcelPivotTableEnu
    {
        NotSupport,
        /// <summary>数据源是否为 SourceName</summary>
        IsConDataSource,
        /// <summary>字段 ExcelFieldName 所在的区域(行、列、筛选、值)</summary>
        FieldOrientation,
        /// <summary>单元格 Row 的内容</summary>
        CellValue
    }

    /// <summary>表格(Table)</summary>
    public enum ExcelTableEnu
    {
        NotSupport,
        TableName,
        TableStyle,
        ShowTotals
    }
}
