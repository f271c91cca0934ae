namespace LorreLio.ParseParam
{
    /// <summary>
    /// 单元格(ParaFind)要解析的属性，规则中 PropKey 取这些名称(不区分大小写)
    /// </summary>
    public enum KsEtParaFindEnum
    {
        /// <summary>
        /// Names are matched against PropKey; NotSupport is the default value, 0.
        /// </summary>
        NotSupport,
        SheetName,
        Font_Tag,
        Formula,
        Font,
        Points,
        Color,
        BackgroundColor,
        MergeCells,
        Alignment,
        V_Alignment,
        RowHeight,
        ColWidth,
        NumberFormat,
        FindContent,
        GetCellValue
    }
}
