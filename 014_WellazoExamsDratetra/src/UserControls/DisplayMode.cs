using System;

namespace Wellazo.Exams.Dratetra.UserControls
{
	/// <summary>
	/// As Flags, NoDone is 0, so HasFlag(NoDone) is always true, and Done | Error gives 3.
	/// </summary>
	[Flags]
	/// <summary>
	/// 专门用于错题集的模式控制。
	/// </summary>
	public enum DisplayMode
	{
		/// <summary>
		/// 表示问题未做显示状态。
		/// </summary>
		NoDone,
		/// <summary>
		/// 表示已做显示状态。
		/// </summary>
		Done,
		/// <summary>
		/// 表示错题模式。
		/// </summary>
		Error
	}
}
