namespace Wellazo.Exams.DataAccess.Domain
{
    public static class SubjectTypeHelper
    {
        /// <summary>
        /// 科目编码即 SubjectType 的值（0 DATAENTRY … 4 CADCNUMBER）；其他编码得到不属于这些类别的值。
        /// </summary>
        public static SubjectType Parse(int code)
        {
            return (SubjectType)code;
        }
    }
}
