namespace Wellazo.Exams.Dratetra
{
	/// <summary>
	/// 图标尺寸。
	/// </summary>
	public enum IconMode
	{
		/// <summary>
		/// 小尺寸。
		/// </summary>
		Small,
	}
}
