using System.IO;

namespace Wellazo.Dratetra.Exams.Communications.Protocols
{
    /// <summary>
    /// 服务器推送的 CountDown 命令：考试时间增加 Seconds 秒。
    /// </summary>
    public class DelayPackage : CommandPackage
    {
        /// <summary>
        /// Parse also uses this constructor, so a parsed DelayPackage always carries the CountDown
        /// command.
        /// </summary>
        public DelayPackage() : base(CommandType.CountDown)
        {
        }

        public int Seconds { get; set; }

        protected override void Write(BinaryWriter writer)
        {
            base.Write(writer);
            // Seconds comes after the base fields, and Read takes it back in the same place.
            writer.Write(this.Seconds);
        }

        protected override void Read(BinaryReader reader)
        {
            base.Read(reader);
            this.Seconds = reader.ReadInt32();
        }
    }
}
