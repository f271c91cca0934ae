using System;
using System.Collections;
using System.Collections.Generic;
using MinoNex.ParseParam;


namespace MinoNex.Com
{
    /// <summary>
    /// 查找节点中要求的属性信息
    /// 表格选定行、列或单元格中文本的格式
    /// </summary>
    class WpsParseParamOfTableSelectRowColCom : IFindParseParam
    {
        /// <summary>
        /// 行号，只指定行时选定整行
        /// </summary>
        public int Row { get; set; }

        /// <summary>
        /// 列号，只指定列时选定整列
        /// </summary>
        public int Col { get; set; }

        /// <summary>
        /// 表格序号
        /// </summary>
        public int TableNo { get; set; }

        /// <summary>
        /// 查找文本
        /// 只取选定区域中含该文本的单元格，为空时取全部
        /// </summary>
        public string Find { get; set; }

        /// <summary>
        /// Defaults target the first table.
        /// </summary>
        public WpsParseParamOfTableSelectRowColCom()
        {
            // Row and Col stay 0 when not given, and 0 means not specified in the selection below.
            TableNo = 1;
        }

        /// <summary>
        /// 分析指定属性的值
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            var ksAnswerOfString = new KsAnswerOfString();
            var WpsDoc = obj as Word._Document;
            if (WpsDoc == null)
            {
                ksAnswerOfString.ErrInfo = "[WpsParseParamOfTableSelectRowColCom]不是要求的WPS._Document类型";
                return ksAnswerOfString;
            }

            // The same text-format keys as ParaFind, read from the selected cells.
            var wpsEnu = WpsParseParamOfParaFindCom.GetFindEnum(this.OpvbKey);
            if (wpsEnu == KSWpsParaFindEnum.NotSupport)
            {
                ksAnswerOfString.ErrInfo = "不支持的属性类型！";
                return ksAnswerOfString;
            }

            try
            {
                // Only an index past the last table gets this message; other failures reach the
                // generic catch below.
                if (TableNo > 0 && TableNo > WpsDoc.Tables.Count)
                {
                    ksAnswerOfString.ErrInfo = "考生文档表格数量小于指定表格参数！";
                    return ksAnswerOfString;
                }
                Word.Table table = WpsDoc.Tables[TableNo];
                // Row and Col together select one cell; Row alone its row; otherwise column Col.
                IEnumerable cells;
                if (Row > 0 && Col > 0)
                {
                    // Wrapped in an array so a single cell is walked the same way as a row's or
                    // column's Cells.
                    cells = new Word.Cell[] { table.Cell(Row, Col) };
                }
                else if (Row > 0)
                {
                    cells = table.Rows[Row].Cells;
                }
                else
                {
                    cells = table.Columns[Col].Cells;
                }

                // Each distinct value is listed once, so a uniform selection gives one value and
                // a mixed one gives "a|b".
                var values = new List<string>();
                // Set by any cell containing the text, even when that cell's value is already
                // listed.
                bool found = false;
                foreach (Word.Cell cell in cells)
                {
                    // FindInRange moves cRange onto the match, so the value comes from the found
                    // text inside the cell.
                    Word.Range cRange = cell.Range;
                    // Only the first occurrence in each cell is sought.
                    if (!WpsParseParamOfParaFindCom.FindInRange(cRange, Find, 1))
                    {
                        continue;
                    }
                    found = true;
                    if (wpsEnu != KSWpsParaFindEnum.IsExistsText)
                    {
                        var value = WpsParseParamOfParaFindCom.GetRangeValue(cRange, wpsEnu);
                        // Values keep first-seen order; for example, cells bold, plain and bold
                        // give "1|0".
                        if (!values.Contains(value))
                        {
                            values.Add(value);
                        }
                    }
                }

                if (wpsEnu == KSWpsParaFindEnum.IsExistsText)
                {
                    ksAnswerOfString.KsAnswerTxt = found ? "true" : "false";
                }
                else if (found)
                {
                    ksAnswerOfString.KsAnswerTxt = string.Join("|", values.ToArray());
                }
                else
                {
                    ksAnswerOfString.ErrInfo = string.Format("在第{0}个表格的选定区域中未找到'{1}'", TableNo, Find);
                }
            }
            catch
            { ksAnswerOfString.ErrInfo = "无效属性信息"; }

            return ksAnswerOfString;
        }
    }
}
