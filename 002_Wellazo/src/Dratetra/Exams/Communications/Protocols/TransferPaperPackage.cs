using System;
using System.IO;

namespace Wellazo.Dratetra.Exams.Communications.Protocols
{
    /// <summary>
    /// 服务器下发的一段答卷：Xml 是每题一个字节的选择题答案，Zip 是考生文件夹的压缩包。
    /// 一份答卷可分几段，第一段标 Begin，最后一段标 End。
    /// </summary>
    public class TransferPaperPackage : ExamPackage
    {
        /// <summary>
        /// As flags, a paper sent in a single segment carries Begin | End, which is 3; a middle
        /// segment carries 0.
        /// </summary>
        [Flags]
        public enum PositionType
        {
            Begin = 1,
            End = 2,
        }

        public enum FileType
        {
            /// <summary>
            /// Sent as an int: Xml is 0 and Zip is 1.
            /// </summary>
            Xml,
            Zip,
        }

        public override PackageType PackageType => PackageType.TranferPaper;

        public byte[] Content { get; set; }

        public PositionType Postion { get; set; }

        public FileType TranferFileType { get; set; }

        protected override void Write(BinaryWriter writer)
        {
            base.Write(writer);
            // A null Content is written as length -1 and reads back as null.
            WriteBytes(writer, this.Content);
            writer.Write((int)this.Postion);
            writer.Write((int)this.TranferFileType);
        }

        protected override void Read(BinaryReader reader)
        {
            base.Read(reader);
            this.Content = ReadBytes(reader);
            this.Postion = (PositionType)reader.ReadInt32();
            this.TranferFileType = (FileType)reader.ReadInt32();
        }
    }
}
