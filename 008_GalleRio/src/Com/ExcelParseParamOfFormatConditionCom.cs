/*
 * Reads one conditional-formatting property from an open Excel workbook through COM interop and
 * returns it as text in a KsAnswerOfString, with failures reported through ErrInfo instead of
 * exceptions. GetKsAnswer checks the workbook type, parses OpvbKey.PropKey into a
 * FormatConditionEnu, finds the worksheet by name or else by a 1-based position, then reads the
 * FormatConditions of the given range. GetFcPropValue turns each condition into text for the
 * chosen key. When the sheet is found by position, SheetName is overwritten with that sheet's real
 * name.
 */
using System;
using System.Linq;
using System.Text;
using MSExcel=Microsoft.Office.Interop.Excel;
using GalleRio.ParseParam;


namespace GalleRio.Com
{
    partial class ExcelParseParamOfFormatConditionCom : AbstractExcelParseParamOfFormatCondition
    { 
        #region AbstractExcelParseParamOfFormatCondition Members

        /// <summary>
        /// 获取考核指标
        /// </summary>
        /// <param name="obj">打开的工作簿</param>
        /// <returns></returns>
        public override KsAnswerOfString GetKsAnswer(object obj,string scoringResourcePath)
        {
            KsAnswerOfString ksAnser = new KsAnswerOfString();
            if (!(obj is MSExcel._Workbook))
            {
                ksAnser.ErrInfo = "[ExcelParseParamOfFormatConditionCom]不是要求的MSExcel._Workbook类型！";
                return ksAnser;
            }
            MSExcel._Workbook workbook = obj as MSExcel._Workbook;
            //==属性==
            FormatConditionEnu curOpvbKey = FormatConditionEnu.NotSupport;
            try
            {
                // The parse ignores case; a key that is null or unknown throws and becomes
                // NotSupport, which the next check rejects.
                curOpvbKey = (FormatConditionEnu)Enum.Parse(typeof(FormatConditionEnu), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                curOpvbKey = FormatConditionEnu.NotSupport;
            }
            if (curOpvbKey == FormatConditionEnu.NotSupport)
            {
                ksAnser.ErrInfo = "不支持的属性类型！";
                return ksAnser;
            }
            try
            {
                bool exist_sheet = false;
                string sht_name = string.Empty;//名称
                //==sheet是否存在==
                foreach (MSExcel.Worksheet sht in workbook.Worksheets)
                {
                    // Only the first matching sheet is kept because of the exist_sheet test; the
                    // sheet's own name is trimmed but SheetName is not.
                    if (sht.Name.Trim().Trim().Equals(SheetName, StringComparison.OrdinalIgnoreCase) && exist_sheet == false)
                    {
                        sht_name = sht.Name;
                        exist_sheet = true;
                    }
                }
                MSExcel.Worksheet curWorksheet = null;
                if (exist_sheet == false)//是否存在
                {
                    // SheetNameAlias acts as a 1-based sheet index: with 3 sheets, 3 is accepted
                    // while 0 or 4 is rejected.
                    if (SheetNameAlias <= 0 || workbook.Worksheets.Count < SheetNameAlias)
                    {
                        ksAnser.ErrInfo = "参数指定的sheet:'" + SheetName + "'不存在！";
                        return ksAnser;
                    }
                    //==
                    curWorksheet = (MSExcel.Worksheet)workbook.Worksheets[SheetNameAlias];
                    curWorksheet.Activate();
                    SheetName = curWorksheet.Name;
                }
                else
                {
                    curWorksheet = (MSExcel.Worksheet)workbook.Worksheets[sht_name];
                    curWorksheet.Activate();
                }
                //==
                MSExcel.Range range = (MSExcel.Range)((MSExcel._Worksheet)curWorksheet).Range[Row, Range];//选定范围
                if (range == null)
                {
                    ksAnser.ErrInfo = "根据参数未找到指定的Range";
                    return ksAnser;
                }
                int fcCounter = range.FormatConditions.Count;//条件格式计数
                if (fcCounter == 0)
                {
                    ksAnser.ErrInfo = "没有设置条件格式";
                    return ksAnser;
                }
                //==如果是公式属性,则直接返回==
                if (curOpvbKey == FormatConditionEnu.IsFormatConditionsFormula)
                {
                    ksAnser.KsAnswerTxt = "True";
                    return ksAnser;
                }
                //==获取各个条件格式==
                if (fcCounter < Find_FormatConditionsIndex && Find_FormatConditionsIndex > 0)
                {
                    ksAnser.ErrInfo = "在指定的sheet'" + sht_name + "'中未找到第【" + Find_FormatConditionsIndex + "】个条件格式...";
                    return ksAnser;
                }
                StringBuilder sbFormat = new StringBuilder();
                dynamic fcTemp;//条件格式
                // FormatConditions is 1-based, so i runs from 1 to the count inclusive.
                for (int i = 1; i <= fcCounter; i++)
                {
                    fcTemp = range.FormatConditions[i];
                    //==
                    if (Find_FormatConditionsIndex <= 0)//连接全部
                    {
                        try
                        {
                            // Each value is followed by a comma and a line break, so Rank values 3
                            // and 5 give "3," and "5," on separate lines; a condition whose
                            // property fails through dynamic binding is skipped.
                            sbFormat.AppendLine(GetFcPropValue(fcTemp, curOpvbKey) + ",");
                        }
                        catch
                        {
                            continue;
                        }
                    }
                    else if (i == Find_FormatConditionsIndex)
                    {
                        // Here a failure is not caught locally and reaches the outer catch, which
                        // replaces the whole answer with an error.
                        sbFormat.Append(GetFcPropValue(fcTemp, curOpvbKey));
                        break;
                    }
                }
                ksAnser.KsAnswerTxt = sbFormat.ToString();
                //==============
            }
            catch
            {
                ksAnser.ErrInfo = "无效属性信息";
            }
            return ksAnser;
        }

        /// <summary>
        /// 条件格式 fc 的属性：排名(前/后N项)、字体颜色、是否加粗、填充颜色
        /// </summary>
        private string GetFcPropValue(dynamic fc, FormatConditionEnu key)
        {
            // Colors come back as the numeric Color value's text; any other key, including the
            // formula key already handled by the caller, yields an empty string.
            switch (key)
            {
                case FormatConditionEnu.FormatConditionsRank:
                    return fc.Rank.ToString();
                case FormatConditionEnu.FormatConditionsColor:
                    return fc.Font.Color.ToString();
                case FormatConditionEnu.FormatConditionsBold:
                    return fc.Font.Bold.ToString();
                case FormatConditionEnu.FormatConditionsInteriorColor:
                    return fc.Interior.Color.ToString();
                default:
                    return string.Empty;
            }
        }

        #endregion
    }
}
