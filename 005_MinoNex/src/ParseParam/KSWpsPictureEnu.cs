namespace MinoNex.ParseParam
{
    /// <summary>
    /// 图形格式要查找解析的属性
    /// 由评分规则的 PropKey 按名称(忽略大小写)解析
    /// </summary>
    enum KSWpsPictureEnu
    {
        NotSupport,
        WrapFormat,
        ReflectionType,
        PictureName,
        PictureCount
    }
}
