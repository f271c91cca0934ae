/*
 * Holds process-wide static state for the exam client: a logger, two manual-reset events,
 * knowledge trees per subject, per-type score and count tables, and the WPF application object.
 * The static constructor may swap the logger. The exit handler releases shared resources before it
 * ends the process.
 */
using Wellazo.Diagnostics;
using Wellazo.Diagnostics.Loggers;
using Wellazo.Exams.DataAccess;
using Wellazo.Dratetra.Exams.Clients;
using Wellazo.Dratetra.Exams.Clients.WebServices;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Wellazo.Collections.Trees;
using Wellazo.Configuration;
using Wellazo.DesignPatterns;
using Wellazo.Exams;
using Wellazo.Exams.Dratetra;

namespace Wellazo.Exams.Dratetra
{
	class Program
	{
		public static Wellazo.Diagnostics.Loggers.ILogger Logger
		{
			get;
			private set;
		} = Singleton<GlobalVar>.Instance<ClientGlobalVar>().Logger;

		/// <summary>
		/// Created unsignaled, so a WaitOne on this event blocks until some code calls Set; the
		/// same holds for the event below.
		/// </summary>
		public static ManualResetEvent InitliazeCompleteEvent
		{
			get; set;
		} = new ManualResetEvent( false );
		public static ManualResetEvent PrevLoadCompleteKnowledgeTree
		{
			get; set;
		} = new ManualResetEvent( false );

		public static IDictionary<Subject, Tree<DataAccess.Knowledge>> KnowledgeTrees { get; set; } = null;

		static Program()
		{
			// The property initializer runs first and takes the logger from the global instance.
			// When UseEventLog is on, that logger is replaced by one built with the source name
			// examclient.
			if ( Wellazo.Dratetra.Exams.Clients.Properties.Settings.Default.UseEventLog )
			{
				Logger = new LoggerFactory().Create( new DefaultConfiger( (string)null ) { Default = { Source = "examclient" } }, null );
			}
		}

		private static void Application_ThreadException( object sender, ThreadExceptionEventArgs e )
		{
		}

		/// <summary>
		/// 答卷之后触发
		/// </summary>
		private static void Examcontent_AfterCommitPaper( object sender, Wellazo.EventArgs<Exams.ExamContext> e )
		{
		}

		/// <summary>
		/// 在程序即将退出时触发 释放资源
		/// </summary>
		private static void Application_ApplicationExit( object sender, EventArgs e )
		{
			// Exit(0) sits in finally, so the process ends with code 0 even if disposing throws. A
			// null DbContext is skipped.
			try
			{
				Singleton<GlobalVar>.Instance<ClientGlobalVar>().CommunicationHelper.Dispose();
				Singleton<GlobalVar>.Instance<ClientGlobalVar>().DbContext?.Dispose();
			}
			finally
			{
				System.Environment.Exit( 0 );
			}
		}

		internal static IEncryptModuleEntry<DataAccess.Contexts.ExamDbContext> EncryptModule { get; private set; }

		/// <summary>
		///   各个题目类型一道题的分数，由 QuestionType 和对应的分数，不使用组合
		/// </summary>
		public static Dictionary<DataAccess.QuestionType, float> QuestionTypeScores { get; set; }

		/// <summary>
		///   各个题目类型需要产生的试题题目数量，是上个属性的补充
		/// </summary>
		public static Dictionary<DataAccess.SolutionQuestionType, int> QuestionTypeQuestionCount { get; set; }

		/// <summary>
		/// The windows application object
		/// </summary>
		public static System.Windows.Application WindowApplication
		{
			get; set;
		}
	}
}
