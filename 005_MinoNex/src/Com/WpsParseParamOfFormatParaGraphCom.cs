/*
 * Reads one formatting property of a numbered paragraph in a Word-interop document, drop-cap
 * settings included, and returns it as text. GetKsAnswer validates the document, turns
 * OpvbKey.PropKey into KSWpsFormatParaGraphEnum, checks Para against the paragraph count, and then
 * reads the chosen property of Paragraphs[Para] in one switch. Errors go into ErrInfo. Apart from
 * the early returns, KsAnswerTxt is set at the end even when reading failed, and in that case it
 * is left empty.
 */
using System;
using MinoNex.ParseParam;


namespace MinoNex.Com
{
    /// <summary>
    /// 查找节点中要求的属性信息
    /// 段落要求格式的
    /// </summary>
    class WpsParseParamOfFormatParaGraphCom : IFindParseParam
    {
        /// <summary>
        /// 段落序号
        /// </summary>
        public int Para { get; set; }

        /// <summary>
        /// 下沉位置符
        /// </summary>
        public int DropCapNum { get; set; }


        /// <summary>
        /// 查找段落中包含的文本
        /// </summary>
        public string FindWordString { get; set; }

        /// <summary>
        /// 距离单位转换成指定单位
        /// </summary>
        public string ConversionUnit { get; set; }


        /// <summary>
        /// Para = 1 is the first paragraph of the 1-based collection, and ConversionUnit defaults
        /// to millimetres, which only the drop-cap distance uses.
        /// </summary>
        public WpsParseParamOfFormatParaGraphCom()
        {
            Para = 1;
            DropCapNum = 1;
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


            var wpsEnu = KSWpsFormatParaGraphEnum.NotSupport;
            try
            {
                // The match ignores case; any failure, including a null key, is caught and turned
                // into NotSupport.
                wpsEnu = (KSWpsFormatParaGraphEnum)Enum.Parse(typeof(KSWpsFormatParaGraphEnum), this.OpvbKey.PropKey, true);
            }
            catch (Exception)
            { wpsEnu = KSWpsFormatParaGraphEnum.NotSupport; }
            if (wpsEnu == KSWpsFormatParaGraphEnum.NotSupport)
            {
                ksAnswerOfString.ErrInfo = "不支持的属性类型！";
                return ksAnswerOfString;
            }

            var tValue = string.Empty;
            try
            {

                var pag_count = WpsDoc.Paragraphs.Count;
                // Para of 0 or below is not rejected here; the later indexer throws and the catch
                // reports 无效属性信息 with an empty answer.
                if (Para > 0 && Para > pag_count)
                {
                    ksAnswerOfString.ErrInfo = "考生文档段落数量小于指定段落参数！";
                    return ksAnswerOfString;
                }

                switch (wpsEnu)
                {
                    //对齐方式
                    case KSWpsFormatParaGraphEnum.Alignment:
                        // Enum-typed values such as Alignment become text through ToString, so the
                        // answer is the member name, or the bare number when no member matches.
                        tValue = WpsDoc.Paragraphs[Para].Alignment.ToString();
                        break;

                    case KSWpsFormatParaGraphEnum.CharacterFirstIndent:
                        // Indent and spacing values are returned unconverted, unlike the drop-cap
                        // distance further down.
                        tValue = WpsDoc.Paragraphs[Para].CharacterUnitFirstLineIndent.ToString();
                        break;

                    case KSWpsFormatParaGraphEnum.LineUnitBefore:
                        tValue = WpsDoc.Paragraphs[Para].LineUnitBefore.ToString();
                        break;

                    case KSWpsFormatParaGraphEnum.LineUnitAfter:
                        tValue = WpsDoc.Paragraphs[Para].LineUnitAfter.ToString();
                        break;

                    case KSWpsFormatParaGraphEnum.CharacterLeftIndent:
                        tValue = WpsDoc.Paragraphs[Para].CharacterUnitLeftIndent.ToString();
                        break;

                    case KSWpsFormatParaGraphEnum.CharacterRightIndent:
                        tValue = WpsDoc.Paragraphs[Para].CharacterUnitRightIndent.ToString();
                        break;

                    case KSWpsFormatParaGraphEnum.LineSpacingRule:
                        tValue = WpsDoc.Paragraphs[Para].LineSpacingRule.ToString();
                        break;

                    // Every DropCap case reads through Paragraphs[Para].DropCap, so these answers
                    // describe the drop cap of that same paragraph.
                    case KSWpsFormatParaGraphEnum.DropCap_Position:
                        tValue = WpsDoc.Paragraphs[Para].DropCap.Position.ToString();
                        break;
                    case KSWpsFormatParaGraphEnum.DropCap_FontName:
                        tValue = WpsDoc.Paragraphs[Para].DropCap.FontName.ToString();
                        break;
                    case KSWpsFormatParaGraphEnum.DropCap_LinesToDrop:
                        tValue = WpsDoc.Paragraphs[Para].DropCap.LinesToDrop.ToString();
                        break;
                    case KSWpsFormatParaGraphEnum.DropCap_DistanceFromText:
                        // This is the only case that converts from points using ConversionUnit;
                        // with the default 毫米 the distance is returned in millimetres.
                        tValue = ScoringConst.PointsToCm_Mm_Inch(WpsDoc.Paragraphs[Para].DropCap.DistanceFromText, this.ConversionUnit).ToString();
                        break;
                    default:
                        // Enum members with no case here get an error message, while tValue stays
                        // empty.
                        ksAnswerOfString.ErrInfo = "在指定的文档中未找到指定的属性【" + wpsEnu.ToString() + "】";
                        break;


                }
            }
            catch
            { ksAnswerOfString.ErrInfo = "无效属性信息"; }
            // This line is reached after success and after a caught failure alike, so on failure
            // the empty initial value is returned next to the ErrInfo text.
            ksAnswerOfString.KsAnswerTxt = tValue;
            return ksAnswerOfString;
        }


    }
}
