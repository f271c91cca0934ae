// ReSharper disable InconsistentNaming
#pragma warning disable 169,649
namespace BrabeRix.ParseParam
{
	/// <summary>
	/// Base for one grading check: PropKey names the check, PropKeyParam and Define1-5 carry its
	/// arguments, and GetKsAnswer evaluates it against a candidate folder. Subclasses report
	/// failures through ErrInfo rather than by throwing.
	/// </summary>
	internal abstract class IFindParseParam
	{
		/// <summary>
		/// 属性ID
		/// </summary>
		public string PropKey { get; set; }

		/// <summary>
		/// 属性ID描述
		/// </summary>
		public string PropKeyDesc { get; set; }

		/// <summary>
		/// 属性值为附加参数标识符的值(或@T@表字典值)，如有多个，请用分号(英文半角)隔开，
		/// 任意一个符合则返回属性值。
		/// 执行顺序，按照参数定义顺序执行。
		/// </summary>
		public string PropKeyParam { get; set; }

		/// <summary>
		/// 属性值类型
		/// </summary>
		public string ReturnDataType { get; set; }

		#region 两套脚本共有参数

		/// <summary>
		/// 保留字段1
		/// </summary>
		public string Define1 { get; set; }

		/// <summary>
		/// 保留字段2
		/// </summary>
		public string Define2 { get; set; }

		/// <summary>
		/// 保留字段3
		/// </summary>
		public string Define3 { get; set; }

		/// <summary>
		/// 保留字段4
		/// </summary>
		public string Define4 { get; set; }

		/// <summary>
		/// 保留字段5
		/// </summary>
		public string Define5 { get; set; }

		#endregion

		/// <summary>
		/// 获取当前对象序列化后的合并字符串
		/// </summary>
		/// <returns></returns>
		public virtual string GetFindParseParamToString()
		{
			// Default is an empty string; subclasses that need a serialized form override this.
			return "";
		}

		/// <summary>
		/// 得到标准答案.
		/// </summary>
		/// <param name="FilePathName">待处理文件名</param>
		/// <returns></returns>
		public abstract KsAnswerOfString GetKsAnswer(string FilePathName);
	}
}
