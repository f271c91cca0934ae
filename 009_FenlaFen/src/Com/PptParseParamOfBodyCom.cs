/*
 * Reads one requested property out of an open PowerPoint presentation and returns it as text.
 * GetKsAnswer resolves OpvbKey.PropKey, ignoring case, into a PptBodyEnum item, then runs the
 * single branch for that item. The branch reads presentation, section, slide, shape, animation,
 * transition or page-setup data and writes the result into a KsAnswerOfString as KsAnswerTxt,
 * KsAnswerDescription or ErrInfo. The members SlideNum, SectionNum, Find and Define1 choose the
 * slide, the section, the search text and any extra parameter for a branch. GetEffectNums counts
 * slide transitions, and IsContainString does the text match for the title search. An exception
 * thrown inside the branches is caught and reported as ErrInfo instead of reaching the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using FenlaFen.ParseParam;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using System.Drawing;

using FenlaFen.Utils;

namespace FenlaFen.Com
{
    /// <summary>
    /// PowerPoint COM对象解析器
    /// </summary>
    class PptParseParamOfBodyCom : AbstractPptParseParamOfBody
    {
        /// <summary>
        /// 解析属性类型
        /// 参考:https://msdn.microsoft.com/zh-cn/library/yb4f20zz.aspx?cs-save-lang=1&cs-lang=csharp#code-snippet-1
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="scoringResourcePath"></param>
        /// <returns></returns>
        public override KsAnswerOfString GetKsAnswer(Object obj, string scoringResourcePath)
        {
            // The result object is returned on every path. A field that is never assigned simply
            // stays at its default, so callers must check ErrInfo before they read KsAnswerTxt.
            KsAnswerOfString model = new KsAnswerOfString();

            // The "as" cast yields null both for a null obj and for an object of any other type,
            // so one check below covers both cases without throwing.
            Microsoft.Office.Interop.PowerPoint._Presentation Pres = obj as Microsoft.Office.Interop.PowerPoint._Presentation;
            if (Pres == null)
            {
                model.ErrInfo = "[PptParseParamOfBodyCom]不是要求的MSPowerPoint._Presentation类型！";
                return model;
            }
            // The default is NotSupport, so a key that fails to parse ends up in the same
            // rejection as a key that names NotSupport itself.
            PptBodyEnum itemType = PptBodyEnum.NotSupport;
            try
            {
                // Enum.Parse with ignoreCase true accepts "slidecountnums" as well as
                // "SlideCountNums". A null key or an unknown name throws, and the catch below
                // turns that into NotSupport. A numeric string parses to that number even when no
                // member is defined for it.
                itemType = (PptBodyEnum)Enum.Parse(typeof(PptBodyEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                itemType = PptBodyEnum.NotSupport;
            }
            // This rejects the key before any COM property is read, so an unsupported item costs
            // no calls into PowerPoint.
            if (itemType == PptBodyEnum.NotSupport)
            {
                model.ErrInfo = "不支持的属性类型！";
                return model;
            }

            // Every branch below runs inside this try. A COM failure or an invalid index in any
            // branch ends in the generic ErrInfo set by the catch at the bottom.
            try
            {
                string ksAnswer = string.Empty;
                //**********************简易属性*********************************
                if (itemType == PptBodyEnum.SlideCountNums)//幻灯片数量
                {
                    if (Pres == null)
                    {
                        model.ErrInfo = "MSPowerPoint._Presentation对象为空！";
                        return model;
                    }
                    // Slides.Count is the number of slides in the whole deck, written as a decimal
                    // string, for example "5".
                    model.KsAnswerTxt = Pres.Slides.Count.ToString();
                }
                else if (itemType == PptBodyEnum.SectionCount)//**节
                {
                    if (Pres == null)
                    {
                        model.ErrInfo = "MSPowerPoint._Presentation对象为空！";
                        return model;
                    }
                    // SectionProperties.Count is the number of sections in the deck, written as a
                    // string.
                    model.KsAnswerTxt = Pres.SectionProperties.Count.ToString();
                }
                else if (itemType == PptBodyEnum.TimeLineNotRepeatNums)//动画个数(不重复)
                {
                    // This list keeps one entry per distinct animation effect type, compared by
                    // enum name. For example, slide 1 with Fly and Fade and slide 2 with Fly gives
                    // a count of 2.
                    List<string> entryEffectNums = new List<string>();
                    int cnt = Pres.Slides.Count;
                    for (int i = 1; i <= cnt; i++)
                    {
                        // MainSequence is indexed from 1, like the Slides collection. Its Count is
                        // read again on every pass of this inner loop.
                        for (int j = 1; j <= Pres.Slides[i].TimeLine.MainSequence.Count; j++)//动画个数
                        {
                            // Every effect in the main sequence is counted, because the Exit flag
                            // is not consulted here. Entrance, emphasis and exit effects all go
                            // into the same distinct set.
                            MsoAnimEffect entryEffect = Pres.Slides[i].TimeLine.MainSequence[j].EffectType;//进入动画方式
                            if (!entryEffectNums.Contains(entryEffect.ToString()))//不包含动画时
                            {
                                entryEffectNums.Add(entryEffect.ToString());
                            }
                        }
                    }
                    model.KsAnswerTxt = entryEffectNums.Count.ToString();
                }
                else if (itemType == PptBodyEnum.EntryEffectNums)// 进入(可重复出现, -1为整个演示文件所有幻灯片)
                {
                    // The true flag makes GetEffectNums count every slide that has a transition,
                    // repeats included. A SectionNum of zero or less covers all slides, and a
                    // positive value keeps only that section.
                    int getEffectNums = GetEffectNums(Pres, true, SectionNum);
                    model.KsAnswerTxt = getEffectNums.ToString();
                    model.KsAnswerDescription = "给定范围内幻灯片切换方式(包含重复)数量为:" + getEffectNums.ToString();
                }
                else if (itemType == PptBodyEnum.EntryEffectNotRepeatNums)//进入(不可重复出现,一个幻灯片设置的情况下应该只有一个效果)
                {
                    // The false flag makes GetEffectNums count each transition type once. For
                    // example, transitions Fade, Fade and Push give 2.
                    int getEffectNumsIsnotRepeated = GetEffectNums(Pres, false, SectionNum);
                    model.KsAnswerTxt = getEffectNumsIsnotRepeated.ToString();
                    model.KsAnswerDescription = "给定范围内幻灯片不重复切换方式数量为:" + getEffectNumsIsnotRepeated.ToString();
                }
                else if (itemType == PptBodyEnum.SlidesHyperlinkNums)//所有幻灯片超链接个数
                {
                    // The total starts at zero, so a deck with no slides or no links answers "0".
                    int totalCount = Pres.Slides.Count;
                    int hyperlinkNums = 0;

                    for (int i = 1; i <= totalCount; i++)
                    {
                        foreach (Microsoft.Office.Interop.PowerPoint.Hyperlink hy in Pres.Slides[i].Hyperlinks)
                        {
                            // A link is counted when its Address or its SubAddress is non-empty;
                            // only links with both empty are skipped. An external web link and a
                            // jump to another slide each add one.
                            if (!(string.IsNullOrEmpty(hy.Address) && string.IsNullOrEmpty(hy.SubAddress)))
                            {
                                hyperlinkNums++;
                            }
                        }
                    }
                    model.KsAnswerTxt = hyperlinkNums.ToString();
                }
                else if (itemType == PptBodyEnum.SlideByIndexHyperlinkNums)//指定(-1所有)幻灯片超链接个数
                {
                    int totalCount = Pres.Slides.Count;
                    int hyperlinkNums = 0;

                    for (int i = 1; i <= totalCount; i++)
                    {
                        // With SlideNum at zero or below, every slide is counted. With a positive
                        // SlideNum, only that slide is counted. A SlideNum larger than the slide
                        // count matches no slide and gives "0".
                        if (i != SlideNum && this.SlideNum > 0)
                        {
                            continue;
                        }
                        foreach (Microsoft.Office.Interop.PowerPoint.Hyperlink hy in Pres.Slides[i].Hyperlinks)
                        {
                            if (!(string.IsNullOrEmpty(hy.Address) && string.IsNullOrEmpty(hy.SubAddress)))
                            {
                                hyperlinkNums++;
                            }
                        }
                    }
                    model.KsAnswerTxt = hyperlinkNums.ToString();
                    // This returns right away with only KsAnswerTxt set and no description.
                    return model;
                }
                else if (itemType == PptBodyEnum.LayoutNums)//幻灯片版式个数
                {
                    int totalCount = Pres.Slides.Count;
                    List<string> layoutList = new List<string>();
                    for (int i = 1; i <= totalCount; i++)
                    {
                        // Layouts are compared by enum name, so three slides using Title, Text and
                        // Text layouts give 2 distinct layouts.
                        PpSlideLayout layout = Pres.Slides[i].Layout;
                        if (!layoutList.Contains(layout.ToString()))
                        {
                            layoutList.Add(layout.ToString());
                        }
                    }
                    model.KsAnswerTxt = layoutList.Count.ToString();
                }
                else if (itemType == PptBodyEnum.TextSchemeColorNums)//使用主题颜色的文本段落个数
                {
                    int totalCount = Pres.Slides.Count;
                    int textColorNums = 0;
                    for (int i = 1; i <= totalCount; i++)
                    {
                        // Shapes are walked by 1-based index on each slide in turn.
                        int shapeCount = Pres.Slides[i].Shapes.Count;
                        for (int j = 1; j <= shapeCount; j++)
                        {
                            // A shape without a text frame is skipped before TextFrame is touched,
                            // so pictures and media shapes add nothing to the count.
                            if (Pres.Slides[i].Shapes[j].HasTextFrame != MsoTriState.msoTrue)
                            {
                                continue;
                            }
                            // Passing -1 for both the start and the length of Paragraphs asks for
                            // every paragraph of the shape's text. Each element enumerated from
                            // that range is then tested on its own.
                            TextRange texts = Pres.Slides[i].Shapes[j].TextFrame.TextRange.Paragraphs(-1, -1);
                            foreach (TextRange eachText in texts)
                            {
                                // Any theme colour index other than msoNotThemeColor counts,
                                // whichever theme slot it uses. Text coloured with an explicit RGB
                                // value does not count.
                                if (eachText.Font.Color.ObjectThemeColor != MsoThemeColorIndex.msoNotThemeColor)
                                {
                                    textColorNums++;
                                }
                            }
                        }
                    }
                    model.KsAnswerTxt = textColorNums.ToString();
                }
                else if (itemType == PptBodyEnum.MediaTypeSoundAutoLoopPlayNums)//声音类型自动循环播放个数
                {
                    int totalCount = Pres.Slides.Count;
                    int mediaTypeNums = 0;
                    int mediaTypeHasPlaySettingLoopUntilStoppedNums = 0;
                    for (int i = 1; i <= totalCount; i++)
                    {
                        int shapeCount = Pres.Slides[i].Shapes.Count;
                        for (int j = 1; j <= shapeCount; j++)
                        {
                            // Only media shapes whose media type is sound are counted; video media
                            // is ignored in this branch.
                            if (Pres.Slides[i].Shapes[j].Type == MsoShapeType.msoMedia &&
                                Pres.Slides[i].Shapes[j].MediaType == PpMediaType.ppMediaTypeSound)//声音文件
                            {
                                mediaTypeNums++;
                                // The loop setting is read from the shape's
                                // AnimationSettings.PlaySettings. For example, three sound shapes
                                // with two set to loop until stopped give a description of 3 and
                                // 2, and an answer of "2".
                                if (Pres.Slides[i].Shapes[j].AnimationSettings.PlaySettings.LoopUntilStopped == MsoTriState.msoTrue)
                                {
                                    mediaTypeHasPlaySettingLoopUntilStoppedNums++;
                                }
                            }
                        }
                    }
                    // The description reports both totals, but the answer text carries only the
                    // looping count.
                    model.KsAnswerDescription = " 音频个数:'" + mediaTypeNums + "' 对应的自动循环播放设置数：'" + mediaTypeHasPlaySettingLoopUntilStoppedNums + "'";
                    model.KsAnswerTxt = mediaTypeHasPlaySettingLoopUntilStoppedNums.ToString();
                }
                else if (itemType == PptBodyEnum.PicNums)//图片个数
                {
                    int totalCount = Pres.Slides.Count;
                    int picNums = 0;
                    for (int i = 1; i <= totalCount; i++)
                    {
                        int shapeCount = Pres.Slides[i].Shapes.Count;
                        for (int j = 1; j <= shapeCount; j++)
                        {
                            Microsoft.Office.Interop.PowerPoint.Shape shape = Pres.Slides[i].Shapes[j];
                            // Both embedded and linked pictures count as pictures.
                            if (shape.Type == MsoShapeType.msoPicture || shape.Type == MsoShapeType.msoLinkedPicture)//普通图片or链接图片
                            {
                                picNums++;
                            }
                            else if (shape.Type == MsoShapeType.msoPlaceholder &&
                            (shape.PlaceholderFormat.ContainedType == MsoShapeType.msoPicture || shape.PlaceholderFormat.ContainedType == MsoShapeType.msoLinkedPicture))
                            {
                                picNums++;  //占位符-图片
                            }
                        }
                    }
                    model.KsAnswerTxt = picNums.ToString();
                }
                else if (itemType == PptBodyEnum.GradientNumRange)//幻灯片渐变范围
                {
                    int totalCount = Pres.Slides.Count;
                    int gradientNums = 0;
                    // ColorTranslator.ToOle turns white into the OLE colour integer, which is the
                    // same encoding Fill.ForeColor.RGB returns, so the two can be compared
                    // directly.
                    int rgb_White = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.White);
                    for (int i = 1; i <= totalCount; i++)
                    {
                        // A slide counts when its background is not a solid white fill. Because
                        // "||" short-circuits, ForeColor is only read for solid fills. For
                        // example, a gradient slide, a solid red slide and a solid white slide
                        // give 2.
                        if (Pres.Slides[i].Background.Fill.Type != MsoFillType.msoFillSolid ||
                            Pres.Slides[i].Background.Fill.ForeColor.RGB != (int)rgb_White)
                        {
                            gradientNums++;
                        }
                    }
                    model.KsAnswerTxt = gradientNums.ToString();
                }
                else if (itemType == PptBodyEnum.HyperlinkContent)//幻灯片指定文本超链接内容
                {
                    /*tip:超链接文本内容是编辑超链接窗口“要显示的文字”框中的文本
                     */
                    //++++++++通用判断++++++++++
                    if (Pres.Slides.Count<SlideNum)
                    {
                        model.ErrInfo = "考生幻灯片个数小于指定的参数！";
                        return model;
                    }
                    // SlideNum is used as a 1-based slide index here.
                    Microsoft.Office.Interop.PowerPoint.Slide objSlide = Pres.Slides[SlideNum];
                    int hyperlinkNum = objSlide.Hyperlinks.Count;
                    string txt = string.Empty;

                    if (hyperlinkNum > 0)
                    {
                        foreach (Microsoft.Office.Interop.PowerPoint.Hyperlink link in objSlide.Hyperlinks)
                        {
                            // TextToDisplay is the visible link text. It is trimmed before the
                            // Find text is searched for in it, ignoring case.
                            string linktxt = link.TextToDisplay.Trim();//获取文本内容
                            if (!string.IsNullOrEmpty(linktxt) && linktxt.ToLower().Contains(Find.ToLower()))
                            {
                                // The first matching link wins. Its Address is returned, or its
                                // SubAddress when Address is empty. For example, the text "Home
                                // Page" with Find set to "home" returns that link's target.
                                txt = string.IsNullOrEmpty(link.Address) ? link.SubAddress : link.Address;
                                model.KsAnswerTxt = txt;
                                return model;
                            }
                        }
                        // This point is reached only when links exist but none of their display
                        // text contains Find. KsAnswerTxt stays unset.
                        model.ErrInfo = "考生未按要求设置超链接！具体参见日志。";
                        
                    }
                    else
                    {
                        model.ErrInfo = "考生未设置超链接！";
                    }
                }
                else if (itemType == PptBodyEnum.FindSlidesTitle)//递归查找指定幻灯片title
                {
                    int totalCount = Pres.Slides.Count;
                    string containedTxt = Find;
                    string itemTxt = string.Empty;
                    bool isHasTxt = false;
                    for (int i = 1; i <= totalCount; i++)
                    {
                        // A slide with zero shapes or one shape is skipped, so a slide holding
                        // only a title shape is never examined.
                        if (Pres.Slides[i].Shapes.Count <= 1)
                        {
                            continue;
                        }
                        // Only the first shape in each slide's Shapes collection is tested. Text
                        // in any other shape is ignored.
                        Microsoft.Office.Interop.PowerPoint.Shape shape = Pres.Slides[i].Shapes[1];
                        if (shape.HasTextFrame == MsoTriState.msoTrue && shape.TextFrame.HasText == MsoTriState.msoTrue)
                        {
                            itemTxt = shape.TextFrame.TextRange.Text;
                            // IsContainString removes spaces and ignores case on both sides, and
                            // an empty Find never matches.
                            if (IsContainString(itemTxt, containedTxt))
                            {
                                model.KsAnswerTxt = "true";
                                model.KsAnswerDescription = "第1个图形中找到了:" + itemTxt;
                                isHasTxt = true;
                                // The search stops at the first slide whose first shape matches,
                                // and the description quotes that shape's full text.
                                break;
                            }
                        }
                    }
                    // When no slide matches, or the deck is empty, the answer is "false" and the
                    // description repeats the text that was searched for.
                    if (!isHasTxt)
                    {
                        model.KsAnswerTxt = "false";
                        model.KsAnswerDescription = "未找到要求的文字'" + containedTxt + "'";
                    }
                }
                else if (itemType == PptBodyEnum.DisplayOnTitleSlide)//“仅在标题幻灯片以外的所有幻灯片上显示“页码”和“页脚”
                {
                    int totalCount = Pres.Slides.Count;
                    // The flag starts true, so a presentation with no slides answers "true".
                    bool isMatch = true;//是否匹配
                    for (int i = 1; i <= totalCount; i++)
                    {
                        Microsoft.Office.Interop.PowerPoint.Slide objSlide = Pres.Slides[i];
                        // Only slides that use the Title layout count as title slides. Every other
                        // layout falls to the check for non-title slides.
                        if (objSlide.Layout==PpSlideLayout.ppLayoutTitle)
                        {
                            //tip:当为标题页时，页脚和页码应任意一个不显示或者都不显示
                            if (objSlide.HeadersFooters.Footer.Visible!=0 &&
                                objSlide.HeadersFooters.SlideNumber.Visible!= MsoTriState.msoFalse)
                            {
                                isMatch = false;
                                break;
                            }
                        }
                        else if (objSlide.HeadersFooters.Footer.Visible != MsoTriState.msoTrue &&
                            objSlide.HeadersFooters.SlideNumber.Visible != MsoTriState.msoTrue)
                        {
                            //tip:非标题页页脚和页码都不显示时不匹配
                            isMatch = false;
                            break;
                        }
                        
                    }
                    // The answer is the text "true" or "false", and the description states the
                    // expected footer and numbering setup.
                    model.KsAnswerTxt = isMatch ? "true" : "false";
                    if (!isMatch)
                        model.KsAnswerDescription = "未按题目要求【除标题页之外，为其他幻灯片添加页脚及幻灯片编号】设置";
                    else
                        model.KsAnswerDescription = "按题目要求【除标题页之外，为其他幻灯片添加页脚及幻灯片编号】";
                }
                //**********************分界线***********************
                else//复杂属性
                {
                    
                    // This branch and every branch after it return the model directly. Any branch
                    // that does not return reaches the common return at the end of the method.
                    if (itemType == PptBodyEnum.FindSectionName)//按指定的节编号(从1开始)查找对应的节名称.传入值为节编号,无指定返回所有节名称。
                    {
                        int cnts = Pres.SectionProperties.Count;
                        string txt = "";

                        // A SectionNum of -1 lists every section name, each one followed by a
                        // comma. For example, sections Intro and Body give "Intro,Body,".
                        if (SectionNum == -1)
                        {
                            for (int i = 1; i <= cnts; i++)
                            {
                                txt += Pres.SectionProperties.Name(i) + ",";
                            }
                        }
                        else
                        {
                            // A section number inside the range returns only that section's name.
                            // A number past the last section leaves the answer empty and sets a
                            // description instead.
                            if (cnts >= SectionNum)
                            {
                                txt = Pres.SectionProperties.Name(SectionNum);
                            }
                            else
                            {
                                model.KsAnswerDescription = "未找到指定的第'" + SectionNum + "'节!";
                            }
                        }
                        model.KsAnswerTxt = txt;
                        return model;
                    }
                    else if (itemType == PptBodyEnum.SectionSlidesCount)//按指定的节编号(从1开始)查找对应的节下的幻灯片数量，无指定返回所有
                    {
                        int slidesCnt = 0;
                        int cnts = Pres.SectionProperties.Count;

                        // A SectionNum of -1 stands for the whole deck, so the total slide count
                        // is returned.
                        if (SectionNum == -1)
                        {
                            slidesCnt = Pres.Slides.Count;
                        }
                        else
                        {
                            if (cnts >= SectionNum)
                            {
                                // SlidesCount gives the number of slides in the chosen section. A
                                // number past the last section leaves the count at 0.
                                slidesCnt = Pres.SectionProperties.SlidesCount(SectionNum);
                            }
                            else
                            {
                                model.KsAnswerDescription = "未找到指定的第'" + SectionNum + "'节!";
                            }
                        }
                        model.KsAnswerTxt = slidesCnt.ToString();
                        model.KsAnswerDescription = "找到指定节'" + SectionNum + "'下数量为" + slidesCnt;
                        return model;
                    }
                    else if (itemType == PptBodyEnum.SectionFirstSlideIndex)//按指定的节编号(从1开始)查找对应的节下的第一个幻灯片序号，无指定返回第一个幻灯片序号
                    {
                        int firstIndex = 0;
                        int cnts = Pres.SectionProperties.Count;

                        // A SectionNum of -1 returns slide 1 as the first index. FirstSlide gives
                        // the deck-wide index of the section's first slide, and a number past the
                        // last section leaves the index at 0.
                        if (SectionNum == -1)
                        {
                            firstIndex = 1;
                        }
                        else
                        {
                            if (cnts >= SectionNum)
                            {
                                firstIndex = Pres.SectionProperties.FirstSlide(SectionNum);
                            }
                            else
                            {
                                model.KsAnswerDescription = "未找到指定的第'" + SectionNum + "'节!";
                            }
                        }
                        model.KsAnswerTxt = firstIndex.ToString();
                        model.KsAnswerDescription = "找到指定节'" + SectionNum + "'下第一张幻灯片序号为" + firstIndex;
                        return model;
                    }
                    else if (itemType == PptBodyEnum.SlideNumberVisible)//幻灯片编号(显示页码选项)
                    {
                        int num = 0;
                        // The slides are enumerated in order, and num counts them, so num equals
                        // the 1-based slide index when it is compared with SlideNum.
                        foreach (Microsoft.Office.Interop.PowerPoint.Slide item in Pres.Slides)
                        {
                            num++;
                            if (this.SlideNum == num)
                            {
                                // Only msoTrue counts as shown; any other tri-state value answers
                                // "false".
                                if (item.HeadersFooters.SlideNumber.Visible == MsoTriState.msoTrue)
                                {
                                    model.KsAnswerTxt = "true";
                                    model.KsAnswerDescription = "页码已显示";
                                }
                                else
                                {
                                    model.KsAnswerTxt = "false";
                                    model.KsAnswerDescription = "页码未显示";
                                }
                                return model;
                            }
                        }
                        // This point is reached when SlideNum is zero or below, or larger than the
                        // number of slides.
                        model.ErrInfo = "未找到第" + SlideNum + "个幻灯片。";
                        return model;
                    }
                    else if (itemType == PptBodyEnum.DateAndTimeVisible)//日期和时间(显示选项)
                    {
                        int num = 0;
                        foreach (Microsoft.Office.Interop.PowerPoint.Slide item in Pres.Slides)
                        {
                            num++;
                            if (this.SlideNum == num)
                            {
                                // The same walk as the slide-number branch is used here, but it
                                // reads the date-and-time placeholder's Visible state instead.
                                if (item.HeadersFooters.DateAndTime.Visible == MsoTriState.msoTrue)
                                {
                                    model.KsAnswerTxt = "true";
                                    model.KsAnswerDescription = "日期和时间已显示";
                                }
                                else
                                {
                                    model.KsAnswerTxt = "false";
                                    model.KsAnswerDescription = "日期和时间未显示";
                                }
                                return model;
                            }
                        }
                        model.ErrInfo = "未找到第" + SlideNum + "个幻灯片。";
                        return model;
                    }
                    else if ((itemType == PptBodyEnum.AutoTransitionTime) || (itemType == PptBodyEnum.AutoTransitionSoundName) || (itemType == PptBodyEnum.IsAdvanceOnTime) || (itemType == PptBodyEnum.AutoTransitionDuration))
                    {
                        int num = 0;
                        // A SlideNum of zero or below falls back to slide 1. Every slide before
                        // the chosen one is skipped by the comparison below.
                        int sn = SlideNum <= 0 ? 1 : SlideNum;
                        foreach (Microsoft.Office.Interop.PowerPoint.Slide item in Pres.Slides)
                        {
                            num++;
                            if (sn != num)
                            {
                                continue;
                            }
                            switch (itemType)
                            {
                                case PptBodyEnum.AutoTransitionTime:
                                    // The advance time is reported only when the slide is set to
                                    // advance on time. Otherwise "-1" marks that there is no timed
                                    // advance.
                                    if (item.SlideShowTransition.AdvanceOnTime == MsoTriState.msoTrue)
                                    {
                                        model.KsAnswerTxt = item.SlideShowTransition.AdvanceTime.ToString();
                                    }
                                    else
                                    {
                                        model.KsAnswerTxt = "-1";
                                    }
                                    break;
                                case PptBodyEnum.IsAdvanceOnTime:
                                    model.KsAnswerTxt = (item.SlideShowTransition.AdvanceOnTime == MsoTriState.msoTrue) ? "true" : "false";   
                                    break;
                                case PptBodyEnum.AutoTransitionDuration:
                                    // Duration is the length of the transition effect itself,
                                    // written with ToString.
                                    model.KsAnswerTxt = item.SlideShowTransition.Duration.ToString();
                                    break;
                                case PptBodyEnum.AutoTransitionSoundName:
                                    // A sound name is written only when the transition has a
                                    // sound. For a slide with no sound, KsAnswerTxt stays unset
                                    // while ErrInfo stays empty.
                                    if (item.SlideShowTransition.SoundEffect.Type != PpSoundEffectType.ppSoundNone)
                                    {
                                        model.KsAnswerTxt = item.SlideShowTransition.SoundEffect.Name;
                                    }
                                    break;
                            }
                            // The method returns right after the chosen slide, so later slides are
                            // never read.
                            return model;

                        }
                        // This error is reached only when the chosen slide index is larger than
                        // the number of slides.
                        model.ErrInfo = "根据题目要求未找到正确的作答";
                    }
                    else if ((itemType == PptBodyEnum.GetAllMediaFile))
                    {
                        int num = 0;
                        // As in the other single-slide branches, a SlideNum of zero or below means
                        // slide 1.
                        int sn = SlideNum <= 0 ? 1 : SlideNum;
                        StringBuilder builder = new StringBuilder();
                        foreach (Microsoft.Office.Interop.PowerPoint.Slide item in Pres.Slides)
                        {
                            num++;
                            if (sn != num)
                            {
                                continue;
                            }
                            int cnt = item.Shapes.Count;
                            for (int i = 1; i <= cnt; i++)
                            {
                                if (item.Shapes[i].Type == MsoShapeType.msoMedia
                                    && item.Shapes[i].MediaType == PpMediaType.ppMediaTypeSound)//声音
                                {
                                    // Each sound shape's name is followed by a comma, so two
                                    // sounds give "Name1,Name2,". A slide with no sound, or a
                                    // slide number out of range, gives an empty string and no
                                    // error.
                                    builder.Append(item.Shapes[i].Name + ",");
                                }
                            }
                        }
                        model.KsAnswerTxt = builder.ToString();
                        return model;
                    }
                    else if ((itemType == PptBodyEnum.GetObjectNameByType) || (itemType == PptBodyEnum.GetObjectOleValueByType))//获取OLE对象(或图片类型等)名称/在答案文件中得到文本
                    {
                        int num = 0;
                        int sn = SlideNum <= 0 ? 1 : SlideNum;
                        StringBuilder builder = new StringBuilder();
                        foreach (Microsoft.Office.Interop.PowerPoint.Slide item in Pres.Slides)
                        {
                            num++;
                            if (sn != num)
                            {
                                continue;
                            }
                            int cnt = item.Shapes.Count;
                            for (int i = 1; i <= cnt; i++)
                            {
                                // The shape type's enum name is searched for Define1, and the
                                // match is case-sensitive. For example, "Picture" matches both
                                // msoPicture and msoLinkedPicture, and "OLE" matches the OLE
                                // object types.
                                if (item.Shapes[i].Type.ToString().Contains(Define1))//如果类型包含“图片”等值
                                {
                                    switch (itemType)
                                    {
                                        case PptBodyEnum.GetObjectNameByType:
                                            builder.Append(item.Shapes[i].Name + ",");
                                            break;
                                        case PptBodyEnum.GetObjectOleValueByType:
                                            // Movie is read at run time from whatever object
                                            // OLEFormat.Object returns. A matching shape whose
                                            // object has no such member throws, and the request
                                            // ends in the generic ErrInfo.
                                            builder.Append(item.Shapes[i].OLEFormat.Object.Movie + ",");
                                            break;
                                    }
                                }
                            }
                        }
                        model.KsAnswerTxt = builder.ToString();
                        return model;
                    }
                    else if ((itemType == PptBodyEnum.IsExistsMediaTypeSound) || 
                            (itemType == PptBodyEnum.MediaVideoName) || 
                            (itemType == PptBodyEnum.MediaVideoProps))//存在声音类型
                    {
                        int num = 0;
                        int sn = SlideNum <= 0 ? 1 : SlideNum;
                        foreach (Microsoft.Office.Interop.PowerPoint.Slide item in Pres.Slides)
                        {
                            num++;
                            if (sn != num)
                            {
                                continue;
                            }
                            int cnt = item.Shapes.Count;
                            for (int i = 1; i <= cnt; i++)
                            {
                                // Sound and movie media both qualify here, so
                                // IsExistsMediaTypeSound also answers "true" for a slide that
                                // holds only a video.
                                if (item.Shapes[i].Type == MsoShapeType.msoMedia &&
                                    (item.Shapes[i].MediaType == PpMediaType.ppMediaTypeSound || item.Shapes[i].MediaType == Microsoft.Office.Interop.PowerPoint.PpMediaType.ppMediaTypeMovie))//声音和视频文件
                                {
                                    // Only the first matching media shape on the slide is
                                    // reported, because the method returns right after the switch.
                                    switch (itemType)
                                    {
                                        case PptBodyEnum.IsExistsMediaTypeSound:
                                            model.KsAnswerTxt = "true";
                                            break;
                                        case PptBodyEnum.MediaVideoName:
                                            model.KsAnswerTxt = item.Shapes[i].Name;
                                            break;
                                        case PptBodyEnum.MediaVideoProps:
                                            string xs = "";
                                            // Define1 chooses which single setting is read. A
                                            // value containing "触发类型" gives the AdvanceMode enum
                                            // name, and a value containing "未播放时隐藏" gives the
                                            // HideWhileNotPlaying tri-state name.
                                            if (Define1.Contains("触发类型"))
                                            {
                                                xs += item.Shapes[i].AnimationSettings.AdvanceMode.ToString()+"|";//触发类型
                                            }
                                            else if (Define1.Contains("未播放时隐藏"))
                                            {
                                                xs += item.Shapes[i].AnimationSettings.PlaySettings.HideWhileNotPlaying.ToString() + "|";
                                            }
                                            // The trailing '|' separator is trimmed off. When
                                            // Define1 contains neither keyword, the answer is an
                                            // empty string.
                                            model.KsAnswerTxt = xs.Trim(new char[] { '|' });
                                            break;
                                    }
                                    return model;
                                }
                            }
                        }
                        // The answer "false" covers both a slide with no sound or video and a
                        // slide number past the end of the deck.
                        model.KsAnswerTxt = "false";
                        return model;
                    }
                    else if (itemType == PptBodyEnum.PicTxtTimeLinesOrder)//图片为文本与其倒排动画顺序和序列中给定文本一致，则此条值为true
                    {
                        int num = 0;
                        int sn = SlideNum <= 0 ? 1 : SlideNum;
                        
                        // Define1 holds the expected order as labels joined by "@@". Empty pieces
                        // are dropped, so "Pic@@@@Title" gives two labels.
                        string[] defines = Define1.Split(new string[] { "@@" }, StringSplitOptions.RemoveEmptyEntries);
                        if (defines.Length == 0)
                        {
                            // With no labels there is nothing to check, and the answer is "true"
                            // without any slide being read.
                            model.KsAnswerTxt = "true";
                            return model;
                        }
                        int definesLength=defines.Length;
                        foreach (Microsoft.Office.Interop.PowerPoint.Slide item in Pres.Slides)
                        {
                            num++;
                            if (sn != num)
                            {
                                continue;
                            }
                            int cnt = item.TimeLine.MainSequence.Count;
                            if (cnt == 0)
                            {
                                model.ErrInfo = "考生未设置动画！";
                                return model;
                            }

                            // shapeType is reset for each effect, so an effect on a shape of
                            // another kind has an empty label and matches nothing.
                            string shapeType = "";
                            string errDescription = "";
                            int hasFind = 0;
                            for (int i = 1; i <= cnt; i++)
                            {
                                shapeType = "";
                                // A shape with text is labelled by its own text, and this test
                                // comes before the picture test. A text-bearing placeholder is
                                // therefore matched on its words, not as a picture.
                                if (item.TimeLine.MainSequence[i].Shape.HasTextFrame==MsoTriState.msoTrue && item.TimeLine.MainSequence[i].Shape.TextFrame.HasText == MsoTriState.msoTrue)//动画序列id和形状id比较，兼容调整动画顺序时动画序列和形状顺序不一致的情形
                                {
                                    shapeType = item.TimeLine.MainSequence[i].Shape.TextFrame.TextRange.Text;//形状中是否含有文本

                                }
                                else if (item.TimeLine.MainSequence[i].Shape.Type == MsoShapeType.msoPicture ||
                                    item.TimeLine.MainSequence[i].Shape.Type == MsoShapeType.msoLinkedPicture ||
                                   (item.TimeLine.MainSequence[i].Shape.Type == MsoShapeType.msoPlaceholder &&
                                   (item.TimeLine.MainSequence[i].Shape.PlaceholderFormat.ContainedType == MsoShapeType.msoPicture || item.TimeLine.MainSequence[i].Shape.PlaceholderFormat.ContainedType == MsoShapeType.msoLinkedPicture)))//占位符中的图片
                                {
                                    shapeType = "Pic";
                                }else if (item.TimeLine.MainSequence[i].Shape.Type == MsoShapeType.msoSmartArt ||
                                            (item.TimeLine.MainSequence[i].Shape.Type == MsoShapeType.msoPlaceholder && (item.TimeLine.MainSequence[i].Shape.PlaceholderFormat.ContainedType == MsoShapeType.msoSmartArt)))
                                {
                                    shapeType = "SmartArt";
                                }
                                // The labels are matched in order as a subsequence: each effect
                                // can only advance to the next expected label. The comparison
                                // ignores case and uses containment. For example, with
                                // "Pic@@title" and effects on "Intro", a picture and "Main Title",
                                // the match reaches 2 and the answer is "true".
                                if (hasFind < definesLength && shapeType.ToLower().Contains(defines[hasFind].ToLower()))
                                {
                                    // The labels that matched are collected with " ===== " between
                                    // them and become the description, whether the answer is true
                                    // or false.
                                    errDescription += shapeType + " ===== ";
                                    hasFind++;
                                }
                                // The loop stops as soon as every expected label has been matched,
                                // so later effects are not read.
                                if (hasFind == definesLength)//结束循环
                                {
                                    break;
                                }
                            }
                            if (hasFind == definesLength)
                            {
                                model.KsAnswerTxt = "true";
                            }
                            else
                            {
                                model.KsAnswerTxt = "false";
                            }
                            model.KsAnswerDescription = errDescription;
                            return model;
                        }
                        // This is reached only when the chosen slide index is larger than the
                        // number of slides.
                        model.KsAnswerTxt = "false";
                        return model;
                    }else if (itemType == PptBodyEnum.PicTimeLinesOrderShapeLeft)//动画顺序和图片的左右位置方向是否一致(0:从左到右,1:从右到左,2:不一致)
                    {
                        int num = 0;
                        int sn = SlideNum <= 0 ? 1 : SlideNum;
                        // The picture positions are collected in animation order, not in the order
                        // of the Shapes collection.
                        List<double> picLefts = new List<double>();
                        foreach (Microsoft.Office.Interop.PowerPoint.Slide item in Pres.Slides)
                        {
                            num++;
                            if (sn != num)
                            {
                                continue;
                            }
                            int cnt = item.TimeLine.MainSequence.Count;
                            if (cnt == 0)
                            {
                                model.ErrInfo = "考生未设置动画！";
                                return model;
                            }

                            for (int i = 1; i <= cnt; i++)
                            {
                                Microsoft.Office.Interop.PowerPoint.Shape animShape = item.TimeLine.MainSequence[i].Shape;
                                // The picture test is the same as in the picture count: embedded
                                // and linked pictures, and placeholders holding either kind.
                                if (animShape.Type == MsoShapeType.msoPicture ||
                                    animShape.Type == MsoShapeType.msoLinkedPicture ||
                                   (animShape.Type == MsoShapeType.msoPlaceholder &&
                                   (animShape.PlaceholderFormat.ContainedType == MsoShapeType.msoPicture || animShape.PlaceholderFormat.ContainedType == MsoShapeType.msoLinkedPicture)))//占位符中的图片
                                {
                                    picLefts.Add((double)animShape.Left);
                                }
                            }

                            // Both directions start as possible, and each step can only rule one
                            // out. Equal Left values rule out neither, so zero or one animated
                            // picture gives "0".
                            bool isLeftToRight = true;
                            bool isRightToLeft = true;
                            double prevLeft = 0d;
                            for (int i = 0; i < picLefts.Count; i++)
                            {
                                if (i == 0)
                                {
                                    prevLeft = picLefts[i];
                                }
                                else
                                {
                                    // A step to the right rules out right-to-left, and a step to
                                    // the left rules out left-to-right. For example, Left values
                                    // 100, 300 and 200 rule out both and give "2".
                                    if (picLefts[i] > prevLeft)
                                    {
                                        isRightToLeft = false;
                                    }
                                    if (picLefts[i] < prevLeft)
                                    {
                                        isLeftToRight = false;
                                    }
                                    prevLeft = picLefts[i];
                                }
                            }
                            // A sequence that is flat or rising reports "0" first, even when it
                            // could also count as right-to-left.
                            if (isLeftToRight)
                            {
                                model.KsAnswerTxt = "0";
                            }
                            else if (isRightToLeft)
                            {
                                model.KsAnswerTxt = "1";
                            }
                            else
                            {
                                model.KsAnswerTxt = "2";
                            }
                            return model;
                        }
                        // This is reached only when the chosen slide index is larger than the
                        // number of slides.
                        model.KsAnswerTxt = "false";
                        return model;
                    }
                    else if ((itemType == PptBodyEnum.SlideAnimEffect_Out_In_Order) ||
                            (itemType == PptBodyEnum.HasSlideAnimEffect_In) ||
                            (itemType == PptBodyEnum.HasSlideAnimEffect_Out))//进入时提取进入或退出动画方式
                    {
                        int num = 0;
                        int sn = SlideNum <= 0 ? 1 : SlideNum;
                        foreach (Microsoft.Office.Interop.PowerPoint.Slide item in Pres.Slides)
                        {
                            num++;
                            if (sn != num)
                            {
                                continue;
                            }
                            int cnt = item.TimeLine.MainSequence.Count;
                            if (cnt == 0)
                            {
                                model.ErrInfo = "考生未设置动画！";
                                return model;
                            }

                            string outInOrder = "";
                            for (int i = 1; i <= cnt; i++)
                            {
                                var step = item.TimeLine.MainSequence[i];
                                // For HasSlideAnimEffect_In, the first effect whose Exit is
                                // msoFalse answers "true". Emphasis effects also have Exit false,
                                // so they satisfy this test too.
                                if (itemType == PptBodyEnum.HasSlideAnimEffect_In && step.Exit == MsoTriState.msoFalse)
                                {
                                    //入场判断
                                    model.KsAnswerTxt = "true";
                                    return model;
                                }
                                if (itemType == PptBodyEnum.HasSlideAnimEffect_Out && step.Exit == MsoTriState.msoTrue)
                                {
                                    //出场判断
                                    model.KsAnswerTxt = "true";
                                    return model;
                                }
                                // Each effect adds "1" for a non-exit effect or "2" for an exit
                                // effect. For example, two entrances followed by one exit give
                                // "112".
                                outInOrder += (step.Exit==MsoTriState.msoTrue) ? "2" : "1";
                            }
                            // The In and Out checks that found no match fall past this test and
                            // out of the loop, and so answer "false" at the end.
                            if (itemType == PptBodyEnum.SlideAnimEffect_Out_In_Order)
                            {
                                model.KsAnswerTxt = outInOrder;
                                return model;
                            }
                        }
                        model.KsAnswerTxt = "false";
                        return model;
                    }
                    else if (itemType == PptBodyEnum.IsEqualBackground)//是否为幻灯片设置背景
                    {
                        int cntPre = Pres.Slides.Count;
                        Microsoft.Office.Interop.PowerPoint.Slide objSampleSlide = null;
                        bool isFindSample = false;
                        // Define1 names the sample slide's index. Convert.ToInt32 returns 0 for a
                        // null string, and it throws on text that is not a number, which ends in
                        // the generic ErrInfo.
                        int sampleIndex = Convert.ToInt32(Define1);
                        for (int i = 1; i <= cntPre; i++)
                        {
                            if (i==sampleIndex)
                            {
                                objSampleSlide = Pres.Slides[i];
                                isFindSample = true;
                            }
                        }
                        // "false" is the default, so a SlideNum that matches no slide keeps this
                        // answer.
                        model.KsAnswerTxt = "false";
                        if (isFindSample)
                        {
                            for (int i = 1; i <= cntPre; i++)
                            {
                                if (i != SlideNum)
                                {
                                    continue;
                                }
                                // The fill types must match first. For example, a solid sample
                                // slide and a gradient target slide answer "false" at once.
                                if (objSampleSlide.Background.Fill.Type != Pres.Slides[i].Background.Fill.Type)
                                {
                                    model.KsAnswerTxt = "false";
                                    return model;
                                }
                                // After the types match, only the attribute that fits that fill
                                // type is compared: RGB for solid fills, Pattern for patterned
                                // fills, PresetGradientType for gradients and PresetTexture for
                                // textures.
                                if (objSampleSlide.Background.Fill.Type == MsoFillType.msoFillSolid && objSampleSlide.Background.Fill.ForeColor.RGB == Pres.Slides[i].Background.Fill.ForeColor.RGB)
                                {
                                    model.KsAnswerTxt = "true";
                                }
                                else if (objSampleSlide.Background.Fill.Type == MsoFillType.msoFillPatterned && objSampleSlide.Background.Fill.Pattern == Pres.Slides[i].Background.Fill.Pattern)
                                {
                                    model.KsAnswerTxt = "true";
                                }
                                else if (objSampleSlide.Background.Fill.Type == MsoFillType.msoFillGradient && objSampleSlide.Background.Fill.PresetGradientType == Pres.Slides[i].Background.Fill.PresetGradientType)
                                {
                                    model.KsAnswerTxt = "true";
                                }
                                else if (objSampleSlide.Background.Fill.Type == MsoFillType.msoFillTextured && objSampleSlide.Background.Fill.PresetTexture == Pres.Slides[i].Background.Fill.PresetTexture)
                                {
                                    model.KsAnswerTxt = "true";
                                }
                                else
                                {
                                    model.KsAnswerTxt = "false";
                                }
                            }
                        }
                        else
                        {
                            // The sample index lies outside 1 to the number of slides, so nothing
                            // can be compared.
                            model.ErrInfo = "未找到比对标准幻灯片";
                        }
                        return model;
                    }
                    else
                    {
                        // These items read deck-wide page setup, so no slide or section selector
                        // is used. An item that has no case here leaves the model empty.
                        switch (itemType)
                        {
                            case PptBodyEnum.FirstSlideNumber:
                                model.KsAnswerTxt = Pres.PageSetup.FirstSlideNumber.ToString();
                                break;
                            case PptBodyEnum.SlideSize:
                                // Only a custom slide size gets the dimension check. A built-in
                                // size reports its enum name directly.
                                if (Pres.PageSetup.SlideSize == PpSlideSizeType.ppSlideSizeCustom)
                                {
                                    double width = ScoringConst.PToCm(Pres.PageSetup.SlideWidth);
                                    double height = ScoringConst.PToCm(Pres.PageSetup.SlideHeight);
                                    // The width and height from ScoringConst.PToCm must each be
                                    // within 0.1 of 33.86 by 19.05, or 19.05 by 33.86 for vertical
                                    // orientation. A custom size that meets this is reported with
                                    // the same label as the built-in widescreen choice.
                                    if ((Pres.PageSetup.SlideOrientation == MsoOrientation.msoOrientationHorizontal && Math.Abs(width - 33.86) < 0.1 && Math.Abs(height - 19.05) < 0.1) ||
                                        (Pres.PageSetup.SlideOrientation == MsoOrientation.msoOrientationVertical && Math.Abs(width - 19.05) < 0.1 && Math.Abs(height - 33.86) < 0.1))
                                    {
                                        model.KsAnswerTxt = "宽屏（16:9）";
                                    }
                                    else
                                    {
                                        // Other custom sizes report the enum name, for example
                                        // "ppSlideSizeCustom".
                                        model.KsAnswerTxt = Pres.PageSetup.SlideSize.ToString();
                                    }
                                }
                                else
                                {
                                    model.KsAnswerTxt = Pres.PageSetup.SlideSize.ToString();
                                }
                                break;
                            case PptBodyEnum.SlideWidth:
                                // The converted value is written with double.ToString, which uses
                                // the current culture for its decimal separator.
                                model.KsAnswerTxt = ScoringConst.PToCm(Pres.PageSetup.SlideWidth).ToString();
                                break;
                            case PptBodyEnum.SlideHeight:
                                model.KsAnswerTxt = ScoringConst.PToCm(Pres.PageSetup.SlideHeight).ToString();
                                break;
                            case PptBodyEnum.SlideOrientation:
                                model.KsAnswerTxt = Pres.PageSetup.SlideOrientation.ToString();
                                break;
                            case PptBodyEnum.NotesOrientation:
                                model.KsAnswerTxt = Pres.PageSetup.NotesOrientation.ToString();
                                break;
                        }
                    }
                }
            }
            catch
            {
                // Any exception from the COM calls or from an index replaces only ErrInfo. Answer
                // fields that were set before the failure stay on the model.
                model.ErrInfo = "无效属性信息";
            }
            return model;
        }

        /// <summary>
        /// Counts the slides whose transition is not ppEffectNone. With isContainRepeated true,
        /// every such slide adds one; with false, each effect type is counted once. For example,
        /// transitions Fade, Fade, none and Push give 3 or 2. A sectionIndex above 0 keeps only
        /// slides whose sectionIndex equals it, while 0 or -1 keeps every slide.
        /// </summary>
        private int GetEffectNums(Microsoft.Office.Interop.PowerPoint._Presentation objPres, bool isContainRepeated, int sectionIndex)
        {
            List<string> entryEffectNums = new List<string>();
            int totalCount = objPres.Slides.Count;
            for (int i = 1; i <= totalCount; i++)
            {
                Microsoft.Office.Interop.PowerPoint.Slide slide = objPres.Slides[i];
                //tip:节下的范围;-1为所有节
                if (sectionIndex>0 && slide.sectionIndex!= sectionIndex)
                {
                    continue;
                }
                // EntryEffect here is the slide's own transition effect, not an animation on any
                // shape.
                PpEntryEffect entryEffect = slide.SlideShowTransition.EntryEffect;//幻灯片切换方式(ppEffectNone值代表无)
                if (entryEffect != PpEntryEffect.ppEffectNone)
                {
                    if (isContainRepeated)
                    {
                        // In repeated mode the list only serves as a counter, so duplicate names
                        // are kept on purpose.
                        entryEffectNums.Add(entryEffect.ToString());
                    }
                    else
                    {
                        if (!entryEffectNums.Contains(entryEffect.ToString()))//不包含情况时
                        {
                            entryEffectNums.Add(entryEffect.ToString());
                        }
                    }
                }
            }
            return entryEffectNums.Count;
        }

        private bool IsContainString(string src, string containedTxt)
        {
            // A null or empty value on either side returns false, so an empty search text never
            // reports a match.
            if (string.IsNullOrEmpty(src) || string.IsNullOrEmpty(containedTxt))
            {
                return false;
            }
            // Spaces are removed from both the searched-for text and the source, and both
            // sides are lowercased; "Sales Report" therefore matches "salesreport overview" and
            // "Sales Report".
            return src.Replace(" ", "").ToLower().Contains(containedTxt.Replace(" ", "").ToLower());
        }
    }
}
