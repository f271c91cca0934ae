namespace Wellazo.Exams.Dratetra
{
	/// <summary>
	/// 用于选择题的UI注式。
	/// </summary>
	public enum ChoiceQuestionMode
	{
		/// <summary>
		/// 表示未做的。
		/// </summary>
		NoDone,
		/// <summary>
		/// 表示已做的。
		/// </summary>
		Done,
		/// <summary>
		/// 表示错题。
		/// </summary>
		Error,
		/// <summary>
		/// 表示所有。
		/// </summary>
		All
	}
}
