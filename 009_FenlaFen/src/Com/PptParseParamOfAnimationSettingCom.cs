/*
 * Reads one animation setting from one slide of a live PowerPoint presentation through COM interop
 * and returns it as a string answer for scoring. GetKsAnswer parses the property key into
 * PptAnimationSettingEnum, checks the slide number and then branches on the enum. Depending on the
 * branch, an effect in the slide's main sequence is chosen by MainSequenceIndex, by the shape's
 * ZOrderPosition equal to TextFrame, or by matching display names or shape text against Define1.
 * GetParseResult and CheckAnimOrderByDisplayName work on the slide or effect chosen there. They
 * write into the same KsAnswerOfString: the value goes in KsAnswerTxt, failures in ErrInfo, and
 * some readable text in KsAnswerDescription.
 */
using System;
using System.Linq;
using System.Text;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using FenlaFen.ParseParam;
using FenlaFen.Utils;

namespace FenlaFen.Com
{
    /// <summary>
    /// Every input it reads (OpvbKey.PropKey, SlideNum, MainSequenceIndex, TextFrame, Define1,
    /// Define2, Define8) comes from members this class does not declare, so they must be set before
    /// GetKsAnswer is called.
    /// </summary>
    class PptParseParamOfAnimationSettingCom : AbstractPptParseParamOfAnimationSetting
    {
        /// <summary>
        /// Builds a new result on each call and always returns it, never null. Callers must check
        /// ErrInfo, because on most error paths KsAnswerTxt stays unset. Slides, MainSequence and
        /// Behaviors are indexed from 1, as in the PowerPoint object model.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, String scoringResourcePath)
        {
            KsAnswerOfString result = new KsAnswerOfString();
            //评分结果
            _Presentation Pres = obj as _Presentation;
            if (Pres == null)
            {
                result.ErrInfo = "[PptParseParamOfAnimationSettingCom]不是要求的MSPowerPoint._Presentation类型！";
                return result;
            }

            // Starting at NotSupport means a failed parse and a key that names NotSupport itself
            // are rejected in the same way.
            PptAnimationSettingEnum pptEnum = PptAnimationSettingEnum.NotSupport;

            try
            {
                // The parse ignores case, so a key "hasanimeffect" selects HasAnimEffect. A null,
                // empty or unknown key throws, and the catch turns that into NotSupport.
                pptEnum = (PptAnimationSettingEnum)Enum.Parse(typeof(PptAnimationSettingEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                pptEnum = PptAnimationSettingEnum.NotSupport;
            }

            if (pptEnum == PptAnimationSettingEnum.NotSupport)
            {
                result.ErrInfo = "不支持的属性类型！";
                return result;
            }

            // Every COM access runs inside this try. Any exception from PowerPoint, such as an
            // effect without the requested parameter, ends in the generic ErrInfo at the bottom.
            // KsAnswerTxt may already hold a value by then.
            try
            {

                // SlideNum is counted from 1: with 3 slides, SlideNum 3 passes and 4 gets this
                // error. Values below 1 are not checked here and go straight to the indexer.
                if (Pres.Slides.Count < SlideNum)
                {
                    result.ErrInfo = "考生幻灯片个数小于指定的参数！";
                    return result; ;
                }

                Slide slide = Pres.Slides[SlideNum];
                int _shapescount = slide.Shapes.Count;
                string rgbstr = string.Empty;
                // Answers true once the main sequence holds at least one effect, and puts the
                // count in the description.
                if (pptEnum == PptAnimationSettingEnum.HasAnimEffect)
                {
                    int _count = slide.TimeLine.MainSequence.Count;
                    if (_count > 0)
                    {
                        result.KsAnswerTxt = "true";
                        result.KsAnswerDescription = "动画效果数量大于零,数量为:" + _count;
                    }
                    else
                    {
                        result.KsAnswerTxt = "false";
                        result.KsAnswerDescription = "动画效果数量为:" + _count + "。";
                    }
                }
                else if (pptEnum == PptAnimationSettingEnum.AnimEffectNum)
                {
                    // Returns early with only the count as text and no description.
                    result.KsAnswerTxt = slide.TimeLine.MainSequence.Count.ToString();
                    return result;
                }
                else if (pptEnum == PptAnimationSettingEnum.MainSequence_Direction)
                {
                    int _count = slide.TimeLine.MainSequence.Count;
                    // This bound check is repeated in each branch that indexes by
                    // MainSequenceIndex. With 2 effects, index 2 passes and index 3 gets the
                    // error.
                    if (_count < MainSequenceIndex)
                    {
                        result.ErrInfo = "动画个数小于指定的参数！";
                        return result; ;
                    }
                    Effect effect = slide.TimeLine.MainSequence[MainSequenceIndex];
                    // ToString on the MsoAnimDirection value gives the enum member name, not a
                    // number.
                    result.KsAnswerTxt = rgbstr = effect.EffectParameters.Direction.ToString();
                }
                else if (pptEnum == PptAnimationSettingEnum.MainSequence_DisplayName)
                {
                    int _count = slide.TimeLine.MainSequence.Count;
                    if (_count < MainSequenceIndex)
                    {
                        result.ErrInfo = "动画个数小于指定的参数！";
                        return result; ;
                    }
                    Effect effect = slide.TimeLine.MainSequence[MainSequenceIndex];
                    result.KsAnswerTxt = rgbstr = effect.DisplayName;
                }
                else if (pptEnum == PptAnimationSettingEnum.MainSequence_EffectType
                    || pptEnum == PptAnimationSettingEnum.MainSequence_RepeatCount)
                {
                    int _count = slide.TimeLine.MainSequence.Count;
                    if (_count < MainSequenceIndex)
                    {
                        result.ErrInfo = "动画个数小于指定的参数！";
                        return result; ;
                    }
                    Effect effect = slide.TimeLine.MainSequence[MainSequenceIndex];
                    // One bound check and one effect lookup serve both properties; the switch only
                    // picks which one is read.
                    switch (pptEnum)
                    {
                        case PptAnimationSettingEnum.MainSequence_EffectType:
                            result.KsAnswerTxt = rgbstr = effect.EffectType.ToString();
                            break;

                        case PptAnimationSettingEnum.MainSequence_RepeatCount:
                            // RepeatCount is a float, so its text follows the current culture's
                            // number format.
                            result.KsAnswerTxt = effect.Timing.RepeatCount.ToString();
                            break;
                    }
                }
                else if (pptEnum == PptAnimationSettingEnum.AnimEffect
                  || pptEnum == PptAnimationSettingEnum.AnimDuration
                 || pptEnum == PptAnimationSettingEnum.AnimTriggerDelayTime)
                {
                    // Effects are matched by their shape's ZOrderPosition against TextFrame, so
                    // TextFrame is used here as a stacking position. The first matching effect
                    // wins and later effects on the same shape are ignored. If nothing matches,
                    // the loop ends and the method returns with neither KsAnswerTxt nor ErrInfo
                    // set.
                    int _count = slide.TimeLine.MainSequence.Count;
                    for (int i = 1; i <= _count; i++)
                    {
                        if (slide.TimeLine.MainSequence[i].Shape.ZOrderPosition == TextFrame)
                        {
                            switch (pptEnum)
                            {
                                case PptAnimationSettingEnum.AnimEffect:
                                    result.KsAnswerTxt = slide.TimeLine.MainSequence[i].EffectType.ToString();
                                    break;
                                case PptAnimationSettingEnum.AnimDuration:
                                    result.KsAnswerTxt = slide.TimeLine.MainSequence[i].Timing.Duration.ToString();
                                    break;
                                case PptAnimationSettingEnum.AnimTriggerDelayTime:
                                    result.KsAnswerTxt = slide.TimeLine.MainSequence[i].Timing.TriggerDelayTime.ToString();
                                    break;
                                case PptAnimationSettingEnum.AnimDirection:
                                default:
                                    break;
                            }
                            return result;
                        }
                    }
                }
                else if (pptEnum == PptAnimationSettingEnum.AnimEffect2
                  || pptEnum == PptAnimationSettingEnum.AnimDuration2
                 || pptEnum == PptAnimationSettingEnum.AnimTriggerDelayTime2
                 || pptEnum == PptAnimationSettingEnum.AnimTriggerType2
                 || pptEnum == PptAnimationSettingEnum.AnimDirection2
                 || pptEnum == PptAnimationSettingEnum.AnimEffectOptions2_BehaviorType
                 || pptEnum == PptAnimationSettingEnum.AnimEffectOptions2_RotationEffect_By
                  || pptEnum == PptAnimationSettingEnum.AnimEffectOptions2_RotationEffect_From
                 || pptEnum == PptAnimationSettingEnum.AnimEffectOptions2_RotationEffect_To
                 || pptEnum == PptAnimationSettingEnum.AnimEffectOptions2_RotationEffect_All
                 || pptEnum == PptAnimationSettingEnum.AnimEffectOptions2_ScaleEffect_ByX
                 || pptEnum == PptAnimationSettingEnum.AnimEffectOptions2_ScaleEffect_ByY
                 || pptEnum == PptAnimationSettingEnum.AnimEffectOptions2_ScaleEffect_FromX
                  || pptEnum == PptAnimationSettingEnum.AnimEffectOptions2_ScaleEffect_FromY
                 || pptEnum == PptAnimationSettingEnum.AnimEffectOptions2_ScaleEffect_ToX
                 || pptEnum == PptAnimationSettingEnum.AnimEffectOptions2_ScaleEffect_ToY
                    || pptEnum == PptAnimationSettingEnum.AnimEffectOptions2_ScaleEffect_All
                  || pptEnum == PptAnimationSettingEnum.AnimEffectProps
                  || pptEnum == PptAnimationSettingEnum.AnimEffectBehaviorsProps)
                {
                    // The effect is chosen by Define1 when it is non-empty, otherwise by position
                    // MainSequenceIndex. The first match is handed to GetParseResult.
                    int _count = slide.TimeLine.MainSequence.Count;
                    for (int i = 1; i <= _count; i++)
                    {
                        if (!string.IsNullOrEmpty(Define1))
                        {
                            // Spaces are stripped from both sides before the substring test. For
                            // example, Define1 "Fly In" becomes "FlyIn" and matches a display name
                            // "1: Fly In Title", which becomes "1:FlyInTitle".
                            if (slide.TimeLine.MainSequence[i].DisplayName.Replace(" ", "").Contains(Define1.Replace(" ", "")))
                            {
                                GetParseResult(pptEnum, slide.TimeLine.MainSequence[i], result);
                                return result;
                            }
                        }
                        else
                        {
                            // Reaching the index by looping means an index past the count falls
                            // through to the "not found" error instead of a COM exception.
                            if (i == MainSequenceIndex)
                            {
                                GetParseResult(pptEnum, slide.TimeLine.MainSequence[i], result);
                                return result;
                            }
                        }
                    }

                    result.ErrInfo = "未找到指定的动画";
                    return result;
                }

                else if (pptEnum == PptAnimationSettingEnum.AnimDirection
                    || pptEnum == PptAnimationSettingEnum.AnimRotation
                    || pptEnum == PptAnimationSettingEnum.AnimTriggerType
                    || pptEnum == PptAnimationSettingEnum.AnimSpeed)
                {
                    int _count = slide.TimeLine.MainSequence.Count;
                    for (int i = 1; i <= _count; i++)
                    {
                        // Same ZOrderPosition match as the group above; the first matching effect
                        // decides the answer.
                        if (slide.TimeLine.MainSequence[i].Shape.ZOrderPosition == TextFrame)
                        {
                            // EffectType is written first and stays in place if the exit check
                            // below fails, so an exit effect comes back with both an effect name
                            // and ErrInfo.
                            result.KsAnswerTxt = slide.TimeLine.MainSequence[i].EffectType.ToString();
                            // Exit effects are rejected for all four properties of this group, not
                            // only for direction.
                            if (slide.TimeLine.MainSequence[i].Exit == MsoTriState.msoTrue)
                            {
                                result.ErrInfo = "动画效果设置错误,未得到方向属性";
                                return result;
                            }
                            switch (pptEnum)
                            {
                                case PptAnimationSettingEnum.AnimDirection:
                                    String txt = "";
                                    // Reading Direction throws for effects that have no direction
                                    // parameter. The catch leaves txt empty unless the effect is a
                                    // Wheel.
                                    try
                                    {
                                        txt = slide.TimeLine.MainSequence[i].EffectParameters.Direction.ToString();
                                    }
                                    catch
                                    {
                                        //对于轮子他的方向属性是这样的：
                                        //轮子  轮子(全部)        4                          
                                        //轮子（1轴）        3813
                                        //轮子（2轴）        3814                           
                                        //轮子（3轴）        3815
                                        //轮子（4轴）        3816
                                        //轮子（8轴）        3817
                                        if (slide.TimeLine.MainSequence[i].EffectType == MsoAnimEffect.msoAnimEffectWheel)
                                        {
                                            // For a Wheel, the variant comes from the legacy
                                            // AnimationSettings.EntryEffect of the shape at Shapes
                                            // index TextFrame, following the table above. For
                                            // example, 3813 minus 3812 gives "1", and 3817 gives
                                            // "5".
                                            txt = (Int32)slide.Shapes[TextFrame].AnimationSettings.EntryEffect - 3812 + "";
                                        }
                                    }
                                    result.KsAnswerTxt = txt;
                                    break;
                                case PptAnimationSettingEnum.AnimRotation:
                                    // Only the first behavior's rotation is read; any later
                                    // behaviors of the effect are not looked at.
                                    result.KsAnswerTxt = slide.TimeLine.MainSequence[i].Behaviors[1].RotationEffect.By.ToString();
                                    break;
                                case PptAnimationSettingEnum.AnimTriggerType:
                                    result.KsAnswerTxt = slide.TimeLine.MainSequence[i].Timing.TriggerType.ToString();
                                    break;
                                case PptAnimationSettingEnum.AnimSpeed:
                                    result.KsAnswerTxt = slide.TimeLine.MainSequence[i].Timing.Speed.ToString();
                                    break;
                                default:
                                    break;
                            }
                            return result;
                        }
                    }
                }
                else if (pptEnum == PptAnimationSettingEnum.MainSequence_TriggerType)
                {
                    int _count = slide.TimeLine.MainSequence.Count;
                    if (_count < MainSequenceIndex)
                    {
                        result.ErrInfo = "动画个数小于指定的参数！";
                        return result; ;
                    }
                    Effect effect = slide.TimeLine.MainSequence[MainSequenceIndex];
                    // Gives the MsoAnimTriggerType member name of the effect at MainSequenceIndex.
                    result.KsAnswerTxt = rgbstr = effect.Timing.TriggerType.ToString();
                }
                else if (pptEnum == PptAnimationSettingEnum.MainSequence_ShapeText)
                {
                    int _count = slide.TimeLine.MainSequence.Count;
                    if (_count < MainSequenceIndex)
                    {
                        result.ErrInfo = "动画个数小于指定的参数！";
                        return result;
                    }
                    Effect effect = slide.TimeLine.MainSequence[MainSequenceIndex];
                    // "#" is the answer for a shape whose text is empty or whitespace. The empty
                    // catch also turns a shape without a usable TextFrame into "#".
                    rgbstr = "#";
                    //textframe可能null
                    try
                    {
                        if (!string.IsNullOrWhiteSpace(effect.Shape.TextFrame.TextRange.Text))
                        {
                            rgbstr = effect.Shape.TextFrame.TextRange.Text;
                        }
                    }
                    catch { }
                    result.KsAnswerTxt = rgbstr;
                }
                else if (pptEnum == PptAnimationSettingEnum.MainSequence_SoundEffect
                    || pptEnum == PptAnimationSettingEnum.MainSequence_BuildByLevelEffect
                    || pptEnum == PptAnimationSettingEnum.MainSequence_TextUnitEffect
                    || pptEnum == PptAnimationSettingEnum.MainSequence_AnimateTextInReverse
                    || pptEnum == PptAnimationSettingEnum.MainSequence_Amount
                    || pptEnum == PptAnimationSettingEnum.MainSequence_AfterEffect
                    )
                {
                    int _count = slide.TimeLine.MainSequence.Count;
                    if (_count < MainSequenceIndex)
                    {
                        result.ErrInfo = "动画个数小于指定的参数！";
                        return result; ;
                    }
                    // Bound check and lookup are shared; the switch below reads one part of
                    // EffectInformation or EffectParameters.
                    Effect effect = slide.TimeLine.MainSequence[MainSequenceIndex];
                    switch (pptEnum)
                    {
                        case PptAnimationSettingEnum.MainSequence_SoundEffect:
                            SoundEffect soundEffect = effect.EffectInformation.SoundEffect;
                            // When there is no SoundEffect object, KsAnswerTxt is left unset and
                            // ErrInfo stays empty.
                            if (soundEffect != null)
                            {
                                result.KsAnswerTxt = soundEffect.Name;
                            }
                            break;

                        case PptAnimationSettingEnum.MainSequence_BuildByLevelEffect:
                            result.KsAnswerTxt = effect.EffectInformation.BuildByLevelEffect.ToString();
                            break;

                        case PptAnimationSettingEnum.MainSequence_AfterEffect:
                            //点击之后还有三种选项：变灰、变色、隐藏
                            //如果是选择的变灰或隐藏  结果是：变灰：MsoAnimAfterEffectDim、隐藏：MsoAnimAfterEffectHide
                            //如果是选择变色，那么推出来的结果是：变灰   需要特殊处理一下
                            if (effect.EffectInformation.AfterEffect.Equals(MsoAnimAfterEffect.msoAnimAfterEffectDim))
                            {
                                result.KsAnswerTxt = effect.EffectInformation.Dim.RGB.ToString();
                            }
                            else
                            {
                                result.KsAnswerTxt = effect.EffectInformation.AfterEffect.ToString();
                            }
                            break;

                        case PptAnimationSettingEnum.MainSequence_TextUnitEffect:
                            result.KsAnswerTxt = effect.EffectInformation.TextUnitEffect.ToString();
                            break;
                        case PptAnimationSettingEnum.MainSequence_AnimateTextInReverse:
                            // Only msoTrue maps to "true"; every other tri-state value, including
                            // msoCTrue, gives "false".
                            result.KsAnswerTxt = (effect.EffectInformation.AnimateTextInReverse == MsoTriState.msoTrue) ? "true" : "false";
                            break;
                        case PptAnimationSettingEnum.MainSequence_Amount:
                            // Amount is a float and is formatted with the current culture.
                            result.KsAnswerTxt = effect.EffectParameters.Amount.ToString();
                            break;
                    }

                }

                else if (pptEnum == PptAnimationSettingEnum.IsExistAnimOfTextFrame)
                {
                    //是否设置了动画 只查询当前页面
                    int count = slide.TimeLine.MainSequence.Count;
                    // An empty sequence sets only ErrInfo; no true or false answer is produced.
                    if (count == 0)
                    {
                        result.ErrInfo = "考生未设置动画！";
                    }
                    else
                    {
                        bool isExistAnim = false;
                        // Stops at the first effect whose shape's ZOrderPosition equals TextFrame.
                        for (int i = 1; i <= count; i++)
                        {
                            if (slide.TimeLine.MainSequence[i].Shape.ZOrderPosition == TextFrame)
                            {
                                isExistAnim = true;
                                break;
                            }
                        }
                        if (isExistAnim)
                        {
                            result.KsAnswerDescription = "在指定的文本框'" + TextFrame + "'中考生设置了动画。";
                        }
                        else
                        {
                            result.KsAnswerDescription = "考生在指定的文本框'" + TextFrame + "'中未设置动画。";
                        }
                        result.KsAnswerTxt = isExistAnim == true ? "true" : "false";   
                    }
                }

                else if (pptEnum == PptAnimationSettingEnum.AnimationOrder)
                {
                    //动画次序 只查询当前页面
                    int count = slide.TimeLine.MainSequence.Count;
                    if (count == 0)
                    {
                        result.ErrInfo = "考生未设置动画！";
                    }
                    else
                    {
                        // -1 marks "no match" and is returned as the text "-1". There is no break,
                        // so the last match wins: a shape with effects at positions 2 and 5 gives
                        // "5".
                        int animationOrder = -1;
                        for (int i = 1; i <= count; i++)
                        {
                            if (slide.TimeLine.MainSequence[i].Shape.ZOrderPosition == TextFrame)
                            {
                                animationOrder = i;
                            }
                        }
                        if (animationOrder != -1)
                        {
                            result.KsAnswerDescription = "在指定的文本框'" + TextFrame + "'中考生设置了动画次序为" + animationOrder + "。";
                        }
                        else
                        {
                            result.KsAnswerDescription = "考生在指定的文本框'" + TextFrame + "'中未设置动画次序。";
                        }
                        result.KsAnswerTxt = animationOrder.ToString();
                    }
                }

                else if (pptEnum == PptAnimationSettingEnum.AnimationDisplayNameOrder)
                {
                    //动画次序 只查询当前页面
                    CheckAnimOrderByDisplayName(result, slide);
                }
                else if (pptEnum == PptAnimationSettingEnum.HasAnimEffectOfFind
                    || pptEnum == PptAnimationSettingEnum.IsQuitAnimEffectOfFind)
                {
                    //检查当前页面中是否包含Find查找的文本的动画
                    //是否设置了动画 只查询当前页面
                    int count = slide.TimeLine.MainSequence.Count;
                    if (count == 0)
                    {
                        result.ErrInfo = "考生未设置动画！";
                    }
                    else
                    {
                        // Define2 picks the n-th text match, counted from 1, and defaults to 1. A
                        // non-numeric Define2 makes Convert throw into the outer catch.
                        int num = 1;
                        if (!string.IsNullOrEmpty(Define2))
                        {
                            num = Convert.ToInt32(Define2);
                        }
                        int count2 = 1;
                        bool hasFind = false;
                        Effect effToPro = null;
                        for (int i = 1; i <= count; i++)
                        {
                            // Only effects on shapes that have a text frame containing text are
                            // considered.
                            if (slide.TimeLine.MainSequence[i].Shape.HasTextFrame == MsoTriState.msoTrue && slide.TimeLine.MainSequence[i].Shape.TextFrame.HasText == MsoTriState.msoTrue)
                            {
                                String txt = slide.TimeLine.MainSequence[i].Shape.TextFrame.TextRange.Text;
                                // Because && short-circuits, count2 advances only on text matches.
                                // With Define2 "2", the first match compares 2 == 1 and count2
                                // becomes 2; the second match compares 2 == 2 and is taken.
                                if (txt.Contains(Define1) && num == count2++)
                                {
                                    effToPro = slide.TimeLine.MainSequence[i];
                                    hasFind = true;
                                    break;
                                }
                            }
                        }

                        switch (pptEnum)
                        {
                            case PptAnimationSettingEnum.HasAnimEffectOfFind:
                                result.KsAnswerTxt = hasFind ? "true" : "false";
                                break;
                            case PptAnimationSettingEnum.IsQuitAnimEffectOfFind:
                                //是否退出动画
                                if (hasFind && effToPro.Exit == MsoTriState.msoTrue)
                                {
                                    result.KsAnswerTxt = "true";
                                }
                                else
                                {
                                    result.KsAnswerTxt = "false";
                                }
                                break;
                        }
                    }
                }
            }
            catch
            {
                // Overwrites ErrInfo from any COM failure, but leaves a KsAnswerTxt that was set
                // before the exception.
                result.ErrInfo = "无效属性信息";
            }
            return result;
        }

        /// <summary>
        /// Writes only KsAnswerTxt. Enum values without a case here leave it unchanged.
        /// Behaviors[1] is the effect's first behavior, and the calls throw into GetKsAnswer's
        /// catch when the effect has none of the requested kind.
        /// </summary>
        private void GetParseResult(PptAnimationSettingEnum pptEnum, Effect eff, KsAnswerOfString ksResult)
        {
            switch (pptEnum)
            {
                case PptAnimationSettingEnum.AnimEffect2:
                    ksResult.KsAnswerTxt = eff.EffectType.ToString();
                    break;
                case PptAnimationSettingEnum.AnimDuration2:
                    ksResult.KsAnswerTxt = eff.Timing.Duration.ToString();
                    break;
                case PptAnimationSettingEnum.AnimTriggerDelayTime2:
                    ksResult.KsAnswerTxt = eff.Timing.TriggerDelayTime.ToString();
                    break;
                case PptAnimationSettingEnum.AnimTriggerType2:
                    ksResult.KsAnswerTxt = eff.Timing.TriggerType.ToString();
                    break;
                case PptAnimationSettingEnum.AnimDirection2:
                    ksResult.KsAnswerTxt = eff.EffectParameters.Direction.ToString();
                    break;
                case PptAnimationSettingEnum.AnimEffectOptions2_BehaviorType:
                    ksResult.KsAnswerTxt = eff.Behaviors[1].Type.ToString();
                    break;
                case PptAnimationSettingEnum.AnimEffectOptions2_RotationEffect_By:
                    ksResult.KsAnswerTxt = eff.Behaviors[1].RotationEffect.By.ToString();
                    break;
                case PptAnimationSettingEnum.AnimEffectOptions2_RotationEffect_From:
                    ksResult.KsAnswerTxt = eff.Behaviors[1].RotationEffect.From.ToString();
                    break;
                case PptAnimationSettingEnum.AnimEffectOptions2_RotationEffect_To:
                    ksResult.KsAnswerTxt = eff.Behaviors[1].RotationEffect.To.ToString();
                    break;
                case PptAnimationSettingEnum.AnimEffectOptions2_RotationEffect_All:
                    // The answer has the form "By;From;To", in that order, with each float
                    // formatted using the current culture.
                    ksResult.KsAnswerTxt =
                        String.Format("{"+"0};{"+"1};{"+"2}",
                        eff.Behaviors[1].RotationEffect.By.ToString(),
                        eff.Behaviors[1].RotationEffect.From.ToString(),
                        eff.Behaviors[1].RotationEffect.To.ToString());
                    break;
                case PptAnimationSettingEnum.AnimEffectOptions2_ScaleEffect_ByX:
                    ksResult.KsAnswerTxt = eff.Behaviors[1].ScaleEffect.ByX.ToString();
                    break;
                case PptAnimationSettingEnum.AnimEffectOptions2_ScaleEffect_ByY:
                    ksResult.KsAnswerTxt = eff.Behaviors[1].ScaleEffect.ByY.ToString();
                    break;
                case PptAnimationSettingEnum.AnimEffectOptions2_ScaleEffect_FromX:
                    ksResult.KsAnswerTxt = eff.Behaviors[1].ScaleEffect.FromX.ToString();
                    break;
                case PptAnimationSettingEnum.AnimEffectOptions2_ScaleEffect_FromY:
                    ksResult.KsAnswerTxt = eff.Behaviors[1].ScaleEffect.FromY.ToString();
                    break;
                case PptAnimationSettingEnum.AnimEffectOptions2_ScaleEffect_ToX:
                    ksResult.KsAnswerTxt = eff.Behaviors[1].ScaleEffect.ToX.ToString();
                    break;
                case PptAnimationSettingEnum.AnimEffectOptions2_ScaleEffect_ToY:
                    ksResult.KsAnswerTxt = eff.Behaviors[1].ScaleEffect.ToY.ToString();
                    break;
                case PptAnimationSettingEnum.AnimEffectOptions2_ScaleEffect_All:
                    // The answer has the form "ByX;ByY;FromX;FromY;ToX;ToY", in that order, with
                    // each value separated by a semicolon.
                    ksResult.KsAnswerTxt =
                        String.Format("{"+"0};{"+"1};{"+"2};{"+"3};{"+"4};{"+"5}",
                        eff.Behaviors[1].ScaleEffect.ByX.ToString(),
                        eff.Behaviors[1].ScaleEffect.ByY.ToString(),
                        eff.Behaviors[1].ScaleEffect.FromX.ToString(),
                        eff.Behaviors[1].ScaleEffect.FromY.ToString(),
                        eff.Behaviors[1].ScaleEffect.ToX.ToString(),
                        eff.Behaviors[1].ScaleEffect.ToY.ToString());
                    break;
                case PptAnimationSettingEnum.AnimEffectProps:
                    // Define8 names the property that ComReflectionUtils reads from the effect. A
                    // null result would throw on ToString and end in the caller's generic error.
                    ksResult.KsAnswerTxt = ComReflectionUtils.GetPropertyByProps(eff, this.Define8).ToString();
                    break;
                case PptAnimationSettingEnum.AnimEffectBehaviorsProps:
                    // Works like the case above, but reads the property from the first behavior
                    // instead of the effect itself.
                    ksResult.KsAnswerTxt = ComReflectionUtils.GetPropertyByProps(eff.Behaviors[1], this.Define8).ToString();
                    break;
            }
        }

        private void CheckAnimOrderByDisplayName(KsAnswerOfString ksResult, Slide slide)
        {
            // RemoveEmptyEntries drops empty pieces, so "A@@@@B" yields two fragments, not three.
            // An empty Define1 therefore yields none, and the answer is simply "true".
            string[] strArray = Define1.Split(new string[] { "@@" }, StringSplitOptions.RemoveEmptyEntries);
            if (strArray.Length == 0)
            {
                ksResult.KsAnswerTxt = "true";
            }
            else
            {
                int count = slide.TimeLine.MainSequence.Count;
                if (count == 0)
                {
                    ksResult.ErrInfo = "考生未设置动画！";
                }
                else
                {
                    StringBuilder sb = new StringBuilder();
                    for (int i = 1; i <= count; i++)
                    {
                        Effect effect = slide.TimeLine.MainSequence[i];
                        string displayName = effect.DisplayName;
                        // i - 1 pairs the effect at 1-based position i with the fragment at
                        // 0-based index i - 1.
                        if (displayName.Contains(strArray[i - 1]))
                        {
                            sb.Append(strArray[i - 1]);
                        }
                        // The separator is appended even on a miss, so the answer always has one
                        // ";" per effect, and misses show up as empty slots.
                        sb.Append(";");
                    }
                    ksResult.KsAnswerTxt = sb.ToString();
                }
            }
        }
    }
}
