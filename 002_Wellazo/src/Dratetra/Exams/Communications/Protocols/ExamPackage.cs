using System;
using System.IO;
using System.Text;
using Wellazo.Communications;

namespace Wellazo.Dratetra.Exams.Communications.Protocols
{
    /// <summary>
    /// 考试服务器与客户端之间的包。线路上的形式（ToByteArray）：类名、Identity、RequestIdentity，
    /// 然后是各子类依次以 BinaryWriter 写出的字段；ExamPackageProcessor.Parse 按类名还原。
    /// </summary>
    public abstract class ExamPackage : IPackage
    {
        /// <summary>
        /// Each new package gets a fresh Identity. ReadFrom overwrites it with the sender's, so a
        /// reply can name it in RequestIdentity.
        /// </summary>
        protected ExamPackage()
        {
            this.Identity = Guid.NewGuid();
        }

        public abstract PackageType PackageType { get; }

        public Guid Identity { get; private set; }

        public Guid RequestIdentity { get; set; }

        public byte[] ToByteArray()
        {
            using (var stream = new MemoryStream())
            using (var writer = new BinaryWriter(stream, Encoding.UTF8))
            {
                // The class name goes first so Parse can pick the type before ReadFrom runs.
                // Renaming a package class changes the wire format.
                writer.Write(this.GetType().Name);
                // Guid.ToByteArray gives exactly 16 bytes, which is what ReadFrom reads back for
                // each Guid.
                writer.Write(this.Identity.ToByteArray());
                writer.Write(this.RequestIdentity.ToByteArray());
                this.Write(writer);
                writer.Flush();
                return stream.ToArray();
            }
        }

        internal void ReadFrom(BinaryReader reader)
        {
            // These reads must match the order written in ToByteArray after the name: Identity,
            // then RequestIdentity, then the subclass fields.
            this.Identity = new Guid(reader.ReadBytes(16));
            this.RequestIdentity = new Guid(reader.ReadBytes(16));
            this.Read(reader);
        }

        /// <summary>
        /// 写出本包的字段；子类先调用基类。
        /// </summary>
        protected virtual void Write(BinaryWriter writer)
        {
        }

        /// <summary>
        /// 按 Write 的顺序读回字段。
        /// </summary>
        protected virtual void Read(BinaryReader reader)
        {
        }

        protected static void WriteText(BinaryWriter writer, string text)
        {
            // A flag byte comes before the string so null and empty stay distinct: null writes
            // false, and "" writes true followed by an empty string.
            writer.Write(text != null);
            if (text != null)
                writer.Write(text);
        }

        protected static string ReadText(BinaryReader reader)
        {
            return reader.ReadBoolean() ? reader.ReadString() : null;
        }

        protected static void WriteBytes(BinaryWriter writer, byte[] bytes)
        {
            // A length of -1 marks null. An empty array writes 0 and reads back as an empty array,
            // not null.
            writer.Write(bytes?.Length ?? -1);
            if (bytes != null)
                writer.Write(bytes);
        }

        protected static byte[] ReadBytes(BinaryReader reader)
        {
            var length = reader.ReadInt32();
            // BinaryReader.ReadBytes returns fewer bytes than asked if the stream ends early.
            return length < 0 ? null : reader.ReadBytes(length);
        }
    }
}
