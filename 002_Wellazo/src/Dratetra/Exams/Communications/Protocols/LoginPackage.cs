using System.IO;

namespace Wellazo.Dratetra.Exams.Communications.Protocols
{
    /// <summary>
    /// 登录请求（ExamPackageProcessor.CreateLoginPackage）；回复 LoginResponsePackage，
    /// 或 Result 为错误的 ResponsePackage。
    /// </summary>
    public class LoginPackage : ExamPackage
    {
        public override PackageType PackageType => PackageType.Request;

        /// <summary>
        /// 准考证号；不登录的练习为 null。
        /// </summary>
        public string No { get; set; }

        public string Name { get; set; }

        public LoginMethodType LoginMethod { get; set; }

        protected override void Write(BinaryWriter writer)
        {
            // The fields must come in the order No, Name, then LoginMethod as an int; Read reads
            // them back in that order.
            base.Write(writer);
            WriteText(writer, this.No);
            WriteText(writer, this.Name);
            writer.Write((int)this.LoginMethod);
        }

        protected override void Read(BinaryReader reader)
        {
            base.Read(reader);
            this.No = ReadText(reader);
            this.Name = ReadText(reader);
            this.LoginMethod = (LoginMethodType)reader.ReadInt32();
        }
    }
}
