namespace FenlaFen.Utils
{
    /// <summary>
    /// Office程序的类型。
    /// </summary>
    enum OfficeType
    {
        Word,
        Excel,
        PowerPoint
    }
}
