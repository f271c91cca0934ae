/*
 * Holds the client's shared runtime state as settable properties on a subclass of the common
 * GlobalVar base. The rest of the client reads and writes it through
 * Singleton<GlobalVar>.Instance<ClientGlobalVar>(), and Initliazer fills the knowledge trees, the
 * per-type scores and counts, KnowledgeFrm and MaxSetNo while it loads the question bank.
 */
using Wellazo.Dratetra.Exams.Clients.Communications;
using System;
using System.Collections.Generic;
using Wellazo.Exams.DataAccess;
using Wellazo.Dratetra.Exams.Communications.Protocols;
using System.Windows;

namespace Wellazo.Dratetra.Exams.Clients
{
	public class ClientGlobalVar : Wellazo.Exams.Dratetra.GlobalVar
	{
		public WebApiCommu WebApiCommu { get; set; } = new WebApiCommu();

		public SystemParamterPackage SystemParamterPackage { get; set; }

		public bool AutoOpenClient { get; set; } = false;

		public CommunicationHelper CommunicationHelper { get; set; } = new CommunicationHelper();

		public Application App { get; set; }


		public bool ShowScore { get; set; }

		public Wellazo.Exams.Dratetra.UI.Forms.Splash Splash { get; set; }


		public Wellazo.Exams.QuestionBankContext QuestionBankContext { get; set; }


		public Func<Window> ShowLoginWindowAction { get; set; }

		public Wellazo.Exams.Dratetra.KnowledgeFrm KnowledgeFrm { get; set; }


		/// <summary>
		/// The new modifier hides the base MaxSetNo. Initliazer assigns through a ClientGlobalVar
		/// reference, so it writes this property, and code that reads through the base type still
		/// sees the base value.
		/// </summary>
		public new int MaxSetNo { get; set; }

		public string Title { get; set; }

		/// <summary>
		/// This stays null until Initliazer.InitliazeKnowledgeTree builds the trees from the loaded
		/// database.
		/// </summary>
		public IDictionary<Subject, Wellazo.Collections.Trees.Tree<Wellazo.Exams.DataAccess.Knowledge>> KnowledgeTrees { get; set; }  = null;

		public int UpdateInterval { get; set; }

		public int FilePort { get; set; }

		public Dictionary<QuestionType, float> QuestionTypeScores { get; set; }

		public Dictionary<SolutionQuestionType, int> QuestionTypeQuestionCount { get; set; }

		public Wellazo.Exams.ExamMode ExamMode { get; set; }


		public Wellazo.Exams.QuestionBankInfo QuestionBank { get; set; }




		public Wellazo.Exams.Student Student { get; set; }


	}
}
