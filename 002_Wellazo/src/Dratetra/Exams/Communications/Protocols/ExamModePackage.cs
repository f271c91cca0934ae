using System.Collections.Generic;
using System.IO;
using Wellazo.Exams;

namespace Wellazo.Dratetra.Exams.Communications.Protocols
{
    /// <summary>
    /// 服务器的考试方式和科目（题库），回复 Mode 命令。
    /// </summary>
    public class ExamModePackage : ExamPackage
    {
        public override PackageType PackageType => PackageType.Response;

        public ExamMode ExamMode { get; set; }

        /// <summary>
        /// Subjects starts empty so Read can add to it. Write counts it without a null marker, so a
        /// null list cannot be sent.
        /// </summary>
        public List<QuestionBankInfo> Subjects { get; set; } = new List<QuestionBankInfo>();

        protected override void Write(BinaryWriter writer)
        {
            base.Write(writer);
            writer.Write((int)this.ExamMode);
            writer.Write(this.Subjects.Count);
            foreach (var subject in this.Subjects)
            {
                WriteText(writer, subject.Id);
                WriteText(writer, subject.Name);
                WriteText(writer, subject.BatchNo);
                WriteText(writer, subject.ExamId);
                WriteText(writer, subject.Path);
                WriteText(writer, subject.Password);
                // A nullable bool takes two bytes: a presence flag, then the value, with false
                // written when absent. This keeps each entry the same shape; for example, null is
                // false,false and true is true,true.
                writer.Write(subject.DemoFileBasePath.HasValue);
                writer.Write(subject.DemoFileBasePath ?? false);
            }
        }

        protected override void Read(BinaryReader reader)
        {
            base.Read(reader);
            this.ExamMode = (ExamMode)reader.ReadInt32();
            // There is no negative marker here, so the count is 0 or more and Subjects is never
            // null after Read.
            var count = reader.ReadInt32();
            for (var i = 0; i < count; i++)
            {
                var subject = new QuestionBankInfo
                {
                    Id = ReadText(reader),
                    Name = ReadText(reader),
                    BatchNo = ReadText(reader),
                    ExamId = ReadText(reader),
                    Path = ReadText(reader),
                    Password = ReadText(reader),
                };
                var hasDemoFile = reader.ReadBoolean();
                var demoFile = reader.ReadBoolean();
                subject.DemoFileBasePath = hasDemoFile ? demoFile : (bool?)null;
                this.Subjects.Add(subject);
            }
        }
    }
}
