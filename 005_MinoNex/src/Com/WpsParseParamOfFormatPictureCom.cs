/*
 * Gathers facts about the pictures in a Word-interop document and returns them as one string.
 * After the type and PropKey checks, GetKsAnswer walks the floating Shapes and appends each
 * picture's name, wrap type or reflection type. It then walks InlineShapes only to add inline
 * pictures to a running count. The PictureCount case replaces the text with that combined count.
 */
using System;
using MinoNex.ParseParam;


namespace MinoNex.Com
{
    /// <summary>
    /// 查找节点中要求的属性信息
    /// 图形格式节点格式
    /// </summary>
    class WpsParseParamOfFormatPictureCom : IFindParseParam
    {
       

       
        /// <summary>
        /// 分析指定属性的值
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            var ksAnswerOfString = new KsAnswerOfString();
            var WpsDoc = obj as Word._Document;
            if (WpsDoc == null)
            {
                ksAnswerOfString.ErrInfo = "[WordParseParamOfFormatPictureCom]不是要求的WPS._Document类型";
                return ksAnswerOfString;
            }


            var wpsEnu = KSWpsPictureEnu.NotSupport;
            try
            {
                wpsEnu = (KSWpsPictureEnu)Enum.Parse(typeof(KSWpsPictureEnu), this.OpvbKey.PropKey, true);
            }
            catch
            { wpsEnu = KSWpsPictureEnu.NotSupport; }
            if (wpsEnu == KSWpsPictureEnu.NotSupport)
            {
                ksAnswerOfString.ErrInfo = "不支持的属性类型！";
                return ksAnswerOfString;
            }


            try
            {
                var picCount = 0;
                // Only shapes whose type is msoPicture are examined; other shapes are neither
                // listed nor counted.
                foreach (Word.Shape shaPic in WpsDoc.Shapes)
                {
                    if (shaPic.Type == Office.MsoShapeType.msoPicture)
                    {
                        picCount++;
                        switch (wpsEnu)
                        {
                            case KSWpsPictureEnu.WrapFormat:
                                // Entries end with a bar, so two pictures give
                                // Name1_Type1|Name2_Type2|, with the bar after the last entry too.
                                ksAnswerOfString.KsAnswerTxt += shaPic.Name + "_" + shaPic.WrapFormat.Type.ToString() + "|";
                                break;
                            case KSWpsPictureEnu.ReflectionType:
                                ksAnswerOfString.KsAnswerTxt += shaPic.Name + "_" + shaPic.Reflection.Type.ToString() + "|";
                                break;
                            case KSWpsPictureEnu.PictureName:
                                ksAnswerOfString.KsAnswerTxt += shaPic.Name + "|";
                                break;
                        }
                    }
                }
                // Inline pictures add only to picCount, so the listing cases above never include
                // them.
                foreach (Word.InlineShape shaPic in WpsDoc.InlineShapes)
                {
                     if (shaPic.Type == Word.WdInlineShapeType.wdInlineShapePicture)
                    {
                        picCount++;
                    }
                }
                // For PictureCount the text is overwritten with floating plus inline pictures, so
                // 2 floating and 1 inline give 3.
                if (wpsEnu == KSWpsPictureEnu.PictureCount)
                { ksAnswerOfString.KsAnswerTxt = picCount.ToString(); }
            }
            catch
            { ksAnswerOfString.ErrInfo = "无效属性信息"; }

            return ksAnswerOfString;
        }
    }
}
