/*
 * Opens the presentation read-only, resolves the property key to a chart option before touching
 * the file, and finds the requested slide through its relationship id. For the animation sequence
 * option it reads the build setting of the ChartNum-th graphic build entry in the slide's first
 * timing element. Bad input and exceptions end with ErrInfo set instead of an answer. Supported
 * keys other than the sequence option reach the end with neither field set.
 */
using System;
using System.Linq;
using FenlaFen.ParseParam;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Presentation;
using DocumentFormat.OpenXml;

namespace FenlaFen.OpenXML
{
    /// <summary>
    /// 获取图表属性
    /// 动画设置，动画飞入方式
    /// </summary>
    class PptParseParamOfChartXml : AbstractPptParseParamOfChart
    {
        #region AbstractPptParseParamOfChart 成员
        /// <summary>
        /// 获取考生作答值
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString ksTxt = new KsAnswerOfString();

            string targetFile = obj as string;
            if (string.IsNullOrEmpty(targetFile))
            {
                ksTxt.ErrInfo = "[PptParseParamOfBodyXml]目标文件为空！";
                return ksTxt;
            }

            PptChartEnum pptChart = PptChartEnum.NotSupport;
            // Enum.Parse ignores case here, and a null or unknown PropKey throws, so the catch
            // turns it into NotSupport and the caller gets the unsupported-property error instead
            // of an exception.
            try
            {
                //解析参数
                pptChart = (PptChartEnum)Enum.Parse(typeof(PptChartEnum), this.OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                pptChart = PptChartEnum.NotSupport;
            }
            if (pptChart == PptChartEnum.NotSupport)
            {
                ksTxt.ErrInfo = "不支持的属性类型！";
                return ksTxt;
            }
            try
            {
                using (PresentationDocument presentationDoc = PresentationDocument.Open(targetFile, false))
                {
                    if (presentationDoc.PresentationPart == null)
                    {
                        ksTxt.ErrInfo = "打开文件‘" + targetFile + "’出错";
                        return ksTxt;
                    }

                    Presentation presentation = presentationDoc.PresentationPart.Presentation;
                    OpenXmlElementList idList = presentation.SlideIdList.ChildElements;
                    //判断幻灯片总数
                    int slideCount = idList.Count;
                    // SlideNum is 1-based: with 3 slides, SlideNum 3 reads idList[2] and SlideNum
                    // 4 is rejected here.
                    if (this.SlideNum > slideCount)
                    {
                        ksTxt.ErrInfo = "未在文件中找到指定的幻灯片！";
                        return ksTxt;
                    }
                    SlideId currSlide = idList[this.SlideNum - 1] as SlideId;
                    StringValue slideId = currSlide.RelationshipId;  //获取PresentationPart中Slide列表中的@{id}
                    SlidePart currentSlidePart = presentationDoc.PresentationPart.GetPartById(slideId) as SlidePart;

                    // Only the sequence option is read; any other supported key leaves ksTxt with
                    // neither answer nor error text.
                    if (pptChart == PptChartEnum.ChartAnimationEffectOptions_Sequence)
                    {
                        #region 40.2 图表-动画-动画设置-动画效果选项-序列-按系列
                        string strtxt = "";
                        // A slide without a timing element has no animations, so strtxt stays
                        // empty and the closing error is reported.
                        if (currentSlidePart.Slide.Descendants<Timing>().FirstOrDefault() != null)
                        {
                            int i = 0;

                            foreach (BuildGraphics buildGraphic in currentSlidePart.Slide.Descendants<Timing>().FirstOrDefault().Descendants<BuildGraphics>())
                            {
                                if (buildGraphic == null)
                                {
                                    ksTxt.ErrInfo = "考生未设置动画效果选项！";
                                    return ksTxt;
                                }
                                i++;
                                // ChartNum is 1-based and values below 1 count as 1: ChartNum 0 or
                                // 1 selects the first entry, and 3 selects the third. With fewer
                                // entries than that, strtxt stays empty.
                                if (i == (this.ChartNum < 1 ? 1 : this.ChartNum))
                                {
                                    // If the entry has neither an as-one child nor a sub-element,
                                    // BuildSubElement is null and the access throws into the outer
                                    // catch.
                                    if (buildGraphic.BuildAsOne != null)
                                    {
                                        strtxt = "作为一个对象";
                                    }
                                    else if (buildGraphic.BuildSubElement.BuildChart != null)
                                    {
                                        // A chart build with a build attribute yields that
                                        // attribute's value as text; without the attribute the
                                        // fixed whole-batch label is used.
                                        strtxt = buildGraphic.BuildSubElement.BuildChart.Build != null ? buildGraphic.BuildSubElement.BuildChart.Build.Value.ToString() : "整批发送";
                                    }
                                    // Stops at the selected entry even when it gave no text, so
                                    // later entries are never considered.
                                    break;
                                }
                            }
                        }

                        if (!string.IsNullOrEmpty(strtxt))
                        {
                            ksTxt.KsAnswerTxt = strtxt;
                        }
                        else
                        {
                            ksTxt.ErrInfo = "考生未设置动画效果选项！";
                        }
                        #endregion
                    }

                }
            }
            catch
            {
                // Any exception, such as an unreadable file or a missing element, ends with this
                // one generic text and its details are discarded.
                ksTxt.ErrInfo = "无效属性信息";
            }
            return ksTxt;
        }
        #endregion
    }
}
