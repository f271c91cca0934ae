namespace FenlaFen.ParseParam
{
    /// <summary>
    /// 表格评分规则的属性键（FindParams 的 PropKey，不区分大小写地解析），无法解析时为 NotSupport
    /// </summary>
    internal enum PptTableEnum
    {
        /// <summary>
        /// First member, hence 0 and the fallback for unknown keys. Rules name members such as
        /// Cell_LineProps literally, so keep existing names.
        /// </summary>
        NotSupport,
        Cell,
        CellFontProps,
        CellSize,
        Cell_LineProps,
        Cell_LineStyleVisible,
        Cell_Props,
        GetLinkedOLEObjectName,
        GetPptOleObjectSildeSize,
        HasTable,
        IsExistsLinkedOleExcelTable,
        IsExistsLinkedOleObject,
        IsExistsPptOleObjectPics,
        IsSameOfCellStyle_Bevel,
        MergeCells,
        PptOleObjectBgFillForeColor,
        PptOleObjectBgFillType,
        PptOleObjectShapeProps,
        RowHeight,
        TableBackgroundFillType,
        TableCellBevelBottomStyle,
        TableCellBevelTopStyle,
        TableCellHorizontalAlign,
        TableCellVerticalAlign,
        TableHeight,
        TableStyle,
        TableStyleOptions_BandedColumns,
        TableStyleOptions_BandedRows,
        TableStyleOptions_HeaderRow,
        TableWidth,
        TblColumnWidth
    }
}
