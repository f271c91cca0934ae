/*
 * Opens the presentation and selects one picture by its 1-based position PicFrame, counted over
 * Picture elements in document order. For picture size and background removal, the pictures come
 * from the slide chosen by SlideNum. Size is the decoded image's pixel height and width as
 * "height*width", and removal is "true" or "false". For the master style and recolor options, the
 * pictures come from the slide master of the first slide and the answer is "true" or "false". A
 * picture that is not found, or an exception, leaves an error text instead.
 */
using System;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using FenlaFen.ParseParam;
using DocumentFormat.OpenXml.Presentation;
using DocumentFormat.OpenXml.Drawing;
using Picture = DocumentFormat.OpenXml.Presentation.Picture;

namespace FenlaFen.OpenXML
{
    /// <summary>
    /// 图片是否存在
    /// </summary>
    class PptParseParamOfShapePicExistXml : AbstractPptParseParamOfShapePicExist
    {
        #region AbstractPptParseParamOfShapePicExist 成员

        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString ksTxt = new KsAnswerOfString();

            string targetFile = obj as string;
            if (string.IsNullOrEmpty(targetFile))
            {
                ksTxt.ErrInfo = "[PptParseParamOfShapePicExistXml]目标文件为空！";
                return ksTxt;
            }
            PptShapePicExistEnum pptShapePicExist = PptShapePicExistEnum.NotSupport;
            // A null or unknown PropKey throws inside Enum.Parse and becomes NotSupport, which is
            // rejected before the file is opened.
            try
            {
                //解析参数
                pptShapePicExist = (PptShapePicExistEnum)Enum.Parse(typeof(PptShapePicExistEnum), this.OpvbKey.PropKey, true);

            }
            catch (Exception)
            {
                pptShapePicExist = PptShapePicExistEnum.NotSupport;
            }
            if (pptShapePicExist == PptShapePicExistEnum.NotSupport)
            {
                ksTxt.ErrInfo = "不支持的属性类型！";
                return ksTxt;
            }
            try
            {
                // Checked for every option, although the master options below never use SlideNum.
                if (this.SlideNum < 1)
                {
                    ksTxt.ErrInfo = "SlideNum参数为'" + SlideNum + "',设置错误!";
                    return ksTxt;
                }

                // Opened with isEditable true, so the file must be writable even though the code
                // below only reads from it.
                using (PresentationDocument presentationDoc = PresentationDocument.Open(targetFile, true))
                {
                    PresentationPart presentationPart = presentationDoc.PresentationPart;
                    // A package without a presentation part or root element falls through and
                    // returns ksTxt with neither answer nor error set.
                    if (presentationPart != null && presentationPart.Presentation != null)
                    {
                        #region 获取图片信息

                        if (pptShapePicExist == PptShapePicExistEnum.PicSize || pptShapePicExist == PptShapePicExistEnum.IsPicBackgroundRemoval)
                        {
                            Presentation presentation = presentationPart.Presentation;
                            if (presentation.SlideIdList != null)
                            {
                                //判断幻灯片总数
                                OpenXmlElementList idList = presentation.SlideIdList.ChildElements;   //Slide列表
                                //判断所要求的第几张Slide存不存在
                                if (this.SlideNum > idList.Count)
                                {
                                    ksTxt.ErrInfo = "SlideNum个数'" + this.SlideNum + "'大于考生作答幻灯片数量'" + idList.Count + "'。";
                                    return ksTxt;
                                }

                                // SlideNum 2 reads idList[1]; the entry's relationship id resolves
                                // to the SlidePart holding that slide's XML.
                                String relationshipId = (idList[this.SlideNum - 1] as SlideId).RelationshipId;  //获取PresentationPart中Slide列表中的@{id}
                                SlidePart currentSlidePart = (SlidePart)presentationPart.GetPartById(relationshipId);
                                if (currentSlidePart != null && currentSlidePart.Slide != null)
                                {
                                    int pictureNum = 0;
                                    // Descendants also yields pictures nested in group shapes. A
                                    // PicFrame of 0 or less, or one beyond the picture count,
                                    // never matches and ends at the error below.
                                    foreach (Picture currentPicture in currentSlidePart.Slide.Descendants<Picture>())
                                    {
                                        pictureNum++;
                                        if (pictureNum != this.PicFrame)
                                        {
                                            continue;
                                        }
                                        switch (pptShapePicExist)
                                        {
                                            #region 36.2 图片的大小
                                            case PptShapePicExistEnum.PicSize:
                                                // The embed attribute is a relationship id from this
                                                // slide part to the ImagePart with the image bytes;
                                                // a picture without it makes .Value throw into the
                                                // catch.
                                                string embedId = currentPicture.BlipFill.Blip.Embed.Value;
                                                ImagePart imagePart = (ImagePart)currentSlidePart.GetPartById(embedId);
                                                // The size comes from decoding the stored image, so
                                                // it ignores scaling on the slide: an image 800
                                                // pixels wide and 600 high yields "600*800", height
                                                // first.
                                                System.Drawing.Image bmp = System.Drawing.Image.FromStream(imagePart.GetStream());
                                                ksTxt.KsAnswerTxt = bmp.Size.Height + "*" + bmp.Size.Width;
                                                ksTxt.KsAnswerDescription = "图片高度和宽度为:'" + ksTxt.KsAnswerTxt + "'";
                                                break;
                                            #endregion
                                            #region 36.7 图片-是否抠除背景
                                            case PptShapePicExistEnum.IsPicBackgroundRemoval:
                                                // Any Office 2010 backgroundRemoval element under
                                                // the picture gives "true"; its content is not
                                                // inspected.
                                                var backgroundRemoval = currentPicture.Descendants<DocumentFormat.OpenXml.Office2010.Drawing.BackgroundRemoval>().FirstOrDefault();
                                                ksTxt.KsAnswerTxt = backgroundRemoval != null ? "true" : "false";
                                                break;
                                            #endregion
                                        }
                                        // Returns right after the matched picture, so only the
                                        // PicFrame-th picture is examined.
                                        return ksTxt;
                                    }
                                }
                            }

                            // Reached when the slide id list is missing, the slide part or slide
                            // is null, or the slide has fewer pictures than PicFrame.
                            ksTxt.ErrInfo = "从考生作答中未得到要求的图片信息!";
                        }
                        else if (pptShapePicExist == PptShapePicExistEnum.MasterPicStyle || pptShapePicExist == PptShapePicExistEnum.MasterPicRecolor)
                        {
                            #region 36.3 图片的样式--使用母版图片 36.4 图片的样式--点击母版重新着色
                            //取第一张幻灯片
                            Presentation presentation = presentationPart.Presentation;
                            // These options always use the first slide; a missing slide id list
                            // makes this access throw into the outer catch.
                            OpenXmlElementList idList = presentation.SlideIdList.ChildElements;

                            String relationshipId = (idList[0] as SlideId).RelationshipId;  //获取PresentationPart中Slide列表中的@{id}
                            SlidePart currentSlidePart = (SlidePart)presentationPart.GetPartById(relationshipId);
                            //获取母版中的图片
                            SlideMasterPart slideMasterPart = currentSlidePart.SlideLayoutPart.SlideMasterPart;
                            // The master is reached through the first slide's layout, and its
                            // pictures use the same 1-based PicFrame numbering.
                            SlideMaster slideMaster = slideMasterPart.SlideMaster;
                            int pictureNum = 0;
                            foreach (Picture currentPicture in slideMaster.Descendants<Picture>())
                            {
                                pictureNum++;
                                if (pictureNum == this.PicFrame)
                                {
                                    switch (pptShapePicExist)
                                    {
                                        case PptShapePicExistEnum.MasterPicStyle://图片的样式--使用母版图片 返回 true false
                                            // True whenever the shape properties contain an effect
                                            // list element, even an empty one; the effects are not
                                            // compared.
                                            ksTxt.KsAnswerTxt = currentPicture.ShapeProperties.Descendants<EffectList>().FirstOrDefault() != null ? "true" : "false";
                                            break;
                                        case PptShapePicExistEnum.MasterPicRecolor://图片的样式--点击母版重新着色 返回true false
                                            var duotone = currentPicture.BlipFill.Blip.Descendants<Duotone>().FirstOrDefault();
                                            // True only when the blip has a duotone element
                                            // holding at least one color child of any of these six
                                            // color types.
                                            if (duotone != null && (duotone.Descendants<PresetColor>().FirstOrDefault() != null
                                                || duotone.Descendants<SystemColor>().FirstOrDefault() != null || duotone.Descendants<SchemeColor>().FirstOrDefault() != null
                                                || duotone.Descendants<DocumentFormat.OpenXml.Drawing.HslColor>().FirstOrDefault() != null || duotone.Descendants<RgbColorModelHex>().FirstOrDefault() != null
                                                || duotone.Descendants<RgbColorModelPercentage>().FirstOrDefault() != null))
                                            {
                                                ksTxt.KsAnswerTxt = "true";
                                                return ksTxt;
                                            }
                                            ksTxt.KsAnswerTxt = "false";
                                            break;
                                    }
                                    return ksTxt;
                                }
                            }

                            // Reached when the master has fewer pictures than PicFrame, or
                            // PicFrame is below 1.
                            ksTxt.ErrInfo = "未找到母版中的图片";
                            #endregion
                        }

                        #endregion
                    }
                }
            }
            catch
            {
                // A malformed package, a missing slide list or an undecodable image all end with
                // this generic text.
                ksTxt.ErrInfo = "无效属性信息";
            }
            return ksTxt;
        }
        #endregion
    }
}
