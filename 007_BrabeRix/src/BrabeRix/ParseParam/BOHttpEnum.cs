namespace BrabeRix.ParseParam
{
    /// <summary>
    /// IE仿真(IEFile.data)及考生文件的评分属性，名称即评分约定的PropKey
    /// </summary>
    internal enum BOHttpEnum
    {
        /// <summary>
        /// 不支持的属性
        /// </summary>
        NotSupport = 0,

        ////////////////////考生文件///////////////////////////////
        ReadTxtFileContentString,
        /// <summary>
        /// The member name is the PropKey, so renaming one changes which scoring key it answers,
        /// and inserting one shifts the numeric value of every member after it.
        /// </summary>
        FileIsExist,
        ReadDocFileContentString,
        IsContainsInDocFile,
        IsContainsInTxtFile,
        FileSize,

        ////////////////////历史记录、收藏夹///////////////////////////////
        IsContainsInHistoryXml,
        IsContainsInHistory,
        FavoritesUrlName,
        FavoritesUrlAddress,

        ////////////////////Internet选项///////////////////////////////
        HomePageUrl,
        IsDelViewHistoryWhenQuit,
        CheckPageNewVerIndex,
        UseDiskSpace,
        SaveWebDays,
        chbAllUseCacheAndDb,
        CookieAndWebSiteData,
        HistoryRecord,
        FormData,
        DownloadHistory,
        NewOptionPage,
        PopWindow,
        OpenTheLinkPos,
        InternetOpt_SecurityLevel
    }
}
