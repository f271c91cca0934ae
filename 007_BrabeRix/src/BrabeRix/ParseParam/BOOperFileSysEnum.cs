namespace BrabeRix.ParseParam
{
    /// <summary>
    /// 考生文件夹中文件、文件夹的评分属性，名称即评分约定的PropKey
    /// </summary>
    internal enum BOOperFileSysEnum
    {
        /// <summary>
        /// 不支持的属性
        /// </summary>
        NotSupport = 0,
        /// <summary>
        /// Members after NotSupport count up from 1; their names are the PropKeys, so keep the
        /// spelling.
        /// </summary>
        FolderIsExist,
        FileIsExist,
        FileIsReadOnly,
        FileIsHidden,
        FileIsArchive,
        FileShortCut,
        FolderIsHidden
    }
}
