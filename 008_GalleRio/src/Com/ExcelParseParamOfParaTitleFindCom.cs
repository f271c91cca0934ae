/*
 * Grades an Excel workbook by finding the cell whose displayed text equals Find inside the
 * rectangle bounded by the Row and Range addresses. It then reads the cell in the same column at
 * row FindNum + 1. The property key decides what is returned: that cell's text, or whether it
 * holds a formula when its text contains FindResult. Problems are reported through ErrInfo instead
 * of being thrown.
 */
using System;
using System.Text;
using GalleRio.ParseParam;
using GalleRio.Utils;
using MSExcel = Microsoft.Office.Interop.Excel;

namespace GalleRio.Com
{
	internal class ExcelParseParamOfParaTitleFindCom : AbstractExcelParamOfParaTitleFind
	{

		public override KsAnswerOfString GetKsAnswer(Object obj, string scoringResourcePath)
		{
			KsAnswerOfString ksAnswer = new KsAnswerOfString();

		    MSExcel._Workbook excelWorkbook = obj as MSExcel._Workbook;
		    if (excelWorkbook == null)
		    {
		        ksAnswer.ErrInfo = "[ExcelParseParamOfFormatConditionCom]不是要求的MSExcel._Workbook类型！";
		        return ksAnswer;
		    }
		    ExcelParaTitleFindEnu usrFindEnu = ExcelParaTitleFindEnu.NotSupport;
		    try
		    {
		        // The key is parsed case-insensitively, and any key that fails to parse is treated
		        // as NotSupport.
		        usrFindEnu = (ExcelParaTitleFindEnu)Enum.Parse(typeof(ExcelParaTitleFindEnu), OpvbKey.PropKey, true);
		    }
		    catch (Exception)
		    {
		        usrFindEnu = ExcelParaTitleFindEnu.NotSupport;
		    }
			if (usrFindEnu == ExcelParaTitleFindEnu.NotSupport)
			{
				ksAnswer.ErrInfo = "不支持的属性类型！";
				return ksAnswer;
			}
			try
			{
				bool isVal = false;
				foreach (MSExcel.Worksheet wst in excelWorkbook.Worksheets)
				{
					if (wst.Name.Equals(SheetName, StringComparison.OrdinalIgnoreCase))
					{
						isVal = true;
						break;
					}
				}

			    MSExcel._Worksheet excelWorksheet;
				if (!isVal)
				{
					// If no sheet name matches, SheetNameAlias is used as a 1-based sheet index
					// and must lie between 1 and the sheet count.
					if (SheetNameAlias <= 0 || excelWorkbook.Worksheets.Count < SheetNameAlias)
					{
						ksAnswer.ErrInfo = "参数指定的sheet:'" + SheetName + "'不存在！";
						return ksAnswer;
					}
					excelWorksheet =(MSExcel._Worksheet)excelWorkbook.Worksheets[SheetNameAlias];
				}
				else
				{
					excelWorksheet =(MSExcel._Worksheet)excelWorkbook.Worksheets[SheetName];
				}

				// Row and Range are addresses such as "A2" and "C5". Their first characters' ASCII
				// codes bound the column letters (65 to 67 here), and the remaining digits bound
				// the rows (2 to 5).
				var ascOB = new ASCIIEncoding();
				var beginNum = (int)ascOB.GetBytes(Row)[0];
				var conNum = (int)ascOB.GetBytes(Range)[0];
                if (!ScoringConst.IsNumeric(Row.Substring(1)) && !ScoringConst.IsNumeric(Range.Substring(1)))
				{
					ksAnswer.ErrInfo = "指定的单元格范围定义错误";
				}

				var beginChar = Convert.ToInt32(Row.Substring(1));
				var endChar = Convert.ToInt32(Range.Substring(1));

				var address = "";
				MSExcel.Range tmpExcelRngData = null;
				// The outer loop walks rows and the inner loop walks letters, so for A2..C5 the
				// cells are tried in the order A2, B2, C2, A3, and so on.
				for (int col = beginChar; col <= endChar; col++)
				{
					for (int curRow = beginNum; curRow <= conNum; curRow++)
					{
						if (curRow >= 0 && curRow <= 255)
						{
							// Each code becomes a one-character column name, so only single-letter
							// columns can be addressed.
							var colNum = new[] { (byte)curRow };
							var colWord = ascOB.GetString(colNum);

							var curAddress = colWord;
							curAddress += col;
							tmpExcelRngData = excelWorksheet.get_Range(curAddress, Type.Missing);
							if (tmpExcelRngData != null && tmpExcelRngData.Text != null)
							{
								if (String.Equals(tmpExcelRngData.Text.ToString(), Find))
								{
									address = curAddress;
									break;
								}
							}
						}
					}
				}

				if (usrFindEnu == ExcelParaTitleFindEnu.Find_Value || usrFindEnu == ExcelParaTitleFindEnu.FindHasTitleFormula)
				{
					var cell = "";
					if (!String.IsNullOrEmpty(address))
					{

						// This keeps the found column letter and moves to row FindNum + 1. For
						// example, a match at "B3" with FindNum 4 gives "B5". With no match, cell
						// stays empty.
						cell = address.Substring(0, 1) + (FindNum + 1);
					}

					MSExcel.Range excelRngTitle = excelWorksheet.get_Range(cell, Type.Missing);
					if (excelRngTitle != null)
					{
						switch (usrFindEnu)
						{
							case ExcelParaTitleFindEnu.Find_Value:
                            ksAnswer.KsAnswerTxt = excelRngTitle.Text;
								break;
							case ExcelParaTitleFindEnu.FindHasTitleFormula:
                            string usrContent = excelRngTitle.Text;
								// If the text does not contain FindResult, KsAnswerTxt is left
								// unset.
								if (usrContent.Contains(FindResult))
								{
                                if (excelRngTitle.HasFormula)
                                {
									ksAnswer.KsAnswerTxt = "true";
                                }
                                else
                                {
									ksAnswer.KsAnswerTxt = "false";
                                }
								}
								break;

							default:
								break;


						}
					}
					else
					{
						ksAnswer.KsAnswerDescription = "没有找到指定的目标";
					}		
				}

			}
			catch
			{
				// Any exception raised by the sheet lookup, the address conversion or the cell
				// reads ends up here as a generic error.
				ksAnswer.ErrInfo = "无效属性信息";
			}

			return ksAnswer;
		}

	}
}
