namespace GalleRio.ParseParam
{
    /// <summary>
    /// 工作薄标签页解析参数对象
    /// </summary>
    abstract class AbstractExcelParseParamOfWorkSheetTab : IFindParseParam
    {
        /// <summary>
        /// 工作表名称
        /// </summary>
        public string SheetName
        {
            // Compared against tab names with spaces removed, so this value is expected without
            // spaces.
            get;
            set;
        }

        /// <summary>
        /// 工作表别名
        /// </summary>
        public int SheetNameAlias
        {
            // 1-based tab position used when SheetName matches no tab; zero or less disables the
            // fallback.
            get;
            set;
        }

        /// <summary>
        /// 工作表次序
        /// </summary>
        public int SheetNum
        {
            // 1-based tab position read for the name lookup.
            get;
            set;
        }
    }
}
