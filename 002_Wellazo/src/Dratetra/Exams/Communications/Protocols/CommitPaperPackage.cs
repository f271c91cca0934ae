using System.Collections.Generic;
using System.IO;

namespace Wellazo.Dratetra.Exams.Communications.Protocols
{
    /// <summary>
    /// 交卷：考试的总分和各题得分；回复 ResponsePackage。
    /// </summary>
    public class CommitPaperPackage : ExamPackage
    {
        public CommitPaperPackage(string no, byte score)
        {
            this.No = no;
            this.Score = score;
        }

        /// <summary>
        /// Parse creates the package through this private constructor, then fills every property in
        /// Read.
        /// </summary>
        private CommitPaperPackage()
        {
        }

        public override PackageType PackageType => PackageType.Request;

        public string No { get; private set; }

        public byte Score { get; private set; }

        /// <summary>
        /// 题目标识 → 得分。
        /// </summary>
        public IDictionary<string, int> ItemsScore { get; set; }

        protected override void Write(BinaryWriter writer)
        {
            base.Write(writer);
            WriteText(writer, this.No);
            writer.Write(this.Score);
            // A count of -1 marks a null ItemsScore, so Read restores null; an empty dictionary
            // writes 0 and reads back as empty.
            writer.Write(this.ItemsScore?.Count ?? -1);
            if (this.ItemsScore != null)
                foreach (var item in this.ItemsScore)
                {
                    writer.Write(item.Key);
                    writer.Write(item.Value);
                }
        }

        protected override void Read(BinaryReader reader)
        {
            base.Read(reader);
            this.No = ReadText(reader);
            this.Score = reader.ReadByte();
            var count = reader.ReadInt32();
            if (count >= 0)
            {
                // Only a count of 0 or more creates the dictionary, which keeps null distinct from
                // empty.
                this.ItemsScore = new Dictionary<string, int>();
                for (var i = 0; i < count; i++)
                    this.ItemsScore.Add(reader.ReadString(), reader.ReadInt32());
            }
        }
    }
}
