using System;

namespace Wellazo.Exams.DataAccess
{
    /// <summary>
    /// 科目。
    /// </summary>
    public class Subject
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// 旧编码，科目按它排序。
        /// </summary>
        public string OldCode { get; set; }

        /// <summary>
        /// 知识点树的根。
        /// </summary>
        public virtual Knowledge Root { get; set; }
    }
}
