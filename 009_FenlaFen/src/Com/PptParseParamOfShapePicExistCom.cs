/*
 * Reads one property of a picture on one slide of a PowerPoint presentation opened through COM
 * interop and returns it as a string answer, or runs a layout check over all pictures on that
 * slide. GetKsAnswer parses the requested property from OpvbKey.PropKey and checks SlideNum and
 * PicFrame. It then either finds the PicFrame-th picture and hands it to GetRetResult, or runs a
 * slide-wide check inline. GetPictureMargin walks groups recursively to collect picture positions
 * and widths for the layout checks, and ShapeAttr builds a multi-field answer chosen by keywords
 * in Define1. Failures are reported through ErrInfo on the returned KsAnswerOfString, not by
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FenlaFen.ParseParam;
namespace FenlaFen.Com
{
    using PowerPoint = Microsoft.Office.Interop.PowerPoint;
    using Office = Microsoft.Office.Core;
    /// <summary>
    /// Fills a KsAnswerOfString from the picture parameters SlideNum, PicFrame, OpvbKey and
    /// Define1, which are read here but never written.
    /// </summary>
    class PptParseParamOfShapePicExistCom : AbstractPptParseParamOfShapePicExist
    {
        /// <summary>
        /// Returns a new KsAnswerOfString whose KsAnswerTxt holds the answer and whose ErrInfo is
        /// set on any rejection. Every early return leaves KsAnswerTxt as the new object had it.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString ret = new KsAnswerOfString();
            // The as-cast gives null both for a null obj and for an object of any other type, so
            // both cases get the same message.
            PowerPoint._Presentation p = obj as PowerPoint._Presentation;
            if (p == null)
            {
                ret.ErrInfo = "[PptParseParamOfShapePicExistCom]不是要求的MSPowerPoint._Presentation类型！";
                return ret;
            }
            PptShapePicExistEnum tAttr = PptShapePicExistEnum.NotSupport;
            try
            {
                // Parsing ignores case, so a key such as picwidth selects PicWidth. An unknown or
                // null key makes Enum.Parse throw, and the catch turns that into NotSupport so
                // that the single check below rejects every such key.
                tAttr = (PptShapePicExistEnum)Enum.Parse(typeof(PptShapePicExistEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                tAttr = PptShapePicExistEnum.NotSupport;
            }
            // Reached for a missing or unknown key and also for a key that names NotSupport
            // itself.
            if (tAttr == PptShapePicExistEnum.NotSupport)
            {
                ret.ErrInfo = "不支持的属性类型！";
                return ret;
            }

            // Everything from here on runs inside one try. Any COM failure, an index that the
            // Slides or Shapes collection rejects, or a null Define1 reaching Contains ends in the
            // generic ErrInfo set by the catch.
            try
            {
                int slideCount = p.Slides.Count;
                // Slides is indexed from 1, so a SlideNum equal to the count selects the last
                // slide. A SlideNum of 0 or less passes this test, and the indexer below then
                // fails into the catch.
                if (slideCount < SlideNum)
                {
                    ret.ErrInfo = "考生幻灯片个数小于指定的参数！";
                    return ret;
                }
                // The slide is fetched once and reused by every branch below, including
                // GetRetResult for its timeline lookups.
                PowerPoint.Slide s = p.Slides[SlideNum];
                int shapes = s.Shapes.Count;
                // PicFrame is compared with the number of top-level shapes of any kind, not with
                // the number of pictures. A PicFrame that passes can still find no picture and
                // reach the not-found answer below.
                if (PicFrame > shapes)
                {
                    ret.ErrInfo = "未在指定的位置找到图形！";
                    return ret;
                }
                string tempStr = string.Empty;
                // Each attribute in this list reads a property of one picture, so the code first
                // finds the target picture and then delegates to GetRetResult. Attributes outside
                // the list are slide-wide checks handled by the switch further down.
                if (tAttr == PptShapePicExistEnum.PicSize
                    || tAttr == PptShapePicExistEnum.IsLockAspectRatio
                    || tAttr == PptShapePicExistEnum.PicFmtContrast
                    || tAttr == PptShapePicExistEnum.PicWidth   
                    || tAttr == PptShapePicExistEnum.PicHeight 
                    || tAttr == PptShapePicExistEnum.PicFmtBrightness
                    || tAttr == PptShapePicExistEnum.PicAnimationEffect
                    || tAttr == PptShapePicExistEnum.PicStyle
                    || tAttr == PptShapePicExistEnum.PicAnimateProps
                    || tAttr == PptShapePicExistEnum.PicAnimateStart
                    || tAttr == PptShapePicExistEnum.PicAnimationEffectType
                    || tAttr == PptShapePicExistEnum.PicZOrderPosition
                    || tAttr == PptShapePicExistEnum.PicAngleOfRotation
                    || tAttr == PptShapePicExistEnum.PicEffects_Reflection
                    || tAttr == PptShapePicExistEnum.PicTop
                    || tAttr == PptShapePicExistEnum.PicEffects_Bevel_BevelBottomType
                    || tAttr == PptShapePicExistEnum.PicEffects_Bevel_BevelTopType
                    || tAttr == PptShapePicExistEnum.PicBorderColor
                    || tAttr == PptShapePicExistEnum.PicBorderWeight
                    || tAttr == PptShapePicExistEnum.PicEffects_3D_ExtRgb
                    || tAttr == PptShapePicExistEnum.PicLeft
                    || tAttr == PptShapePicExistEnum.PicEffects_PresetThreeDFormat
                    || tAttr == PptShapePicExistEnum.PicEffects_Glow_ThemeColor
                    || tAttr == PptShapePicExistEnum.PicEffects_3DRotation_PresetCamera
                    || tAttr == PptShapePicExistEnum.PicEffects_3D_PresetMaterial
                    || tAttr == PptShapePicExistEnum.PicEffects_Shadow_Style
                    || tAttr == PptShapePicExistEnum.PicEffects_Shadow_Type
                    || tAttr == PptShapePicExistEnum.PicEffects_Shadow_ForeColor
                    || tAttr == PptShapePicExistEnum.PicEffects_ShapeStyle
                    || tAttr == PptShapePicExistEnum.PicEffects_Shadow_Blur
                    || tAttr == PptShapePicExistEnum.PicEffects_Shadow_Transparency
                    || tAttr == PptShapePicExistEnum.PicEffects_SoftEdge_Type
                    || tAttr == PptShapePicExistEnum.PicEffects_SoftEdge_Radius
                    || tAttr == PptShapePicExistEnum.PicEffects_ArtisticEffect
                    || tAttr == PptShapePicExistEnum.PicEffects_Custom
                    )
                {
                    // iPicDomIndex numbers pictures from 1 in Shapes order. For example, with
                    // shapes [text box, picture, group(picture, picture)] and PicFrame 3, the
                    // count reaches 1 at the picture, then 2 and 3 inside the group, so the
                    // group's second member is used.
                    int iPicDomIndex = 0;
                    foreach (PowerPoint.Shape ss in s.Shapes)
                    {
                        // A placeholder counts only when its contained type is a picture or a
                        // linked picture.
                        if ((ss.Type == Office.MsoShapeType.msoPicture)
                            || (ss.Type == Office.MsoShapeType.msoLinkedPicture)
                            || (
                                   (ss.Type == Office.MsoShapeType.msoPlaceholder)
                                && (
                                       (ss.PlaceholderFormat.ContainedType == Office.MsoShapeType.msoPicture)
                                    || (ss.PlaceholderFormat.ContainedType == Office.MsoShapeType.msoLinkedPicture)
                                   )

                               )
                           )
                        {
                            iPicDomIndex++;
                            // A PicFrame of 0 or less selects the first picture found, because the
                            // test is true at the first increment.
                            if ((iPicDomIndex == PicFrame) || (PicFrame <= 0))
                            {
                                // GetRetResult writes into ret, and returning here stops the walk,
                                // so later pictures are never read.
                                GetRetResult(tAttr, ret, s, ss);
                                return ret;
                            }
                        }
                        else 
                        {
                            // Only when the top-level shape is a group are its GroupItems
                            // examined, with the same picture test and the same counter. Grouped
                            // pictures therefore take the positions after the pictures that come
                            // before the group.
                            if (ss.Type == Office.MsoShapeType.msoGroup)
                            {
                                foreach (PowerPoint.Shape item in ss.GroupItems)
                                {
                                    if ((item.Type == Office.MsoShapeType.msoPicture)
                                        || (item.Type == Office.MsoShapeType.msoLinkedPicture)
                                        || ((item.Type == Office.MsoShapeType.msoPlaceholder)
                                          && ((item.PlaceholderFormat.ContainedType == Office.MsoShapeType.msoPicture)
                                                || (item.PlaceholderFormat.ContainedType == Office.MsoShapeType.msoLinkedPicture)))
                                        )
                                    {
                                        iPicDomIndex++;
                                        if ((iPicDomIndex == PicFrame) || (PicFrame <= 0))
                                        {
                                            GetRetResult(tAttr, ret, s, item);
                                            return ret;
                                        }

                                    }


                                }

                            }
                        }
                    }
                    // Reached when fewer than PicFrame pictures exist. Only a description is set,
                    // so KsAnswerTxt keeps its default and ErrInfo is not set.
                    ret.KsAnswerDescription = "根据题目要求未找到正确的作答";
                    return ret;
                }
                switch (tAttr)
                {
                    // PicIsExist looks only at top-level shapes, so a picture inside a group does
                    // not make the answer true. The SlideNum and PicFrame checks above still apply
                    // to it.
                    case PptShapePicExistEnum.PicIsExist:
                        foreach (PowerPoint.Shape ss in s.Shapes)
                        {
                            if ((ss.Type == Office.MsoShapeType.msoPicture)
                                || (ss.Type == Office.MsoShapeType.msoLinkedPicture)
                                || (
                                       (ss.Type == Office.MsoShapeType.msoPlaceholder) 
                                    && (
                                           (ss.PlaceholderFormat.ContainedType == Office.MsoShapeType.msoPicture)
                                        || (ss.PlaceholderFormat.ContainedType == Office.MsoShapeType.msoLinkedPicture)
                                       )
                                  
                                   )  
                                )
                            {
                                // The first qualifying top-level shape settles the answer.
                                ret.KsAnswerTxt = "true";
                                return ret;
                            }
                        }
                        ret.KsAnswerTxt = "false";
                        return ret;
                    // Gathers the Top of every picture on the slide, including pictures at any
                    // depth inside groups through GetPictureMargin with marginType 1. lstWidth is
                    // filled by that call but not read afterwards.
                    case PptShapePicExistEnum.PicAlignment_Top:
                        List<float> lstTop = new List<float>();
                        List<float> lstWidth = new List<float>();
                        foreach (PowerPoint.Shape ss in s.Shapes)
                        {
                            if (ss.Type == Office.MsoShapeType.msoPicture || ss.Type == Office.MsoShapeType.msoLinkedPicture)
                            {
                                lstTop.Add(ss.Top);
                            }
                            else if (ss.Type == Office.MsoShapeType.msoPlaceholder)
                            {
                                if (ss.PlaceholderFormat.ContainedType == Office.MsoShapeType.msoPicture || ss.PlaceholderFormat.ContainedType == Office.MsoShapeType.msoLinkedPicture)
                                {
                                    lstTop.Add(ss.Top);
                                }
                            }
                            else if (ss.Type == Office.MsoShapeType.msoGroup)
                            {
                                foreach (PowerPoint.Shape item in ss.GroupItems)
                                {
                                    // Each group member is handed to GetPictureMargin, which also
                                    // descends into nested groups.
                                    lstTop.AddRange(GetPictureMargin(item, 1, ref lstWidth));
                                }
                            }
                        }
                        
                        //可以理解为每行的图片张数
                        Dictionary<float, int> dicShapeCount = new Dictionary<float, int>();
                        // The first loop creates a zero entry for each distinct Top and the second
                        // loop counts occurrences, so the dictionary maps each Top to its number
                        // of pictures. Keys compare as exact floats with no tolerance, so tops 100
                        // and 100.01 form separate rows.
                        foreach (float item in lstTop)
                        {
                            float tempTop = (float)item;
                            if (!dicShapeCount.Keys.Contains(tempTop))
                            {
                                dicShapeCount.Add(tempTop, 0);
                            }
                        }
                        foreach (float item in lstTop)
                        { 
                            float tempTop = (float)item;
                            if (dicShapeCount.Keys.Contains(tempTop))
                            {
                                dicShapeCount[tempTop] = dicShapeCount[tempTop]+1;
                            } 
                        }

                        // The answer is the largest row size. For tops 100, 100 and 250 the counts
                        // are {100: 2, 250: 1} and the result is "2". With no pictures the result
                        // is "0".
                        int maxCount = 0;
                        foreach (int count in dicShapeCount.Values)
                        {
                            if (count > maxCount)
                                maxCount = count;
                        }

                        ret.KsAnswerTxt = maxCount + "";
                        return ret;

                        //开始计算图片之间等间距数最多的情况
                    case PptShapePicExistEnum.MaxEqualDistancePicCount:
                        // lstLeftMl and lstWidthMl are parallel: index i in both belongs to the
                        // same picture. Top-level pictures add to both at once. GetPictureMargin
                        // appends widths to the ref list in the same order as the lefts it
                        // returns, and AddRange then appends those lefts, so the alignment also
                        // holds for grouped pictures.
                        List<float> lstLeftMl = new List<float>(); //存放所有图片的左边距
                        List<float> lstWidthMl = new List<float>();//存放图片宽度
                        foreach (PowerPoint.Shape ss in s.Shapes)
                        {
                            if (ss.Type == Office.MsoShapeType.msoPicture || ss.Type == Office.MsoShapeType.msoLinkedPicture)
                            {
                                lstLeftMl.Add(ss.Left);
                                lstWidthMl.Add(ss.Width);
                            }
                            else if (ss.Type == Office.MsoShapeType.msoPlaceholder)
                            {
                                if (ss.PlaceholderFormat.ContainedType == Office.MsoShapeType.msoPicture || ss.PlaceholderFormat.ContainedType == Office.MsoShapeType.msoLinkedPicture)
                                {
                                    lstLeftMl.Add(ss.Left);
                                    lstWidthMl.Add(ss.Width);
                                }
                            }
                            else if (ss.Type == Office.MsoShapeType.msoGroup)
                            {
                                foreach (PowerPoint.Shape item in ss.GroupItems)
                                {
                                    lstLeftMl.AddRange(GetPictureMargin(item, 3, ref lstWidthMl));
                                }
                            }
                        }
                        //将所有图片的等间距值存进列表后进行排序
                        List<float> lstMarginMl = new List<float>();
                        // For every unordered pair, the gap is measured from the right edge of the
                        // left-hand picture to the left edge of the other. For lefts 0, 110 and
                        // 220 with width 100 each, the pairs give 10, 120 and 10. Pictures with
                        // equal Left take the else branch and give minus one width, and
                        // overlapping pictures also give negative gaps.
                        for (int i = 0; i < lstLeftMl.Count; i++)
                        {
                            for (int o = i + 1; o < lstLeftMl.Count; o++)
                            {
                                if (lstLeftMl[o] - lstLeftMl[i] > 0)
                                    lstMarginMl.Add(lstLeftMl[o] - lstLeftMl[i] - lstWidthMl[i]);
                                else
                                    lstMarginMl.Add(lstLeftMl[i] - lstLeftMl[o] - lstWidthMl[o]);
                            }
                        }
                        //排序后，间距相同的两个数据索引相隔是一样的。
                        lstMarginMl.Sort();
                        // The count starts at 2 and becomes one more than the longest run of
                        // sorted neighbouring gaps within 0.5. For example, gaps 10, 10.2 and 30
                        // have a run of two (10 and 10.2), so the result is 3. With no pictures
                        // the result is still 2.
                        int maxCountMl = 2;
                        int runMl = 1;
                        for (int i = 1; i < lstMarginMl.Count; i++)
                        {
                            // After sorting, lstMarginMl[i] is never below lstMarginMl[i - 1], so
                            // this only tests closeness, with a tolerance of 0.5 point.
                            if (lstMarginMl[i] - lstMarginMl[i - 1] < 0.5)
                                runMl += 1;
                            else
                                runMl = 1;
                            if (runMl + 1 > maxCountMl)
                                maxCountMl = runMl + 1;
                        }
                        // The break leaves the switch, and the final return after the try returns
                        // this answer.
                        ret.KsAnswerTxt = maxCountMl + "";
                        break;

                    // Checks whether the left margin of one picture matches, within 0.5 point, the
                    // right margin of a different picture. Pictures are collected the same way as
                    // for the equal-distance count, with lefts and widths kept parallel.
                    case PptShapePicExistEnum.IsExistTwoPicHaveThaSameDidFromLeftRigth:
                        List<float> leftValue = new List<float> ();//图片和左边的距离Left属性
                        List<float> lstwidth = new List<float>();//图片的宽度 Width属性
                        List<float> rightValue = new List<float>();//图片和右边的距离


                        foreach (PowerPoint.Shape ss in s.Shapes)
                        {
                            if (ss.Type == Office.MsoShapeType.msoPicture || ss.Type == Office.MsoShapeType.msoLinkedPicture)
                            {
                                leftValue.Add(ss.Left);
                                lstwidth.Add(ss.Width);
                            }
                            else if (ss.Type == Office.MsoShapeType.msoPlaceholder)
                            {
                                if (ss.PlaceholderFormat.ContainedType == Office.MsoShapeType.msoPicture || ss.PlaceholderFormat.ContainedType == Office.MsoShapeType.msoLinkedPicture)
                                {
                                    leftValue.Add(ss.Left);
                                    lstwidth.Add(ss.Width);
                                }
                            }
                            else if (ss.Type == Office.MsoShapeType.msoGroup)
                            {
                                foreach (PowerPoint.Shape item in ss.GroupItems)
                                {
                                    leftValue.AddRange(GetPictureMargin(item, 3, ref lstwidth));
                                }
                            }
                        }
                        //下面是计算图片和右边的距离
                       
                        float slideWidth = p.PageSetup.SlideWidth;
                        // The right margin is the slide width minus the picture's left edge and
                        // its width. On a slide 960 wide, a picture at left 710 with width 200 has
                        // a right margin of 50.
                        for (int i = 0; i < leftValue.Count; i++)
                        {
                            rightValue.Add(slideWidth - leftValue[i] - lstwidth[i]);
                        }

                        // The answer starts as false and is only ever changed to true.
                        ret.KsAnswerTxt = "false";

                        // Every ordered pair with i different from j is tested, so a picture at
                        // left 50 and another picture with right margin 50 give true, while a
                        // single picture never matches itself. The break ends only the inner loop;
                        // the outer loop keeps scanning but cannot turn a true answer back to
                        // false.
                        for (int i = 0; i < leftValue.Count; i++)
                        {
                            for (int j = 0; j < rightValue.Count; j++)
                            {  //索引不同，数值相同，则返回为真
                                if (i != j)
                                {
                                    if (Math.Abs(leftValue[i] - rightValue[j]) < 0.5)
                                    {
                                        ret.KsAnswerTxt = "true";
                                        break;
                                    }
                                }
                            }
                        }

                        break;


                }
            }
            catch
            {
                // ErrInfo is the only field set here, so anything written into ret before the
                // exception, such as a KsAnswerTxt from GetRetResult, stays next to this error.
                ret.ErrInfo = "无效属性信息";   
            }

            // Reached after the two slide-wide checks that break, after the catch, and for a
            // parsed attribute that matches neither the list nor any case, in which case ret
            // carries no answer and no error.
            return ret;
        }

        /// <summary>  
        /// 先判断图形类型，假设是普通图形，那么直接返回其marginType的值。
        /// 如果是组合图形，则返回图形中每一个图形的marginType的值，并且判断是否是图片 
        /// </summary>  
        /// <param name="shape">Shape</param>  
        /// <param name="marginType">1:上边距;3:左边距</param> 
        /// <param name="lstWidth">传递过来的列表</param> 
        /// <returns>边距值</returns> 
        public List<float> GetPictureMargin(PowerPoint.Shape shape, int marginType,ref List<float> lstWidth)
        {
            // temp is read from the shape before its type is checked, so the position of any shape
            // passed in is queried, even one that will not be recorded.
            float temp = 0;
            switch (marginType)
            {
                case 1: temp = shape.Top; break;
                case 3: temp = shape.Left; break;
                default: break;
            }
            //声明了一个列表，存放图片边距值
            List<float> lstFloat = new List<float>();
            //判断是否是图片
            if (shape.Type == Office.MsoShapeType.msoPicture || shape.Type == Office.MsoShapeType.msoLinkedPicture) 
            {
                lstFloat.Add(temp);
                lstWidth.Add(shape.Width);
            }
            else if (shape.Type == Office.MsoShapeType.msoPlaceholder)
            {
                if (shape.PlaceholderFormat.ContainedType == Office.MsoShapeType.msoPicture || shape.PlaceholderFormat.ContainedType == Office.MsoShapeType.msoLinkedPicture) 
                {
                    lstFloat.Add(temp);
                    lstWidth.Add(shape.Width);
                }
            }
            else if (shape.Type == Office.MsoShapeType.msoGroup) {
                // Nested groups recurse with the same marginType and the same width list, so
                // pictures at every depth are appended and the two lists stay aligned.
                foreach (PowerPoint.Shape item in shape.GroupItems)  
                {
                    lstFloat.AddRange(GetPictureMargin(item, marginType,ref lstWidth));
                }
            }
            return lstFloat;
        }

        /// <summary>
        /// Writes the answer for one picture into ksResult. The first switch and the later if/else
        /// cover disjoint attributes, and each falls to its default for the other's attributes, so
        /// every attribute is written in one place only. Enum values are turned into text with
        /// ToString, so most answers are member names.
        /// </summary>
        private void GetRetResult(PptShapePicExistEnum pptEnum, KsAnswerOfString ksResult, PowerPoint.Slide slide, PowerPoint.Shape shape)
        {
            switch (pptEnum)  
            {
                case PptShapePicExistEnum.IsLockAspectRatio:
                    ksResult.KsAnswerTxt = (shape.LockAspectRatio == Office.MsoTriState.msoTrue) ? "true" : "false";
                    ksResult.KsAnswerDescription = "图片纵横比";
                    break;
                case PptShapePicExistEnum.PicWidth:
                    // Measurements go through ScoringConst.PointsToCm_Mm_Inch with the unit string
                    // 厘米 before being turned into text.
                    ksResult.KsAnswerTxt = ScoringConst.PointsToCm_Mm_Inch(shape.Width, "厘米").ToString();
                    break;
                case PptShapePicExistEnum.PicHeight:
                    ksResult.KsAnswerTxt = ScoringConst.PointsToCm_Mm_Inch(shape.Height, "厘米").ToString();
                    break;
                case PptShapePicExistEnum.PicTop:
                    ksResult.KsAnswerTxt = ScoringConst.PointsToCm_Mm_Inch(shape.Top, "厘米").ToString();
                    break;
                case PptShapePicExistEnum.PicLeft:
                    ksResult.KsAnswerTxt = ScoringConst.PointsToCm_Mm_Inch(shape.Left, "厘米").ToString();
                    break;
                case PptShapePicExistEnum.PicSize:
                    // PicSize joins the two converted values as width*height in a single string.
                    ksResult.KsAnswerTxt = ScoringConst.PointsToCm_Mm_Inch(shape.Width, "厘米") + "*" + ScoringConst.PointsToCm_Mm_Inch(shape.Height, "厘米");
                    ksResult.KsAnswerDescription = "图片尺寸 宽*高";
                    break;
                case PptShapePicExistEnum.PicFmtBrightness:
                    ksResult.KsAnswerTxt = shape.PictureFormat.Brightness.ToString();
                    break;
                case PptShapePicExistEnum.PicFmtContrast:
                    ksResult.KsAnswerTxt = shape.PictureFormat.Contrast.ToString();
                    break;
                case PptShapePicExistEnum.PicAnimationEffect:
                    // An answer is given only when Animate is on and the text-level effect is not
                    // ppAnimateLevelNone. Otherwise ErrInfo is set and KsAnswerTxt is left as it
                    // was.
                    if (shape.AnimationSettings.Animate == Office.MsoTriState.msoFalse || shape.AnimationSettings.TextLevelEffect == PowerPoint.PpTextLevelEffect.ppAnimateLevelNone)
                    {
                        ksResult.ErrInfo = "未设置动画效果.";
                    }
                    else
                    {
                        ksResult.KsAnswerTxt = shape.AnimationSettings.EntryEffect.ToString();
                        ksResult.KsAnswerDescription = "动画效果名称";
                    }
                    break;
                default:
                    break;
            }

            if (pptEnum == PptShapePicExistEnum.PicAnimateStart || pptEnum == PptShapePicExistEnum.PicAnimationEffectType)
            {
                // These two attributes read the first effect for the shape in the slide's main
                // timeline sequence. With no such effect only a description is set, and
                // KsAnswerTxt keeps its default.
                PowerPoint.Effect pEffect = slide.TimeLine.MainSequence.FindFirstAnimationFor(shape);
                if (pEffect != null)
                {
                    switch (pptEnum)
                    {
                        case PptShapePicExistEnum.PicAnimateStart:
                            ksResult.KsAnswerTxt = pEffect.Timing.TriggerType.ToString();
                            break;
                        case PptShapePicExistEnum.PicAnimationEffectType:
                            ksResult.KsAnswerTxt = pEffect.EffectType.ToString();
                            break;
                    }
                }
                else
                {
                    ksResult.KsAnswerDescription = "用户未设置'动画开始设置'";
                }
            }
            else
            {
                switch (pptEnum)
                {
                    case PptShapePicExistEnum.PicAnimateProps:
                        // Builds a list of the timing fields named in Define1, always in the order
                        // effect type, entry effect, trigger, repeat count, duration, delay and
                        // path, each followed by '|'. The entry-effect key is spelled 效*果选项, so a
                        // Define1 holding that key does not also contain 效果 and does not pull in
                        // the effect type. The description turns it back into 效果.
                        PowerPoint.Effect pEffect0 = slide.TimeLine.MainSequence.FindFirstAnimationFor(shape);
                        string s = "";
                        if (pEffect0 != null)
                        {
                            if (Define1.Contains("效果"))
                            {
                                s += pEffect0.EffectType + "|";
                            }
                            if (Define1.Contains("效*果选项"))
                            {
                                s += shape.AnimationSettings.EntryEffect + "|";
                            }
                            if (Define1.Contains("触发类型"))
                            {
                                s += pEffect0.Timing.TriggerType + "|";
                            }
                            if (Define1.Contains("重复次数"))
                            {
                                s += pEffect0.Timing.RepeatCount + "|";
                            }
                            if (Define1.Contains("持续时间"))
                            {
                                s += pEffect0.Timing.Duration + "|";
                            }
                            if (Define1.Contains("延迟"))
                            {
                                s += pEffect0.Timing.TriggerDelayTime + "|";
                            }
                            // Behaviors is indexed from 1, so this reads the first behavior. Count
                            // is tested first so that an effect with no behaviors is skipped.
                            if (Define1.Contains("路径")
                                && pEffect0.Behaviors.Count > 0)
                            {
                                s += pEffect0.Behaviors[1].MotionEffect.Path.ToString() + "|";
                            }
                        }
                        // Trim drops the trailing separator, so A|B| becomes A|B. With no effect
                        // found, the answer is an empty string.
                        ksResult.KsAnswerTxt = s.Trim(new char[] { '|' });
                        ksResult.KsAnswerDescription = String.Format("第{0}张幻灯片 图片{1}动画 - {2}",SlideNum,PicFrame, Define1.Replace("效*果","效果"));

                        break;
                    case PptShapePicExistEnum.PicStyle:
                        // PicStyle reports the name of the shape's AutoShapeType.
                        ksResult.KsAnswerTxt = shape.AutoShapeType.ToString();
                        ksResult.KsAnswerDescription = "图片样式";
                        break;
                    case PptShapePicExistEnum.PicZOrderPosition:
                        ksResult.KsAnswerTxt = shape.ZOrderPosition.ToString();
                        break;
                    case PptShapePicExistEnum.PicAngleOfRotation:
                        ksResult.KsAnswerTxt = shape.Rotation.ToString();
                        break;
                    case PptShapePicExistEnum.PicEffects_Reflection:
                        ksResult.KsAnswerTxt = shape.Reflection.Type.ToString();
                        break;
                    case PptShapePicExistEnum.PicEffects_Bevel_BevelBottomType:
                        ksResult.KsAnswerTxt = shape.ThreeD.BevelBottomType.ToString();
                        break;
                    case PptShapePicExistEnum.PicEffects_Bevel_BevelTopType:
                        ksResult.KsAnswerTxt = shape.ThreeD.BevelTopType.ToString();
                        break;
                    case PptShapePicExistEnum.PicEffects_3D_ExtRgb:
                        // Colours are answered as the integer RGB value of the colour format.
                        ksResult.KsAnswerTxt = shape.ThreeD.ExtrusionColor.RGB.ToString();
                        break;
                    case PptShapePicExistEnum.PicEffects_3D_PresetMaterial:
                        ksResult.KsAnswerTxt = shape.ThreeD.PresetMaterial.ToString();
                        break;

                    case PptShapePicExistEnum.PicBorderColor:
                        ksResult.KsAnswerTxt = shape.Line.ForeColor.RGB.ToString();
                        break;
                    case PptShapePicExistEnum.PicBorderWeight:
                        ksResult.KsAnswerTxt = shape.Line.Weight.ToString();
                        break;
                    case PptShapePicExistEnum.PicEffects_PresetThreeDFormat:
                        ksResult.KsAnswerTxt = shape.ThreeD.PresetThreeDFormat.ToString();
                        break;
                    case PptShapePicExistEnum.PicEffects_Glow_ThemeColor:
                        ksResult.KsAnswerTxt = shape.Glow.Color.ObjectThemeColor.ToString();
                        break;
                    case PptShapePicExistEnum.PicEffects_3DRotation_PresetCamera:
                        ksResult.KsAnswerTxt = shape.ThreeD.PresetCamera.ToString();
                        break;
                    case PptShapePicExistEnum.PicEffects_Shadow_Style:
                        ksResult.KsAnswerTxt = shape.Shadow.Style.ToString();
                        break;
                    case PptShapePicExistEnum.PicEffects_Shadow_Type:
                        ksResult.KsAnswerTxt = shape.Shadow.Type.ToString();
                        break;
                    case PptShapePicExistEnum.PicEffects_Shadow_ForeColor:
                        ksResult.KsAnswerTxt = shape.Shadow.ForeColor.RGB.ToString();
                        break;

                    case PptShapePicExistEnum.PicEffects_ShapeStyle:
                        ksResult.KsAnswerTxt = shape.ShapeStyle.ToString();
                        break;
                    case PptShapePicExistEnum.PicEffects_Shadow_Blur:
                        ksResult.KsAnswerTxt = shape.Shadow.Blur.ToString();
                        break;
                    case PptShapePicExistEnum.PicEffects_Shadow_Transparency:
                        ksResult.KsAnswerTxt = shape.Shadow.Transparency.ToString();
                        break;
                    case PptShapePicExistEnum.PicEffects_SoftEdge_Type:
                        ksResult.KsAnswerTxt = shape.SoftEdge.Type.ToString();
                        break;
                    case PptShapePicExistEnum.PicEffects_SoftEdge_Radius:
                        ksResult.KsAnswerTxt = shape.SoftEdge.Radius.ToString();
                        break;
                    case PptShapePicExistEnum.PicEffects_ArtisticEffect:
                        // With 艺术效果 in Define1, each picture effect contributes its parameters as
                        // name:value pairs joined by '|', and successive effects are appended with
                        // no separator between them. Otherwise each effect contributes its type
                        // name followed by a comma, the last one included.
                        string s1 = "";
                        foreach (Office.PictureEffect item in shape.Fill.PictureEffects)
                        {
                            if (Define1.Contains("艺术效果"))
                            {
                                string temp = "";
                                foreach (Office.EffectParameter p in item.EffectParameters)
                                {
                                    temp += string.Format("{0}:{1}|", p.Name, p.Value);
                                }
                                s1 += temp.Trim(new char[] { '|' });
                            }
                            else
                            {
                                s1 += item.Type.ToString() + ",";
                            }
                        }
                        ksResult.KsAnswerTxt = s1;
                        break;
                    case PptShapePicExistEnum.PicEffects_Custom:
                        // PicEffects_Custom delegates to ShapeAttr with Define1 as the keyword
                        // string.
                        ksResult.KsAnswerTxt = ShapeAttr(shape, Define1);
                        break;
                    default:
                        break;
                }
            }


        }

        /*
         * 获取一个图形的某种属性
         */
        private string ShapeAttr(PowerPoint.Shape s, string attr)
        {
            // Each section below appends value| fragments when its keywords occur in attr, always
            // in the order reflection, soft edge, bevel, AutoShapeType, shadow and picture
            // effects. An attr with no known keyword gives an empty string.
            string str = "";
            #region 映像
            // Each reflection subkeyword is checked on its own, so 映像透明度大小 yields transparency and
            // then size, both with two decimals. Because 大小 is also the soft-edge size key, an
            // attr that names 映像, 柔化边缘 and 大小 gets both sizes.
            if (attr.Contains("映像"))
            {
                if (attr.Contains("预设"))
                {
                    str += string.Format("{0}|", s.Reflection.Type.ToString());
                }
                if (attr.Contains("透明度"))
                {
                    str += string.Format("{0}|", s.Reflection.Transparency.ToString("0.00"));
                }
                if (attr.Contains("大小"))
                {
                    str += string.Format("{0}|", s.Reflection.Size.ToString("0.00"));
                }
                if (attr.Contains("模糊"))
                {
                    str += string.Format("{0}|", s.Reflection.Blur.ToString("0.00"));

                }
                if (attr.Contains("距离"))
                {
                    str += string.Format("{0}|", s.Reflection.Offset.ToString("0.00"));
                }

            }
            #endregion
            #region 柔化边缘
            if (attr.Contains("柔化边缘") && attr.Contains("大小"))
            {
                str += string.Format("{0}|", s.SoftEdge.Radius.ToString("0.00"));
            }
            #endregion
            #region 棱台
            // ToUpper leaves the Chinese keywords unchanged. 类型, 宽度 and 高度 are checked separately
            // under top and bottom, so naming both 顶部棱台 and 底部棱台 together with 类型 returns a
            // labelled type for each.
            if (attr.ToUpper().Contains("棱台"))
            {
                if (attr.ToUpper().Contains("顶部棱台"))
                {
                    if (attr.ToUpper().Contains("类型"))
                    {
                        str += string.Format("顶部棱台类型:{0}|", s.ThreeD.BevelTopType.ToString());
                    }
                    if (attr.ToUpper().Contains("宽度"))
                    {
                        str += string.Format("顶部棱台宽度:{0}|", s.ThreeD.BevelTopInset.ToString());
                    }
                    if (attr.ToUpper().Contains("高度"))
                    {
                        str += string.Format("顶部棱台高度:{0}|", s.ThreeD.BevelTopDepth.ToString());
                    }
                }
                if (attr.ToUpper().Contains("底部棱台"))
                {
                    if (attr.ToUpper().Contains("类型"))
                    {
                        str += string.Format("底部棱台类型:{0}|", s.ThreeD.BevelBottomType.ToString());
                    }
                    if (attr.ToUpper().Contains("宽度"))
                    {
                        str += string.Format("底部棱台宽度:{0}|", s.ThreeD.BevelBottomInset.ToString());
                    }
                    if (attr.ToUpper().Contains("高度"))
                    {
                        str += string.Format("底部棱台高度:{0}|", s.ThreeD.BevelBottomDepth.ToString());
                    }
                }
                // Any attr that contains 棱台深度 also contains 深度, so the longer key alone decides
                // this fragment.
                if (attr.ToUpper().Contains("深度") && attr.ToUpper().Contains("棱台深度"))
                {
                    str += string.Format("深度:{0}|", s.ThreeD.Depth.ToString());
                }
                if (attr.ToUpper().Contains("曲面图"))
                {
                    if (attr.ToUpper().Contains("曲面图大小"))
                    {
                        str += string.Format("曲面图大小:{0}|", s.ThreeD.ContourWidth.ToString());
                    }
                    if (attr.ToUpper().Contains("曲面图颜色"))
                    {
                        str += string.Format("曲面图颜色:{0}|", s.ThreeD.ContourColor.RGB.ToString());
                    }

                }
                if (attr.ToUpper().Contains("材料"))
                {
                    str += string.Format("材料:{0}|", s.ThreeD.PresetMaterial.ToString());
                }

            }
            #endregion
            #region 预设样式属性
            // Uppercasing both sides makes this match AutoShapeType in any letter case.
            if (attr.ToUpper().Contains("AutoShapeType".ToUpper()))
            {
                str += string.Format("{0}|", s.AutoShapeType.ToString());
            }
            #endregion
            #region 阴影
            // s2 is started by the style fragment and extended by the others, giving labelled
            // fragments in the order style, X offset, Y offset, blur and transparency. The X and Y
            // keys are compared after uppercasing attr, so 阴影-x also matches.
            if (attr.Contains("阴影"))
            {
                string s2 = "";
                if (attr.Contains("阴影样式"))
                {
                    s2 = "阴影-预设样式：" + s.Shadow.Style.ToString() + "|";
                }

                if (attr.ToUpper().Contains("阴影-X"))
                {
                    s2 = s2 + "阴影-X：" + s.Shadow.OffsetX + "|";
                }

                if (attr.ToUpper().Contains("阴影-Y"))
                {
                    s2 = s2 + "阴影-Y：" + s.Shadow.OffsetY + "|";
                }

                if (attr.Contains("阴影-模糊"))
                {
                    s2 = s2 + "阴影-模糊：" + s.Shadow.Blur + "|";
                }

                if (attr.Contains("阴影-透明度"))
                {
                    s2 = s2 + "阴影-透明度：" + s.Shadow.Transparency + "|";
                }

                str += s2;
            }
            #endregion
            #region 图片效果
            // Lists every parameter of every picture effect as name:value, all joined by '|',
            // without the effect types.
            if (attr.Contains("图片格式"))
            {
                foreach (Office.PictureEffect p in s.Fill.PictureEffects)
                {
                    foreach (Office.EffectParameter item in p.EffectParameters)
                    {
                        str += string.Format("{0}:{1}|", item.Name, item.Value);

                    }
                }
            }
            #endregion
            // Trim removes only leading and trailing '|', so inner separators stay and a|b|
            // becomes a|b.
            return str.Trim(new char[] { '|' });
        }
    }

}
