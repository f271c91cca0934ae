/*
 * Reads one multi-column layout property for the section around a chosen paragraph of a
 * Word-interop document and returns it as text. GetKsAnswer checks the document type, maps
 * OpvbKey.PropKey onto KSWpsFormatColumnsEnum, and confirms the paragraph exists and contains
 * Find. It then hands that paragraph's PageSetup.TextColumns to SetFormatColumnsValue, which picks
 * the value. Problems are reported through ErrInfo instead of exceptions, and an empty answer with
 * no ErrInfo means the search text was not in the paragraph.
 */
using System;
using MinoNex.ParseParam;


namespace MinoNex.Com
{
    /// <summary>
    /// 查找节点中要求的属性信息
    /// 分栏要求格式的
    /// </summary>
    class WpsParseParamOfFormatColumnsCom : IFindParseParam
    {
      
        /// <summary>
        /// 段落序号
        /// </summary>
        public int Para { get; set; }

        /// <summary>
        /// 查找文本
        /// 根据查找文本确定
        /// </summary>
        public string Find { get; set; }
        /// <summary>
        /// 查找文本在段落中出现的次数
        /// </summary>
        public int FndCount { get; set; }

        /// <summary>
        /// 距离单位转换成指定单位
        /// </summary>
        public string ConversionUnit { get; set; }
        /// <summary>
        /// Word's Paragraphs collection is 1-based, so Para = 1 selects the first paragraph; widths
        /// are converted to millimetres unless ConversionUnit is changed.
        /// </summary>
        public WpsParseParamOfFormatColumnsCom()
        {
            Para = 1;
            FndCount = 1;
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
                ksAnswerOfString.ErrInfo = "[WpsParseParamOfFormatParaGraphCom]不是要求的WPS._Document类型";
                return ksAnswerOfString;
            }


            var wpsEnu = KSWpsFormatColumnsEnum.NotSupport;
            try
            {
                // Parsing ignores case; an unknown key, a null key or a null OpvbKey all throw
                // here, and the catch folds every one of them into NotSupport so they share the
                // error below.
                wpsEnu = (KSWpsFormatColumnsEnum)Enum.Parse(typeof(KSWpsFormatColumnsEnum), this.OpvbKey.PropKey, true);
            }
            catch (Exception)
            { wpsEnu = KSWpsFormatColumnsEnum.NotSupport; }
            if (wpsEnu == KSWpsFormatColumnsEnum.NotSupport)
            {
                ksAnswerOfString.ErrInfo = "不支持的属性类型！";
                return ksAnswerOfString;
            }

            try
            {

                var pag_count = WpsDoc.Paragraphs.Count;
                // Only an index above the paragraph count is rejected here; Para of 0 or below
                // passes and makes the indexer throw, which ends in the generic 无效属性信息 error.
                if (Para > 0 && Para > pag_count)
                {
                    ksAnswerOfString.ErrInfo = "考生文档段落数量小于指定段落参数！";
                    return ksAnswerOfString;
                }
                Word.Range tRange = null;
                // A null Find makes IndexOf throw and lands in the catch.
                if (WpsDoc.Paragraphs[Para].Range.Text.IndexOf(Find) > -1)
                {
                    tRange = WpsDoc.Paragraphs[Para].Range;
                    ksAnswerOfString.KsAnswerTxt = SetFormatColumnsValue(tRange.PageSetup.TextColumns,
                                                                         wpsEnu);

                }


            }
            catch
            { ksAnswerOfString.ErrInfo = "无效属性信息"; }

            return ksAnswerOfString;
        }

        /// <summary>
        /// 栏格式Columns 指定属性的值分析
        /// </summary>
        string SetFormatColumnsValue(Word.TextColumns TextColumns, KSWpsFormatColumnsEnum Enu)
        {
            
            // An empty string comes back for a null TextColumns and for any enum value outside the
            // three cases handled here.
            if (TextColumns != null)
            {
                switch (Enu)
                {
                    case KSWpsFormatColumnsEnum.Columns:
                        return TextColumns.Count.ToString();

                    case KSWpsFormatColumnsEnum.ColumnWidth:
                        // Word reports the width in points, and PointsToCm_Mm_Inch converts it
                        // into whatever ConversionUnit names.
                        return ScoringConst.PointsToCm_Mm_Inch(TextColumns.Width, ConversionUnit).ToString();
                        
                    case KSWpsFormatColumnsEnum.ColLine:
                        // Negating turns a COM true of -1 into 1 while false stays 0, so the
                        // answer reads as 1 or 0.
                        return (TextColumns.LineBetween * -1).ToString();
                }
            }
            return string.Empty;
        }



    }
}
