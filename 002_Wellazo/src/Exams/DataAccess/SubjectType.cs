namespace Wellazo.Exams.DataAccess
{
    /// <summary>
    /// 科目类别。
    /// </summary>
    public enum SubjectType
    {
        /// <summary>
        /// Values follow declaration order from 0, so inserting a member shifts every later value.
        /// </summary>
        DATAENTRY,
        CADC,
        NETOPERATION,
        CGS,
        CADCNUMBER,
    }
}
