/*
 * Declares the contract for an entry object that reports licence state, such as expiry, VIP status
 * and activation. Its generic form adds a typed database context, startup from a WPF window or a
 * WinForms form factory, and application-level actions.
 */
using Wellazo.Exams.DataAccess;
using Wellazo.Data.Entity;
using System;
using System.Windows.Forms;
using System.Windows;

namespace Wellazo.Exams.Dratetra
{
	/// <summary>
	/// 当前框架传入的加密模板的入口类。
	/// </summary>
	public interface IEncryptModuleEntry
	{
		DateTime ExpirseDate { get; }

		bool IsVipVersion { get; }
		string UserName { get; set; }
	}
	/// <summary>
	/// Because T must derive from ExtensionDbContext, DbContext returns the concrete context type
	/// without a cast.
	/// </summary>
	public interface IEncryptModuleEntry<T>:IEncryptModuleEntry where T:ExtensionDbContext
	{
		/// <summary>
		/// The form is built by the supplied factory, together with the given questions.
		/// </summary>
		U CreateForm<U>(Func<U> action,params Question[] questions) where U:Form;
		string Title { get; set; }
		void Run(Func<Window> startWindow);
		bool ShowWyk8 { get; set; } 
		void Run(Func<Form> startform);
		T DbContext { get; }

		bool IsActivationed { get; }

		string ProductId { get; }

		void StartAction(Action action);
		
		void SetActivationStatus(string subjectid, Guid progid);

		bool StartGeneralExcise(SetNoEventArgs setno, Action action);

		void ExitApplication(object sender, EventArgs e);

		void UpdateSoftware();

		void PlayOnlineTutorial();
	}
}
