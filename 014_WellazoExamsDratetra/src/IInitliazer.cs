namespace Wellazo.Exams.Dratetra
{
	/// <summary>
	/// 加密模板基础数据初始化器。
	/// </summary>
	public interface IInitliazer<T> where T:GlobalVar 
	{
		/// <summary>
		/// 初始化。
		/// </summary>
		bool Initliaze(T t);
	}
}
