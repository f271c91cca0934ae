/*
 * Reads one content or formatting attribute of a cell or range in a workbook passed in as an
 * object, and returns it as text in a KsAnswerOfString, with ErrInfo set when it can't.
 * GetKsAnswer first turns the inherited OpvbKey.PropKey into a KsEtParaFindEnum value. The
 * SheetName attribute is answered at once by comparing the name of the sheet at position
 * SheetNameAlias with SheetName. Every other attribute finds a worksheet, builds a range from Row
 * and Range, and then reads the attribute from that range. SheetName, SheetNameAlias, Row, Range
 * and Find must be set before the call.
 */
using System;
using Excel = Microsoft.Office.Interop.Excel;
using System.Reflection;
using LorreLio.ParseParam;

namespace LorreLio.Com
{
    /// <summary>
    /// 用于解析ET.Excel中的单元格属性的参数格式
    /// </summary>
    class EtParseParamOfParaFindCom:IFindParseParam
    {
        #region 属性
        /// <summary>
        /// 工作表的名称
        /// </summary>
        public string SheetName
        {
            get;
            set;
        }
        /// <summary>
        /// 工作表的索引
        /// </summary>
        public int SheetNameAlias
        {
            get;
            set;
        }
        /// <summary>
        /// 找的内容
        /// </summary>
        public string Find
        {
            get;
            set;
        }
        /// <summary>
        /// 单元格的坐标
        /// </summary>
        public string Row
        {
            get;
            set;
        }
        /// <summary>
        /// 单元格区域
        /// </summary>
        public string Range
        {
            get;
            set;
        }
        #endregion

        /// <summary>
        /// Row starts as A1, so when Range is left empty only the top-left cell is read.
        /// </summary>
        public EtParseParamOfParaFindCom() {
            Row = "A1";
        }
        /// <summary>
        /// 获取对应的属性值
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            Excel._Workbook excel = obj as Excel._Workbook;
            if (excel == null)
            {
                throw new Exception("[EtParseParamOfParaFindCom]不是要求的ET._Workbook类型！");
            }
            Excel.Worksheet worksheet = null;
            KsEtParaFindEnum temp_param = KsEtParaFindEnum.NotSupport;
            try
            {
                // Parsing ignores case, so a key of "font" selects Font; any key that fails to
                // parse falls back to NotSupport.
                temp_param = (KsEtParaFindEnum)Enum.Parse(typeof(KsEtParaFindEnum), this.OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                temp_param = KsEtParaFindEnum.NotSupport;
            }
            KsAnswerOfString ks_answer = new KsAnswerOfString();
            switch (temp_param)
            {
                case KsEtParaFindEnum.NotSupport:
                    ks_answer.ErrInfo = "不支持的属性类型！";
                    return ks_answer;
                case KsEtParaFindEnum.SheetName:
                    // SheetNameAlias is a 1-based position: with 3 sheets, 2 reads the second
                    // sheet's name, while 0 or 4 leaves KsAnswerTxt unset so the comparison below
                    // reports a mismatch.
                    if (this.SheetNameAlias > 0 && !(excel.Worksheets.Count < this.SheetNameAlias))
                    {
                        ks_answer.KsAnswerTxt = (worksheet = (Excel.Worksheet)excel.Worksheets[this.SheetNameAlias]).Name;
                    }
                    // The name check ignores case, so a sheet named "SALES" satisfies a SheetName
                    // of "Sales".
                    if (!string.Equals(ks_answer.KsAnswerTxt, this.SheetName, StringComparison.OrdinalIgnoreCase))
                    {
                        ks_answer.ErrInfo = string.Concat("没有按照题目要求将工作表命名为'", this.SheetName, "',考生作答为：", ks_answer.KsAnswerTxt);
                    }
                    return ks_answer;
            }

            bool is_find = false;
            // The name is tried first; the position in SheetNameAlias is used only when no sheet
            // has that name.
            foreach (Excel.Worksheet sheet in excel.Worksheets)
            {
                if (sheet.Name.Equals(this.SheetName, StringComparison.OrdinalIgnoreCase))
                {
                    is_find = true;
                    break;
                }
            }
            worksheet = null;
            if (!is_find)
            {
                if (this.SheetNameAlias <= 0 || excel.Worksheets.Count < this.SheetNameAlias)
                {
                    ks_answer.ErrInfo = string.Concat("参数指定的sheet:'", this.SheetName, "'不存在！");
                    return ks_answer;
                }
                worksheet = (Excel.Worksheet)excel.Worksheets[this.SheetNameAlias];
            }
            else
            {
                worksheet = (Excel.Worksheet)excel.Worksheets[this.SheetName];
            }
            Excel.Range range = null;
            // When both are set they are opposite corners, so Row "a1" and Range "c3" give A1:C3;
            // otherwise only the Row cell is used.
            if (!string.IsNullOrEmpty(this.Row) && !string.IsNullOrEmpty(this.Range))
            {
                range = worksheet.Range[this.Row.ToUpper(), this.Range.ToUpper()];
            }
            else
            {
                range = worksheet.Range[this.Row.ToUpper(),System.Reflection.Missing.Value];
            }
            string ans;
            bool isequal;
            switch (temp_param)
            {
                case KsEtParaFindEnum.Font_Tag:
                    // A null value becomes an empty string, and the trimmed text is compared with
                    // Find. If that fails and the value looks numeric, StringUtils compares it as
                    // a number. The answer is then the text "True" or "False".
                    ans = range.Value2 == null ? string.Empty : range.Value2.ToString();
                    isequal = ans.Trim().Equals(this.Find.Trim());
                    if (!isequal && StringUtils.IsNumberic(ans))
                    {
                        isequal = StringUtils.IsEqualOfNumberic(ans, this.Find);
                    }
                    ks_answer.KsAnswerTxt = isequal.ToString();
                    break;
                case KsEtParaFindEnum.Formula:
                    // FormulaLocal returns the formula as the user sees it in the local Excel
                    // language, not the English form.
                    ks_answer.KsAnswerTxt = range.HasFormula ? range.FormulaLocal.ToString() : "没有设置";
                    break;
                case KsEtParaFindEnum.Font:
                    ks_answer.KsAnswerTxt = range.Font.Name;
                    break;
                case KsEtParaFindEnum.Points:
                    ks_answer.KsAnswerTxt = range.Font.Size.ToString();
                    break;
                case KsEtParaFindEnum.Color:
                    ks_answer.KsAnswerTxt = range.Font.Color.ToString();
                    break;
                case KsEtParaFindEnum.BackgroundColor:
                    // A null fill colour is reported as the mixed marker text instead of a number.
                    ks_answer.KsAnswerTxt = range.Interior.Color != null ? range.Interior.Color.ToString() : "混合型";
                    break;
                case KsEtParaFindEnum.MergeCells:
                    ks_answer.KsAnswerTxt = range.MergeCells.ToString();
                    break;
                case KsEtParaFindEnum.Alignment:
                    ks_answer.KsAnswerTxt = range.HorizontalAlignment.ToString();
                    break;
                case KsEtParaFindEnum.V_Alignment:
                    // For a range whose cells differ, VerticalAlignment can come back as DBNull;
                    // then only ErrInfo is set.
                    if (!Convert.IsDBNull(range.VerticalAlignment))
                    {
                        ks_answer.KsAnswerTxt = range.VerticalAlignment.ToString();
                    }
                    else
                    {
                        ks_answer.ErrInfo = "未设置垂直对齐方式.";
                    }                    
                    break;
                case KsEtParaFindEnum.RowHeight:
                    ks_answer.KsAnswerTxt = range.RowHeight.ToString();
                    break;
                case KsEtParaFindEnum.ColWidth:
                    ks_answer.KsAnswerTxt = range.ColumnWidth.ToString();
                    break;
                case KsEtParaFindEnum.NumberFormat:
                    ks_answer.KsAnswerTxt = range.NumberFormat == null ? "混合型" : range.NumberFormat.ToString();
                    break;
                case KsEtParaFindEnum.FindContent:
                    // Text is the shown, formatted text; a DBNull result is reported as the empty
                    // marker.
                    ks_answer.KsAnswerTxt = DBNull.Value.Equals(range.Text) ? "空" : range.Text;
                    break;
                case KsEtParaFindEnum.GetCellValue:
                    // Value2 returns the raw value, so a date reads as its serial number and not
                    // as formatted text.
                    ks_answer.KsAnswerTxt = range.Value2 == null ? string.Empty : range.Value2.ToString();
                    break;
            }
            // Enum members without a case here return an answer with no text and no error.
            return ks_answer;
        }
    }
}
