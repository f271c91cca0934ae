using System.IO;

namespace Wellazo.Dratetra.Exams.Communications.Protocols
{
    /// <summary>
    /// 一条命令：客户端的请求（SystemParamter、Mode、DownLoadPaperData）或服务器的推送。
    /// </summary>
    public class CommandPackage : ExamPackage
    {
        public CommandPackage(CommandType command)
        {
            this.Command = command;
        }

        /// <summary>
        /// Used when reading from a stream: Read fills Command afterwards.
        /// </summary>
        protected CommandPackage()
        {
        }

        public override PackageType PackageType => PackageType.Command;

        public CommandType Command { get; private set; }

        protected override void Write(BinaryWriter writer)
        {
            base.Write(writer);
            // Command follows the base fields as a 4-byte int, so Read must take it in the same
            // order and CommandType members must keep their order.
            writer.Write((int)this.Command);
        }

        protected override void Read(BinaryReader reader)
        {
            base.Read(reader);
            this.Command = (CommandType)reader.ReadInt32();
        }
    }
}
