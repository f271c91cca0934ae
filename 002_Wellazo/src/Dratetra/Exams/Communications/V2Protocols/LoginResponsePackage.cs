using System.Collections.Generic;
using System.IO;
using Wellazo.Dratetra.Exams.Communications.Protocols;

namespace Wellazo.Dratetra.Exams.Communications.V2Protocols
{
    /// <summary>
    /// 登录成功的回复：考生可参加的考试批次（练习时为可练习的题库）。
    /// </summary>
    public class LoginResponsePackage : ResponsePackage
    {
        /// <summary>
        /// The new modifier hides ResponsePackage.Result. base.Write still writes the base int
        /// Result, which stays Done unless it is set through a ResponsePackage reference.
        /// </summary>
        public new List<LoginResponseResult> Result { get; set; } = new List<LoginResponseResult>();

        public class LoginResponseResult
        {
            public string BatchNo { get; set; }

            /// <summary>
            /// 考试的标识（Guid 的字符串）。
            /// </summary>
            public string ExamId { get; set; }

            public bool? HasDemoFile { get; set; }

            /// <summary>
            /// 科目（题库）名称。
            /// </summary>
            public string Subject { get; set; }

            /// <summary>
            /// 科目的标识（Guid 的字符串）。
            /// </summary>
            public string SubjectId { get; set; }

            /// <summary>
            /// 题库文件名（客户端 db 文件夹下）。
            /// </summary>
            public string QuestionBankFileName { get; set; }
        }

        protected override void Write(BinaryWriter writer)
        {
            base.Write(writer);
            // The count has no negative marker, so Result is never null after Read.
            writer.Write(this.Result.Count);
            foreach (var result in this.Result)
            {
                WriteText(writer, result.BatchNo);
                WriteText(writer, result.ExamId);
                // HasDemoFile takes two bytes, a presence flag and then the value, like
                // DemoFileBasePath in ExamModePackage. Null is written as false,false.
                writer.Write(result.HasDemoFile.HasValue);
                writer.Write(result.HasDemoFile ?? false);
                WriteText(writer, result.Subject);
                WriteText(writer, result.SubjectId);
                WriteText(writer, result.QuestionBankFileName);
            }
        }

        protected override void Read(BinaryReader reader)
        {
            base.Read(reader);
            var count = reader.ReadInt32();
            for (var i = 0; i < count; i++)
            {
                var result = new LoginResponseResult
                {
                    BatchNo = ReadText(reader),
                    ExamId = ReadText(reader),
                };
                // Both bytes are always read, even when the flag is false, so the next field
                // starts at the right offset.
                var hasDemoFile = reader.ReadBoolean();
                var demoFile = reader.ReadBoolean();
                result.HasDemoFile = hasDemoFile ? demoFile : (bool?)null;
                // These fields continue in the order Write used, after the two HasDemoFile bytes.
                result.Subject = ReadText(reader);
                result.SubjectId = ReadText(reader);
                result.QuestionBankFileName = ReadText(reader);
                this.Result.Add(result);
            }
        }
    }
}
