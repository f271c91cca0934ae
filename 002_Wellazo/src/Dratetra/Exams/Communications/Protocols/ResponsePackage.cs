using System.IO;

namespace Wellazo.Dratetra.Exams.Communications.Protocols
{
    /// <summary>
    /// 对一个请求的回复；RequestIdentity 是该请求的 Identity。
    /// </summary>
    public class ResponsePackage : ExamPackage
    {
        /// <summary>
        /// LoginResponsePackage hides Result with its own list, but the base Result is still
        /// written here first.
        /// </summary>
        public override PackageType PackageType => PackageType.Response;

        public ResponseResult Result { get; set; }

        protected override void Write(BinaryWriter writer)
        {
            base.Write(writer);
            // Result is written as an int; a value outside the enum still reads back as that
            // number.
            writer.Write((int)this.Result);
        }

        protected override void Read(BinaryReader reader)
        {
            base.Read(reader);
            this.Result = (ResponseResult)reader.ReadInt32();
        }
    }
}
