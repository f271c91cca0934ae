using Wellazo.Configuration;
using Wellazo.Diagnostics.Loggers;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.DataAccess.Contexts;
using Wellazo.Net.Web.Server;

using System;
using System.Configuration;
using ConfigurationManager = System.Configuration.ConfigurationManager;
using System.IO;

namespace Wellazo.Exams.Dratetra
{
    /// <summary>
    /// 应用程序控制变量
    /// </summary>
    public class GlobalVar : DesignPatterns.Singleton<GlobalVar>
    {
        /// <summary>
        /// 显示二维码
        /// </summary>
        public bool ShowQRCode { get; set; }

        /// <summary>
        /// 应用程序安装路径
        /// </summary>
        public String InstallPath { get; set; }

        /// <summary>
        /// 当前科目
        /// </summary>
        public Subject Subject { get; set; }

        /// <summary>
        /// 当前科目的试卷设置
        /// </summary>
        public PaperSolution PaperSolution { get; set; }

        /// <summary>
        /// 当前科目编号
        /// </summary>
        public string SubjectId { get; set; }

        /// <summary>
        /// 产品Id
        /// </summary>
        public Guid ProductId { get; set; }

        /// <summary>
        /// echarts 等web服务器
        /// </summary>
        public HttpServer WebServer { get; set; }
        /// <summary>
        /// 考试库操作
        /// </summary>
        public ExamDbContext DbContext { get; set; }
        /// <summary>
        /// 当前科目的考试上下文
        /// </summary>
        public ExamContext ExamContext { get; set; }

        /// <summary>
        /// 考试所在路径
        /// </summary>
        public string ExamPath { get; set; } = ConfigurationManager.AppSettings.Get("ExamPath") ?? Path.Combine(Path.GetPathRoot(AppDomain.CurrentDomain.BaseDirectory), "WEXAM");

        /// <summary>
        /// Created once per instance with default configuration and no name.
        /// </summary>
        public ILogger Logger { get; } = new LoggerFactory().Create(default(ILogConfiger), default(string));
    }

    /// <summary>
    /// 试题类型的考试上下文
    /// </summary>
    public class QuestionTypeContext
    {
        /// <summary>
        /// 试题显示界面
        /// </summary>
        public QuestionUI UIType { get; set; }
    }
}
