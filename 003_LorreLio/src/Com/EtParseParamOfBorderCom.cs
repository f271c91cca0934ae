/*
 * Reads one border property (line style or weight) from a cell range in a workbook and returns it
 * as text. GetKsAnswer casts the incoming object to a workbook and maps OpvbKey.PropKey onto
 * KsEtBorderEnum. It picks the worksheet by SheetName, or by the 1-based position in
 * SheetNameAlias when no name matches. It then builds a range from Row and Range and reads the
 * border chosen by BorderIndex. GetBorderStyle turns BorderIndex into the interop XlBordersIndex.
 * Problems with the key, sheet or range come back in ErrInfo rather than as exceptions; only a
 * wrong object type throws.
 */
using System;

using Excel = Microsoft.Office.Interop.Excel;
using KingSoftET = Microsoft.Office.Interop.Excel;  //如果是WPS需要使用这行
using LorreLio.ParseParam;

namespace LorreLio.Com
{
    public class EtParseParamOfBorderCom : IFindParseParam
    {
        #region 需要的常量
        /// <summary>
        /// Members after xlInsideHorizontal take implicit values, so xlinsidevertical is 2 and so
        /// on up to xledgetop at 8. BorderIndex is cast to this enum as a plain int.
        /// </summary>
        public enum BorderEnu
        {
            XlInBorder = 0,
            xlInsideHorizontal = 1,
            xlinsidevertical, xldiagonaldown, xldiagonalup, xledgebottom, xledgeleft, xledgeright, xledgetop
        }
        #endregion
        #region 属性
        private string sheetname;
        public string SheetName
        {
            get { return sheetname; }
            set { sheetname = value; }
        }
        /// <summary>
        /// Fallback 1-based worksheet position, used only when SheetName matches no sheet; any
        /// value of 0 or less, or above the sheet count, yields an error answer.
        /// </summary>
        private int sheetnameAlias;
        public int SheetNameAlias
        { get { return sheetnameAlias; } set { sheetnameAlias = value; } }

        private int borderIndex;
        public int BorderIndex
        { get { return borderIndex; } set { borderIndex = value; } }

        /// <summary>
        /// Row is the first corner cell passed to Worksheet.Range; Range is the second corner.
        /// </summary>
        private string row;
        public string Row
        { get { return row; } set { row = value; } }

        private string range;
        public string Range
        { get { return range; } set { range = value; } }

        #endregion

        /// <summary>
        /// Defaults read cell A1 and the top edge, since BorderIndex 8 is xledgetop.
        /// </summary>
        public EtParseParamOfBorderCom()
        {
            Row = "A1";
            BorderIndex = (int)BorderEnu.xledgetop;
        }

        public override KsAnswerOfString GetKsAnswer(Object obj, string scoringResourcePath)
        {
            Excel._Workbook Excelworkbook = obj as Excel._Workbook;
            if (Excelworkbook == null)
            {
                throw new System.Exception("[EtParseParamOfParaFindCom]不是要求的ET._Workbook类型！");
            }
            //现获取xml的属性名称
            KsEtBorderEnum ksBorEnu = KsEtBorderEnum.NotSupport;
            // Parsing ignores case, so "linestyle" matches LineStyle. Any exception, including an
            // unknown name or a null OpvbKey, becomes NotSupport.
            try
            {
                ksBorEnu = (KsEtBorderEnum)Enum.Parse(typeof(KsEtBorderEnum), this.OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                ksBorEnu = KsEtBorderEnum.NotSupport;
            }
            KsAnswerOfString answer = new KsAnswerOfString();

            if (ksBorEnu == KsEtBorderEnum.NotSupport)
            {
                answer.ErrInfo = "不支持的属性类型！";
                return answer;
            }
            //Sheet是否存在
            bool isfind = false;
            // Compares names case-insensitively and stops at the first match.
            foreach (Excel.Worksheet v in Excelworkbook.Worksheets)
            {
                if (v.Name.Equals(this.SheetName, StringComparison.OrdinalIgnoreCase))
                {
                    isfind = true; break;
                }
            }
            if (!isfind)
            {
                // Example: no sheet is named SheetName, SheetNameAlias is 2 and the workbook has 3
                // sheets, so the second sheet is used; with SheetNameAlias 4 the error is returned
                // instead.
                if (SheetNameAlias <= 0 || Excelworkbook.Worksheets.Count < SheetNameAlias)
                {
                    answer.ErrInfo = "参数指定的sheet:'" + SheetName + "'不存在！"; return answer;
                }
            }
            Excel.Worksheet shMain;
            if (isfind == false)
                shMain = (Excel.Worksheet)Excelworkbook.Worksheets[SheetNameAlias];
            else
                shMain = (Excel.Worksheet)Excelworkbook.Worksheets[SheetName];
            // The two-argument form gives the rectangle between the two corners, such as "A1" and
            // "C3" covering A1:C3.
            Excel.Range rg = shMain.Range[Row, Range];
            if (rg == null)
            {
                answer.ErrInfo = "根据参数未找到指定的Range"; return answer;
            }

            // A parsed key other than LineStyle or LineWeight matches no case, so the answer comes
            // back without KsAnswerTxt being set here.
            switch (ksBorEnu)
            {
                case KsEtBorderEnum.LineStyle:
                    answer.KsAnswerTxt = rg.Borders[GetBorderStyle((BorderEnu)BorderIndex)].LineStyle.ToString();
                    break;

                case KsEtBorderEnum.LineWeight:
                    answer.KsAnswerTxt = rg.Borders[GetBorderStyle((BorderEnu)BorderIndex)].Weight.ToString();
                    break;
            }
            return answer;
        }

        public Excel.XlBordersIndex GetBorderStyle(BorderEnu BEnu)
        {
            // Starts at 0 so that a BorderIndex outside 0 to 8, which matches no case, returns
            // (XlBordersIndex)0.
            Excel.XlBordersIndex index = (Excel.XlBordersIndex)0;
            switch (BEnu)
            {
                // Both 0 and 1 select the inside horizontal border.
                case BorderEnu.XlInBorder:
                    index = Excel.XlBordersIndex.xlInsideHorizontal;
                    break;
                case BorderEnu.xlInsideHorizontal:
                    index = Excel.XlBordersIndex.xlInsideHorizontal;
                    break;
                case BorderEnu.xlinsidevertical:
                    index = Excel.XlBordersIndex.xlInsideVertical;
                    break;
                case BorderEnu.xldiagonaldown:
                    index = Excel.XlBordersIndex.xlDiagonalDown;
                    break;
                case BorderEnu.xldiagonalup:
                    index = Excel.XlBordersIndex.xlDiagonalUp;
                    break;
                case BorderEnu.xledgebottom:
                    index = Excel.XlBordersIndex.xlEdgeBottom;
                    break;
                case BorderEnu.xledgeleft:
                    index = Excel.XlBordersIndex.xlEdgeLeft;
                    break;
                case BorderEnu.xledgeright:
                    index = Excel.XlBordersIndex.xlEdgeRight;
                    break;
                case BorderEnu.xledgetop:
                    index = Excel.XlBordersIndex.xlEdgeTop;
                    break;
            }
            return index;
        }
    }
}
