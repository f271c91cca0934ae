/*
 * Reads one property of a PowerPoint presentation through the Office interop object model and
 * returns it as text in a KsAnswerOfString, or as a list of names for one option. The property can
 * belong to a slide master, a custom layout, the header/footer settings or a master shape.
 * GetKsAnswer parses OpvbKey.PropKey into a PptSlideMasterEffectEnum value, and a long if/else
 * chain then picks the branch. That branch uses the settings ShapeNum, Count, WatermarkText and
 * Define1 to Define4 as selectors, typically a design by 1-based position or by part of its name,
 * then a layout or shape inside it. The private helpers each serve one or a few of these branches
 * and write either the answer text or an error. Any exception raised inside the chain, helpers
 * included, is caught and reported as one generic ErrInfo.
 */
using FenlaFen.ParseParam;
using FenlaFen.Utils;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace FenlaFen.Com
{
    /// <summary>
    /// 幻灯片-主题
    /// </summary>
    class PptParseParamOfSlideMasterEffectCom : AbstractPptParseParamOfSlideMasterEffect
    {
        /// <summary>
        /// 主函数。解析PPT幻灯片母版属性
        /// </summary>
        /// <param name="obj">      文件类型是PowerPoint._Presentation </param>
        /// <param name="scoringResourcePath">计算机制文件所在路径[必须的参数]</param>
        /// <returns></returns>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            // One answer object is filled and returned by nearly every path; only
            // FindAllSlideMasterCustomLayoutName and SlideMasterShapeByTypeAttr return a different
            // instance.
            KsAnswerOfString ksAnswer = new KsAnswerOfString();
            // The as cast yields null both for a null argument and for any object that is not a
            // _Presentation, so both cases end at the type check below without throwing.
            _Presentation objPres = obj as _Presentation;
            if (objPres == null)
            {
                ksAnswer.ErrInfo = "[PptParseParamOfSlideMasterEffectCom]不是要求的MSPowerPoint._Presentation类型！";
                return ksAnswer;
            }
            // Starting at NotSupport lets a failed parse and an explicit NotSupport key be
            // rejected by the same check.
            PptSlideMasterEffectEnum pptEnum = PptSlideMasterEffectEnum.NotSupport;
            try
            {
                // Parses the key by enum member name, ignoring case, so "masterlayoutname" selects
                // MasterLayoutName. Enum.Parse also accepts a numeric string and throws on null,
                // empty or unknown names; the catch turns those into NotSupport.
                pptEnum = (PptSlideMasterEffectEnum)Enum.Parse(typeof(PptSlideMasterEffectEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                pptEnum = PptSlideMasterEffectEnum.NotSupport;
            }
            // Unknown keys stop here with a fixed message, before any call into PowerPoint is
            // made.
            if (pptEnum == PptSlideMasterEffectEnum.NotSupport)
            {
                ksAnswer.ErrInfo = "不支持的属性类型！";
                return ksAnswer;
            }
            // From here on every exception is caught at the end and reported as "无效属性信息". That
            // covers a COM call on a missing object, Convert.ToInt32 on a non-numeric Define value
            // and Enum.Parse on an unknown placeholder name. Any KsAnswerTxt already written stays
            // in place.
            try
            {
                string sFind = string.Empty;
                // Each branch reads only the settings it needs; some return at once, others fall
                // through to the shared return at the end of the method.
                if (pptEnum == PptSlideMasterEffectEnum.EffectTextCharactor)
                {
                    // Searches only the custom layouts of the presentation's primary SlideMaster
                    // for a text shape containing WatermarkText and answers "true" or "false";
                    // ShapeNum picks one layout, or all of them at -1.
                    ksAnswer.KsAnswerTxt = GetWatermarkText(objPres, WatermarkText);
                }
                else if (pptEnum == PptSlideMasterEffectEnum.EffectRotation)
                {
                    //水印文字旋转
                    ksAnswer.KsAnswerTxt = GetWatermarkTextEffectRotation(objPres, WatermarkText);
                }
                else if (pptEnum == PptSlideMasterEffectEnum.MasterTextShapeAttri)
                {
                    // The helper writes into ksAnswer itself and returns nothing, so this branch
                    // returns here instead of falling to the shared return.
                    GetMasterShapeTextAttri(objPres, ksAnswer);
                    return ksAnswer;
                }
                else if (pptEnum == PptSlideMasterEffectEnum.MasterPictureExist)
                {
                    int iCount = 0; //母版中图片数量
                    // Counts pictures on the primary slide master in collection order: plain or
                    // linked pictures, and placeholders whose ContainedType is a picture. Because
                    // && binds tighter than ||, the placeholder test belongs only to the third
                    // alternative, so PlaceholderFormat is read only for placeholders.
                    foreach (Shape shp in objPres.SlideMaster.Shapes)
                    {
                        if (shp.Type == MsoShapeType.msoPicture ||
                            shp.Type == MsoShapeType.msoLinkedPicture ||
                            shp.Type == MsoShapeType.msoPlaceholder &&
                            (shp.PlaceholderFormat.ContainedType == MsoShapeType.msoPicture ||
                            shp.PlaceholderFormat.ContainedType == MsoShapeType.msoLinkedPicture))
                        {
                            iCount += 1;
                            if (ShapeNum == -1)//为-1时，代表不在乎指定个数，存在一个返回true
                            {
                                ksAnswer.KsAnswerTxt = "true";
                                return ksAnswer;
                            }
                            // With ShapeNum = 3 the answer becomes "true" when the third picture
                            // is reached, so it means at least three pictures. With ShapeNum = 0,
                            // or a value above the picture count, the loop runs out and the answer
                            // is "false".
                            if (iCount == ShapeNum)
                            {
                                ksAnswer.KsAnswerTxt = "true";
                                return ksAnswer;
                            }
                        }
                    }
                    // Reached when no picture met the requested count, including a master with no
                    // shapes at all.
                    ksAnswer.KsAnswerTxt = "false";
                    ksAnswer.KsAnswerDescription = "未发现指定图片";
                    return ksAnswer;
                }
                else if (pptEnum == PptSlideMasterEffectEnum.FirstIsShowOfHeaderFooter)
                {
                    // The header/footer options below all read the primary SlideMaster's
                    // HeadersFooters. They turn an MsoTriState into "true" only for msoTrue, so
                    // msoFalse and msoTriStateMixed both give "false".
                    var objHeaderFooter = objPres.SlideMaster.HeadersFooters;
                    ksAnswer.KsAnswerTxt = objHeaderFooter.DisplayOnTitleSlide == MsoTriState.msoTrue ? "true" : "false";
                    return ksAnswer;
                }
                else if (pptEnum == PptSlideMasterEffectEnum.SlideNumberIsShowOfHeaderFooter)
                {
                    var objHeaderFooter = objPres.SlideMaster.HeadersFooters;
                    ksAnswer.KsAnswerTxt = objHeaderFooter.SlideNumber.Visible == MsoTriState.msoTrue ? "true" : "false";
                    return ksAnswer;
                }
                else if (pptEnum == PptSlideMasterEffectEnum.DateAndTimeIsShowOfHeaderFooter)
                {
                    var objHeaderFooter = objPres.SlideMaster.HeadersFooters;
                    ksAnswer.KsAnswerTxt = objHeaderFooter.DateAndTime.Visible == MsoTriState.msoTrue ? "true" : "false";
                    return ksAnswer;
                }
                else if (pptEnum == PptSlideMasterEffectEnum.DateAndTimeUseFormatOfHeaderFooter)
                {
                    var objHeaderFooter = objPres.SlideMaster.HeadersFooters;
                    ksAnswer.KsAnswerTxt = objHeaderFooter.DateAndTime.UseFormat == MsoTriState.msoTrue ? "true" : "false";
                    return ksAnswer;
                }
                else if (pptEnum == PptSlideMasterEffectEnum.DateAndTimeFormatOfHeaderFooter)
                {
                    var objHeaderFooter = objPres.SlideMaster.HeadersFooters;
                    // Format is a PpDateTimeFormat enum value, so ToString yields the member name
                    // rather than a formatted date.
                    ksAnswer.KsAnswerTxt = objHeaderFooter.DateAndTime.Format.ToString();
                    return ksAnswer;
                }
                else if (pptEnum == PptSlideMasterEffectEnum.DateAndTimeTextOfHeaderFooter)
                {
                    var objHeaderFooter = objPres.SlideMaster.HeadersFooters;
                    ksAnswer.KsAnswerTxt = objHeaderFooter.DateAndTime.Text.ToString();
                    return ksAnswer;
                }
                else if (pptEnum == PptSlideMasterEffectEnum.HeaderFooter_FooterText)
                {
                    var objHeaderFooter = objPres.SlideMaster.HeadersFooters;
                    // Returns the footer text as stored, without consulting Footer.Visible.
                    ksAnswer.KsAnswerTxt = objHeaderFooter.Footer.Text;
                    return ksAnswer;
                }
                else if (pptEnum == PptSlideMasterEffectEnum.MasterLayoutName)
                {
                    // Reads the design name of one slide. ShapeNum is the 1-based slide index, and
                    // any value of -1 or lower falls back to slide 1.
                    int pageCount = 0;
                    if (objPres != null)
                    {
                        pageCount = objPres.Slides.Count;
                    }
                    int slidesNum = 1;
                    if (ShapeNum > -1)
                    {
                        slidesNum = ShapeNum;
                    }
                    // The loop only tests whether slidesNum lies in 1..pageCount. With 5 slides
                    // and ShapeNum = 7 nothing matches and the error below is set, as it is for
                    // ShapeNum = 0 or a presentation with no slides.
                    for (int i = 1; i <= pageCount; i++)
                    {
                        if (i == slidesNum)
                        {
                            Slide objPptSlide = objPres.Slides[i];
                            // Design.Name is the name of the design (slide master) applied to that
                            // slide.
                            ksAnswer.KsAnswerTxt = objPptSlide.Design.Name;
                            return ksAnswer;
                        }
                    }
                    ksAnswer.ErrInfo = "未查找的幻灯片的母版信息！";
                    return ksAnswer;
                }
                else if (pptEnum == PptSlideMasterEffectEnum.PictureFormat_ColorType)
                {
                    // Uses the same picture test and counting as MasterPictureExist, but reports
                    // the matched picture's PictureFormat.ColorType as an enum member name.
                    // ShapeNum = -1 takes the first picture; any other value takes the ShapeNum-th
                    // one.
                    int iCount = 0; //母版中图片数量
                    bool ret = false;
                    foreach (Shape shp in objPres.SlideMaster.Shapes)
                    {
                        if (shp.Type == MsoShapeType.msoPicture ||
                            shp.Type == MsoShapeType.msoLinkedPicture ||
                            shp.Type == MsoShapeType.msoPlaceholder &&
                            (shp.PlaceholderFormat.ContainedType == MsoShapeType.msoPicture ||
                            shp.PlaceholderFormat.ContainedType == MsoShapeType.msoLinkedPicture))
                        {
                            iCount += 1;
                            if (ShapeNum == -1)
                            {
                                ret = true;
                            }
                            else if (iCount == ShapeNum)
                            {
                                ret = true;
                            }
                            if (ret == true)
                            {
                                ksAnswer.KsAnswerTxt = shp.PictureFormat.ColorType.ToString();
                                return ksAnswer;
                            }
                        }
                    }
                }
                else if (pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutCountByDesignName ||
                    pptEnum == PptSlideMasterEffectEnum.SlideMasterCustmoLayoutIndexNameByDesignName ||
                    pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutAllByDesignName ||
                    pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutIsExistsByDesignName ||
                    pptEnum == PptSlideMasterEffectEnum.SlideMasterCustmoLayoutIndexPlaceHolderTypeByDesignName ||
                    pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutBackPictureExistsByDesignName ||
                     pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutIsHideBgGraphicsByDesignName ||
                     pptEnum == PptSlideMasterEffectEnum.SlideMasterPictureExists ||
                    pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutPictureExists ||
                    pptEnum == PptSlideMasterEffectEnum.PicIsBackInMasterCustomLayout ||
                    pptEnum == PptSlideMasterEffectEnum.MasterPicTransparent ||
                    pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutPicTransparent ||
                    pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutAnimEffectByDesignName ||
                    pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutAnimDirectionByDesignName ||
                    pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutAnimDurationByDesignName ||
                    pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutAnimTriggerTypeByDesignName ||
                    pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutPicTransparency ||
                    pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeFillType ||
                    pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutAttr ||
                    pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeAttri)
                {
                    // Design-name options: designs are scanned in 1-based order and the first
                    // whose name contains Define1 is used, with spaces removed from both sides
                    // before comparing. For example, Define1 "Office 主题" matches a design named
                    // "Office主题1". Only that first match is examined, because its block always
                    // ends in a return.
                    int iCountDesigns = objPres.Designs.Count;
                    for (int i = 1; i <= iCountDesigns; i++)
                    {
                        string strDesignName = objPres.Designs[i].Name.Replace(" ", "");
                        if (strDesignName.Contains(Define1.Replace(" ", "")))
                        {
                            if (pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutCountByDesignName)
                            {
                                // Number of custom layouts under this design's master, as a
                                // decimal string.
                                ksAnswer.KsAnswerTxt = objPres.Designs[i].SlideMaster.CustomLayouts.Count.ToString();
                            }
                            else if (pptEnum == PptSlideMasterEffectEnum.SlideMasterCustmoLayoutIndexNameByDesignName)
                            {
                                int custLayoutCount = objPres.Designs[i].SlideMaster.CustomLayouts.Count;
                                // Define2 is a 1-based layout index. An index above the layout
                                // count produces a message, so index 3 on a master with two
                                // layouts reports "未找到指定的(3)版式". A non-numeric Define2 makes
                                // Convert throw into the generic error.
                                int slideIndex = Convert.ToInt32(Define2);
                                if (slideIndex > custLayoutCount)
                                {
                                    ksAnswer.ErrInfo = "未找到指定的(" + Define2 + ")版式";
                                }
                                else
                                {
                                    // CustomLayouts is 1-based, so Define2 = "1" returns the first
                                    // layout's name.
                                    ksAnswer.KsAnswerTxt = objPres.Designs[i].SlideMaster.CustomLayouts[slideIndex].Name;
                                }
                            }
                            else if (pptEnum == PptSlideMasterEffectEnum.SlideMasterCustmoLayoutIndexPlaceHolderTypeByDesignName)
                            {
                                int custLayoutCount = objPres.Designs[i].SlideMaster.CustomLayouts.Count;
                                int slideIndex = Convert.ToInt32(Define2);
                                if (slideIndex > custLayoutCount)
                                {
                                    ksAnswer.ErrInfo = "未找到指定的(" + Define2 + ")版式";
                                }
                                else
                                {
                                    // Lists the placeholder type of each shape on the chosen
                                    // layout, one per line. Shapes that are not placeholders throw
                                    // when PlaceholderFormat is read; the empty catch swallows
                                    // that, so those shapes add no line.
                                    var sbText = new StringBuilder();
                                    foreach (Shape shp in objPres.Designs[i].SlideMaster.CustomLayouts[slideIndex].Shapes)
                                    {
                                        try
                                        {
                                            sbText.AppendLine(shp.PlaceholderFormat.Type.ToString());
                                        }
                                        catch { }
                                    }
                                    ksAnswer.KsAnswerTxt = sbText.ToString();
                                }
                            }
                            else if (pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutAllByDesignName)
                            {
                                // Joins every layout name with a trailing ';', for example
                                // "标题幻灯片;标题和内容;". A master with no custom layouts gives an empty
                                // string.
                                var sb = new StringBuilder();
                                foreach (CustomLayout item in objPres.Designs[i].SlideMaster.CustomLayouts)
                                {
                                    sb.Append(item.Name + ";");
                                }
                                ksAnswer.KsAnswerTxt = sb.ToString();
                            }
                            else if (pptEnum == PptSlideMasterEffectEnum.SlideMasterPictureExists)
                            {
                                // Starts at "false" and turns "true" at the first plain or linked
                                // picture on the master itself. Unlike MasterPictureExist,
                                // placeholders holding a picture are not counted here.
                                ksAnswer.KsAnswerTxt = "false";
                                foreach (Shape shp in objPres.Designs[i].SlideMaster.Shapes)
                                {
                                    if (shp.Type == MsoShapeType.msoPicture ||
                                            shp.Type == MsoShapeType.msoLinkedPicture)
                                    {
                                        ksAnswer.KsAnswerTxt = "true";
                                        break;
                                    }
                                }
                            }
                            else if (pptEnum == PptSlideMasterEffectEnum.MasterPicTransparent)
                            {
                                // Builds a '|'-separated description of every plain or linked
                                // picture on this design's master, with the parts chosen by
                                // Define3. "删除背景" adds each BackgroundMarks effect parameter with
                                // the element count of its double[,] value, and "设置透明色" adds the
                                // TransparencyColor. When neither keyword produced anything, the
                                // bare TransparencyColor is appended.
                                int picCount = 0;
                                string tMasterPic = "";
                                foreach (Shape shp in objPres.Designs[i].SlideMaster.Shapes)
                                {
                                    if (!(shp.Type == MsoShapeType.msoPicture ||
                                            shp.Type == MsoShapeType.msoLinkedPicture))
                                    {
                                        continue;
                                    }
                                    string tempSp = "";
                                    if (Define3.Contains("删除背景"))
                                    {
                                        foreach (PictureEffect pe in shp.Fill.PictureEffects)
                                        {
                                            foreach (EffectParameter ep in pe.EffectParameters)
                                            {
                                                if (ep.Name == "BackgroundMarks")
                                                {
                                                    // Length of a two-dimensional array is its total
                                                    // element count, so a 2×2 array of marks prints as
                                                    // BackgroundMarks:4.
                                                    tempSp += string.Format("{0}:{1}|", ep.Name, (ep.Value as double[,]).Length);
                                                }
                                            }
                                        }
                                    }
                                    if (Define3.Contains("设置透明色"))
                                    {
                                        tempSp += string.Format("设置透明色:{0}|", shp.PictureFormat.TransparencyColor.ToString());
                                    }
                                    // For two pictures with Define3 empty and TransparencyColor
                                    // values 16777215 and 0, tMasterPic becomes "16777215|0|". It
                                    // is appended to KsAnswerTxt with the outer '|' characters
                                    // trimmed.
                                    tMasterPic = string.IsNullOrEmpty(tempSp) ? (tMasterPic + shp.PictureFormat.TransparencyColor + "|") : tMasterPic + tempSp;
                                    picCount += 1;
                                }
                                ksAnswer.KsAnswerTxt += tMasterPic.Trim(new char[] { '|' });
                                if (picCount == 0)//说明母版中无图片
                                {
                                    ksAnswer.ErrInfo = string.Format("母版'{0}'中无图片。",Define1);
                                }
                            }
                            else if (pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutIsExistsByDesignName ||
                                pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutBackPictureExistsByDesignName ||
                                pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutIsHideBgGraphicsByDesignName ||
                                pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutPictureExists ||
                                pptEnum == PptSlideMasterEffectEnum.PicIsBackInMasterCustomLayout ||
                                pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutPicTransparent ||
                                pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutAnimEffectByDesignName ||
                                pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutAnimDirectionByDesignName ||
                                pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutAnimDurationByDesignName ||
                                pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutAnimTriggerTypeByDesignName ||
                                pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutPicTransparency ||
                                pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeFillType ||
                                pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeAttri)
                            {
                                // Layout-name options: this design's custom layouts are walked,
                                // and only the first one whose name equals Define2, ignoring case,
                                // is acted on. Every option ends in the return below, so later
                                // layouts with the same name are never examined.
                                foreach (CustomLayout cusLayOut in objPres.Designs[i].SlideMaster.CustomLayouts)
                                {
                                    if (!Define2.Equals(cusLayOut.Name, StringComparison.OrdinalIgnoreCase))
                                        continue;
                                    if (pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutIsExistsByDesignName)
                                    {
                                        ksAnswer.KsAnswerTxt = "true";
                                    }
                                    else if (pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutPictureExists)
                                    {
                                        // Starts at "false"; any plain or linked picture on the
                                        // layout sets "true", and the search stops there.
                                        ksAnswer.KsAnswerTxt = "false";
                                        foreach (Shape shp in cusLayOut.Shapes)
                                        {
                                            if (shp.Type == MsoShapeType.msoPicture ||
                                                    shp.Type == MsoShapeType.msoLinkedPicture)
                                            {
                                                ksAnswer.KsAnswerTxt = "true";
                                                break;
                                            }
                                        }
                                    }
                                    else if (pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeFillType)
                                    {
                                        // Has two modes, chosen by Define3. When Define3 is empty,
                                        // the Fill.Type of every shape is listed, as in
                                        // "msoFillSolid;msoFillBackground;". Otherwise the
                                        // Fill.Type of the first shape whose text contains Define3
                                        // is returned. If Define3 is set but no text matches, the
                                        // builder is still empty and the answer is empty text.
                                        var sb = new StringBuilder();
                                        foreach (Shape shp in cusLayOut.Shapes)
                                        {
                                            if (string.IsNullOrEmpty(Define3))
                                            {
                                                sb.Append(shp.Fill.Type.ToString() + ";");
                                            }
                                            else
                                            {
                                                if (shp.HasTextFrame == MsoTriState.msoTrue && shp.TextFrame.HasText == MsoTriState.msoTrue &&
                                                    shp.TextFrame.TextRange.Text.Contains(Define3))
                                                {
                                                    ksAnswer.KsAnswerTxt = shp.Fill.Type.ToString();
                                                    return ksAnswer;
                                                }
                                            }
                                        }
                                        ksAnswer.KsAnswerTxt = sb.ToString();
                                        return ksAnswer;
                                    }
                                    else if (pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeAttri)
                                    {
                                        // Returns the Rotation, in degrees, of the first shape
                                        // whose text contains Define3. An empty Define3 fails the
                                        // first test, so the branch ends with the error below.
                                        foreach (Shape shp in cusLayOut.Shapes)
                                        {
                                            if (!string.IsNullOrEmpty(Define3)&&
                                                shp.HasTextFrame == MsoTriState.msoTrue && shp.TextFrame.HasText == MsoTriState.msoTrue &&
                                                    shp.TextFrame.TextRange.Text.Contains(Define3))
                                            {
                                                ksAnswer.KsAnswerTxt = shp.Rotation.ToString();
                                                return ksAnswer;
                                            }
                                        }
                                        ksAnswer.ErrInfo = "为根据条件未找到模板中相关属性!";
                                        return ksAnswer;
                                    }
                                    else if (pptEnum == PptSlideMasterEffectEnum.PicIsBackInMasterCustomLayout)
                                    {
                                        // A picture counts as being at the back only when its
                                        // ZOrderPosition is 1, the bottom of the layout's z-order.
                                        ksAnswer.KsAnswerTxt = "false";
                                        foreach (Shape shp in cusLayOut.Shapes)
                                        {
                                            if ((shp.Type == MsoShapeType.msoPicture ||
                                                shp.Type == MsoShapeType.msoLinkedPicture) &&
                                                shp.ZOrderPosition == 1)
                                            {
                                                ksAnswer.KsAnswerTxt = "true";
                                                break;
                                            }
                                        }
                                    }
                                    else if (pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutPicTransparent)
                                    {
                                        // Builds the same per-picture description as
                                        // MasterPicTransparent, but for this layout's pictures.
                                        // Here the result replaces KsAnswerTxt instead of being
                                        // appended to it.
                                        int picCount = 0;
                                        string tMasterPic = "";
                                        foreach (Shape shp in cusLayOut.Shapes)
                                        {
                                            if (!(shp.Type == MsoShapeType.msoPicture ||
                                            shp.Type == MsoShapeType.msoLinkedPicture))
                                            {
                                                continue;
                                            }
                                            string tempSp = "";
                                            if (Define3.Contains("删除背景"))
                                            {
                                                foreach (PictureEffect pe in shp.Fill.PictureEffects)
                                                {
                                                    foreach (EffectParameter ep in pe.EffectParameters)
                                                    {
                                                        if (ep.Name == "BackgroundMarks")
                                                        {
                                                            tempSp += string.Format("{0}:{1}|", ep.Name, (ep.Value as double[,]).Length);
                                                        }
                                                    }
                                                }
                                            }
                                            if (Define3.Contains("设置透明色"))
                                            {
                                                tempSp += string.Format("设置透明色:{0}|", shp.PictureFormat.TransparencyColor.ToString());
                                            }
                                            tMasterPic = string.IsNullOrEmpty(tempSp) ? (tMasterPic + shp.PictureFormat.TransparencyColor + "|") : tMasterPic + tempSp;
                                            picCount += 1;
                                        }
                                        ksAnswer.KsAnswerTxt = tMasterPic.Trim(new char[] { '|' });
                                        if (picCount == 0)//说明母版中无图片
                                        {
                                            ksAnswer.ErrInfo = string.Format("母版'{0}-{1}'中无图片。", Define1, Define2);
                                        }
                                    }
                                    else if (pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutPicTransparency)
                                    {
                                        // Fill.Transparency of the layout background, a value from
                                        // 0.0 (opaque) to 1.0 (fully clear), printed with the
                                        // current culture's number format.
                                        ksAnswer.KsAnswerTxt = cusLayOut.Background.Fill.Transparency.ToString();
                                    }
                                    else if (pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutBackPictureExistsByDesignName)
                                    {
                                        if (cusLayOut.Background.Fill.Type == MsoFillType.msoFillPicture)
                                        {
                                            ksAnswer.KsAnswerTxt = "true";
                                        }
                                        else
                                        {
                                            ksAnswer.KsAnswerTxt = "false";
                                        }
                                    }
                                    else if (pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutIsHideBgGraphicsByDesignName)
                                    {
                                        // DisplayMasterShapes is reported only when the background
                                        // is a picture fill; any other fill gives an error
                                        // instead. "true" means the master's graphics are shown on
                                        // this layout.
                                        if (cusLayOut.Background.Fill.Type == MsoFillType.msoFillPicture)
                                        {
                                            ksAnswer.KsAnswerTxt = cusLayOut.DisplayMasterShapes == MsoTriState.msoTrue ? "true" : "false";
                                        }else
                                        {
                                            ksAnswer.ErrInfo = "找到的模版幻灯片背景不是图片";
                                        }
                                    }
                                    else if (pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutAnimEffectByDesignName ||
                                                pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutAnimDirectionByDesignName ||
                                                pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutAnimDurationByDesignName ||
                                                pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutAnimTriggerTypeByDesignName)
                                    {
                                        // Define3 is the 1-based number of an effect in the
                                        // layout's main sequence. With 3 effects, Define3 = "4"
                                        // gives the error and "2" reads the second effect. Zero,
                                        // negative or non-numeric values end in the generic error.
                                        int iCountAnim = cusLayOut.TimeLine.MainSequence.Count;
                                        int iAnimNum = Convert.ToInt32(Define3);//指定的是第几个动画
                                        if (iCountAnim < iAnimNum)
                                        {
                                            ksAnswer.ErrInfo = "动画个数小于指定的参数！";
                                            return ksAnswer;
                                        }
                                        Effect objAnim = cusLayOut.TimeLine.MainSequence[iAnimNum];
                                        if (pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutAnimEffectByDesignName)
                                        {
                                            ksAnswer.KsAnswerTxt = objAnim.EffectType.ToString();
                                        }
                                        else if (pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutAnimDirectionByDesignName)
                                        {
                                            // EffectParameters.Direction prints as an
                                            // MsoAnimDirection member name.
                                            ksAnswer.KsAnswerTxt = objAnim.EffectParameters.Direction.ToString();
                                        }
                                        else if (pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutAnimDurationByDesignName)
                                        {
                                            // Timing.Duration is the effect length in seconds.
                                            ksAnswer.KsAnswerTxt = objAnim.Timing.Duration.ToString();
                                        }
                                        else if (pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutAnimTriggerTypeByDesignName)
                                        {
                                            ksAnswer.KsAnswerTxt = objAnim.Timing.TriggerType.ToString();
                                        }
                                    }
                                    return ksAnswer;
                                }
                                // Reached when no custom layout of the matched design has the name
                                // Define2.
                                ksAnswer.KsAnswerTxt = "false";
                                ksAnswer.KsAnswerDescription = "根据指定名称未找到模版幻灯片";
                            }
                            else if (pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutAttr)
                            {
                                string errInfo = "";
                                // Passes the 1-based design position i so the helper reads this
                                // same design. The helper reports its own checks through errInfo,
                                // which is copied to ErrInfo only when it is not blank.
                                ksAnswer.KsAnswerTxt = GetSlideMasterCustomLayoutAttr(objPres, i, ref errInfo);
                                if (!string.IsNullOrWhiteSpace(errInfo))
                                {
                                    ksAnswer.ErrInfo = errInfo;
                                }
                            }
                            return ksAnswer;
                        }
                    }
                    // Reached when no design name contains Define1, including a presentation whose
                    // Designs collection is empty.
                    ksAnswer.ErrInfo = "未找到指定的母版版式！";
                    return ksAnswer;
                }
                else if (pptEnum == PptSlideMasterEffectEnum.PresMasterDesignNames)
                {
                    // Lists every design name in collection order, each followed by ';' and a line
                    // break.
                    var sb = new StringBuilder();
                    foreach (Design item in objPres.Designs)
                    {
                        sb.AppendLine(item.Name + ";");
                    }
                    ksAnswer.KsAnswerTxt = sb.ToString();
                }
                else if (pptEnum == PptSlideMasterEffectEnum.PresMasterDesignNameByIndex)
                {
                    // ShapeNum is the 1-based position of the design; counting inside foreach
                    // follows the collection's own order, so ShapeNum = 2 returns the second
                    // design's name.
                    int iCountDesigns = 0;
                    foreach (Design item in objPres.Designs)
                    {
                        iCountDesigns += 1;
                        if (iCountDesigns == ShapeNum)
                        {
                            ksAnswer.KsAnswerTxt = item.Name;
                            return ksAnswer;
                        }
                    }
                    ksAnswer.ErrInfo = "未找到指定的母版！";
                }
                else if (pptEnum == PptSlideMasterEffectEnum.PicIsBackInMaster)
                {
                    // Checks the master of the ShapeNum-th design for a plain or linked picture at
                    // ZOrderPosition 1. A missing design and a master without such a picture both
                    // give "false".
                    int iCountDesigns = 0;
                    foreach (Design item in objPres.Designs)
                    {
                        iCountDesigns += 1;
                        if (iCountDesigns == ShapeNum)
                        {
                            foreach (Shape shp in item.SlideMaster.Shapes)
                            {
                                if ((shp.Type == MsoShapeType.msoPicture ||
                                                shp.Type == MsoShapeType.msoLinkedPicture) &&
                                                shp.ZOrderPosition == 1)
                                {
                                    ksAnswer.KsAnswerTxt = "true";
                                    return ksAnswer;
                                }
                            }
                            break;
                        }
                    }
                    ksAnswer.KsAnswerTxt = "false";
                    return ksAnswer;
                }
                else if (pptEnum == PptSlideMasterEffectEnum.SlideMasterThemeColorSchemeRGB_HyperLinkByIndex ||
                       pptEnum == PptSlideMasterEffectEnum.SlideMasterThemeColorSchemeRGB_FollowHyperLinkByIndex)
                {
                    // Reads the hyperlink or followed-hyperlink colour of the ShapeNum-th design's
                    // theme. RGB is the packed integer red + green×256 + blue×65536, so pure red
                    // prints 255 and pure blue 16711680.
                    int iCountDesigns = 0;
                    foreach (Design item in objPres.Designs)
                    {
                        iCountDesigns += 1;
                        if (iCountDesigns == ShapeNum)
                        {
                            ThemeColorScheme mtcs = objPres.Designs[iCountDesigns].SlideMaster.Theme.ThemeColorScheme;
                            if (pptEnum == PptSlideMasterEffectEnum.SlideMasterThemeColorSchemeRGB_HyperLinkByIndex)
                            {
                                ksAnswer.KsAnswerTxt = mtcs.Colors(MsoThemeColorSchemeIndex.msoThemeHyperlink).RGB.ToString();
                            }
                            else if (pptEnum == PptSlideMasterEffectEnum.SlideMasterThemeColorSchemeRGB_FollowHyperLinkByIndex)
                            {
                                ksAnswer.KsAnswerTxt = mtcs.Colors(MsoThemeColorSchemeIndex.msoThemeFollowedHyperlink).RGB.ToString();
                            }
                            return ksAnswer;
                        }
                    }
                    ksAnswer.ErrInfo = "未找到指定的主题！";
                }
                else if (pptEnum == PptSlideMasterEffectEnum.SlideMasterTitleArtStyle ||
                    pptEnum == PptSlideMasterEffectEnum.SlideMasterTitleFontName ||
                    pptEnum == PptSlideMasterEffectEnum.SlideMasterTitleFontNameFarEast ||
                    pptEnum == PptSlideMasterEffectEnum.SlideMasterTitleFontBold ||
                    pptEnum == PptSlideMasterEffectEnum.SlideMasterWordArtFormat ||
                    pptEnum == PptSlideMasterEffectEnum.SlideMasterFontColor ||
                    pptEnum == PptSlideMasterEffectEnum.SlideMasterFontLineForeColor ||
                    pptEnum == PptSlideMasterEffectEnum.SlideMasterFontLineForeDashStyle ||
                    pptEnum == PptSlideMasterEffectEnum.SlideMasterFontLineForeWeight)
                {
                    // Text-shape options on the ShapeNum-th design's master: every text shape
                    // whose text contains Define1 is visited. The loop does not stop at a match,
                    // so when several shapes match, the last one's value is what remains in
                    // KsAnswerTxt.
                    int iCountDesigns = 0;
                    foreach (Design item in objPres.Designs)
                    {
                        iCountDesigns += 1;
                        if (iCountDesigns == ShapeNum)
                        {
                            foreach (Shape shp in item.SlideMaster.Shapes)
                            {
                                if (shp.HasTextFrame == MsoTriState.msoTrue && shp.TextFrame.HasText == MsoTriState.msoTrue &&
                                    shp.TextFrame.TextRange.Text.Contains(Define1))
                                {
                                    if (pptEnum == PptSlideMasterEffectEnum.SlideMasterTitleArtStyle)
                                    {
                                        // PresetTextEffect is read from the shape's TextEffect and
                                        // printed as an enum member name.
                                        ksAnswer.KsAnswerTxt = shp.TextEffect.PresetTextEffect.ToString();
                                    }
                                    else if (pptEnum == PptSlideMasterEffectEnum.SlideMasterWordArtFormat)
                                    {
                                        // WordArtFormat is read through TextFrame2, the
                                        // Office-wide text object, and printed as an enum member
                                        // name.
                                        ksAnswer.KsAnswerTxt = shp.TextFrame2.WordArtFormat.ToString();
                                    }
                                    else if (pptEnum == PptSlideMasterEffectEnum.SlideMasterTitleFontName)
                                    {
                                        ksAnswer.KsAnswerTxt = shp.TextFrame.TextRange.Font.Name;
                                    }
                                    else if (pptEnum == PptSlideMasterEffectEnum.SlideMasterTitleFontNameFarEast)
                                    {
                                        ksAnswer.KsAnswerTxt = shp.TextFrame.TextRange.Font.NameFarEast;
                                    }
                                    else if (pptEnum == PptSlideMasterEffectEnum.SlideMasterTitleFontBold)
                                    {
                                        ksAnswer.KsAnswerTxt = shp.TextFrame.TextRange.Font.Bold == MsoTriState.msoTrue ? "true" : "false";
                                    }
                                    else if (pptEnum == PptSlideMasterEffectEnum.SlideMasterFontColor)
                                    {
                                        ksAnswer.KsAnswerTxt = shp.TextFrame.TextRange.Font.Color.RGB.ToString();
                                    }
                                }
                            }
                            // Positions are unique, so the search ends after the matching design,
                            // and the answer is returned whether or not any shape matched.
                            break;
                        }
                    }
                    return ksAnswer;
                }
                else if (pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutIsPicBackGrd ||
                    pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutIsExistByName ||
                    pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutIsExistPicture ||
                    pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutPictureLeft ||
                    pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutTitleWidth ||
                    pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeWidthByType ||
                    pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeHeightByType ||
                    pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeLeftByType ||
                    pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeTopByType ||
                    pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeAlignLeftByType ||
                    pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeAlignTopByType ||
                    pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeFontColor ||
                    pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeBulletType ||
                    pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeBulletStyle)
                {
                    // Layout lookups by design position: only design number ShapeNum is searched.
                    // Within it, each custom layout whose name contains Define1 is tried in order
                    // until a branch returns.
                    int iCountDesigns = objPres.Designs.Count;
                    for (int i = 1; i <= iCountDesigns; i++)
                    {
                        if (i != ShapeNum)
                            continue;
                        int iCountSlideMasterCustomLayout = objPres.Designs[i].SlideMaster.CustomLayouts.Count;
                        foreach (CustomLayout item in objPres.Designs[i].SlideMaster.CustomLayouts)
                        {
                            if (!item.Name.Contains(Define1))
                                continue;
                            // For IsPicBackGrd, a layout whose background is not a picture does
                            // not end the search. No later branch handles that option, so the loop
                            // moves on to the next layout with a matching name.
                            if (pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutIsPicBackGrd &&
                                          item.Background.Fill.Type == MsoFillType.msoFillPicture)
                            {
                                ksAnswer.KsAnswerTxt = "true";
                                return ksAnswer;
                            }
                            else if (pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutIsExistByName)
                            {
                                ksAnswer.KsAnswerTxt = "true";
                                return ksAnswer;
                            }
                            else if (pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutTitleWidth)
                            {
                                if (item.Shapes.HasTitle == MsoTriState.msoTrue)
                                {
                                    // Title placeholder width, passed through ScoringConst.PToCm
                                    // before printing; a layout without a title sets an error
                                    // instead.
                                    ksAnswer.KsAnswerTxt = ScoringConst.PToCm(item.Shapes.Title.Width).ToString();
                                }
                                else
                                {
                                    ksAnswer.ErrInfo = "没有设置标题";
                                }
                                return ksAnswer;
                            }
                            else if (pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeWidthByType ||
                                pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeHeightByType ||
                                pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeLeftByType ||
                                pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeTopByType ||
                                pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeFontColor ||
                                pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeBulletType ||
                                pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeBulletStyle)
                            {
                                // Define2 names a PpPlaceholderType member, ignoring case (for
                                // example "ppPlaceholderBody"); when Define2 is empty, the type
                                // stays ppPlaceholderMixed. Count then selects the Count-th
                                // placeholder of that type in shape order.
                                int iCountShape = item.Shapes.Count;
                                PpPlaceholderType pPlaceHolderType = PpPlaceholderType.ppPlaceholderMixed;
                                if (!string.IsNullOrEmpty(Define2))
                                {
                                    pPlaceHolderType = (PpPlaceholderType)Enum.Parse(typeof(PpPlaceholderType), Define2, true);
                                }
                                int iCountRight = 0;
                                foreach (Shape shp in item.Shapes)
                                {
                                    if (!(shp.Type == MsoShapeType.msoPlaceholder &&
                                         shp.PlaceholderFormat.Type == pPlaceHolderType))
                                        continue;
                                    iCountRight += 1;
                                    // With Count = 2 and two body placeholders, the second one is
                                    // read. If fewer exist, or Count is 0, the branch returns with
                                    // nothing set.
                                    if (iCountRight == Count)
                                    {
                                        if (pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeWidthByType)
                                        {
                                            ksAnswer.KsAnswerTxt = ScoringConst.PToCm(shp.Width).ToString();
                                        }
                                        else if (pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeHeightByType)
                                        {
                                            ksAnswer.KsAnswerTxt = ScoringConst.PToCm(shp.Height).ToString();
                                        }
                                        else if (pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeLeftByType)
                                        {
                                            ksAnswer.KsAnswerTxt = ScoringConst.PToCm(shp.Left).ToString();
                                        }
                                        else if (pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeTopByType)
                                        {
                                            ksAnswer.KsAnswerTxt = ScoringConst.PToCm(shp.Top).ToString();
                                        }
                                        else if (pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeFontColor)
                                        {
                                            ksAnswer.KsAnswerTxt = shp.TextFrame.TextRange.Font.Color.RGB.ToString();
                                        }
                                        else if (pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeBulletType)
                                        {
                                            ksAnswer.KsAnswerTxt = shp.TextFrame.TextRange.ParagraphFormat.Bullet.Type.ToString();
                                        }
                                        else if (pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeBulletStyle)
                                        {
                                            ksAnswer.KsAnswerTxt = shp.TextFrame.TextRange.ParagraphFormat.Bullet.Style.ToString();
                                        }
                                        return ksAnswer;
                                    }
                                }
                                return ksAnswer;
                            }
                            else if (pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeAlignLeftByType ||
                                pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeAlignTopByType)
                            {
                                // Compares one coordinate of two placeholders: the Count-th of the
                                // type named by Define2 and the Define4-th of the type named by
                                // Define3. Both must be found, making iCountRight 2, before their
                                // left or top values are compared. A shape whose type matches the
                                // first type counts only toward the first.
                                PpPlaceholderType pPlaceHolderType = PpPlaceholderType.ppPlaceholderMixed;
                                if (!string.IsNullOrEmpty(Define2))
                                {
                                    pPlaceHolderType = (PpPlaceholderType)Enum.Parse(typeof(PpPlaceholderType), Define2, true);
                                }
                                PpPlaceholderType pPlaceHolderType2 = PpPlaceholderType.ppPlaceholderMixed;
                                if (!string.IsNullOrEmpty(Define3))
                                {
                                    pPlaceHolderType2 = (PpPlaceholderType)Enum.Parse(typeof(PpPlaceholderType), Define3, true);
                                }
                                int iCountRightType1 = 0;
                                int iCountRightType2 = 0;
                                double dValue1 = 0;
                                double dValue2 = 0;
                                int iCountRight = 0;
                                foreach (Shape shp in item.Shapes)
                                {
                                    if (shp.Type == MsoShapeType.msoPlaceholder &&
                                         shp.PlaceholderFormat.Type == pPlaceHolderType)
                                    {
                                        iCountRightType1 += 1;
                                        if (iCountRightType1 == Count)
                                        {
                                            iCountRight += 1;
                                            dValue1 = GetShapePropValue(shp, pptEnum);
                                        }
                                    }
                                    else if (shp.Type == MsoShapeType.msoPlaceholder &&
                                         shp.PlaceholderFormat.Type == pPlaceHolderType2)
                                    {
                                        iCountRightType2 += 1;
                                        // Convert.ToInt32(Define4) runs for each shape of the
                                        // second type, so a non-numeric Define4 ends the branch in
                                        // the generic error.
                                        if (iCountRightType2 == Convert.ToInt32(Define4))
                                        {
                                            iCountRight += 1;
                                            dValue2 = GetShapePropValue(shp, pptEnum);
                                        }
                                    }
                                }
                                if (iCountRight == 2)
                                {
                                    // Both coordinates are turned into strings and compared with
                                    // StringUtils.IsEqualOfNumberic; for left edges 36 and 36 the
                                    // answer is "true".
                                    ksAnswer.KsAnswerTxt = (StringUtils.IsEqualOfNumberic(dValue1.ToString(), dValue2.ToString()) ? "true" : "false");
                                }
                                else
                                {
                                    ksAnswer.ErrInfo = "根据参数未找到要比较的对象shape";
                                }
                                return ksAnswer;
                            }
                            else if (pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutIsExistPicture ||
                                pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutPictureLeft)
                            {
                                // Finds the first picture on the layout: plain, linked, or a
                                // placeholder holding one. It reports either that a picture exists
                                // or its left edge after ScoringConst.PToCm.
                                foreach (Shape shp in item.Shapes)
                                {
                                    if (shp.Type == MsoShapeType.msoPicture ||
                                            shp.Type == MsoShapeType.msoLinkedPicture ||
                                            shp.Type == MsoShapeType.msoPlaceholder &&
                                            (shp.PlaceholderFormat.ContainedType == MsoShapeType.msoPicture ||
                                            shp.PlaceholderFormat.ContainedType == MsoShapeType.msoLinkedPicture))
                                    {
                                        if (pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutIsExistPicture)
                                        {
                                            ksAnswer.KsAnswerTxt = "true";
                                        }
                                        else if (pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutPictureLeft)
                                        {
                                            ksAnswer.KsAnswerTxt = ScoringConst.PToCm(shp.Left).ToString();
                                        }
                                        return ksAnswer;
                                    }
                                }
                                ksAnswer.ErrInfo = "按照条件未找到图片！";
                            }
                        }
                    }
                    // Reached when no layout of design number ShapeNum has a name containing
                    // Define1 that led to a return.
                    ksAnswer.ErrInfo = "未找到指定的母版自定义版式";
                    return ksAnswer;
                }
                else if (pptEnum == PptSlideMasterEffectEnum.FindAllSlideMasterCustomLayoutName)
                {
                    int iCountDesigns = objPres.Designs.Count;
                    // Returns its own answer object, whose LstResult holds the layout names.
                    KsAnswerOfString ksAOfString = new KsAnswerOfString();
                    List<string> splitResult = new List<string>();
                    // ShapeNum = -1 gathers the layout names of every design in order. Any other
                    // value takes only the ShapeNum-th design, so a value outside 1..Count gives
                    // an empty list.
                    if (ShapeNum == -1)
                    {
                        for (int i = 1; i <= iCountDesigns; i++)
                        {
                            foreach (CustomLayout item in objPres.Designs[i].SlideMaster.CustomLayouts)
                            {
                                splitResult.Add(item.Name);
                            }
                        }
                    }
                    else
                    {
                        for (int i = 1; i <= iCountDesigns; i++)
                        {
                            if (i != ShapeNum)
                                continue;
                            int iCountSlideMasterCustomLayout = objPres.Designs[i].SlideMaster.CustomLayouts.Count;
                            foreach (CustomLayout item in objPres.Designs[i].SlideMaster.CustomLayouts)
                            {
                                splitResult.Add(item.Name);
                            }
                        }
                    }
                    ksAOfString.LstResult = splitResult;
                    return ksAOfString;
                }
                else if (pptEnum == PptSlideMasterEffectEnum.SlideMasterShapeTextAlignByType ||
                    pptEnum == PptSlideMasterEffectEnum.SlideMasterShapeHoriCenterByType)
                {
                    // Uses the ShapeNum-th design and the first master placeholder of the type
                    // named by Define1, such as "ppPlaceholderTitle". If the design holds no such
                    // placeholder an error is returned; if the design does not exist, control
                    // reaches the shared return.
                    int iCount = 0;
                    PpPlaceholderType pPlaceHolderType = PpPlaceholderType.ppPlaceholderMixed;
                    if (!string.IsNullOrEmpty(Define1))
                    {
                        pPlaceHolderType = (PpPlaceholderType)Enum.Parse(typeof(PpPlaceholderType), Define1, true);
                    }
                    foreach (Design item in objPres.Designs)
                    {
                        iCount += 1;
                        if (iCount != ShapeNum)
                            continue;
                        foreach (Shape shp in item.SlideMaster.Shapes)
                        {
                            if (!(shp.Type == MsoShapeType.msoPlaceholder &&
                                 shp.PlaceholderFormat.Type == pPlaceHolderType))
                                continue;
                            if (pptEnum == PptSlideMasterEffectEnum.SlideMasterShapeHoriCenterByType)
                            {
                                var width = objPres.PageSetup.SlideWidth;
                                var height = objPres.PageSetup.SlideHeight;
                                // The shape counts as centred when Left equals half the slide
                                // width minus half the shape width. On a 960-point slide, a
                                // 600-point shape needs Left = 960/2 - 600/2 = 180. The
                                // description records both numbers.
                                ksAnswer.KsAnswerTxt = StringUtils.IsEqualOfNumberic(shp.Left.ToString(), (width / 2d - shp.Width / 2d).ToString()) ? "true" : "false";
                                ksAnswer.KsAnswerDescription = "Shape左边距：" + shp.Left + "; 左边距应该：" + (width / 2d - shp.Width / 2d);
                            }
                            else if (pptEnum == PptSlideMasterEffectEnum.SlideMasterShapeTextAlignByType)
                            {
                                // Alignment is a PpParagraphAlignment member name, taken from the
                                // whole text range.
                                ksAnswer.KsAnswerTxt = shp.TextFrame.TextRange.ParagraphFormat.Alignment.ToString();
                            }
                            return ksAnswer;
                        }
                        ksAnswer.ErrInfo = "未找到指定的shape";
                        return ksAnswer;
                    }
                }
                else if (pptEnum == PptSlideMasterEffectEnum.SlideMasterShapeAttr)
                {
                    // Selects the design by position ShapeNum, or, when ShapeNum is -1, the first
                    // design whose name contains Define2. Within it, the first master placeholder
                    // of the type named by Define1 is read.
                    int iCount = 0;
                    PpPlaceholderType pPlaceHolderType = PpPlaceholderType.ppPlaceholderMixed;
                    if (!string.IsNullOrEmpty(Define1))
                    {
                        pPlaceHolderType = (PpPlaceholderType)Enum.Parse(typeof(PpPlaceholderType), Define1, true);
                    }
                    foreach (Design item in objPres.Designs)
                    {
                        iCount += 1;
                        if ((iCount != ShapeNum) && (!(ShapeNum == -1 && item.Name.Contains(Define2))))
                            continue;
                        foreach (Shape shp in item.SlideMaster.Shapes)
                        {
                            if (!(shp.Type == MsoShapeType.msoPlaceholder &&
                                 shp.PlaceholderFormat.Type == pPlaceHolderType))
                                continue;
                            // Define3 is a list of keywords. Each one present appends its value
                            // and a '|', in this fixed order; after trimming, Define3 "字号字体颜色"
                            // gives "<size>|<RGB>".
                            if (Define3.Contains("文本框自动调整"))
                            {
                                ksAnswer.KsAnswerTxt = ksAnswer.KsAnswerTxt + shp.TextFrame.AutoSize.ToString() + "|";
                            }
                            if (Define3.Contains("NameFarEast字体"))
                            {
                                ksAnswer.KsAnswerTxt = ksAnswer.KsAnswerTxt + shp.TextFrame.TextRange.Font.NameFarEast.ToString() + "|";
                            }
                            if (Define3.Contains("Name字体"))
                            {
                                ksAnswer.KsAnswerTxt = ksAnswer.KsAnswerTxt + shp.TextFrame.TextRange.Font.Name.ToString() + "|";
                            }
                            if (Define3.Contains("字号"))
                            {
                                ksAnswer.KsAnswerTxt = ksAnswer.KsAnswerTxt + shp.TextFrame.TextRange.Font.Size + "|";
                            }
                            if (Define3.Contains("字体颜色"))
                            {
                                ksAnswer.KsAnswerTxt = ksAnswer.KsAnswerTxt + shp.TextFrame.TextRange.Font.Color.RGB + "|";
                            }
                            if (Define3.Contains("对齐方式"))
                            {
                                ksAnswer.KsAnswerTxt = ksAnswer.KsAnswerTxt + shp.TextEffect.Alignment.ToString() + "|";
                            }
                            ksAnswer.KsAnswerTxt = ksAnswer.KsAnswerTxt.Trim(new char[] { '|' });
                            // The keyword list is stored as the description, recording which
                            // properties produced the joined values.
                            ksAnswer.KsAnswerDescription = Define3;
                            return ksAnswer;
                        }
                        ksAnswer.ErrInfo = "未找到指定的shape";
                        return ksAnswer;
                    }
                }
                else if (pptEnum == PptSlideMasterEffectEnum.SlideMasterShapeByFindAttr)
                {
                    // Uses the same design and placeholder selection as SlideMasterShapeAttr, but
                    // reads the properties from the first occurrence of Define3 in the placeholder
                    // text, located with TextRange.Find.
                    int iCount = 0;
                    PpPlaceholderType pPlaceHolderType = PpPlaceholderType.ppPlaceholderMixed;
                    if (!string.IsNullOrEmpty(Define1))
                    {
                        pPlaceHolderType = (PpPlaceholderType)Enum.Parse(typeof(PpPlaceholderType), Define1, true);
                    }
                    foreach (Design item in objPres.Designs)
                    {
                        iCount += 1;
                        if ((iCount != ShapeNum) && (!(ShapeNum == -1 && item.Name.Contains(Define2))))
                            continue;

                        foreach (Shape shp in item.SlideMaster.Shapes)
                        {
                            if (!(shp.Type == MsoShapeType.msoPlaceholder &&
                                 shp.PlaceholderFormat.Type == pPlaceHolderType))
                                continue;
                            var sbText = new StringBuilder();
                            // Define4 is tested by substring for each keyword in turn. Each value
                            // found is appended with a trailing '|', which is kept in the answer.
                            if (Define4.Contains("FontNameFarEast"))
                            {
                                sbText.Append(shp.TextFrame.TextRange.Find(Define3).Font.NameFarEast.ToString() + "|");
                            }
                            if (Define4.Contains("FontName"))
                            {
                                sbText.Append(shp.TextFrame.TextRange.Find(Define3).Font.Name.ToString() + "|");
                            }
                            if (Define4.Contains("FontSize"))
                            {
                                sbText.Append(shp.TextFrame.TextRange.Find(Define3).Font.Size + "|");
                            }
                            if (Define4.Contains("FontColorRGB"))
                            {
                                sbText.Append(shp.TextFrame.TextRange.Find(Define3).Font.Color.RGB + "|");
                            }
                            if (Define4.Contains("BulletType"))
                            {
                                sbText.Append(shp.TextFrame.TextRange.Find(Define3).ParagraphFormat.Bullet.Type + "|");
                            }
                            if (Define4.Contains("BulletStyle"))
                            {
                                sbText.Append(shp.TextFrame.TextRange.Find(Define3).ParagraphFormat.Bullet.Style + "|");
                            }
                            ksAnswer.KsAnswerTxt = sbText.ToString();
                            return ksAnswer;
                        }
                        ksAnswer.ErrInfo = "未找到指定的shape";
                        return ksAnswer;
                    }
                }
                else if (pptEnum == PptSlideMasterEffectEnum.SlideMasterShapeByTypeAttr)
                {
                    // Delegates to a helper that builds and returns its own answer object.
                    return GetSildeMstByShapeType(objPres);
                }
                else if (pptEnum == PptSlideMasterEffectEnum.MstDateAndTimeTextByMstName ||
                    pptEnum == PptSlideMasterEffectEnum.MstChkDontShowOnTitleSlideByMstName ||
                    pptEnum == PptSlideMasterEffectEnum.MstChkSlideNumberByMstName ||
                    pptEnum == PptSlideMasterEffectEnum.MstChkDateAndTimeVisibleByMstName ||
                    pptEnum == PptSlideMasterEffectEnum.MstDateAndTimeFormatByMstName ||
                    pptEnum == PptSlideMasterEffectEnum.MstChkDateAndTimeUseFormatByMstName ||
                    pptEnum == PptSlideMasterEffectEnum.MstChkFooterByMstName ||
                    pptEnum == PptSlideMasterEffectEnum.MstFooterTextByMstName)
                {
                    // Header/footer values of a design found by name, using the same
                    // space-insensitive substring match on Define1 as the layout options. Only the
                    // first matching design is read.
                    int iCountDesigns = objPres.Designs.Count;
                    for (int i = 1; i <= iCountDesigns; i++)
                    {
                        string strDesignName = objPres.Designs[i].Name.Replace(" ", "");
                        if (strDesignName.Contains(Define1.Replace(" ", "")))
                        {
                            Master oMaster = objPres.Designs[i].SlideMaster;
                            if (pptEnum == PptSlideMasterEffectEnum.MstChkDontShowOnTitleSlideByMstName)
                            {
                                // Each option maps to one property of that master's
                                // HeadersFooters, and tri-state flags become "true" only for
                                // msoTrue.
                                ksAnswer.KsAnswerTxt = oMaster.HeadersFooters.DisplayOnTitleSlide == MsoTriState.msoTrue ? "true" : "false";
                            }
                            else if (pptEnum == PptSlideMasterEffectEnum.MstChkSlideNumberByMstName)
                            {
                                ksAnswer.KsAnswerTxt = oMaster.HeadersFooters.SlideNumber.Visible == MsoTriState.msoTrue ? "true" : "false";
                            }
                            else if (pptEnum == PptSlideMasterEffectEnum.MstChkFooterByMstName)
                            {
                                ksAnswer.KsAnswerTxt = oMaster.HeadersFooters.Footer.Visible == MsoTriState.msoTrue ? "true" : "false";
                            }
                            else if (pptEnum == PptSlideMasterEffectEnum.MstFooterTextByMstName)
                            {
                                ksAnswer.KsAnswerTxt = oMaster.HeadersFooters.Footer.Text;
                            }
                            else if (pptEnum == PptSlideMasterEffectEnum.MstChkDateAndTimeVisibleByMstName)
                            {
                                ksAnswer.KsAnswerTxt = oMaster.HeadersFooters.DateAndTime.Visible == MsoTriState.msoTrue ? "true" : "false";
                            }
                            else if (pptEnum == PptSlideMasterEffectEnum.MstDateAndTimeFormatByMstName)
                            {
                                ksAnswer.KsAnswerTxt = oMaster.HeadersFooters.DateAndTime.Format.ToString();
                            }
                            else if (pptEnum == PptSlideMasterEffectEnum.MstChkDateAndTimeUseFormatByMstName)
                            {
                                ksAnswer.KsAnswerTxt = oMaster.HeadersFooters.DateAndTime.UseFormat == MsoTriState.msoTrue ? "true" : "false";
                            }
                            else if (pptEnum == PptSlideMasterEffectEnum.MstDateAndTimeTextByMstName)
                            {
                                ksAnswer.KsAnswerTxt = oMaster.HeadersFooters.DateAndTime.Text;
                            }
                            return ksAnswer;
                        }
                    }
                    ksAnswer.ErrInfo = "未找到指定名称的母版名";
                    return ksAnswer;
                }
                else if (pptEnum == PptSlideMasterEffectEnum.DeleteUnUsedMaster)
                {
                    // Maps each design used by a slide to the distinct layout types its slides
                    // use. The answer is "True" only if every design is used and uses as many
                    // distinct layout types as its master has custom layouts. For example, a
                    // master with 3 custom layouts passes only when its slides use 3 different
                    // layout types.
                    var dList = new Dictionary<Design, List<PpSlideLayout>>();
                    int slideCount = objPres.Slides.Count;
                    List<string> splitResult = new List<string>();
                    for (int i = 1; i <= slideCount; i++)
                    {
                        if (!dList.ContainsKey(objPres.Slides[i].Design))
                        {
                            dList.Add(objPres.Slides[i].Design, new List<PpSlideLayout>());
                        }
                        // Layouts are stored as PpSlideLayout enum values, so two slides on
                        // different custom layouts of the same type count only once.
                        if (!dList[objPres.Slides[i].Design].Contains(objPres.Slides[i].Layout))
                        {
                            dList[objPres.Slides[i].Design].Add(objPres.Slides[i].Layout);
                        }
                    }
                    int designCount = objPres.Designs.Count;
                    ksAnswer.KsAnswerTxt = splitResult.Count.ToString();
                    // Starting at true means a presentation without designs answers "True"; the
                    // loop stops at the first design that fails.
                    bool exists = true;
                    for (int i = 1; i <= designCount; i++)
                    {
                        // A design that no slide uses is absent from the dictionary keys and fails
                        // at once.
                        exists = (dList.Keys.Contains(objPres.Designs[i]) && dList[objPres.Designs[i]].Count == objPres.Designs[i].SlideMaster.CustomLayouts.Count);
                        if (!exists)
                        {
                            break;
                        }
                    }
                    // bool.ToString gives "True" or "False" with a capital letter, unlike the
                    // lower-case strings of the other options.
                    ksAnswer.KsAnswerTxt = exists.ToString();
                    ksAnswer.KsAnswerDescription = "删除未被使用的母版版式";
                }
            }
            catch (Exception)
            {
                // Any text already written to KsAnswerTxt before the exception stays alongside
                // this message.
                ksAnswer.ErrInfo = "无效属性信息";
            }
            // Options that neither return nor throw end here, for example PresMasterDesignNames,
            // or a ShapeNum that matches no design.
            return ksAnswer;
        }
        /// <summary>
        /// 获取幻灯片母版的shapeS
        /// </summary>
        /// <param name="objPres"></param>
        /// <returns></returns>
        private KsAnswerOfString GetSildeMstByShapeType(_Presentation objPres)
        {
            KsAnswerOfString ksAnswer = new KsAnswerOfString();
            int iCount = 0;
            MsoShapeType pPlaceHolderType = MsoShapeType.msoPlaceholder;
            // Define1 is parsed as an MsoShapeType name, ignoring case; an unknown name throws
            // into the caller's catch.
            if (!string.IsNullOrEmpty(Define1))
            {
                pPlaceHolderType = (MsoShapeType)Enum.Parse(typeof(MsoShapeType), Define1, true);
            }
            // Selects designs as SlideMasterShapeAttr does: by position ShapeNum, or, at -1, by
            // names containing Define2. The first master shape that is a plain picture or a
            // picture placeholder supplies the value named by Define3.
            foreach (Design item in objPres.Designs)
            {
                iCount += 1;
                if ((iCount != ShapeNum) && (!(ShapeNum == -1 && item.Name.Contains(Define2))))
                    continue;

                foreach (Shape shp in item.SlideMaster.Shapes)
                {
                    if (!(shp.Type == MsoShapeType.msoPicture ||

                         (shp.Type == MsoShapeType.msoPlaceholder &&
                         shp.PlaceholderFormat.Type == PpPlaceholderType.ppPlaceholderPicture)))
                        continue;
                    // Define3 selects Name, Left or Top, ignoring case, with Left and Top printed
                    // in points. Any other Define3 still returns at the first picture, leaving
                    // KsAnswerTxt untouched.
                    if ("Name".Equals(Define3, StringComparison.OrdinalIgnoreCase))
                    {
                        ksAnswer.KsAnswerTxt = shp.Name;
                    }
                    else if ("Left".Equals(Define3, StringComparison.OrdinalIgnoreCase))
                    {
                        ksAnswer.KsAnswerTxt = shp.Left.ToString();
                    }
                    else if ("Top".Equals(Define3, StringComparison.OrdinalIgnoreCase))
                    {
                        ksAnswer.KsAnswerTxt = shp.Top.ToString();
                    }
                    return ksAnswer;
                }
            }
            // Reached when no design is selected or no selected master holds a picture. With
            // ShapeNum = -1, a matching design without pictures lets the search go on to later
            // designs whose names contain Define2.
            ksAnswer.ErrInfo = "未找到指定的shape";
            return ksAnswer;
        }
        /// <summary>
        /// 水印文字是否存在
        /// </summary>
        /// <param name="objPres"></param>
        /// <param name="findText"></param>
        /// <returns></returns>
        private string GetWatermarkText(_Presentation objPres, string findText)
        {
            // The result is the string "true" or "false". It starts as "false", so a master with
            // no custom layouts, or an out-of-range ShapeNum, answers "false".
            string errInfo = "false";
            var strbld = new System.Text.StringBuilder();
            if (ShapeNum == -1)
            {
                // ShapeNum = -1 searches every custom layout of the primary master and stops at
                // the first layout whose text contains findText.
                foreach (CustomLayout cl in objPres.SlideMaster.CustomLayouts)
                {
                    errInfo = IsExistClShapeText(cl, findText);
                    if ("true".Equals(errInfo))
                    {
                        return "true";
                    }
                }
            }
            else
            {
                int cCount = objPres.SlideMaster.CustomLayouts.Count;
                // ShapeNum is a 1-based layout index here: with 6 layouts, ShapeNum = 7 gives
                // "false" without touching the collection. Zero or negative values other than -1
                // pass this check and reach the indexer.
                if (cCount < ShapeNum)
                {
                    return errInfo;
                }
                CustomLayout cl1 = objPres.SlideMaster.CustomLayouts[ShapeNum];
                errInfo = IsExistClShapeText(cl1, findText);
            }
            return errInfo;
        }
        /// <summary>
        /// 获取shape用于对齐比较的位置值
        /// </summary>
        /// <param name="shape"></param>
        /// <param name="pptEnum"></param>
        /// <returns></returns>
        private double GetShapePropValue(Shape shape, PptSlideMasterEffectEnum pptEnum)
        {
            // Supplies the coordinate the align comparison needs: Left for AlignLeft, Top for
            // AlignTop. It is called only from that comparison, where pptEnum is one of these two
            // values; any other value returns -99.
            if (pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeAlignLeftByType)
            {
                return shape.Left;
            }
            if (pptEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeAlignTopByType)
            {
                return shape.Top;
            }
            return -99d;
        }
        /// <summary>
        /// 水印文字旋转度数
        /// </summary>
        /// <param name="objPres"></param>
        /// <param name="text"></param>
        /// <returns></returns>
        private string GetWatermarkTextEffectRotation(_Presentation objPres, string text)
        {
            // Returns the Rotation of the first text shape containing text, as a string. If
            // nothing matches the answer is "0", but an out-of-range ShapeNum gives an empty
            // string instead.
            string errInfo = "0";
            if (ShapeNum == -1)
            {
                // ShapeNum = -1 scans every custom layout of the primary master, in collection
                // order, and its shapes in order.
                foreach (CustomLayout cl in objPres.SlideMaster.CustomLayouts)
                {
                    foreach (Shape shp in cl.Shapes)
                    {
                        if (shp.HasTextFrame == MsoTriState.msoTrue)
                        {
                            if (shp.TextFrame.HasText == MsoTriState.msoTrue)
                            {
                                string sFind = shp.TextFrame.TextRange.Text;
                                if (sFind.Contains(text))
                                {
                                    return shp.Rotation.ToString();
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                int cCount = objPres.SlideMaster.CustomLayouts.Count;
                if (cCount < ShapeNum)
                {
                    return string.Empty;
                }
                // CustomLayouts is 1-based, so ShapeNum = 1 searches the first layout only.
                CustomLayout cl = objPres.SlideMaster.CustomLayouts[ShapeNum];
                foreach (Shape shp in cl.Shapes)
                {
                    if (shp.HasTextFrame == MsoTriState.msoTrue && shp.TextFrame.HasText == MsoTriState.msoTrue)
                    {
                        string sFind = shp.TextFrame.TextRange.Text;
                        if (sFind.Contains(text))
                        {
                            return shp.Rotation.ToString();
                        }
                    }
                }
            }
            return errInfo;
        }
        /// <summary>
        /// 根据设计名称，获取自定义版式幻灯片的动画信息
        /// </summary>
        /// <param name="effectObj">自定义版式幻灯片</param>
        /// <returns>动画信息</returns>
        private string GetEffect(dynamic effectObj)
        {
            // Takes either a Slide or a CustomLayout through dynamic; the two callers pass one of
            // each. Count selects the 1-based main-sequence effect, and Define4 lists which of its
            // properties to describe.
            Effect o = null;
            int eCount = effectObj.TimeLine.MainSequence.Count;
            int iAnimNum = Count;
            string type = Define4;
            string sRet = "";
            // With 2 effects and Count = 3, the message "动画个数小于指定的参数！" is returned as the text
            // itself rather than as an error field. An empty Define4 likewise returns a prompt as
            // the text.
            if (eCount < iAnimNum)
            {
                sRet = "动画个数小于指定的参数！";
            }
            else
            {
                o = effectObj.TimeLine.MainSequence[iAnimNum];
                if (string.IsNullOrEmpty(Define4))
                {
                    sRet = "请设置Define4动画参数：延迟时间";
                }
                else
                {
                    // Each keyword in Define4 appends a labelled part ending in '|'. For example,
                    // "效果持续时间" gives "动画效果：<type>|持续时间：<n>秒|", and the callers trim the trailing
                    // '|'.
                    sRet += "动画";
                    if (type.Contains("效果"))
                    {
                        sRet += string.Format("效果：{0}|", o.EffectType.ToString());
                    }
                    if (type.Contains("开始方式"))
                    {
                        sRet += string.Format("开始方式：{0}|", o.Timing.TriggerType.ToString());
                    }
                    if (type.Contains("延时时间"))
                    {
                        sRet += string.Format("延时时间：{0}秒|", o.Timing.TriggerDelayTime.ToString());
                    }
                    if (type.Contains("持续时间"))
                    {
                        sRet += string.Format("持续时间：{0}秒|", o.Timing.Duration.ToString());
                    }
                }
            }
            return sRet;
        }
        /// <summary>
        /// 是否含文字
        /// </summary>
        /// <param name="cl"></param>
        /// <param name="findText"></param>
        /// <returns></returns>
        private string IsExistClShapeText(CustomLayout cl, string findText)
        {
            // Returns "true" at the first shape with a text frame whose text contains findText,
            // otherwise "false". The text is read only after both tri-state checks pass.
            foreach (Shape shp in cl.Shapes)
            {
                if (shp.HasTextFrame == MsoTriState.msoTrue && shp.TextFrame.HasText == MsoTriState.msoTrue)
                {
                    string sFind = shp.TextFrame.TextRange.Text;
                    if (sFind.Contains(findText))
                    {
                        return "true";
                    }
                }
            }
            return "false";
        }
        /// <summary>
        /// 获取母版中幻灯片shape属性
        /// </summary>
        /// <param name="objPres"></param>
        /// <param name="ksResult"></param>
        private void GetMasterShapeTextAttri(_Presentation objPres, KsAnswerOfString ksResult)
        {
            // Unlike the name searches in GetKsAnswer, the design name must equal Define1 exactly,
            // including case and spaces. The first text shape on that master containing Define2
            // decides the result: Define3 "Rotation" gives its rotation, "IsExists" gives "true",
            // and any other value leaves the answer unchanged but still ends the search.
            foreach (Design item in objPres.Designs)
            {
                if (!item.Name.Equals(Define1))
                {
                    continue;
                }
                foreach (Shape shp in item.SlideMaster.Shapes)
                {
                    if (shp.HasTextFrame != MsoTriState.msoTrue || shp.TextFrame.HasText != MsoTriState.msoTrue)
                    {
                        continue;
                    }
                    string sFind = shp.TextFrame.TextRange.Text;
                    if (sFind.Contains(Define2))
                    {
                        if ("Rotation".Equals(Define3))
                        {
                            ksResult.KsAnswerTxt = shp.Rotation.ToString();
                        }
                        else if ("IsExists".Equals(Define3))
                        {
                            ksResult.KsAnswerTxt = "true";
                        }
                        return;
                    }
                }
            }
            // Reached when no design is named Define1, or when no shape on its master contains
            // Define2.
            ksResult.KsAnswerTxt = "false";
            ksResult.KsAnswerDescription = "为找到指定参数的属性值(" + Define3 + ")!";
        }
        /// <summary>
        /// 获取母版自定义版式中的属性
        /// </summary>
        /// <param name="objPres"></param>
        /// <param name="slideMasterIndex"></param>
        /// <param name="errInfo"></param>
        /// <returns></returns>
        private string GetSlideMasterCustomLayoutAttr(_Presentation objPres, int slideMasterIndex, ref string errInfo)
        {
            // Define3 selects one of three modes. "幻灯片" together with "动画" gives slide animation,
            // "母版主题" gives theme colours, and anything else reads properties of the master or of
            // its custom layouts.
            string sRet = "";
            if (Define3.Contains("幻灯片") && Define3.Contains("动画"))
            {
                #region 幻灯片动画属性
                // The slide number is what remains of Define3 after both keywords are removed, so
                // "幻灯片3动画" reads slide 3; any other leftover text makes Convert.ToInt32 throw.
                int index = Convert.ToInt32(Define3.Replace("幻灯片", "").Replace("动画", ""));
                if (objPres.Slides.Count < index)
                {
                    errInfo = string.Format("第{0}张幻灯片不存在，共{1}张！", index, objPres.Slides.Count);
                    return sRet;
                }
                // The slide is handed to GetEffect, which uses Count and Define4 to pick and
                // describe one effect.
                sRet = GetEffect(objPres.Slides[index]).Trim(new char[] { '|' });
                #endregion 幻灯片动画属性
            }
            else if (Define3.Contains("母版主题"))
            {
                #region 母版主题
                // Lists every MsoThemeColorSchemeIndex member with that theme colour's RGB, as
                // "name:rgb|" pairs. Enum.GetValues boxes each member, and the foreach unboxes it
                // to its int value.
                ThemeColorScheme mtcs = objPres.Designs[slideMasterIndex].SlideMaster.Theme.ThemeColorScheme;
                foreach (int i in Enum.GetValues(typeof(MsoThemeColorSchemeIndex)))
                {
                    string sIndex = Enum.GetName(typeof(MsoThemeColorSchemeIndex), i);
                    sRet += string.Format("{0}:{1}|", sIndex.ToString(), mtcs.Colors((MsoThemeColorSchemeIndex)i).RGB.ToString());
                }
                #endregion 母版主题
            }
            else
            {
                var objSlideMaster = objPres.Designs[slideMasterIndex].SlideMaster;
                // If Define2 contains "母版默认版式", the master itself is read; otherwise Define2 names
                // the custom layouts to read.
                if (Define2.Contains("母版默认版式"))
                {
                    #region
                    if (Define3.Contains("按类型"))
                    {
                        foreach (Shape shape in objSlideMaster.Shapes)
                        {
                            // A master shape is kept when Define3 contains its MsoShapeType name.
                            // A placeholder is also kept when Define3 contains "ppPlaceholder" and
                            // its type wrapped in '#', as in "按类型#ppPlaceholderTitle#高".
                            if (!(Define3.Contains(shape.Type.ToString()) ||
                                (shape.Type == MsoShapeType.msoPlaceholder &&
                                Define3.Contains("ppPlaceholder") &&
                                Define3.Contains(string.Format("#{0}#", shape.PlaceholderFormat.Type.ToString())))))
                                continue;
                            if (Define3.Contains("高"))
                            {
                                // Sizes go through ScoringConst.PToCm and are printed with one
                                // decimal. The height part ends in '|', while the width and colour
                                // parts end in ';'.
                                sRet += string.Format("高：{0}|", ScoringConst.PToCm(shape.Height).ToString("0.0"));
                            }
                            if (Define3.Contains("宽"))
                            {
                                sRet += string.Format("宽：{0};", ScoringConst.PToCm(shape.Width).ToString("0.0"));
                            }
                            if (Define3.Contains("文本颜色"))
                            {
                                sRet += string.Format("文本颜色：{0};", shape.TextFrame.TextRange.Font.Color.RGB.ToString());
                            }
                        }
                    }
                    else if (Define3.Equals("背景"))
                    {
                        // Uses Equals, not Contains, so Define3 must be exactly "背景" for the
                        // background fill type to be reported.
                        sRet += string.Format("母版默认版式-背景：{0};", objSlideMaster.Background.Fill.Type.ToString());
                    }
                    #endregion
                }
                else
                {
                    #region
                    // The result starts with a master label taken from Define1. Each matching
                    // layout then adds one group of the form "name：(…)|".
                    sRet = string.Format("母版：{0};", Define1);
                    foreach (CustomLayout cl in objSlideMaster.CustomLayouts)
                    {
                        // A layout matches when the upper-cased Define2 contains its upper-cased
                        // name. Define2 can therefore list several layouts, and a short layout
                        // name also matches inside a longer one.
                        if (!Define2.ToUpper().Contains(cl.Name.ToUpper()))
                            continue;
                        sRet += string.Format("{0}：(", cl.Name);
                        // Title properties are added only when the layout's title has text; "标题字体"
                        // adds the font name and "标题加粗" adds the Bold tri-state.
                        if (Define3.Contains("标题") && cl.Shapes.Title.TextFrame.HasText == MsoTriState.msoTrue)
                        {
                            if (Define3.Contains("标题字体"))
                            {
                                sRet += string.Format("标题字体：{0},", cl.Shapes.Title.TextFrame.TextRange.Font.Name);
                            }
                            if (Define3.Contains("标题加粗"))
                            {
                                sRet += string.Format("标题加粗：{0},", cl.Shapes.Title.TextFrame.TextRange.Font.Bold);
                            }
                        }
                        if (Define3.Contains("正文"))
                        {
                            // Body fonts are gated on the title having text as well. With Define4
                            // empty each shape is listed with its name and font; otherwise shapes
                            // whose name contains Define4 add their font.
                            if (cl.Shapes.Title.TextFrame.HasText == MsoTriState.msoTrue)
                            {
                                if (Define3.Contains("正文字体"))
                                {
                                    foreach (Shape shp in cl.Shapes)
                                    {
                                        if (Define4 == "")
                                        {
                                            sRet += string.Format("Define4：{0} 正文字体：{1},", shp.Name.ToString(), shp.TextFrame.TextRange.Font.Name);
                                        }
                                        if (shp.Name.ToString().Contains(Define4))
                                        {
                                            sRet += string.Format("正文字体：{0},", shp.TextFrame.TextRange.Font.Name);
                                        }
                                    }
                                }
                            }
                        }
                        else if (Define3.Contains("黑白模式"))
                        {
                            // Adds the Type and BlackWhiteMode of every shape when Define4 is
                            // empty. Otherwise only shapes whose type name appears in Define4,
                            // ignoring case, are added.
                            foreach (Shape shp in cl.Shapes)
                            {
                                if (string.IsNullOrEmpty(Define4) || Define4.ToUpper().Contains(shp.Type.ToString().ToUpper()))
                                {
                                    sRet += string.Format("Type：{0}|", shp.Type.ToString());

                                    sRet += string.Format("黑白模式：{0}", shp.BlackWhiteMode.ToString());
                                }
                            }
                        }
                        else if (Define3.Contains("背景填充"))
                        {
                            foreach (Shape shp in cl.Shapes)
                            {
                                // Filters placeholders by a type name found in Define4, ignoring
                                // case. A '#' in Define4 also adds each placeholder's type, and
                                // "填充类型" in Define3 adds its fill type.
                                if (string.IsNullOrEmpty(Define4) || (shp.Type == MsoShapeType.msoPlaceholder && Define4.ToUpper().Contains(shp.PlaceholderFormat.Type.ToString().ToUpper())))
                                {
                                    if (Define4.Contains("#"))
                                    {
                                        sRet += string.Format("PlaceholderFormat：{0}|", shp.PlaceholderFormat.Type.ToString());
                                    }
                                    if (Define3.Contains("填充类型"))
                                    {
                                        sRet += string.Format("背景填充类型：{0}|", shp.Fill.Type.ToString());
                                    }
                                }
                            }
                        }
                        else if (Define3.Contains("动画"))
                        {
                            // Uses Count and Define4 to describe one animation of this layout,
                            // appended inside the layout's group.
                            sRet += GetEffect(cl);
                        }
                        else if (Define3.Contains("文本内容格式"))
                        {
                            #region
                            foreach (Shape shp in cl.Shapes)
                            {
                                // Each shape is read inside its own try block, so a shape whose
                                // text frame cannot be read is skipped by the empty catch instead
                                // of ending the whole answer.
                                try
                                {
                                    string sTexr = Define4;
                                    // When Define4 is set, it is compared against the upper-cased
                                    // text, so it matches only if written in upper case or in
                                    // characters without case, such as Chinese.
                                    if (!string.IsNullOrEmpty(sTexr) && (shp.TextFrame2.HasText != MsoTriState.msoTrue || !shp.TextFrame2.TextRange.Text.ToString().ToUpper().Contains(sTexr)))
                                        continue;

                                    if (Define3.Contains("分栏"))
                                    {
                                        sRet += string.Format("分栏：{0}栏|", shp.TextFrame2.Column.Number.ToString());
                                    }
                                    if (Define3.Contains("文本框垂直对齐方式"))
                                    {
                                        sRet += string.Format("文本框垂直对齐方式：{0}|", shp.TextFrame2.VerticalAnchor);
                                    }
                                    if (Define3.Contains("段落格式"))
                                    {
                                        // Reads the paragraph format of the whole text, or of the
                                        // first occurrence of Define4 when one is set. SpaceWithin
                                        // is the line-spacing value.
                                        ParagraphFormat pf = shp.TextFrame.TextRange.ParagraphFormat;

                                        if (!string.IsNullOrEmpty(sTexr))
                                        {
                                            pf = shp.TextFrame.TextRange.Find(sTexr).ParagraphFormat;
                                        }
                                        if (Define3.Contains("行距"))
                                        {
                                            sRet += string.Format("行距：{0}|", pf.SpaceWithin.ToString());
                                        }
                                        if (Define3.Contains("项目符号"))
                                        {
                                            sRet += string.Format("项目符号：{0}|", pf.Bullet.Type.ToString());
                                        }
                                    }
                                }
                                catch
                                {
                                }
                            }
                            #endregion
                        }
                        else if (Define3.Contains("隐藏背景图形"))
                        {
                            // DisplayMasterShapes is printed as an MsoTriState member name such as
                            // msoTrue.
                            sRet += string.Format("是否显示背景图形：{0}|", cl.DisplayMasterShapes);
                        }
                        // Closes the group by trimming ',' and then '|' from the whole string so
                        // far, then appending ")|". For example, "母版：A;标题幻灯片：(标题字体：宋体," becomes
                        // "母版：A;标题幻灯片：(标题字体：宋体)|".
                        sRet = (sRet.Trim(new char[] { ',' }).Trim(new char[] { '|' })) + ")|";
                    }
                    #endregion
                }
                // The '|' that ends the last group or part is trimmed before returning.
                return sRet.Trim(new char[] { '|' });
            }
            return sRet.Trim(new char[] { '|' });
        }
    }
}
