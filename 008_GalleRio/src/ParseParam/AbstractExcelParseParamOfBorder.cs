namespace GalleRio.ParseParam
{
    /// <summary>
    /// 单元格区域边框(Border)查找参数：Row、Range 为区域的两个角
    /// </summary>
    internal abstract class AbstractExcelParseParamOfBorder : IFindParseParam
    {
        public string SheetName { get; set; }

        /// <summary>
        /// 1-based sheet position. FindWorksheet uses it when no sheet name matches SheetName.
        /// </summary>
        public int SheetNameAlias { get; set; }

        public string Row { get; set; }

        public string Range { get; set; }

        public BorderEnu BorderType { get; set; }
    }
}
