namespace Wellazo.Exams.Dratetra
{
	/// <summary>
	/// Names the screen used to show a question: operation, choice or fill-in.
	/// </summary>
	public enum QuestionUI
	{
		/// <summary>
		/// 操作题界面。
		/// </summary>
		Operation,
		/// <summary>
		/// 选择题界面
		/// </summary>
		Choice,
		/// <summary>
		/// 填空题界面。
		/// </summary>
		Fill,
	}
}
