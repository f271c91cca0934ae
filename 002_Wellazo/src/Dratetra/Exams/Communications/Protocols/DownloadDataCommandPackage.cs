using System.IO;

namespace Wellazo.Dratetra.Exams.Communications.Protocols
{
    /// <summary>
    /// 请求服务器下发考生（No = 批次-准考证号）的答卷。
    /// </summary>
    public class DownloadDataCommandPackage : CommandPackage
    {
        /// <param name="downPaper">是否连考生文件夹一起下发（否则只下发选择题答案）。</param>
        public DownloadDataCommandPackage(CommandType command, bool downPaper) : base(command)
        {
            this.DownPaper = downPaper;
        }

        /// <summary>
        /// Parse uses this constructor; Read then sets DownPaper and No from the stream.
        /// </summary>
        private DownloadDataCommandPackage()
        {
        }

        public bool DownPaper { get; private set; }

        public string No { get; set; }

        protected override void Write(BinaryWriter writer)
        {
            base.Write(writer);
            // DownPaper goes before No, and Read keeps this order.
            writer.Write(this.DownPaper);
            // With WriteText, a null No survives the round trip as null.
            WriteText(writer, this.No);
        }

        protected override void Read(BinaryReader reader)
        {
            base.Read(reader);
            this.DownPaper = reader.ReadBoolean();
            this.No = ReadText(reader);
        }
    }
}
