using System;
using MinoNex.ParseParam;


namespace MinoNex.Com
{
    /// <summary>
    /// 查找节点中要求的属性信息
    /// 表格结构及单元格尺寸
    /// </summary>
    class WpsParseParamOfTableTestCom : IFindParseParam
    {
        /// <summary>
        /// 行号
        /// </summary>
        public int Row { get; set; }

        /// <summary>
        /// 列号
        /// </summary>
        public int Col { get; set; }

        /// <summary>
        /// 表格序号
        /// </summary>
        public int TableNo { get; set; }

        /// <summary>
        /// 距离单位转换成指定单位
        /// </summary>
        public string ConversionUnit { get; set; }

        /// <summary>
        /// 个数参数(评分规则的 Count)，现有属性均不读取
        /// </summary>
        public int Count { get; set; }

        /// <summary>
        /// Defaults target the first cell of the first table and millimetres for converted sizes.
        /// </summary>
        public WpsParseParamOfTableTestCom()
        {
            Row = 1;
            Col = 1;
            TableNo = 1;
            Count = 1;
            // This text is passed as it stands to ScoringConst.PointsToCm_Mm_Inch for the size
            // conversions.
            ConversionUnit = "毫米";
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
                ksAnswerOfString.ErrInfo = "[WpsParseParamOfTableTestCom]不是要求的WPS._Document类型";
                return ksAnswerOfString;
            }

            // Starts as NotSupport, so a failed parse leaves a value that is refused below.
            var wpsEnu = KSWpsTableTestEnum.NotSupport;
            try
            {
                wpsEnu = (KSWpsTableTestEnum)Enum.Parse(typeof(KSWpsTableTestEnum), this.OpvbKey.PropKey, true);
            }
            catch (Exception)
            { wpsEnu = KSWpsTableTestEnum.NotSupport; }
            if (wpsEnu == KSWpsTableTestEnum.NotSupport)
            {
                ksAnswerOfString.ErrInfo = "不支持的属性类型！";
                return ksAnswerOfString;
            }

            try
            {
                // Answered before the TableNo check, so a document with no tables gives "0".
                if (wpsEnu == KSWpsTableTestEnum.TableCount)
                {
                    ksAnswerOfString.KsAnswerTxt = WpsDoc.Tables.Count.ToString();
                    return ksAnswerOfString;
                }
                if (TableNo > 0 && TableNo > WpsDoc.Tables.Count)
                {
                    ksAnswerOfString.ErrInfo = "考生文档表格数量小于指定表格参数！";
                    return ksAnswerOfString;
                }
                // Any exception while reading the table below is reported as 无效属性信息, and its
                // detail is lost.
                Word.Table table = WpsDoc.Tables[TableNo];
                switch (wpsEnu)
                {
                    case KSWpsTableTestEnum.Rows:
                        // Rows and Columns count the whole table; Row and Col are not read for
                        // them.
                        ksAnswerOfString.KsAnswerTxt = table.Rows.Count.ToString();
                        break;
                    case KSWpsTableTestEnum.Columns:
                        ksAnswerOfString.KsAnswerTxt = table.Columns.Count.ToString();
                        break;
                    case KSWpsTableTestEnum.CellText:
                        // A cell's text ends with the end-of-cell mark "\r\a", which is cut off.
                        ksAnswerOfString.KsAnswerTxt = table.Cell(Row, Col).Range.Text.TrimEnd('\r', '\a');
                        break;
                    case KSWpsTableTestEnum.RowHeight:
                        // Heights arrive in points and are converted to ConversionUnit; Col is not
                        // read here.
                        ksAnswerOfString.KsAnswerTxt = ScoringConst.PointsToCm_Mm_Inch(table.Rows[Row].Height, ConversionUnit).ToString();
                        break;
                    case KSWpsTableTestEnum.ColumnWidth:
                        // Read from the cell, since a column of merged or split cells has no one width.
                        ksAnswerOfString.KsAnswerTxt = ScoringConst.PointsToCm_Mm_Inch(table.Cell(Row, Col).Width, ConversionUnit).ToString();
                        break;
                }
            }
            catch
            { ksAnswerOfString.ErrInfo = "无效属性信息"; }

            return ksAnswerOfString;
        }
    }
}
