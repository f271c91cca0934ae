namespace GalleRio.Utils
{
    /// <summary>
    /// Office 程序(加载项所属的程序)
    /// </summary>
    public enum OfficeType
    {
        Word,
        Excel,
        PowerPoint
    }
}
