namespace ZenvoVia.ParseParam
{
    /// <summary>
    /// 表、字段及数据库选项的属性键（成员名即评分规则中 PropKey 的取值）
    /// </summary>
    internal enum AccessTableSchemaEnum
    {
        /// <summary>
        /// NotSupport is the first member, so it has the value 0 and is what a variable of this
        /// type holds by default. Members are numbered in declaration order, so inserting one
        /// renumbers every later member. PropKey text matches by name only.
        /// </summary>
        NotSupport,
        BeforeField,
        ColumnHidden,
        ColumnOrder,
        ConnectXls,
        /// <summary>
        /// This name must match the PropKey text exactly as written, so changing its spelling stops
        /// existing rules from matching it.
        /// </summary>
        CustomFeildAttr,
        DBOptions_DocumentWindow,
        DBOptions_EnableLayoutView,
        DatasheetBackColor,
        DatasheetCellsEffect,
        DatasheetFontHeight,
        DatasheetFontName,
        DatasheetForeColor,
        DatasheetGridlinesColor,
        FieldCaption,
        FieldColumnWidth,
        FieldDecimalPlaces,
        FieldDefaultValue,
        FieldDescription,
        FieldExpression,
        FieldFormat,
        FieldFrozenColumns,
        FieldNumber,
        FieldPosition,
        FieldSize,
        FieldType,
        ImageSize,
        InputMask,
        IsExistColumnName,
        IsUniqueKey,
        LinkTable,
        PrimaryKey,
        PrimaryKeyOne,
        QryCount,
        Required,
        ResultType,
        RowHeight,
        RowSource,
        RowSourceType,
        TableDescription,
        TableValidationRule,
        TableValidationText,
        ValidationRule,
        ValidationText
    }

    /// <summary>
    /// 查询的属性键（成员名即评分规则中 PropKey 的取值）
    /// </summary>
    internal enum AccessQueryEnum
    {
        /// <summary>
        /// As in the other key enums, NotSupport is 0 and is the default value.
        /// </summary>
        NotSupport,
        DecimalPlaces,
        ExecuteQuery,
        Expression,
        FieldFormat,
        FieldNumber,
        SQLString,
        SourceField,
        SourceTable
    }

    /// <summary>
    /// SQL查询结果的属性键（成员名即评分规则中 PropKey 的取值）
    /// </summary>
    internal enum AccessSqlQryEnum
    {
        NotSupport,
        ImageSize,
        QryCount,
        RecordEqual,
        RecordEqualOfDao,
        RecordEqualOfQueryReplace
    }

    /// <summary>
    /// 报表及报表控件的属性键（成员名即评分规则中 PropKey 的取值）
    /// </summary>
    internal enum AccessReportEnum
    {
        /// <summary>
        /// NotSupport is 0 and is the default value.
        /// </summary>
        NotSupport,
        GetCtlType,
        GetReportCtlText,
        GetSectionOfCtlReport,
        GroupInterval,
        IsExistsCtlOfReport,
        IsExistsLabelCtlOfReport,
        ReportBodyPropControlSource,
        ReportBodyPropFormat,
        ReportCaption,
        ReportControlLeft,
        ReportControlTop,
        ReportCtlBackColor,
        ReportCtlFontItalic,
        ReportCtlFontName,
        ReportCtlFontSize,
        ReportCtlFontWeight,
        ReportCtlForeColor,
        ReportGroupLevel,
        ReportPropValueByTypeProp,
        ReportRecordSource,
        ReportSortOrder
    }

    /// <summary>
    /// 窗体及窗体控件的属性键（成员名即评分规则中 PropKey 的取值）
    /// </summary>
    internal enum AccessFormEnum
    {
        /// <summary>
        /// NotSupport is 0 and is the default value.
        /// </summary>
        NotSupport,
        CmdButtonOnClick,
        DefaultValue,
        FormAllowAdd,
        FormAllowDelete,
        FormAllowEdit,
        FormAllowFilter,
        FormBodyPropControlSource,
        FormBorderStyle,
        FormCaption,
        FormCloseButton,
        FormControlBox,
        FormCtlBackColor,
        FormCtlBorderColor,
        FormCtlEnabled,
        FormCtlFontBold,
        FormCtlFontUnderline,
        FormCtlFontWeight,
        FormCtlForeColor,
        FormCtlHeight,
        FormCtlInputMask,
        FormCtlLeft,
        FormCtlLocked,
        FormCtlRowSource,
        FormCtlRowSourceType,
        FormCtlSpecialEffect,
        FormCtlTop,
        FormCtlWidth,
        FormDividingLines,
        FormFilter,
        FormNavigationButtons,
        FormPicture,
        FormPictureTiling,
        FormRecordSelectors,
        FormRecordSource,
        FormSpecialEffect,
        FormTabIndex,
        GetCtlText,
        GetFontName,
        GetFontSize,
        GetSectionOfCtl,
        IsExistsCtl,
        MaxMinButtonStatus,
        ScrollbarStatus
    }

    /// <summary>
    /// VBA代码的属性键（成员名即评分规则中 PropKey 的取值）
    /// </summary>
    internal enum AccessControlEnum
    {
        NotSupport,
        VBSourceCode
    }

    /// <summary>
    /// 宏的属性键（成员名即评分规则中 PropKey 的取值）
    /// </summary>
    internal enum AccessMacroEnum
    {
        NotSupport,
        IsExistMacro,
        ReName
    }

    /// <summary>
    /// 文本文件的属性键（成员名即评分规则中 PropKey 的取值）
    /// </summary>
    internal enum AccessTextEnum
    {
        NotSupport,
        LinesEqual
    }

    /// <summary>
    /// 表关系的属性键
    /// </summary>
    internal enum AccessRelationEnum
    {
        /// <summary>
        /// This enum has no NotSupport member, so its default value 0 is RelAttributes.
        /// </summary>
        RelAttributes,
        TableRelations
    }

    /// <summary>
    /// 数据库对象(MSysObjects)的类型
    /// </summary>
    internal enum AccessSysObjTypeEnu
    {
        /// <summary>
        /// Form has the value 0 and is the default value of this type.
        /// </summary>
        Form,
        Macro,
        Module,
        Query,
        Report,
        Table
    }
}
