/*
 * Holds a slide text search's slide number, text-frame number, search text and comma-separated
 * slide list; slide and frame default to 1.
 */
using System.Runtime.CompilerServices;
using FenlaFen.Utils;

namespace FenlaFen.ParseParam
{
	internal abstract class AbstractPptParseParamOfSlideFind : IFindParseParam
	{
		public int SlideNum
		{
			get;
			set;
		}

		public int TextFrame
		{
			get;
			set;
		}

		public string Find
		{
			get;
			set;
		}

		public string SlideNums
		{
			get;
			set;
		}

		public AbstractPptParseParamOfSlideFind()
		{
			this.SlideNum = 1;
			this.TextFrame = 1;
		}
	}
}
