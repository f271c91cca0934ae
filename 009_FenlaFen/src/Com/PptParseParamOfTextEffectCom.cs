/*
 * Reads one property from a candidate's PowerPoint presentation through COM interop and returns it
 * as a string answer for scoring. GetKsAnswer checks the input object and turns OpvbKey.PropKey
 * into a PptTextEffectEnum. It then checks SlideNum and ShapeNum against the slide and picks a
 * shape by its text (TextCharactor), by its name, or by its position. The requested property of
 * that shape is formatted into KsAnswerTxt. Problems are reported through ErrInfo or
 * KsAnswerDescription on the same result object, and a COM error inside the main body becomes a
 * generic ErrInfo. GetShapeAnimateByQry handles the two animation-by-name keys and writes into the
 * result object it is given.
 */
using System;
using System.Linq;
using System.Text;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using FenlaFen.ParseParam;
using System.Drawing;
using FenlaFen.Utils;

namespace FenlaFen.Com
{
    /// <summary>
    /// Specializes AbstractPptParseParamOfTextEffect for a live COM presentation. Parameters such
    /// as SlideNum, ShapeNum, TextCharactor, Define1 and OpvbKey come from the base type and are
    /// only read here, never written.
    /// </summary>
    class PptParseParamOfTextEffectCom : AbstractPptParseParamOfTextEffect
    {
        /// <summary>
        /// Returns a new KsAnswerOfString on every path, and the caller tells success from failure
        /// by which of KsAnswerTxt, ErrInfo or KsAnswerDescription was set. scoringResourcePath is
        /// not read in this method.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString ksResult = new KsAnswerOfString();
            // The as-cast yields null for any other object type and for null itself, so the check
            // below covers both cases.
            _Presentation pptPresentation = obj as _Presentation;
            if (pptPresentation == null)
            {
                ksResult.ErrInfo = "[PptParseParamOfTextEffectCom]不是要求的MSPowerPoint._Presentation类型！";
                return ksResult;
            }

            PptTextEffectEnum pptEnum = PptTextEffectEnum.NotSupport;
            try
            {
                // The parse ignores case, so "shapename" and "ShapeName" map to the same member.
                // An unknown or null key throws, and the catch turns it into NotSupport.
                pptEnum = (PptTextEffectEnum)Enum.Parse(typeof(PptTextEffectEnum), this.OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                pptEnum = PptTextEffectEnum.NotSupport;
            }
            if (pptEnum == PptTextEffectEnum.NotSupport)
            {
                ksResult.ErrInfo = "不支持的属性类型！"; return ksResult;
            }
            try
            {
                // Everything from here on runs inside one try. A COM failure in any branch
                // therefore ends in the generic "无效属性信息" error at the bottom and does not reach
                // the caller.
                int slideCount = pptPresentation.Slides.Count;
                //检测考生每页幻灯片个数符合参数要求
                if (slideCount < base.SlideNum)
                {
                    ksResult.ErrInfo = "考生幻灯片个数小于指定的参数！";
                    return ksResult;
                }
                // PowerPoint collections are 1-based, so SlideNum 1 is the first slide. A SlideNum
                // of 0 or less passes the count check above, but this indexer then fails and
                // control goes to the outer catch.
                Slide slide = pptPresentation.Slides[this.SlideNum]; //参数slideNum必须
                // ShapeNum is compared with the count of all shapes on the slide. A ShapeNum of -1
                // or 0 always passes. Later branches that count only some shape types can still
                // find no shape at a position within this bound.
                int shapeCount = slide.Shapes.Count;
                //检测考生除一般的文本框外，其它类型的图形均未在指定的位置找到，必须提交失败
                if (ShapeNum > shapeCount)
                {
                    ksResult.ErrInfo = "未在指定的位置找到图形！";
                    return ksResult;
                }

                //试图取值，没有找到相应的对象，必须提交失败
                string respText = string.Empty;


                #region 查找文本后返回文本框个数

                if (pptEnum == PptTextEffectEnum.IsExists)
                {
                    // -1 scans every autoshape and placeholder that has a text frame for
                    // TextCharactor. The first hit stops the scan. With no hit, KsAnswerTxt keeps
                    // its default value.
                    if (this.ShapeNum == -1)
                    {
                        foreach (Shape sh in slide.Shapes)
                        {
                            //shapeType为占位符且文本不为空或判断文本框
                            if (
                                (sh.Type == MsoShapeType.msoAutoShape ||
                                sh.Type == MsoShapeType.msoPlaceholder) && sh.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue &&
                                StringUtils.IsContainsString(sh.TextEffect.Text, this.TextCharactor))
                            {
                                ksResult.KsAnswerTxt = "true";
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Any ShapeNum other than -1 indexes slide.Shapes directly by 1-based
                        // position. An index of 0 throws here, outside the inner try, so it goes
                        // to the outer catch.
                        Shape sh = slide.Shapes[this.ShapeNum];
                        try
                        {
                            // Reading TextEffect can throw on some shapes. The empty catch
                            // swallows that, so control falls through to the ErrInfo line below
                            // instead of reaching the outer generic message.
                            string shText = sh.TextEffect.Text;
                            bool flag = StringUtils.IsContainsString(shText, this.TextCharactor);
                            // The answer is the literal string "true" or "false".
                            ksResult.KsAnswerTxt = flag ? "true" : "false";
                            return ksResult;
                        }
                        catch
                        {
                        }
                        ksResult.ErrInfo = "从考生作答中按条件未获取作答文本！";
                    }
                }

                #endregion

                //文本框属性
                else if (pptEnum == PptTextEffectEnum.ShapeName
                || pptEnum == PptTextEffectEnum.ShapeTextEffectText
                || pptEnum == PptTextEffectEnum.PresetShape
                || pptEnum == PptTextEffectEnum.PresetTextEffect
                || pptEnum == PptTextEffectEnum.ShapeWidth
                || pptEnum == PptTextEffectEnum.ShapeHeight
                || pptEnum == PptTextEffectEnum.ShapeLeft
                || pptEnum == PptTextEffectEnum.ShapeTop
                || pptEnum == PptTextEffectEnum.ShapeAnimDuration
                || pptEnum == PptTextEffectEnum.ShapeAnimDelay
                || pptEnum == PptTextEffectEnum.ShapeAnimEffect
                || pptEnum == PptTextEffectEnum.ShapeAutoType
                || pptEnum == PptTextEffectEnum.ShapeAnimTriggerType
                || pptEnum == PptTextEffectEnum.ShapeAnimTimingRepeatCount
                || pptEnum == PptTextEffectEnum.ShapeAnimTimingRepeatDuration
                || pptEnum == PptTextEffectEnum.ShapeTextShadowStyle
                || pptEnum == PptTextEffectEnum.ShapeTextShadowType
                || pptEnum == PptTextEffectEnum.ShapeGlowColorObjTheme
                || pptEnum == PptTextEffectEnum.ShapeGlowRadius
                || pptEnum == PptTextEffectEnum.ShapeThreeD_Preset3DFmt
                || pptEnum == PptTextEffectEnum.ShapeThreeD_RotationX
                || pptEnum == PptTextEffectEnum.ShapeThreeD_RotationZ
                || pptEnum == PptTextEffectEnum.ShapeAnimEffect_Options
                )
                {
                    // i counts only the shapes that pass the type filter in the positional loop
                    // further down. shNameSb collects one value for each selected shape.
                    int i = 0;
                    StringBuilder shNameSb = new StringBuilder();

                    #region 处理除参数TextCharactor为空时的取值

                    // A non-empty TextCharactor takes priority over ShapeNum. The shape is chosen
                    // by its text, and ShapeNum is ignored for this group of properties.
                    if (!string.IsNullOrEmpty(TextCharactor))
                    {
                        foreach (Shape sh in slide.Shapes)
                        {
                            // Skips shapes without a text frame or with empty text. The contains
                            // test lowercases both sides, so "Hello" matches a search for "HELLO".
                            // The conditions short-circuit in order, so TextEffect.Text is never
                            // read on a shape that lacks a text frame.
                            if (sh.HasTextFrame != MsoTriState.msoTrue ||
                                sh.TextEffect == null ||
                                string.IsNullOrEmpty(sh.TextEffect.Text) ||
                                !sh.TextEffect.Text.ToLower().Contains(TextCharactor.ToLower()))
                            {
                                continue;
                            }
                            if (pptEnum == PptTextEffectEnum.ShapeName)
                            {
                                // Only the first matching shape is used, because the return below
                                // ends the loop after one hit whichever property branch ran.
                                ksResult.KsAnswerTxt = sh.Name;
                            }
                            else if (pptEnum == PptTextEffectEnum.ShapeAutoType)
                            {
                                ksResult.KsAnswerTxt = sh.AutoShapeType.ToString();
                            }
                            else if (pptEnum == PptTextEffectEnum.PresetShape)
                            {
                                ksResult.KsAnswerTxt = sh.TextEffect.PresetShape.ToString();
                            }
                            else if (pptEnum == PptTextEffectEnum.PresetTextEffect)
                            {
                                // PresetTextEffect is written as its numeric enum value, while
                                // PresetShape above is written as the enum name. Expected answers
                                // have to use the same two formats.
                                ksResult.KsAnswerTxt = ((int)sh.TextEffect.PresetTextEffect).ToString();
                            }
                            else if (pptEnum == PptTextEffectEnum.ShapeTextShadowStyle)
                            {
                                ksResult.KsAnswerTxt = sh.Shadow.Style.ToString();
                            }
                            else if (pptEnum == PptTextEffectEnum.ShapeTextShadowType)
                            {
                                ksResult.KsAnswerTxt = sh.Shadow.Type.ToString();
                            }
                            else if (pptEnum == PptTextEffectEnum.ShapeWidth)
                            {
                                // Width, height, left and top all pass through ScoringConst.PToCm
                                // before being formatted. Left and Top are cast to float first.
                                ksResult.KsAnswerTxt = ScoringConst.PToCm(sh.Width).ToString();
                            }
                            else if (pptEnum == PptTextEffectEnum.ShapeHeight)
                            {
                                ksResult.KsAnswerTxt = ScoringConst.PToCm(sh.Height).ToString();
                            }
                            else if (pptEnum == PptTextEffectEnum.ShapeLeft)
                            {
                                ksResult.KsAnswerTxt = ScoringConst.PToCm((float)sh.Left).ToString();
                            }
                            else if (pptEnum == PptTextEffectEnum.ShapeTop)
                            {
                                ksResult.KsAnswerTxt = ScoringConst.PToCm((float)sh.Top).ToString();
                            }
                            else if (pptEnum == PptTextEffectEnum.ShapeGlowColorObjTheme)
                            {
                                ksResult.KsAnswerTxt = sh.Glow.Color.ObjectThemeColor.ToString();
                            }
                            else if (pptEnum == PptTextEffectEnum.ShapeGlowRadius)
                            {
                                ksResult.KsAnswerTxt = sh.Glow.Radius.ToString();
                            }
                            else if (pptEnum == PptTextEffectEnum.ShapeThreeD_Preset3DFmt)
                            {
                                ksResult.KsAnswerTxt = sh.ThreeD.PresetThreeDFormat.ToString();
                            }
                            else if (pptEnum == PptTextEffectEnum.ShapeThreeD_RotationX)
                            {
                                ksResult.KsAnswerTxt = sh.ThreeD.RotationX.ToString();
                            }
                            else if (pptEnum == PptTextEffectEnum.ShapeThreeD_RotationZ)
                            {
                                ksResult.KsAnswerTxt = sh.ThreeD.RotationZ.ToString();
                            }
                            else if (pptEnum == PptTextEffectEnum.ShapeAnimDuration ||
                                pptEnum == PptTextEffectEnum.ShapeAnimDelay ||
                                pptEnum == PptTextEffectEnum.ShapeAnimEffect ||
                                pptEnum == PptTextEffectEnum.ShapeAnimTriggerType ||
                                pptEnum == PptTextEffectEnum.ShapeAnimTimingRepeatCount ||
                                pptEnum == PptTextEffectEnum.ShapeAnimTimingRepeatDuration || 
                                pptEnum == PptTextEffectEnum.ShapeAnimEffect_Options)
                            {
                                // Only the slide's main animation sequence is searched, and only
                                // the first effect found for this shape is read.
                                Effect effect = slide.TimeLine.MainSequence.FindFirstAnimationFor(sh);
                                if (effect != null)
                                {
                                    switch (pptEnum)
                                    {
                                        case PptTextEffectEnum.ShapeAnimDuration:
                                            ksResult.KsAnswerTxt = effect.Timing.Duration.ToString();
                                            break;
                                        case PptTextEffectEnum.ShapeAnimDelay:
                                            ksResult.KsAnswerTxt = effect.Timing.TriggerDelayTime.ToString();
                                            break;
                                        case PptTextEffectEnum.ShapeAnimEffect:
                                            ksResult.KsAnswerTxt = effect.EffectType.ToString(); ;
                                            break;
                                        case PptTextEffectEnum.ShapeAnimEffect_Options:
                                            // Define1 selects which option parts are reported.
                                            // When it contains both "序列" and "方向", the text
                                            // becomes "序列:{unit}|方向:{direction}|" and the Trim
                                            // removes the outer bar. With neither keyword the
                                            // answer is an empty string.
                                            string txt = "";
                                            // A null Define1 throws here, and control goes to the
                                            // outer catch.
                                            if (Define1.Contains("序列"))
                                            {
                                                txt += string.Format("序列:{0}|", effect.EffectInformation.TextUnitEffect.ToString());
                                            }
                                            if (Define1.Contains("方向"))
                                            {
                                                txt += string.Format("方向:{0}|", effect.EffectParameters.Direction.ToString());
                                            }


                                            ksResult.KsAnswerTxt = txt.Trim('|');
                                            break;
                                        case PptTextEffectEnum.ShapeAnimTriggerType:
                                            ksResult.KsAnswerTxt = effect.Timing.TriggerType.ToString();
                                            break;
                                        case PptTextEffectEnum.ShapeAnimTimingRepeatCount:
                                            ksResult.KsAnswerTxt = effect.Timing.RepeatCount.ToString();
                                            break;
                                        case PptTextEffectEnum.ShapeAnimTimingRepeatDuration:
                                            ksResult.KsAnswerTxt = effect.Timing.RepeatDuration.ToString();
                                            break;
                                    }
                                }
                                else 
                                {
                                    // A shape with no main-sequence effect gets a description
                                    // instead of an answer, and KsAnswerTxt keeps its default.
                                    ksResult.KsAnswerDescription = "用户未设置'动画开始设置'";
                                }
                            }
                            // Reached for the first text match whatever the key was. Keys from the
                            // outer list with no branch here, such as ShapeTextEffectText, return
                            // with KsAnswerTxt unset.
                            return ksResult;
                        }
                        // Only reached when no shape on the slide has text that contains
                        // TextCharactor.
                        ksResult.ErrInfo = "未找到包含'" + TextCharactor + "'的图形";
                        return ksResult;
                    }

                    #endregion

                    #region 取指定或序列shape值
                    // A ShapeNum of 0 or less switches to collecting every qualifying shape
                    // instead of one.
                    bool debugFlag = this.ShapeNum <= 0;
                    foreach (Shape sh in slide.Shapes)
                    {
                        // Only autoshapes, and placeholders that have a text frame, are counted;
                        // any other type is skipped and does not advance i. For example, shapes
                        // [picture, autoshape, placeholder with text] give the autoshape i=1 and
                        // the placeholder i=2. ShapeNum 2 then selects the placeholder, although
                        // it is third on the slide.
                        if (sh.Type != MsoShapeType.msoAutoShape &&
                            (sh.Type != MsoShapeType.msoPlaceholder || sh.HasTextFrame != MsoTriState.msoTrue)) continue;
                        i += 1;
                        try
                        {
                            // Once ShapeNum matches, the loop keeps running, but no later shape
                            // can match again, so only one value is collected. If ShapeNum exceeds
                            // the filtered count, nothing is collected and the answer is empty.
                            if (i == this.ShapeNum || debugFlag)
                            {
                                //获取指定位置图形的值
                                if (pptEnum == PptTextEffectEnum.ShapeName)
                                {
                                    shNameSb.Append( sh.Name + ",");
                                }
                                else if (pptEnum == PptTextEffectEnum.ShapeTextEffectText)
                                {
                                    // Only the properties in this chain add a value. Other keys
                                    // from the outer list, for example ShapeHeight or the
                                    // animation keys, add nothing and give an empty answer when
                                    // TextCharactor is empty.
                                    shNameSb.Append(sh.TextEffect.Text + ",");
                                }
                                else if (pptEnum == PptTextEffectEnum.PresetShape)
                                {
                                    shNameSb.Append(sh.TextEffect.PresetShape + ",");
                                }
                                else if (pptEnum == PptTextEffectEnum.PresetTextEffect)
                                {
                                    shNameSb.Append((int)sh.TextEffect.PresetTextEffect + ",");
                                }
                                else if (pptEnum == PptTextEffectEnum.ShapeWidth)
                                {
                                    shNameSb.Append(ScoringConst.PToCm(sh.Width) + ",");
                                }
                                else if (pptEnum == PptTextEffectEnum.ShapeLeft)
                                {
                                    shNameSb.Append(ScoringConst.PToCm(sh.Left) + ",");
                                }
                                else if (pptEnum == PptTextEffectEnum.ShapeTop)
                                {
                                    shNameSb.Append(ScoringConst.PToCm(sh.Top) + ",");
                                }
                                else if (pptEnum == PptTextEffectEnum.ShapeGlowColorObjTheme)
                                {
                                    shNameSb.Append(sh.Glow.Color.ObjectThemeColor + ",");
                                }
                                else if (pptEnum == PptTextEffectEnum.ShapeGlowRadius)
                                {
                                    shNameSb.Append(sh.Glow.Radius + ",");
                                }
                                else if (pptEnum == PptTextEffectEnum.ShapeThreeD_Preset3DFmt)
                                {
                                    shNameSb.Append(sh.ThreeD.PresetThreeDFormat + ",");
                                }
                            }
                        }
                        catch (Exception)
                        {
                            // In collect-all mode, a shape whose property read fails is skipped so
                            // the others are still reported. With a specific ShapeNum the
                            // exception is rethrown to the outer catch.
                            if (debugFlag)
                            {
                                continue;
                            }
                            throw;
                        }
                    }

                    // TrimEnd drops the trailing separator, so "Title 1,Rectangle 2," becomes
                    // "Title 1,Rectangle 2". It also drops any commas at the end of the last
                    // value's own text.
                    ksResult.KsAnswerTxt = shNameSb.ToString().TrimEnd(",".ToCharArray());

                    #endregion
                }
                else if (pptEnum == PptTextEffectEnum.FindWordArtStyle ||
                    pptEnum == PptTextEffectEnum.FindShapeStyle)//艺术字样式或形状样式
                {
                    Shape sh = null;
                    TextRange2 textRange = null;

                    #region 处理除参数TextCharactor为空时的取值
                    if (!string.IsNullOrEmpty(TextCharactor))
                    {
                        foreach (Shape shape in slide.Shapes)
                        {
                            // This search reads TextFrame2 and accepts any shape type with a text
                            // frame. The first shape whose text contains TextCharactor, ignoring
                            // case, is taken.
                            if (shape.HasTextFrame == MsoTriState.msoTrue && shape.TextFrame2.TextRange.Text.ToLower().Contains(TextCharactor.ToLower()))
                            {
                                sh = shape;
                                // Find starts at position 0 with match case and whole words both
                                // off, so it agrees with the lowercase contains test that chose
                                // the shape.
                                textRange = sh.TextFrame2.TextRange.Find(TextCharactor, 0, MsoTriState.msoFalse, MsoTriState.msoFalse);
                                break;
                            }
                        }
                    }
                    else 
                    {
                        // With no TextCharactor, textRange stays null, so the else branch below
                        // also runs and its message replaces this one.
                        ksResult.ErrInfo = string.Format("未设置TextCharactor参数");
                    }

                    if (textRange != null)
                    {
                        switch (pptEnum)
                        {
                            case PptTextEffectEnum.FindWordArtStyle:

                                    // Both helpers receive Define1, which names the style details
                                    // to report. They are given the shape or its TextFrame2 found
                                    // above, not the TextRange2 returned by Find.
                                    ksResult.KsAnswerTxt = PptComUntils.FindWordArtStyle(sh.TextFrame2, TextCharactor,Define1);
                                break;
                            case PptTextEffectEnum.FindShapeStyle:
                                ksResult.KsAnswerTxt = PptComUntils.FindShapeStyle(sh, Define1);
                                break;
                        }
                    }
                    else 
                    {
                        ksResult.ErrInfo = string.Format("第{0}张幻灯片中未找到'{1}'", this.SlideNum,this.TextCharactor);
                    }
                    #endregion

                    
                }
                else if (pptEnum == PptTextEffectEnum.ShapeIsExistAnimateByShapeName || 
                    pptEnum == PptTextEffectEnum.ShapeAnimateStartByShapeName)
                {
                    // The helper writes into ksResult directly, and control then falls through to
                    // the final return.
                    GetShapeAnimateByQry(ksResult, slide, pptEnum);
                }
                else
                {
                    // A key matched by none of the branches below leaves ksResult untouched, and
                    // it is returned as is.
                    if (pptEnum == PptTextEffectEnum.ShapeHyperlink) //查找指定p幻灯片指定图形的超链接
                    {
                        foreach (Hyperlink hyperlink in slide.Hyperlinks)
                        {
                            // Hyperlink.Parent is reached through dynamic and its own Parent is
                            // cast. When that grandparent is not a Shape, the cast gives null and
                            // the link is skipped.
                            Shape shape = ((dynamic)hyperlink.Parent).Parent as Shape;

                            // A null TextCharactor throws on ToLower, and control goes to the
                            // outer catch.
                            if (shape != null && shape.HasTextFrame == MsoTriState.msoTrue && shape.TextEffect != null &&
                                !string.IsNullOrEmpty(shape.TextEffect.Text) && shape.TextEffect.Text.ToLower().Contains(this.TextCharactor.ToLower()))
                            {
                                // Returns SubAddress from the first link whose shape text matches,
                                // not Address.
                                ksResult.KsAnswerTxt = hyperlink.SubAddress; return ksResult;
                            }
                        }
                        ksResult.ErrInfo = "未找到指定的超链接";
                        return ksResult;
                    }
                    else if (pptEnum == PptTextEffectEnum.ShapeAllHyperlinks)
                    {
                        // Each link adds its Address, or its SubAddress when Address is empty,
                        // followed by ";". An external link with Address A and an internal link
                        // with SubAddress S give "A;S;", keeping the trailing semicolon. A slide
                        // without links gives "".
                        string strHyperlnks = "";
                        foreach (Hyperlink hyperlink in slide.Hyperlinks)
                        {
                            if (string.IsNullOrEmpty(hyperlink.Address))
                            {
                                strHyperlnks = strHyperlnks + hyperlink.SubAddress + ";";
                            }
                            else
                            {
                                strHyperlnks = strHyperlnks + hyperlink.Address + ";";
                            }
                        }
                        ksResult.KsAnswerTxt = strHyperlnks;
                        return ksResult;
                    }
                    else if (pptEnum == PptTextEffectEnum.ShapeByName_LineColor
                        || pptEnum == PptTextEffectEnum.ShapeByName_Width
                        || pptEnum == PptTextEffectEnum.ShapeByName_Height
                        || pptEnum == PptTextEffectEnum.ShapeByName_Top
                        || pptEnum == PptTextEffectEnum.ShapeByName_Left)
                    {
                        foreach (Shape shape in slide.Shapes)
                        {
                            // Here TextCharactor is matched against the shape name, ignoring case,
                            // not against its text, and the first match wins. An empty
                            // TextCharactor matches the first shape on the slide.
                            if (shape.Name.ToLower().Contains(TextCharactor.ToLower()))
                            {
                                switch (pptEnum)
                                {
                                    case PptTextEffectEnum.ShapeByName_Height:
                                        ksResult.KsAnswerTxt = ScoringConst.PToCm(shape.Height).ToString();
                                        break;
                                    case PptTextEffectEnum.ShapeByName_Width:
                                        ksResult.KsAnswerTxt = ScoringConst.PToCm(shape.Width).ToString();
                                        break;
                                    case PptTextEffectEnum.ShapeByName_Top:
                                        ksResult.KsAnswerTxt = ScoringConst.PToCm(shape.Top).ToString();
                                        break;
                                    case PptTextEffectEnum.ShapeByName_Left:
                                        ksResult.KsAnswerTxt = ScoringConst.PToCm(shape.Left).ToString();
                                        break;
                                    case PptTextEffectEnum.ShapeByName_LineColor:
                                        // The line color is reported as the RGB integer in decimal
                                        // text.
                                        ksResult.KsAnswerTxt = shape.Line.ForeColor.RGB.ToString();
                                        break;
                                    
                                }
                                
                                return ksResult;
                            }
                        }
                        ksResult.ErrInfo = "未找到指定的shape";
                        return ksResult;
                    }
                    else if (pptEnum == PptTextEffectEnum.ShapeNumbers)
                    {
                        int shapeNum = 0;
                        foreach (Shape shape in slide.Shapes)
                        {
                            // Counts shapes whose name contains TextCharactor, ignoring case. An
                            // empty TextCharactor counts every shape on the slide.
                            if (shape.Name.ToLower().Contains(TextCharactor.ToLower()))
                            {
                                shapeNum++; ;
                            }
                        }

                        ksResult.KsAnswerTxt = shapeNum.ToString();
                        return ksResult;
                    }
                }
            }
            catch (Exception)
            {
                // Replaces any ErrInfo set earlier. Fields already written, such as KsAnswerTxt,
                // are kept.
                ksResult.ErrInfo = "无效属性信息";
            }
            return ksResult;
        }

        /// <summary>
        /// 获取动画开始触发方式
        /// </summary>
        /// <param name="ksResult"></param>
        /// <param name="slide"></param>
        /// <param name="pptEnum"></param>
        private void GetShapeAnimateByQry(KsAnswerOfString ksResult, Slide slide,PptTextEffectEnum pptEnum)
        {
            // sh stays null if no shape is found. The method then returns without touching
            // ksResult, so the caller sees its defaults.
            Shape sh = null;
            // A ShapeNum of 0 or less selects by name. Here the Contains test is case-sensitive,
            // unlike the lowercase matching in GetKsAnswer.
            if (this.ShapeNum <= 0)
            {
                foreach (Shape shape in slide.Shapes)
                {
                    string shapeName = shape.Name;
                    // A null TextCharactor throws here. Because this method is called inside
                    // GetKsAnswer's try, the result is the generic error message.
                    if (shapeName.Contains(this.TextCharactor))
                    {
                        sh = shape;
                        break;
                    }
                } 
            }
            else 
            {
                // A positive ShapeNum counts every shape on the slide, 1-based, with no type
                // filter, so position 3 is the third entry in slide.Shapes. A ShapeNum beyond the
                // count finds nothing.
                int index = 0;
                foreach (Shape shape in slide.Shapes)
                {
                    index++;
                    if (index == this.ShapeNum)
                    {
                        sh = shape;
                        break;
                    }
                }
            }

            if (sh == null)
            {
                return;
            }

            switch (pptEnum)
            {
                case PptTextEffectEnum.ShapeIsExistAnimateByShapeName:
                    // Only an animated shape gets an answer, which is always "true". A shape with
                    // Animate off leaves KsAnswerTxt unset.
                    if (sh.AnimationSettings.Animate == MsoTriState.msoTrue)
                    {
                        ksResult.KsAnswerTxt = sh.AnimationSettings.Animate == MsoTriState.msoTrue ? "true" : "false";
                    }
                    break;
                case PptTextEffectEnum.ShapeAnimateStartByShapeName:

                    // The trigger type comes from the first main-sequence effect for the shape.
                    // When there is none, a description is set instead of an answer.
                    Effect effect = slide.TimeLine.MainSequence.FindFirstAnimationFor(sh);
                    if (effect != null)
                    {
                        ksResult.KsAnswerTxt = effect.Timing.TriggerType.ToString();
                    }
                    else
                    {
                        ksResult.KsAnswerDescription = "用户未设置'动画开始设置'";
                    }
                    break;
                default:
                    break;
            }
        }
    }
}
