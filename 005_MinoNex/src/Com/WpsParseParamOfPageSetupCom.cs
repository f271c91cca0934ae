/*
 * Reads page-setup, border, background or header-text properties of a Word-interop document and
 * returns them as text. GetKsAnswer validates the document and the PropKey, checks that section
 * SectionsNum exists, and then takes one of two paths. Header properties search the chosen header
 * of that section for Find and read formatting from the match through GetPageSetupAttribute. The
 * other properties read the section's PageSetup or Borders, or the document background, directly.
 * GetHeaderInfo maps the 1-based WpsHeaderFooterIndex onto a Word header kind, and failures go
 * into ErrInfo.
 */
using System;
using System.Linq;
using System.Reflection;
using MinoNex.ParseParam;


namespace MinoNex.Com
{
    /// <summary>
    /// 查找节点中要求的属性信息
    /// 页面设置节点格式
    /// </summary>
    class WpsParseParamOfPageSetupCom : IFindParseParam
    {
        /// <summary>
        /// 文档部分 参数1开始
        /// </summary>
        public int WpsHeaderFooterIndex { get; set; }

        /// <summary>
        /// 分节号默认第一节 参数1开始
        /// </summary>
        public int SectionsNum { get; set; }

        /// <summary>
        /// 查找文本
        /// 根据查找文本确定
        /// </summary>
        public string Find { get; set; }

       


        /// <summary>
        /// Both defaults select the first item: section 1, and header index 1, which GetHeaderInfo
        /// maps to the primary header.
        /// </summary>
        public WpsParseParamOfPageSetupCom()
        {
            SectionsNum = 1;
            WpsHeaderFooterIndex = 1;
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
                ksAnswerOfString.ErrInfo = "[WpsParseParamOfPageSetupCom]不是要求的WPS._Document类型";
                return ksAnswerOfString;
            }

            var wpsEnu = KSWpsPageSetupEnum.NotSupport;
            try
            {
                // The match ignores case; any parse failure, including a null key or a null
                // OpvbKey, is caught and becomes NotSupport.
                wpsEnu = (KSWpsPageSetupEnum)Enum.Parse(typeof(KSWpsPageSetupEnum), this.OpvbKey.PropKey, true);
            }
            catch (Exception)
            { wpsEnu = KSWpsPageSetupEnum.NotSupport; }
            if (wpsEnu == KSWpsPageSetupEnum.NotSupport)
            {
                ksAnswerOfString.ErrInfo = "不支持的属性类型！";
                return ksAnswerOfString;
            }


          
            try
            {
                // Only a SectionsNum that is too large is rejected here; a value of 0 or below
                // reaches the Sections indexer, whose exception ends in the catch.
                if (WpsDoc.Sections.Count < SectionsNum)
                {
                    ksAnswerOfString.ErrInfo = "Section数量小于参数指定";
                    return ksAnswerOfString;
                }

                
             
                //在页眉中
                if (wpsEnu == KSWpsPageSetupEnum.HeaderTextPoints
                    || wpsEnu == KSWpsPageSetupEnum.HeaderTextFontName
                    || wpsEnu == KSWpsPageSetupEnum.HeaderTextAlignment)
                {
                    // Missing.Value fills every optional Find.Execute argument, so only the search
                    // text is supplied.
                    object Miss = System.Reflection.Missing.Value;

                    // The Range is kept in a variable because a successful Execute moves it onto
                    // the found text, and GetPageSetupAttribute then inspects exactly that text.
                    Word.Range fRange = WpsDoc.Sections[SectionsNum].Headers[GetHeaderInfo(WpsHeaderFooterIndex)].Range;
                    Word.Find rFnd = fRange.Find;

                    // Trim drops surrounding spaces from the search text; a null Find throws here
                    // and is reported as 无效属性信息.
                    object findText = Find.Trim();
                    // If the text is not found, the answer stays empty and ErrInfo stays unset.
                    if (rFnd.Execute(ref findText, ref Miss, ref Miss, ref Miss, ref Miss,
                                     ref Miss, ref Miss, ref Miss, ref Miss, ref Miss,
                                     ref Miss, ref Miss, ref Miss, ref Miss, ref Miss))
                    {
                        ksAnswerOfString.KsAnswerTxt = GetPageSetupAttribute(wpsEnu, fRange);
                    
                    }
                }
                //页面大小、边距、背景及边框
                else
                {
                    
                    switch (wpsEnu)
                    {
                        case KSWpsPageSetupEnum.PageWidth:
                            // Page sizes and margins come from the chosen section's PageSetup and
                            // are converted with ScoringConst.PToMm before being turned into text.
                            ksAnswerOfString.KsAnswerTxt = ScoringConst.PToMm(WpsDoc.Sections[SectionsNum].PageSetup.PageWidth).ToString();
                            break;
                        case KSWpsPageSetupEnum.PageHeight:
                            ksAnswerOfString.KsAnswerTxt = ScoringConst.PToMm(WpsDoc.Sections[SectionsNum].PageSetup.PageHeight).ToString();
                            break;
                        case KSWpsPageSetupEnum.Page_TopMargin:
                            ksAnswerOfString.KsAnswerTxt = ScoringConst.PToMm(WpsDoc.Sections[SectionsNum].PageSetup.TopMargin).ToString();
                            break;
                        case KSWpsPageSetupEnum.Page_BottomMargin:
                            ksAnswerOfString.KsAnswerTxt = ScoringConst.PToMm(WpsDoc.Sections[SectionsNum].PageSetup.BottomMargin).ToString();
                            break;
                        case KSWpsPageSetupEnum.Page_LeftMargin:
                            ksAnswerOfString.KsAnswerTxt = ScoringConst.PToMm(WpsDoc.Sections[SectionsNum].PageSetup.LeftMargin).ToString();
                            break;
                        case KSWpsPageSetupEnum.Page_RightMargin:
                            ksAnswerOfString.KsAnswerTxt = ScoringConst.PToMm(WpsDoc.Sections[SectionsNum].PageSetup.RightMargin).ToString();
                            break;
                        case KSWpsPageSetupEnum.BackgroundForeColor:
                            // The background colour is read from the whole document, so
                            // SectionsNum has no effect on this case.
                            ksAnswerOfString.KsAnswerTxt = WpsDoc.Background.Fill.ForeColor.RGB.ToString();
                            break;
                        case KSWpsPageSetupEnum.Page_BorderOutsideLineStyle:
                            // Border values come from the section's Borders and are turned into
                            // text by ToString, with no unit conversion.
                            ksAnswerOfString.KsAnswerTxt = WpsDoc.Sections[SectionsNum].Borders.OutsideLineStyle.ToString();
                            break;
                        case KSWpsPageSetupEnum.Page_BorderOutsideLineWidth:
                            ksAnswerOfString.KsAnswerTxt = WpsDoc.Sections[SectionsNum].Borders.OutsideLineWidth.ToString();
                            break;
                        case KSWpsPageSetupEnum.Page_BorderOutsideColor:
                            ksAnswerOfString.KsAnswerTxt = WpsDoc.Sections[SectionsNum].Borders.OutsideColor.ToString();
                            break;
                    }
                }
                   
            }
            catch
            { ksAnswerOfString.ErrInfo = "无效属性信息"; }

            return ksAnswerOfString;
        }

       

       
        /// <summary>
        /// 页眉属性值 指定范围
        /// </summary>
        string GetPageSetupAttribute(KSWpsPageSetupEnum wpsEnu, Word.Range fndRange)
        {
            
            var resStr = string.Empty;
            
            switch (wpsEnu)
            {
                case KSWpsPageSetupEnum.HeaderTextPoints:
                    // A size of 9999999 is answered as 混合型 rather than as a number; the text then
                    // goes to ScoringConst.Wps_FontNumb, which receives it by reference and so can
                    // replace it.
                    resStr = fndRange.Font.Size == 9999999f ? "混合型" : fndRange.Font.Size.ToString();
                    ScoringConst.Wps_FontNumb(ref resStr);
                    break;
                case KSWpsPageSetupEnum.HeaderTextFontName:
                    // NameFarEast gives the East Asian font name of the matched text, not its
                    // Latin font name.
                    resStr = fndRange.Font.NameFarEast.ToString();
                    break;
                case KSWpsPageSetupEnum.HeaderTextAlignment:
                    // Alignment is read through the Paragraphs collection covering the matched
                    // text.
                    resStr = fndRange.Paragraphs.Alignment.ToString();
                    break;
            }

            return resStr;
        }

        /// <summary>
        /// Maps 1, 2 and 3 to the primary, first-page and even-page headers; any other number falls
        /// back to primary, so 5 reads the primary header.
        /// </summary>
        Word.WdHeaderFooterIndex GetHeaderInfo(int caseHeadIndex)
        {
            
            switch (caseHeadIndex)
            {
                case 1:
                    return Word.WdHeaderFooterIndex.wdHeaderFooterPrimary;
                case 2:
                    return Word.WdHeaderFooterIndex.wdHeaderFooterFirstPage;
                case 3:
                    return Word.WdHeaderFooterIndex.wdHeaderFooterEvenPages;
                default:
                    return Word.WdHeaderFooterIndex.wdHeaderFooterPrimary;
            }
        }

    }
}
