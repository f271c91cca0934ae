/*
 * Answers grading queries about SmartArt on one slide of a PowerPoint presentation opened through
 * COM interop, returning each result as text or an error in a KsAnswerOfString. GetKsAnswer is the
 * entry point. It parses the inherited PropKey into a PptSmartArtEnum, checks the slide and
 * SmartArt bounds, and locates the requested SmartArt by its ordinal among SmartArt shapes. It
 * then either answers directly or hands off to private helpers for node search, font values, shape
 * attributes, fill and 3‑D formatting. The helpers read the same inherited parameters (Find,
 * Define1, SmartArtNodeNum and others) instead of taking them as arguments, so those must be set
 * before GetKsAnswer is called.
 */
using System;
using System.Linq;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using MSPowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace FenlaFen.Com
{
    using PowerPoint = Microsoft.Office.Interop.PowerPoint;
    /// <summary>
    /// Query parameters such as SlideNum, SmartArtNum, SmartArtNodeNum, SmartArtSubNodeNum, Find,
    /// Define1 and OpvbKey come from the base class; this class only reads them.
    /// </summary>
    class PptParseParamOfSmartArtCom : ParseParam.AbstractPptParseParamOfSmartArt
    {
        /// <summary>
        /// Every outcome is returned in one KsAnswerOfString. Failures set ErrInfo, found values
        /// set KsAnswerTxt, and "present but empty" cases set only KsAnswerDescription.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(Object obj, String scoringResourcePath)
        {
            KsAnswerOfString ksAnswer = new KsAnswerOfString();

            // The argument is typed as Object, so it is cast with 'as'; any other type, including
            // null, produces an error answer rather than an exception.
            MSPowerPoint._Presentation openXmlPresentation = obj as MSPowerPoint._Presentation;
            if (openXmlPresentation == null)
            {
                ksAnswer.ErrInfo = "[PptParseParamOfSmartArtCom]不是要求的MSPowerPoint._Presentation类型！";
                return ksAnswer;
            }

            ParseParam.PptSmartArtEnum ptpEnum = ParseParam.PptSmartArtEnum.NotSupport;
            try
            {
                // The parse ignores case, so "smartartlayout" selects SmartArtLayout. Any string
                // Enum.Parse rejects throws and is mapped to NotSupport below.
                ptpEnum = (ParseParam.PptSmartArtEnum)Enum.Parse(typeof(ParseParam.PptSmartArtEnum), this.OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                ptpEnum = ParseParam.PptSmartArtEnum.NotSupport;
            }
            // NotSupport covers both an unparseable key and a key that explicitly names
            // NotSupport.
            if (ptpEnum == ParseParam.PptSmartArtEnum.NotSupport)
            {
                ksAnswer.ErrInfo = "不支持的属性类型！";
                return ksAnswer;
            }

            // Every COM access after this point runs inside this try. A bad index or missing
            // property anywhere below ends in the generic "无效属性信息" error at the catch.
            try
            {
                int slidesCount = openXmlPresentation.Slides.Count;
                // Slides are 1‑based in COM, so SlideNum must be between 1 and Count. Only the
                // upper bound is tested here.
                if (slidesCount < base.SlideNum)
                {
                    ksAnswer.ErrInfo = "考生幻灯片个数小于指定的参数！";
                    return ksAnswer;
                }
                Slide slide = openXmlPresentation.Slides[base.SlideNum];

                int shapesCount = slide.Shapes.Count;
                // SmartArtNum is an ordinal among SmartArt shapes only. A slide with fewer shapes
                // than that ordinal cannot hold the requested SmartArt, so it fails early without
                // walking the shapes.
                if (base.SmartArtNum > shapesCount)
                {
                    ksAnswer.ErrInfo = "未在指定的位置找到SmartArt！";
                    return ksAnswer;
                }

                // Counting SmartArt needs no particular SmartArt, so this query is answered before
                // the ordinal search.
                if (ptpEnum == ParseParam.PptSmartArtEnum.SmartArtNum)
                {
                    return GetSmartArtNum(slide);
                }
                else
                {
                    string answerTxt = String.Empty;
                    int saCount = 0;
                    // Walks shapes 1..Count and counts only those with HasSmartArt. For example,
                    // with shapes [title, SmartArt, picture, SmartArt] and SmartArtNum = 2, the
                    // match happens at i = 4.
                    for (int i = 1; i <= shapesCount; i++)
                    {
                        if (slide.Shapes[i].HasSmartArt != MsoTriState.msoTrue)
                            continue;
                        saCount++;
                        // Non‑matching SmartArt shapes are counted but skipped. Once saCount
                        // passes SmartArtNum, no later shape can match.
                        if (base.SmartArtNum != saCount)
                            continue;
                        switch (ptpEnum)
                        {
                            // Reaching this case means the requested SmartArt exists. If it does
                            // not exist, the loop ends and the method returns an empty answer.
                            case ParseParam.PptSmartArtEnum.HasSmartArt:
                                ksAnswer.KsAnswerTxt = "true";
                                return ksAnswer;
                            // Layout.Name is the display name of the SmartArt layout, as
                            // PowerPoint reports it.
                            case ParseParam.PptSmartArtEnum.SmartArtLayout:
                                ksAnswer.KsAnswerTxt = slide.Shapes[i].SmartArt.Layout.Name;
                                return ksAnswer;
                            // The fill type of the whole SmartArt shape is returned as the
                            // MsoFillType enum name.
                            case ParseParam.PptSmartArtEnum.SmartArtFillType:
                                ksAnswer.KsAnswerTxt = slide.Shapes[i].Fill.Type.ToString();
                                return ksAnswer;
                            case ParseParam.PptSmartArtEnum.SmartArtNodeText:
                                {
                                    SmartArt sa = slide.Shapes[i].SmartArt;
                                    // Node numbers are 1‑based in the COM Nodes collection. A
                                    // number above Count is reported as not found; other bad
                                    // values raise and reach the outer catch.
                                    if (base.SmartArtNodeNum > sa.Nodes.Count)
                                    {
                                        ksAnswer.ErrInfo = "根据指定的节点数未找到节点。";
                                        return ksAnswer;
                                    }
                                    // A node without text is not an error. It returns with
                                    // KsAnswerTxt unset and a description saying there is no text.
                                    if (sa.Nodes[SmartArtNodeNum].TextFrame2.HasText == MsoTriState.msoTrue)
                                    {
                                        ksAnswer.KsAnswerTxt = sa.Nodes[SmartArtNodeNum].TextFrame2.TextRange.Text;
                                    }
                                    else
                                    {
                                        ksAnswer.KsAnswerDescription = "指定位置没有文字。";
                                    }
                                    return ksAnswer;
                                }
                            case ParseParam.PptSmartArtEnum.SmartArtSubNodeText:
                                {
                                    SmartArt sa = slide.Shapes[i].SmartArt;
                                    if (base.SmartArtNodeNum > sa.Nodes.Count)
                                    {
                                        ksAnswer.ErrInfo = "根据指定的节点参数未找到节点。";
                                        return ksAnswer;
                                    }
                                    // Both levels are checked in turn. First the parent node at
                                    // SmartArtNodeNum must exist, then its child at
                                    // SmartArtSubNodeNum must exist.
                                    if(base.SmartArtSubNodeNum > sa.Nodes[SmartArtNodeNum].Nodes.Count)
                                    {
                                        ksAnswer.ErrInfo = "根据指定的节点和子节点参数未找到子节点。";
                                        return ksAnswer;
                                    }
                                    if (sa.Nodes[SmartArtNodeNum].Nodes[SmartArtSubNodeNum].TextFrame2.HasText == MsoTriState.msoTrue)
                                    {
                                        ksAnswer.KsAnswerTxt = sa.Nodes[SmartArtNodeNum].Nodes[SmartArtSubNodeNum].TextFrame2.TextRange.Text;
                                    }
                                    else
                                    {
                                        ksAnswer.KsAnswerDescription = "指定位置没有文字。";
                                    }
                                    return ksAnswer;
                                }
                            // These four queries share one search by the Find text.
                            // FillResultOfSaNode then decides which property of the found node
                            // becomes the answer.
                            case ParseParam.PptSmartArtEnum.SmartArtNodePresetTextEffect:
                            case ParseParam.PptSmartArtEnum.IsExistSmartArtNodeText:
                            case ParseParam.PptSmartArtEnum.GetSaSubNodeCount:
                            case ParseParam.PptSmartArtEnum.SmartArtNodeShapeStyle:
                                {
                                    SmartArt saNode = slide.Shapes[i].SmartArt;
                                    foreach (SmartArtNode node in saNode.Nodes)
                                    {
                                        // The match is a case‑insensitive substring test. If Find
                                        // is empty, the first node that has any text matches.
                                        if (node.TextFrame2.HasText == MsoTriState.msoTrue
                                            && node.TextFrame2.TextRange.Text.ToLower().Contains(base.Find.ToLower()))
                                        {
                                            this.FillResultOfSaNode(ptpEnum, ksAnswer, node);
                                            return ksAnswer;
                                        }

                                        // Before moving to the next node in the outer collection,
                                        // this node's whole subtree is searched depth‑first. So a
                                        // deep descendant of node 1 wins over a direct match in
                                        // node 2.
                                        SmartArtNode nmFind = this.FindAllNodeByText(base.Find, node);
                                        if (null != nmFind)
                                        {
                                            this.FillResultOfSaNode(ptpEnum, ksAnswer, nmFind);
                                            return ksAnswer;
                                        }
                                    }
                                    ksAnswer.ErrInfo = "未找到指定的节点";
                                    return ksAnswer;
                                }
                            // These queries search only two levels via FindNodeByText, unlike the
                            // recursive search used by the case above.
                            case ParseParam.PptSmartArtEnum.SmartArtNodeTextFontName:
                            case ParseParam.PptSmartArtEnum.HasSmartArtNodeText:
                            case ParseParam.PptSmartArtEnum.SmartArtNodeTextFontPropVals:
                                return this.GetSmartArtNodeFontPropVals(ptpEnum, (Microsoft.Office.Core.SmartArt)slide.Shapes[i].SmartArt);
                            // This query is answered with a fixed not‑found error, without looking
                            // at the shape.
                            case ParseParam.PptSmartArtEnum.SmartArtNodeHyperlink:
                                ksAnswer.ErrInfo = "未找到超链接";
                                return ksAnswer;
                            // After checking that SmartArtNodeNum is within range, the answer is
                            // the total node count, not the node's own data.
                            case ParseParam.PptSmartArtEnum.SmartArtNode:
                                {
                                    SmartArt saNum = slide.Shapes[i].SmartArt;
                                    if (base.SmartArtNodeNum > saNum.Nodes.Count)
                                    {
                                        ksAnswer.ErrInfo = "根据指定的节点数未找到节点。";
                                        return ksAnswer;
                                    }
                                    ksAnswer.KsAnswerTxt = saNum.Nodes.Count.ToString();
                                    return ksAnswer;
                                }
                        // The animation cases below end with 'break', which leaves only the
                        // switch. The loop then finds no further match, because saCount is already
                        // past SmartArtNum, and the answer is returned after the try block.
                        case ParseParam.PptSmartArtEnum.SmartArtAnimationEffect:
                            // The shape counts as animated when Animate is on or a non‑None entry
                            // effect is set. The reported value is the PpEntryEffect enum name.
                            if ((slide.Shapes[i].AnimationSettings.Animate == Microsoft.Office.Core.MsoTriState.msoTrue)
                                || (slide.Shapes[i].AnimationSettings.EntryEffect != Microsoft.Office.Interop.PowerPoint.PpEntryEffect.ppEffectNone))
                            {
                                ksAnswer.KsAnswerTxt = slide.Shapes[i].AnimationSettings.EntryEffect.ToString();
                                ksAnswer.KsAnswerDescription = "动画效果名称";
                            }
                            else
                            {
                                ksAnswer.KsAnswerDescription = "未设置动画效果.";
                            }
                            break;
                        case ParseParam.PptSmartArtEnum.SmartArtEffectType:
                            // FindFirstAnimationFor returns the first effect for this shape in the
                            // slide's main sequence, or null when the shape has none.
                            Effect anEffectType = slide.TimeLine.MainSequence.FindFirstAnimationFor(slide.Shapes[i]);
                            if (anEffectType != null)
                            {
                                ksAnswer.KsAnswerTxt = anEffectType.EffectType.ToString();
                            }
                            else
                            {
                                ksAnswer.KsAnswerDescription = "用户未设置动画";
                            }
                            break;
                        case ParseParam.PptSmartArtEnum.SmartArtAnimateStart:
                            Effect anTrigger = slide.TimeLine.MainSequence.FindFirstAnimationFor(slide.Shapes[i]);
                            if (anTrigger != null)
                            {
                                // TriggerType tells how the first effect starts, for example on
                                // click or with or after the previous effect. It is returned as
                                // the enum name.
                                ksAnswer.KsAnswerTxt = anTrigger.Timing.TriggerType.ToString();
                            }
                            else
                            {
                                ksAnswer.KsAnswerDescription = "用户未设置'动画开始设置'";
                            }
                            break;
                        case ParseParam.PptSmartArtEnum.SmartArtAnimateCustom:
                            Effect anCustom = slide.TimeLine.MainSequence.FindFirstAnimationFor(slide.Shapes[i]);
                            if (anCustom != null)
                            {
                                string strResultCustom = "";
                                // Define1 chooses which parts to report. With both keywords
                                // present, the result is "动画效果：X|动画方向：Y" after the trailing '|' is
                                // trimmed.
                                if (Define1.Contains("动画效果"))
                                    strResultCustom += string.Format("动画效果：{0}|", slide.Shapes[i].AnimationSettings.EntryEffect.ToString());
                                if (Define1.Contains("动画类型"))
                                    strResultCustom += string.Format("动画方向：{0}|", anCustom.EffectType.ToString());
                                ksAnswer.KsAnswerTxt = strResultCustom.Trim(new char[] { '|' });
                            }
                            else
                            {
                                ksAnswer.KsAnswerDescription = "未设置动画";
                            }
                            break;
                        // QuickStyle.Name and Color.Name below are the style and colour scheme
                        // names shown in PowerPoint.
                        case ParseParam.PptSmartArtEnum.SmartArtQuickStyle:
                            ksAnswer.KsAnswerTxt = slide.Shapes[i].SmartArt.QuickStyle.Name;
                            return ksAnswer;
                        case ParseParam.PptSmartArtEnum.SmartArtColorName:
                            ksAnswer.KsAnswerTxt = slide.Shapes[i].SmartArt.Color.Name;
                            return ksAnswer;
                        case ParseParam.PptSmartArtEnum.SmartArtEffectOptions_VanishingPoint:
                            Microsoft.Office.Core.SmartArt smartArt = (Microsoft.Office.Core.SmartArt)slide.Shapes[i].SmartArt;
                            PowerPoint.Effect oneEff = slide.TimeLine.MainSequence.FindFirstAnimationFor(slide.Shapes[i]);
                            if (oneEff == null)
                            {
                                ksAnswer.KsAnswerDescription = "用户未设置'动画开始设置'";
                            }
                            return ksAnswer;
                        case ParseParam.PptSmartArtEnum.SmartArtEffectOptions_Sequence:
                            Microsoft.Office.Core.SmartArt smartArt2 = (Microsoft.Office.Core.SmartArt)slide.Shapes[i].SmartArt;
                            PowerPoint.Effect oneEffSequence = slide.TimeLine.MainSequence.FindFirstAnimationFor(slide.Shapes[i]);
                            return ksAnswer;
                        case ParseParam.PptSmartArtEnum.SmartArtNodeAnimateDuration:
                            // This scans the entire main sequence of the slide, not just effects
                            // of shape i. The first effect whose DisplayName contains Find
                            // supplies its Duration in seconds.
                            int nCount = slide.TimeLine.MainSequence.Count;
                            for (int m = 1; m <= nCount; m++)
                            {
                                PowerPoint.Effect effAnimationCount = slide.TimeLine.MainSequence[m];
                                if (effAnimationCount.DisplayName.Contains(base.Find))
                                {
                                    ksAnswer.KsAnswerTxt = effAnimationCount.Timing.Duration.ToString();
                                    return ksAnswer;
                                }
                            }
                            // If no effect name matches, the answer is returned empty at the end
                            // of the method.
                            break;
                        case ParseParam.PptSmartArtEnum.SmartArtSoundEffect:
                            Effect soundEffectOne = slide.TimeLine.MainSequence.FindFirstAnimationFor(slide.Shapes[i]);
                            if (soundEffectOne != null)
                            {
                                // An effect can exist without a sound. Each of the two missing
                                // levels gets its own description.
                                if (soundEffectOne.EffectInformation.SoundEffect != null)
                                {
                                    ksAnswer.KsAnswerTxt = soundEffectOne.EffectInformation.SoundEffect.Name.ToString();
                                }
                                else
                                {
                                    ksAnswer.KsAnswerDescription = "用户未设置SmartArt动画声音";
                                }
                            }
                            else
                            {
                                ksAnswer.KsAnswerDescription = "用户未设置SmartArt动画";
                            }
                            break;
                        // GetSmartArtNodeShpAttr receives the slide and the shape index so that it
                        // can read both the shape and its SmartArt nodes.
                        case ParseParam.PptSmartArtEnum.SmartArtNodeShapeAttr:
                            return this.GetSmartArtNodeShpAttr(slide, i);
                        case ParseParam.PptSmartArtEnum.SmartArtShapeGroup:
                            String strShapeKF = "";
                            object smartShapefillKF = slide.Shapes[i].Fill.Type;
                            // "外部图形" reads the fill of the first group item. This only happens
                            // when the SmartArt shape has more than one group item; otherwise the
                            // answer is empty.
                            if (Define1.Contains("外部图形"))
                            {
                                if (slide.Shapes[i].GroupItems.Count > 1)
                                {
                                    strShapeKF = GetShapeFill(Define1, slide.Shapes[i].GroupItems[1]);
                                }
                            }
                            //所有形状的方式
                            else if (Define1.Contains("所有形状"))
                            {
                                // Group items are the drawn shapes that make up the SmartArt
                                // graphic. Their AutoShapeType names are collected only when
                                // Define1 also contains "AutoShapeType" and the name contains
                                // Find.
                                Microsoft.Office.Interop.PowerPoint.GroupShapes shList = slide.Shapes[i].GroupItems;
                                for (int kf = 1; kf <= shList.Count; kf++)
                                {
                                    if (shList[kf].AutoShapeType.ToString().Contains(base.Find)
                                        && Define1.Contains("AutoShapeType"))
                                    {
                                        strShapeKF += string.Format("{0}|", shList[kf].AutoShapeType.ToString());
                                    }
                                }
                            }
                            // Each collected entry ends with '|'; trimming removes the final
                            // separator, for example "A|B|" becomes "A|B".
                            ksAnswer.KsAnswerTxt = strShapeKF.Trim(new char[] { '|' });
                            return ksAnswer;
                        }
                    }
                }
            }
            catch
            {
                // A COM call that throws anywhere in the try ends here. Any values already set on
                // ksAnswer are kept, and ErrInfo is overwritten.
                ksAnswer.ErrInfo = "无效属性信息";
            }
            return ksAnswer;
        }

        #region 封装功能函数

        /// <summary>
        /// 获取SmartArt中包含指定文字的节点的字体属性。
        /// </summary>
        /// <param name="pptEnum"></param>
        /// <param name="sa"></param>
        /// <returns></returns>
        private KsAnswerOfString GetSmartArtNodeFontPropVals(ParseParam.PptSmartArtEnum pptEnum, Microsoft.Office.Core.SmartArt sa)
        {
            // Uses the inherited Find text and Define1 to choose both the node and the font
            // property to report.
            KsAnswerOfString ksAnswer = new KsAnswerOfString();

            // The search covers the SmartArt's nodes and their direct children only, and is
            // case‑insensitive.
            SmartArtNode node = this.FindNodeByText(this.Find, sa);
            if (null != node)
            {
                switch (pptEnum)
                {
                    case ParseParam.PptSmartArtEnum.SmartArtNodeTextFontName:
                        ksAnswer.KsAnswerTxt = node.TextFrame2.TextRange.Font.Name;
                        break;

                    case ParseParam.PptSmartArtEnum.HasSmartArtNodeText:
                        ksAnswer.KsAnswerTxt = "true";
                        break;

                    case ParseParam.PptSmartArtEnum.SmartArtNodeTextFontPropVals:
                        // Define1 must equal one of these keywords exactly, ignoring case. Any
                        // other value leaves KsAnswerTxt unset with no error.
                        if ("FillType".Equals(Define1, StringComparison.OrdinalIgnoreCase))
                        {
                            ksAnswer.KsAnswerTxt = node.TextFrame2.TextRange.Font.Fill.Type.ToString();
                        }
                        else if ("ForeColor".Equals(Define1, StringComparison.OrdinalIgnoreCase))
                        {
                            // RGB is the Office packed colour integer, with red in the low byte,
                            // so pure red gives "255".
                            ksAnswer.KsAnswerTxt = node.TextFrame2.TextRange.Font.Fill.ForeColor.RGB.ToString();
                        }
                        else if ("BackColor".Equals(Define1, StringComparison.OrdinalIgnoreCase))
                        {
                            ksAnswer.KsAnswerTxt = node.TextFrame2.TextRange.Font.Fill.BackColor.RGB.ToString();
                        }
                        else if ("ForeObjThemeColor".Equals(Define1, StringComparison.OrdinalIgnoreCase))
                        {
                            ksAnswer.KsAnswerTxt = node.TextFrame2.TextRange.Font.Fill.ForeColor.ObjectThemeColor.ToString();
                        }
                        else if ("BackObjThemeColor".Equals(Define1, StringComparison.OrdinalIgnoreCase))
                        {
                            ksAnswer.KsAnswerTxt = node.TextFrame2.TextRange.Font.Fill.BackColor.ObjectThemeColor.ToString();
                        }
                        break;
                }

                return ksAnswer;
            }
            else
            {
                // The error message ends with the Find text so that the reported failure names
                // what was searched for.
                ksAnswer.ErrInfo = "指定位置没有找到-" + this.Find;
                return ksAnswer;
            }
        }
        /// <summary>
        /// 获得SmartArt的属性
        /// </summary>
        /// <param name="slide"></param>
        /// <param name="i"></param>
        /// <returns></returns>
        private KsAnswerOfString GetSmartArtNodeShpAttr(Microsoft.Office.Interop.PowerPoint.Slide slide, int i)
        {
            // Define1 selects one of two modes. If it contains "SmartArt", properties of the whole
            // shape are read; otherwise properties of one node, chosen by text or by number, are
            // read.
            KsAnswerOfString ksAnswer = new KsAnswerOfString();

            // In this mode several keywords can be combined. Values are appended in a fixed order
            // (fill, width, height, left, top, hyperlinks), each followed by '|'.
            if (Define1.Contains("SmartArt"))
            {
                //图形的属性
                Microsoft.Office.Interop.PowerPoint.Shape smartShape = slide.Shapes[i];
                if (Define1.Contains("形状填充"))
                {
                    ksAnswer.KsAnswerTxt += smartShape.Fill.ForeColor.RGB + "|";
                }
                if (Define1.Contains("宽"))
                {
                    // Width in points is passed with "厘米" to ScoringConst.PointsToCm_Mm_Inch. The
                    // result is formatted to one decimal and a ".0" is removed, so 3.0 becomes "3"
                    // and 2.5 stays "2.5".
                    ksAnswer.KsAnswerTxt += ScoringConst.PointsToCm_Mm_Inch(smartShape.Width, "厘米").ToString("0.0").Replace(".0", "") + "|";
                }
                if (Define1.Contains("高"))
                {
                    ksAnswer.KsAnswerTxt += ScoringConst.PointsToCm_Mm_Inch(smartShape.Height, "厘米").ToString("0.0").Replace(".0", "") + "|";
                }
                if (Define1.Contains("Left"))
                {
                    ksAnswer.KsAnswerTxt += ScoringConst.PointsToCm_Mm_Inch(smartShape.Left, "厘米").ToString("0.0").Replace(".0", "") + "|";
                }
                if (Define1.Contains("Top"))
                {
                    ksAnswer.KsAnswerTxt += ScoringConst.PointsToCm_Mm_Inch(smartShape.Top, "厘米").ToString("0.0").Replace(".0", "") + "|";
                }
                // Hyperlinks are looked up on the text of the group items. The items are searched
                // for Find and the address of the matched text is reported.
                if (Define1.Contains("超链接"))
                {
                    object typeKF = slide.Shapes[i].Fill.Type;
                    Microsoft.Office.Interop.PowerPoint.GroupShapes shList = slide.Shapes[i].GroupItems;
                    for (int kf = 1; kf <= shList.Count; kf++)
                    {
                        if (shList[kf].TextFrame.HasText == Microsoft.Office.Core.MsoTriState.msoTrue)
                        {
                            // TextRange.Find starts at position 0 and uses neither case matching
                            // nor whole‑word matching. It returns null when the text is absent,
                            // and that item is then skipped.
                            Microsoft.Office.Interop.PowerPoint.TextRange findTR = shList[kf].TextFrame.TextRange.Find(Find, 0, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse);
                            if (findTR == null)
                                continue;
                            PowerPoint.PpMouseActivation mouseStrKF = PowerPoint.PpMouseActivation.ppMouseClick;
                            string gstrKS = "";
                            // An internal link, such as one to another slide, is stored in
                            // SubAddress. An external link leaves it empty and is stored in
                            // Address, so SubAddress is preferred when set.
                            if (!String.IsNullOrEmpty(findTR.ActionSettings[mouseStrKF].Hyperlink.SubAddress))
                            {
                                try
                                {
                                    Object oo = shList[kf].TextFrame.TextRange.ActionSettings[mouseStrKF].Hyperlink;
                                }
                                catch
                                { }
                                gstrKS = findTR.ActionSettings[mouseStrKF].Hyperlink.SubAddress;
                            }
                            else
                            {
                                gstrKS = findTR.ActionSettings[mouseStrKF].Hyperlink.Address;
                            }
                            // Link values from several group items are appended with no separator
                            // between them.
                            ksAnswer.KsAnswerTxt += gstrKS;
                        }
                    }
                }
            }
            //smartart的属性
            else
            {
                Microsoft.Office.Core.SmartArt sa = (Microsoft.Office.Core.SmartArt)slide.Shapes[i].SmartArt;
                Microsoft.Office.Core.SmartArtNode sanode = null;
                // A blank or whitespace Find switches to selecting the node by its 1‑based number
                // SmartArtNodeNum. Otherwise the node is found by text within two levels.
                if (String.IsNullOrWhiteSpace(Find))
                {
                    if (sa.Nodes.Count>=SmartArtNodeNum)
                    {
                        sanode = sa.Nodes[SmartArtNodeNum];
                    }
                    else
                    {
                        ksAnswer.ErrInfo = string.Format("未找到SmartArt第{0}个节点",SmartArtNodeNum.ToString());
                        
                    }
                }
                else
                {
                    sanode = FindNodeByText(Find, sa);
                    if (sanode==null)
                    {
                        ksAnswer.ErrInfo = string.Format("在SmartArt未找到内容为{0}的节点", Find);
                    }
                }

                // When no node was selected, ErrInfo is already set and the method falls through
                // to trimming and return.
                if (sanode!=null)
                {
                    // "父节点" reports properties of the selected node itself. The first four
                    // keywords are exclusive alternatives; the remaining keywords in the final
                    // else can be combined.
                    if (Define1.Contains("父节点"))
                    {
                        if (Define1.Contains("指定文字样式"))
                        {
                            ksAnswer.KsAnswerTxt += Utils.PptComUntils.FindWordArtStyle(sanode.Shapes.TextFrame2, Find, Define1) + "|";
                        }
                        else if (Define1.Contains("文本框") || Define1.Contains("字体设置"))
                        {
                            ksAnswer.KsAnswerTxt += Utils.PptComUntils.FindTextFrameStyle(sanode.Shapes.TextFrame2, Find, Define1) + "|";
                        }
                        else if (Define1.Contains("指定形状样式"))
                        {
                            ksAnswer.KsAnswerTxt += Utils.PptComUntils.FindShapeStyle(sanode.Shapes, Define1) + "|";
                        }
                        else if (Define1.Contains("父节点类型"))
                        {
                            // Node type is appended without a '|' separator, unlike the other
                            // entries.
                            ksAnswer.KsAnswerTxt += sanode.Type;
                        }
                        else
                        {
                            // These are substring tests, so "父节点形状样式" also satisfies "父节点形状", and
                            // both AutoShapeType and ShapeStyle are then appended.
                            if (Define1.Contains("父节点形状"))
                            {
                                ksAnswer.KsAnswerTxt += sanode.Shapes.AutoShapeType.ToString() + "|";
                            }
                            if (Define1.Contains("父节点文字方向"))
                            {
                                ksAnswer.KsAnswerTxt += sanode.Shapes.TextFrame2.Orientation.ToString() + "|";
                            }
                            if (Define1.Contains("父节点填充类型"))
                            {
                                ksAnswer.KsAnswerTxt += sanode.Shapes.Fill.Type.ToString() + "|";
                            }
                            if (Define1.Contains("父节点填充颜色"))
                            {
                                ksAnswer.KsAnswerTxt += sanode.Shapes.Fill.ForeColor.RGB + "|";
                            }
                            if (Define1.Contains("父节点形状样式"))
                            {
                                ksAnswer.KsAnswerTxt += sanode.Shapes.ShapeStyle.ToString() + "|";
                            }
                            // GetShapeThreeD reads its own keywords from Define1 and supplies its
                            // own '|' separators.
                            if (Define1.Contains("父节点-形状三维格式"))
                            {
                                ksAnswer.KsAnswerTxt += this.GetShapeThreeD(Define1, sanode.Shapes);
                            }
                            if (Define1.Contains("父节点-形状三维旋转"))
                            {
                                ksAnswer.KsAnswerTxt += sanode.Shapes.ThreeD.PresetCamera.ToString() + "|";
                            }
                            if (Define1.Contains("父节点文字对齐方式"))
                            {
                                ksAnswer.KsAnswerTxt += sanode.Shapes.TextFrame2.TextRange.ParagraphFormat.Alignment.ToString() + "|";
                            }
                        }
                    }
                    // "子节点" is tested independently of "父节点", so one Define1 can report both
                    // levels. Each property below is repeated once per direct child, in collection
                    // order.
                    if (Define1.Contains("子节点"))
                    {
                        if (Define1.Contains("指定文字样式"))
                        {
                            foreach (Microsoft.Office.Core.SmartArtNode item in sanode.Nodes)
                            {
                                ksAnswer.KsAnswerTxt += Utils.PptComUntils.FindWordArtStyle(item.Shapes.TextFrame2, Find, Define1) + "|";
                            }
                        }
                        // The "指定文字样式" block above is a separate if, so for children it can
                        // combine with the text‑box or font output. For the parent node those
                        // options exclude each other.
                        if (Define1.Contains("文本框") || Define1.Contains("字体设置"))
                        {
                            foreach (Microsoft.Office.Core.SmartArtNode item in sanode.Nodes)
                            {
                                ksAnswer.KsAnswerTxt += Utils.PptComUntils.FindTextFrameStyle(item.Shapes.TextFrame2, Find, Define1) + "|";
                            }
                        }
                        else if (Define1.Contains("指定形状样式"))
                        {
                            foreach (Microsoft.Office.Core.SmartArtNode item in sanode.Nodes)
                            {
                                ksAnswer.KsAnswerTxt += Utils.PptComUntils.FindShapeStyle(item.Shapes, Define1) + "|";
                            }
                        }
                        else
                        {
                            if (Define1.Contains("子节点形状"))
                            {
                                foreach (Microsoft.Office.Core.SmartArtNode item in sanode.Nodes)
                                {
                                    ksAnswer.KsAnswerTxt += item.Shapes.AutoShapeType.ToString() + "|";
                                }
                            }
                            if (Define1.Contains("子节点文字方向"))
                            {
                                foreach (Microsoft.Office.Core.SmartArtNode item in sanode.Nodes)
                                {
                                    ksAnswer.KsAnswerTxt += item.Shapes.TextFrame2.Orientation.ToString() + "|";
                                }
                            }
                            if (Define1.Contains("子节点填充类型"))
                            {
                                foreach (Microsoft.Office.Core.SmartArtNode item in sanode.Nodes)
                                {
                                    ksAnswer.KsAnswerTxt += item.Shapes.Fill.Type.ToString() + "|";
                                }
                            }
                            if (Define1.Contains("子节点填充颜色"))
                            {
                                foreach (Microsoft.Office.Core.SmartArtNode item in sanode.Nodes)
                                {
                                    ksAnswer.KsAnswerTxt += item.Shapes.Fill.ForeColor.RGB + "|";
                                }
                            }
                            if (Define1.Contains("子节点形状样式"))
                            {
                                foreach (Microsoft.Office.Core.SmartArtNode item in sanode.Nodes)
                                {
                                    ksAnswer.KsAnswerTxt += item.Shapes.ShapeStyle.ToString() + "|";
                                }
                            }
                            if (Define1.Contains("子节点-形状三维格式"))
                            {
                                foreach (Microsoft.Office.Core.SmartArtNode item in sanode.Nodes)
                                {
                                    ksAnswer.KsAnswerTxt += this.GetShapeThreeD(Define1, item.Shapes);
                                }
                            }
                            if (Define1.Contains("子节点-形状三维旋转"))
                            {
                                foreach (Microsoft.Office.Core.SmartArtNode item in sanode.Nodes)
                                {
                                    ksAnswer.KsAnswerTxt += item.Shapes.ThreeD.PresetCamera.ToString() + "|";
                                }
                            }
                            if (Define1.Contains("子节点文字对齐方式"))
                            {
                                foreach (Microsoft.Office.Core.SmartArtNode item in sanode.Nodes)
                                {
                                    ksAnswer.KsAnswerTxt += item.Shapes.TextFrame2.TextRange.ParagraphFormat.Alignment.ToString() + "|";
                                }
                            }
                        }
                    }
                }
            }
            // Removes the leading and trailing separators left by the appends, for example
            // "12|3.5|" becomes "12|3.5".
            ksAnswer.KsAnswerTxt=ksAnswer.KsAnswerTxt.Trim(new char[] { '|' });
            return ksAnswer;
        }

        /// <summary>
        /// 获得填充格式
        /// </summary>
        /// <param name="str"></param>
        /// <param name="shape"></param>
        /// <returns></returns>
        private string GetShapeFill(string str, dynamic shape)
        {
            // The shape is dynamic because callers pass COM group items. Members are resolved at
            // run time, and a missing member throws.
            String fillKF = "";
            MsoFillType fillType = (MsoFillType)shape.Fill.Type;
            // A mixed fill (msoFillMixed) is reported as "填充:无", and no type or transparency is
            // read.
            if (!fillType.Equals(MsoFillType.msoFillMixed))
            {
                if (str.Contains("填充类型"))
                {
                    fillKF += string.Format("填充类型:{0}|", fillType.ToString());
                }
                if (str.Contains("填充透明度"))
                {
                    // Transparency is reported as the raw value from the Fill object.
                    fillKF += string.Format("填充透明度:{0}|", shape.Fill.Transparency.ToString());
                }
            }
            else
            {
                fillKF = "填充:无";
            }
            return fillKF;
        }

        /// <summary>
        /// 获得立体格式
        /// </summary>
        /// <param name="str"></param>
        /// <param name="shape"></param>
        /// <returns></returns>
        private string GetShapeThreeD(string str, Microsoft.Office.Core.ShapeRange shape)
        {
            // Each requested value is appended as "label:value|". The trailing '|' is left for the
            // caller to trim or keep.
            String shapeStrKF = "";
            // Keywords are substring tests on Define1; ToUpper has no effect on the Chinese
            // keywords themselves. If "类型", "宽度" or "高度" is present, it applies to whichever of
            // the top and bottom bevel blocks is requested.
            if (str.ToUpper().Contains("顶部棱台"))
            {
                if (str.ToUpper().Contains("类型"))
                {
                    shapeStrKF += string.Format("顶部棱台类型:{0}|", shape.ThreeD.BevelTopType.ToString());
                }
                if (str.ToUpper().Contains("宽度"))
                {
                    shapeStrKF += string.Format("顶部棱台宽度:{0}|", shape.ThreeD.BevelTopInset.ToString());
                }
                if (str.ToUpper().Contains("高度"))
                {
                    shapeStrKF += string.Format("顶部棱台高度:{0}|", shape.ThreeD.BevelTopDepth.ToString());
                }
            }
            if (str.ToUpper().Contains("底部棱台"))
            {
                if (str.ToUpper().Contains("类型"))
                {
                    shapeStrKF += string.Format("底部棱台类型:{0}|", shape.ThreeD.BevelBottomType.ToString());
                }
                if (str.ToUpper().Contains("宽度"))
                {
                    shapeStrKF += string.Format("底部棱台宽度:{0}|", shape.ThreeD.BevelBottomInset.ToString());
                }
                if (str.ToUpper().Contains("高度"))
                {
                    shapeStrKF += string.Format("底部棱台高度:{0}|", shape.ThreeD.BevelBottomDepth.ToString());
                }
            }
            // "棱台深度" already contains "深度", so depth is reported only when Define1 contains
            // "棱台深度".
            if (str.ToUpper().Contains("深度") && str.ToUpper().Contains("棱台深度"))
            {
                shapeStrKF += string.Format("深度:{0}|", shape.ThreeD.Depth.ToString());
            }
            if (str.ToUpper().Contains("材料"))
            {
                shapeStrKF += string.Format("材料:{0}|", shape.ThreeD.PresetMaterial.ToString());
            }
            return shapeStrKF;
        }

        /// <summary>
        /// 填充进执行查询的结果
        /// </summary>
        /// <param name="pptEnum"></param>
        /// <param name="ksResult"></param>
        /// <param name="node"></param>
        private void FillResultOfSaNode(ParseParam.PptSmartArtEnum pptEnum, KsAnswerOfString ksResult, SmartArtNode node)
        {
            // Only these four query kinds write an answer. Any other value leaves ksResult
            // unchanged.
            switch (pptEnum)
            {
                case ParseParam.PptSmartArtEnum.IsExistSmartArtNodeText:
                    ksResult.KsAnswerTxt = "true";
                    break;

                case ParseParam.PptSmartArtEnum.GetSaSubNodeCount:
                    ksResult.KsAnswerTxt = node.Nodes.Count.ToString();
                    break;

                case ParseParam.PptSmartArtEnum.SmartArtNodeShapeStyle:
                    ksResult.KsAnswerTxt = node.Shapes.ShapeStyle.ToString();
                    break;

                case ParseParam.PptSmartArtEnum.SmartArtNodePresetTextEffect:
                    // TextEffect is accessed through dynamic on the node's ShapeRange, so it is
                    // resolved at run time and fails with an exception if the member is missing.
                    ksResult.KsAnswerTxt = ((dynamic)node.Shapes).TextEffect.PresetTextEffect.ToString();
                    break;
            }
        }

        /// <summary>
        /// Searches two levels: each node in sa.Nodes, then that node's direct children, before
        /// moving to the next node. It returns the first node whose text contains find, ignoring
        /// case, or null.
        /// </summary>
        private SmartArtNode FindNodeByText(string find, Microsoft.Office.Core.SmartArt sa)
        {
            foreach (SmartArtNode node in sa.Nodes)
            {
                if (node.TextFrame2.HasText == MsoTriState.msoTrue
                    && node.TextFrame2.TextRange.Text.ToLower().Contains(find.ToLower()))
                {
                    return node;
                }
                // Children are checked only when their parent did not match, so a parent that
                // contains the text wins over its children.
                foreach (SmartArtNode subNode in node.Nodes)
                {
                    if (subNode.TextFrame2.HasText == MsoTriState.msoTrue
                   && subNode.TextFrame2.TextRange.Text.ToLower().Contains(find.ToLower()))
                    {
                        return subNode;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Counts SmartArt on the slide, including placeholders whose contained type is SmartArt.
        /// Because &amp;&amp; binds tighter than ||, the placeholder test is a single alternative.
        /// </summary>
        private KsAnswerOfString GetSmartArtNum(Slide slide)
        {
            int num = 0;
            foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in slide.Shapes)
            {
                if (shape.HasSmartArt == MsoTriState.msoTrue
                    || shape.Type == MsoShapeType.msoPlaceholder && shape.PlaceholderFormat.ContainedType == MsoShapeType.msoSmartArt)
                {
                    num++;
                }
            }

            return new KsAnswerOfString() { KsAnswerTxt = num.ToString() };
        }

        /// <summary>
        /// Recursive depth‑first search below node. It tests each child, then that child's whole
        /// subtree, before the next sibling, and never tests node itself.
        /// </summary>
        private SmartArtNode FindAllNodeByText(string find, SmartArtNode node)
        {
            foreach (SmartArtNode subNode in node.Nodes)
            {
                if (subNode.TextFrame2.HasText == MsoTriState.msoTrue
                    && subNode.TextFrame2.TextRange.Text.ToLower().Contains(find.ToLower()))
                {
                    return subNode;
                }
                // The first match found at any depth is returned at once, so later siblings are
                // not searched.
                SmartArtNode fd = FindAllNodeByText(find, subNode);
                if (null != fd)
                {
                    return fd;
                }
            }
            return null;
        }

        #endregion 封装功能函数
    }
}
