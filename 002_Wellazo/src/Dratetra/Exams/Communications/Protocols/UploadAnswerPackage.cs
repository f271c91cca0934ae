using System.IO;

namespace Wellazo.Dratetra.Exams.Communications.Protocols
{
    /// <summary>
    /// 心跳：考生的剩余时间和选择题答案，不要回复。
    /// </summary>
    public class UploadAnswerPackage : ExamPackage
    {
        /// <param name="state">不使用（调用者传 null）。</param>
        public UploadAnswerPackage(object state)
        {
        }

        /// <summary>
        /// Parse uses this constructor; Read sets every field from the stream.
        /// </summary>
        private UploadAnswerPackage()
        {
        }

        public override PackageType PackageType => PackageType.Request;

        /// <summary>
        /// 批次-准考证号。
        /// </summary>
        public string StudentNo { get; set; }

        /// <summary>
        /// 剩余秒数。
        /// </summary>
        public int LeftTime { get; set; }

        /// <summary>
        /// 每题一个字节：答案的首字符，未答为 0。
        /// </summary>
        public byte[] Answers { get; set; }

        protected override void Write(BinaryWriter writer)
        {
            base.Write(writer);
            WriteText(writer, this.StudentNo);
            writer.Write(this.LeftTime);
            // A null Answers writes -1 and reads back as null. An empty array writes 0 and stays
            // an empty array.
            WriteBytes(writer, this.Answers);
        }

        protected override void Read(BinaryReader reader)
        {
            base.Read(reader);
            this.StudentNo = ReadText(reader);
            this.LeftTime = reader.ReadInt32();
            this.Answers = ReadBytes(reader);
        }
    }
}
