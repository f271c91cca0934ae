// Part of the exam server stand-in (stubs/ExamServer): one line of the batch list, a student's place
// in an exam batch and the question bank it uses.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace ExamServer
{
    public class Batch
    {
        public string ExamNo { get; set; }

        public string Name { get; set; }

        public string BatchNo { get; set; }

        /// <summary>
        /// 考试的标识（Guid）。
        /// </summary>
        public string ExamId { get; set; }

        public string Subject { get; set; }

        /// <summary>
        /// 科目的标识（Guid）。
        /// </summary>
        public string SubjectId { get; set; }

        /// <summary>
        /// 题库文件名，在服务器文件夹的 db 下，客户端以 /db/&lt;文件名&gt; 下载。
        /// </summary>
        public string BankFile { get; set; }

        /// <summary>
        /// 读批次清单：每行 准考证号,姓名,批次号,考试标识,科目,科目标识,题库文件；# 开头的行和空行略过。
        /// </summary>
        public static List<Batch> Load(string file)
        {
            return File.ReadAllLines(file, Encoding.UTF8)
                .Where(o => o.Trim().Length > 0 && !o.StartsWith("#"))
                .Select(o => o.Split(','))
                .Select(o => new Batch
                {
                    ExamNo = o[0].Trim(),
                    Name = o[1].Trim(),
                    BatchNo = o[2].Trim(),
                    ExamId = o[3].Trim(),
                    Subject = o[4].Trim(),
                    SubjectId = o[5].Trim(),
                    BankFile = o[6].Trim(),
                }).ToList();
        }
    }
}
