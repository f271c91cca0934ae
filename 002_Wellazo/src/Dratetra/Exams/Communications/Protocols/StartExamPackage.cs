using System.IO;

namespace Wellazo.Dratetra.Exams.Communications.Protocols
{
    /// <summary>
    /// 开考请求（ExamPackageProcessor.CreateStartExamPackage）；回复 StartExamResponsePackage。
    /// </summary>
    public class StartExamPackage : ExamPackage
    {
        /// <summary>
        /// The reply's RequestIdentity is this package's Identity.
        /// </summary>
        public override PackageType PackageType => PackageType.Request;

        /// <summary>
        /// 考试的标识（登录回复的 ExamId）。
        /// </summary>
        public string Id { get; set; }

        protected override void Write(BinaryWriter writer)
        {
            base.Write(writer);
            // Written with WriteText, so a null Id comes back as null.
            WriteText(writer, this.Id);
        }

        protected override void Read(BinaryReader reader)
        {
            base.Read(reader);
            this.Id = ReadText(reader);
        }
    }
}
