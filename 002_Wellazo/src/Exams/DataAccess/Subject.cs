using System;

namespace Wellazo.Exams.DataAccess
{
    /// <summary>
    /// 科目。
    /// </summary>
    public partial class Subject
    {
        public Guid Id { get; set; }

        public string Name { get; set; }
    }
}
