using System.IO;
using Wellazo.Exams;

namespace Wellazo.Dratetra.Exams.Communications.Protocols
{
    /// <summary>
    /// 服务器的系统参数，回复 SystemParamter 命令。
    /// </summary>
    public class SystemParamterPackage : ExamPackage
    {
        public override PackageType PackageType => PackageType.Response;

        public bool AutoOpenClient { get; set; }

        public ExciseFunction ExciseFunction { get; set; }

        /// <summary>
        /// 服务器的文件（HTTP）端口。
        /// </summary>
        public int FilePort { get; set; }

        /// <summary>
        /// 练习也要登录（并在服务器上保存练习成绩）。
        /// </summary>
        public bool LoginExcise { get; set; }

        public bool ShowQCR { get; set; }

        public bool ShowScore { get; set; }

        /// <summary>
        /// 状态上报间隔（分钟）。
        /// </summary>
        public int StatusInterval { get; set; }

        public string Title { get; set; }

        /// <summary>
        /// 考生文件夹备份间隔（秒）；0 不备份。
        /// </summary>
        public int UploadInterval { get; set; }

        protected override void Write(BinaryWriter writer)
        {
            // There are no field tags; Read must take these in exactly this order. Adding a field
            // to only one method shifts every later value.
            base.Write(writer);
            writer.Write(this.AutoOpenClient);
            writer.Write((int)this.ExciseFunction);
            writer.Write(this.FilePort);
            writer.Write(this.LoginExcise);
            writer.Write(this.ShowQCR);
            writer.Write(this.ShowScore);
            writer.Write(this.StatusInterval);
            // Title is the only nullable field and carries its own presence flag.
            WriteText(writer, this.Title);
            writer.Write(this.UploadInterval);
        }

        protected override void Read(BinaryReader reader)
        {
            base.Read(reader);
            // This must mirror Write exactly, from AutoOpenClient through to UploadInterval.
            this.AutoOpenClient = reader.ReadBoolean();
            this.ExciseFunction = (ExciseFunction)reader.ReadInt32();
            this.FilePort = reader.ReadInt32();
            this.LoginExcise = reader.ReadBoolean();
            this.ShowQCR = reader.ReadBoolean();
            this.ShowScore = reader.ReadBoolean();
            this.StatusInterval = reader.ReadInt32();
            this.Title = ReadText(reader);
            this.UploadInterval = reader.ReadInt32();
        }
    }
}
