/*
 * Translates the parser's BorderEnu values into the Excel interop XlBordersIndex that picks one
 * border of a range's Borders collection.
 */
using GalleRio.Com;
using GalleRio.ParseParam;
using Microsoft.Office.Interop.Excel;

namespace GalleRio.Com
{
	internal partial class ExcelParseParamOfFormatConditionCom : AbstractExcelParseParamOfFormatCondition
	{

		public static XlBordersIndex GetBorderStyle(BorderEnu BEnu)
		{
			XlBordersIndex result;
			switch (BEnu)
			{
				// XlInBorder and xlInsideHorizontal both yield xlInsideHorizontal, so this mapping
				// is not one-to-one and cannot be reversed uniquely.
				case BorderEnu.XlInBorder:
					result = XlBordersIndex.xlInsideHorizontal;
					break;
				case BorderEnu.xlInsideHorizontal:
					result = XlBordersIndex.xlInsideHorizontal;
					break;
				case BorderEnu.xlinsidevertical:
					result = XlBordersIndex.xlInsideVertical;
					break;
				case BorderEnu.xldiagonaldown:
					result = XlBordersIndex.xlDiagonalDown;
					break;
				case BorderEnu.xldiagonalup:
					result = XlBordersIndex.xlDiagonalUp;
					break;
				case BorderEnu.xledgebottom:
					result = XlBordersIndex.xlEdgeBottom;
					break;
				case BorderEnu.xledgeleft:
					result = XlBordersIndex.xlEdgeLeft;
					break;
				case BorderEnu.xledgeright:
					result = XlBordersIndex.xlEdgeRight;
					break;
				case BorderEnu.xledgetop:
					result = XlBordersIndex.xlEdgeTop;
					break;
				// Any BorderEnu value not listed above returns the enum's zero value instead of
				// throwing, so a caller gets no error for an unmapped border.
				default:
					result = default(XlBordersIndex);
					break;
			}
			return result;
		}

	}
}
