/*
 * Reads one property of a shape on a candidate's PowerPoint presentation and returns it as text in
 * a KsAnswerOfString, or fills ErrInfo when it cannot. GetKsAnswer parses OpvbKey.PropKey into a
 * PptShapeEnum and checks SlideNum and ShapeNum against the slide. It then picks a shape by one of
 * several lookups chosen by the enum: a running count of shapes matching Define1, a text search
 * with Find, a hyperlink scan, or one of the two private helpers. For the text-located kinds,
 * FillKsAnswerOfShape turns the chosen shape into the answer. All settings come from inherited
 * members such as SlideNum, ShapeNum, Define1, Define2, Find and Count.
 */
using System;
using System.Linq;
using System.Text;


using MSPowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace FenlaFen.Com
{
    using FenlaFen.ParseParam;
    using FenlaFen.Utils;
    using Microsoft.Office.Core;
    using Microsoft.Office.Interop.PowerPoint;

    /// <summary>
    /// pptShape解析器实现类com版
    /// </summary>
    class PptParseParamOfShapeCom : AbstractPptParseParamOfShape
    {
        #region IOpvbParseParam 成员
        /// <summary>
        /// 获取考生关键对象的属性(参照去后面的属性及szValueDefine参数)
        /// </summary>
        /// <param name="obj">输入整个pptcom对象</param>
        /// <param name="scoringResourcePath">评分资源路径</param>
        /// <returns>.</returns>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            // One result object is shared by all branches. Each branch fills either KsAnswerTxt or
            // ErrInfo, and a few miss paths leave both untouched.
            KsAnswerOfString ksResult = new KsAnswerOfString();
            // Only a _Presentation is accepted. The as-cast yields null for any other object,
            // including a null obj, so nothing throws here.
            MSPowerPoint._Presentation comPpt = obj as MSPowerPoint._Presentation;

            if (comPpt == null)
            {
                ksResult.ErrInfo = "[PptParseParamOfShapeCom]不是要求的MSPowerPoint._Presentation类型！";
                return ksResult;
            }

            PptShapeEnum pptEnum = PptShapeEnum.NotSupport;
            try
            {
                // The key is matched case-insensitively against the enum names. An unknown name
                // throws and is mapped to NotSupport, so an unknown key and an explicit NotSupport
                // key end at the same error.
                pptEnum =
                    (PptShapeEnum)Enum.Parse(typeof(PptShapeEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                pptEnum = PptShapeEnum.NotSupport;
            }

            if (pptEnum == PptShapeEnum.NotSupport)
            {
                ksResult.ErrInfo = "不支持的属性类型！";
                return ksResult;
            }

            // Any COM or conversion exception in this block lands in the bare catch below,
            // including those raised inside the two private helpers, and is reported as one
            // generic message.
            try
            {
                // COM collections are 1-based, so SlideNum must lie in 1..Count. Only the upper
                // bound is tested here; a SlideNum of 0 or less fails on the indexer and reaches
                // the catch.
                int totalSlideCount = comPpt.Slides.Count;
                if (totalSlideCount < this.SlideNum)
                {
                    ksResult.ErrInfo = "考生幻灯片个数小于指定的参数！";
                    return ksResult;
                }

                var slide = comPpt.Slides[this.SlideNum];
                int maxShapeCount = slide.Shapes.Count;
                // Only an upper bound is tested. Zero or negative ShapeNum values pass and are
                // handled by the index rules further down.
                if (this.ShapeNum > maxShapeCount)
                {
                    ksResult.ErrInfo = "未在指定的位置找到Shape！";
                    return ksResult;
                }

                //确定在指定的index下获取某一类型的对象的属性值,Define1代表匹配的类型
                string definedType = string.Empty;
                int definedTypeCount = 0;//已匹配此类型的对象次数
                int definedIndex = 0;
                // These kinds select the ShapeNum-th shape among those whose type matches Define1,
                // or among all shapes when Define1 is empty. They then read a property of that
                // shape or of one of its group members.
                if (pptEnum == PptShapeEnum.ShapeLeft
                    || pptEnum == PptShapeEnum.ShapeTop
                    || pptEnum == PptShapeEnum.ShapeHeight
                    || pptEnum == PptShapeEnum.ShapeWidth
                    || pptEnum == PptShapeEnum.ShapeStyle
                    || pptEnum == PptShapeEnum.AutoShapeType
                    || pptEnum == PptShapeEnum.GrpItemShapeType
                    || pptEnum == PptShapeEnum.Line_Weight
                    || pptEnum == PptShapeEnum.Shape_Fill_TextureType
                    || pptEnum == PptShapeEnum.Shape_Fill_PresetTextured
                    || pptEnum == PptShapeEnum.Shape_Text
                    || pptEnum == PptShapeEnum.Shape_Text_All
                    )
                {
                    // Example: Define1 = msoPicture and ShapeNum = 2, with shapes [text, picture,
                    // text, picture]. The running count goes 0, 1, 1, 2, so the fourth shape is
                    // chosen.
                    for (int i = 1; i <= maxShapeCount; i++)
                    {
                        var shape = slide.Shapes[i] as Shape;

                        //满足Define1Type的定义
                        if (!string.IsNullOrEmpty(this.Define1))
                        {
                            // A shape matches when its MsoShapeType name equals Define1, or when
                            // it is a placeholder whose contained type name equals Define1. Both
                            // comparisons ignore case.
                            if (this.Define1.Equals(shape.Type.ToString(), StringComparison.OrdinalIgnoreCase)
                                || (shape.Type == MsoShapeType.msoPlaceholder
                                && Define1.Equals(shape.PlaceholderFormat.ContainedType.ToString(), StringComparison.OrdinalIgnoreCase)))
                            {
                                definedTypeCount++;
                            }
                        }
                        else//index跟以前一样
                        {
                            definedTypeCount++;
                        }

                        // A ShapeNum of -1 or less is treated as 1, i.e. the first matching shape.
                        definedIndex = ShapeNum;
                        if (ShapeNum <= -1)
                        {
                            definedIndex = 1;
                        }

                        // The loop returns at the first shape where the count reaches the target,
                        // so no later shape is examined.
                        if (definedTypeCount != definedIndex)
                        {
                            continue;
                        }

                        if (pptEnum == PptShapeEnum.ShapeLeft)
                        {
                            float rtn = shape.Left;
                            // Left, Top, Height and Width are read from the shape in points and
                            // passed through ScoringConst.PToCm before formatting.
                            ksResult.KsAnswerTxt = ScoringConst.PToCm(rtn).ToString();
                        }
                        else if (pptEnum == PptShapeEnum.ShapeTop)
                        {
                            float rtn = shape.Top;
                            ksResult.KsAnswerTxt = ScoringConst.PToCm(rtn).ToString();
                        }
                        else if (pptEnum == PptShapeEnum.ShapeHeight)
                        {
                            float rtn = shape.Height;
                            ksResult.KsAnswerTxt = ScoringConst.PToCm(rtn).ToString();
                        }
                        else if (pptEnum == PptShapeEnum.ShapeWidth)
                        {
                            float rtn = shape.Width;
                            ksResult.KsAnswerTxt = ScoringConst.PToCm(rtn).ToString();
                        }
                        else if (pptEnum == PptShapeEnum.ShapeStyle)
                        {
                            // The answer is the enum member name of the applied style.
                            MsoShapeStyleIndex index = shape.ShapeStyle;
                            ksResult.KsAnswerTxt = index.ToString();
                        }
                        else if (pptEnum == PptShapeEnum.Shape_Text_All)
                        {//获取对象内部所有的文本
                            // Each group member that has text contributes one line, in GroupItems
                            // order, so a non-empty answer ends with a line break. Members without
                            // text add nothing.
                            StringBuilder ess = new StringBuilder();
                            foreach (Shape innerShape in shape.GroupItems)
                            {
                                if (innerShape.HasTextFrame == MsoTriState.msoTrue
                                    && innerShape.TextFrame.HasText == MsoTriState.msoTrue)
                                {
                                    ess.AppendLine(innerShape.TextFrame.TextRange.Text);
                                }
                            }
                            ksResult.KsAnswerTxt = ess.ToString();
                        }
                        else
                        {
                            // These kinds read from a single member of the chosen group, picked by
                            // Define2 as a 1-based position within GroupItems.
                            if (pptEnum == PptShapeEnum.AutoShapeType
                            || pptEnum == PptShapeEnum.GrpItemShapeType
                            || pptEnum == PptShapeEnum.Line_Weight
                            || pptEnum == PptShapeEnum.Shape_Text
                            || pptEnum == PptShapeEnum.Shape_Fill_TextureType
                            || pptEnum == PptShapeEnum.Shape_Fill_PresetTextured)
                            {
                                int innerCount = 0;
                                foreach (Shape innerShape in shape.GroupItems)
                                {
                                    innerCount++;
                                    // Define2 is converted on every pass, and a non-numeric value
                                    // throws into the generic catch. Example: Define2 = 2 skips
                                    // the first member and reads the second.
                                    if (innerCount != Convert.ToInt32(Define2))
                                    {
                                        continue;
                                    }

                                    switch (pptEnum)
                                    {
                                        case PptShapeEnum.AutoShapeType:
                                            ksResult.KsAnswerTxt = innerShape.AutoShapeType.ToString();
                                            break;
                                        case PptShapeEnum.GrpItemShapeType:
                                            ksResult.KsAnswerTxt = innerShape.Type.ToString();
                                            break;
                                        case PptShapeEnum.Line_Weight:
                                            ksResult.KsAnswerTxt = innerShape.Line.Weight.ToString();
                                            break;
                                        case PptShapeEnum.Shape_Text:
                                            // For Shape_Text, a member without text returns with
                                            // KsAnswerTxt unset and no ErrInfo.
                                            if (innerShape.HasTextFrame == MsoTriState.msoTrue
                                                && innerShape.TextFrame.HasText == MsoTriState.msoTrue)
                                            {
                                                ksResult.KsAnswerTxt = innerShape.TextFrame.TextRange.Text;
                                            }
                                            break;
                                        case PptShapeEnum.Shape_Fill_TextureType:
                                            ksResult.KsAnswerTxt = innerShape.Fill.TextureType.ToString();
                                            break;
                                        case PptShapeEnum.Shape_Fill_PresetTextured:
                                            ksResult.KsAnswerTxt = innerShape.Fill.PresetTexture.ToString();
                                            break;
                                    }

                                    // Returns as soon as the indexed member has been handled.
                                    return ksResult;
                                }

                                // Reached when Define2 is larger than the number of group members.
                                ksResult.ErrInfo = "未找到指定的子图形";
                            }
                        }

                        // Once the target shape is reached the method returns here, whether or not
                        // a property was read.
                        return ksResult;
                    }
                    // Reached when fewer shapes match Define1 than the target index requires.
                    ksResult.ErrInfo = "未找到指定的图形";
                    return ksResult;
                }
                else if (pptEnum == PptShapeEnum.ShapeGradientTypeByFind
                    || pptEnum == PptShapeEnum.ShapeFill_BackColorByFind
                    || pptEnum == PptShapeEnum.AutoShapeTypeByFind
                    || pptEnum == PptShapeEnum.Shape_Fill_PresetTexturedByFind
                    || pptEnum == PptShapeEnum.Shape_FillType
                    )
                {
                    // These ByFind kinds pick the target shape with the same Define1 counting as
                    // the branch above. They then search its group members for the first one whose
                    // text contains Find, and read the property from that member.
                    for (int i = 1; i <= maxShapeCount; i++)
                    {
                        var shape = slide.Shapes[i] as Shape;
                        if (!string.IsNullOrEmpty(this.Define1))
                        {
                            if (this.Define1.Equals(shape.Type.ToString(), StringComparison.OrdinalIgnoreCase)
                                || (shape.Type == MsoShapeType.msoPlaceholder
                                && Define1.Equals(shape.PlaceholderFormat.ContainedType.ToString(), StringComparison.OrdinalIgnoreCase)))
                            {
                                definedTypeCount++;
                            }
                        }
                        else//index跟以前一样
                        {
                            definedTypeCount++;
                        }

                        definedIndex = ShapeNum;
                        if (ShapeNum <= -1)
                        {
                            definedIndex = 1;
                        }

                        if (definedTypeCount != definedIndex)
                        {
                            continue;
                        }

                        // Members without a text frame or without text are skipped. An empty Find
                        // matches any member that has text.
                        foreach (Shape innerShape in shape.GroupItems)
                        {
                            if (innerShape.HasTextFrame != MsoTriState.msoTrue
                                || innerShape.TextFrame.HasText != MsoTriState.msoTrue)
                            {
                                continue;
                            }

                            string findText = innerShape.TextFrame.TextRange.Text;
                            // string.Contains is an ordinal, case-sensitive test. A null Find
                            // makes it throw, and the exception reaches the generic catch.
                            if (string.IsNullOrEmpty(findText) || !findText.Contains(this.Find))
                            {
                                continue;
                            }

                            switch (pptEnum)
                            {
                                case PptShapeEnum.ShapeGradientTypeByFind:
                                    ksResult.KsAnswerTxt = innerShape.Fill.PresetGradientType.ToString();
                                    break;
                                case PptShapeEnum.ShapeFill_BackColorByFind:
                                    // Colours are reported as the RGB integer value.
                                    ksResult.KsAnswerTxt = innerShape.Fill.BackColor.RGB.ToString();
                                    break;
                                case PptShapeEnum.AutoShapeTypeByFind:
                                    ksResult.KsAnswerTxt = innerShape.AutoShapeType.ToString();
                                    break;
                                case PptShapeEnum.Shape_Fill_PresetTexturedByFind:
                                    ksResult.KsAnswerTxt = innerShape.Fill.PresetTexture.ToString();
                                    break;
                                case PptShapeEnum.Shape_FillType:
                                    ksResult.KsAnswerTxt = innerShape.Fill.Type.ToString();
                                    break;
                            }
                            return ksResult;
                        }

                        // When no member matches, the error is set and the loop carries on. Later
                        // shapes push the count past the target, so the method falls through to
                        // the final return with this error still set.
                        ksResult.ErrInfo = "未找到指定的图形";
                    }
                }
                else if (pptEnum == PptShapeEnum.ShapeHoriCenter
               || pptEnum == PptShapeEnum.ShapeVertCenter
               || pptEnum == PptShapeEnum.ShapeStyleByFindTxt
               || pptEnum == PptShapeEnum.ShapeLeftByFindTxt
               || pptEnum == PptShapeEnum.ShapeTopByFindTxt
               || pptEnum == PptShapeEnum.ShapeWidthByFindTxt
               || pptEnum == PptShapeEnum.ShapeHeightByFindTxt
               || pptEnum == PptShapeEnum.ShapeFillBackColorByFindTxt
               || pptEnum == PptShapeEnum.ShapeFillType
               || pptEnum == PptShapeEnum.Shape_Reflection
               || pptEnum == PptShapeEnum.Shape_Rotation
               || pptEnum == PptShapeEnum.Shape_LineStyle
               || pptEnum == PptShapeEnum.Shape_DashStyle
               || pptEnum == PptShapeEnum.Shape_LineForeColor
               || pptEnum == PptShapeEnum.Shape_LineWeight
               || pptEnum == PptShapeEnum.Shape_AutoShapeType)
                {
                    // Slide dimensions are read once here. Only the centring checks in
                    // FillKsAnswerOfShape use them.
                    float fWidth = comPpt.PageSetup.SlideWidth;
                    float fHeight = comPpt.PageSetup.SlideHeight;

                    int shapeCount = 0;
                    // Selection rules in priority order: a non-empty Find picks the first shape
                    // whose text contains it; otherwise a non-empty Define1 picks the first shape
                    // of that type; otherwise the ShapeNum-th shape is taken, counting from 1. The
                    // first hit is filled and returned.
                    foreach (Shape shape in slide.Shapes)
                    {
                        shapeCount++;

                        if (!string.IsNullOrEmpty(this.Find))
                        {
                            // Shapes without a text frame or without text are passed over, so Find
                            // can only match shapes that carry text.
                            if (shape.HasTextFrame == MsoTriState.msoTrue
                        && shape.TextFrame.HasText == MsoTriState.msoTrue
                        &&
                        shape.TextFrame.TextRange.Text.Contains(this.Find))
                            {
                                FillKsAnswerOfShape(pptEnum, ksResult, fWidth, fHeight, shape);

                                return ksResult;
                            }
                        }
                        else if (!string.IsNullOrEmpty(this.Define1))
                        {
                            if (this.Define1.Equals(shape.Type.ToString(), StringComparison.OrdinalIgnoreCase)
                                || (shape.Type == MsoShapeType.msoPlaceholder
                                && Define1.Equals(shape.PlaceholderFormat.ContainedType.ToString(), StringComparison.OrdinalIgnoreCase)))
                            {
                                FillKsAnswerOfShape(pptEnum, ksResult, fWidth, fHeight, shape);

                                return ksResult;
                            }
                        }
                        else
                        {
                            if (shapeCount == ShapeNum)
                            {
                                FillKsAnswerOfShape(pptEnum, ksResult, fWidth, fHeight, shape);

                                return ksResult;
                            }
                        }
                    }
                    // Reached only when no shape satisfies the active rule. For example, ShapeNum
                    // is 0 or below while both Find and Define1 are empty.
                    ksResult.ErrInfo = "未找到指定的shape";
                }
                else if (pptEnum == PptShapeEnum.ShapeHyperlinkSoundEffectName)
                {
                    // The slide's hyperlink count only gates the search. The link itself is read
                    // from each shape's action settings.
                    int hyperlinkCount = slide.Hyperlinks.Count;
                    string subAddressAndOrAddress = string.Empty;

                    if (hyperlinkCount > 0)
                    {
                        foreach (Shape item in slide.Shapes)
                        {
                            // Define1 = 2 switches from the click action to the mouse-over action.
                            // Any other value keeps the click action.
                            var shapeSetting = item.ActionSettings[PpMouseActivation.ppMouseClick];
                            if (!string.IsNullOrEmpty(this.Define1) && "2".Equals(this.Define1))
                            {
                                shapeSetting = item.ActionSettings[PpMouseActivation.ppMouseOver];
                            }

                            // The target is reset for each shape so that an earlier shape's link
                            // cannot leak into this test. When a SubAddress is present it
                            // overrides Address.
                            subAddressAndOrAddress = string.Empty;
                            if (!string.IsNullOrEmpty(shapeSetting.Hyperlink.Address))
                            {
                                subAddressAndOrAddress = shapeSetting.Hyperlink.Address;
                            }

                            if (!string.IsNullOrEmpty(shapeSetting.Hyperlink.SubAddress))
                            {
                                subAddressAndOrAddress = shapeSetting.Hyperlink.SubAddress;
                            }

                            if (!string.IsNullOrEmpty(subAddressAndOrAddress))
                            {
                                // With Define2 empty, the first shape with any link wins.
                                // Otherwise the link target must contain Define2. If no shape
                                // qualifies, the result is returned with neither text nor error.
                                if (string.IsNullOrEmpty(this.Define2))
                                {
                                    ksResult.KsAnswerTxt = shapeSetting.SoundEffect.Name;
                                    break;
                                }

                                if (subAddressAndOrAddress.Contains(this.Define2))
                                {
                                    ksResult.KsAnswerTxt = shapeSetting.SoundEffect.Name;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        ksResult.ErrInfo = "考生未设置超链接！";
                    }
                }
                else if (pptEnum == PptShapeEnum.GetShapePropValsByShpType)
                {
                    // The helpers build their own result object. Exceptions they raise still reach
                    // the catch below.
                    return this.GetShapePropValsByShpType(slide);
                }
                else if (pptEnum == PptShapeEnum.ShapePropValsByText)
                {
                    return this.GetShapePropValsByText(slide);
                }
            }
            catch
            {
                // Every exception is collapsed into this single message, including those from COM
                // calls, index parsing and property conversion.
                ksResult.ErrInfo = "无效属性信息";
                return ksResult;
            }

            // Reached by branches that fall out of their loops, such as a hyperlink search with no
            // match.
            return ksResult;
        }

        /// <summary>
        /// 通过定位形状的内容，查找某个设计对象。然后取得此对象的某个属性名(可能是属性路径),Data.0.0.Column.value.Settings.ShowSeriesName
        /// </summary>
        /// <param name="slide"></param>
        /// <returns></returns>
        private KsAnswerOfString GetShapePropValsByText(Slide slide)
        {
            var ksResult = new KsAnswerOfString();
            int shapeCount = 0;
            int definedNum = 0;
            // Define1 = 1 requires the trimmed shape text to equal Find exactly. Any other value
            // only requires the text to contain Find. Both tests are case-sensitive.
            if (!string.IsNullOrEmpty(this.Define1) && "1" == this.Define1)
            {
                definedNum = 1;
            }
            foreach (Shape shape in slide.Shapes)
            {
                // With an empty Find every shape is skipped, and the method reports not found.
                if (string.IsNullOrEmpty(this.Find))
                {
                    continue;
                }

                if (shape.HasTextFrame == MsoTriState.msoTrue
                    && shape.TextFrame.HasText == MsoTriState.msoTrue
                     &&
                     ((definedNum == 0 && shape.TextFrame.TextRange.Text.Contains(this.Find))
                     || (definedNum == 1 && shape.TextFrame.TextRange.Text.Trim() == this.Find
                     )))
                {
                    // Only matching shapes are counted, so Count is a 1-based position among
                    // matches. Example: Count = 2 with matches at shapes 1 and 4 reads from shape
                    // 4.
                    shapeCount++;

                    if (shapeCount == this.Count)//表示在第几个满足条件的shape上进行此操作
                    {
                        // Define2 is handed to ComReflectionUtils.GetPropertyByProps as the
                        // property path, and the result is formatted with ToString. A null result
                        // throws, and the exception propagates to GetKsAnswer's catch.
                        ksResult.KsAnswerTxt = ComReflectionUtils.GetPropertyByProps(shape, this.Define2).ToString();
                        return ksResult;
                    }
                }
            }

            ksResult.ErrInfo = "未找到指定的Shape";
            return ksResult;
        }

        /// <summary>
        /// 取得指定的shape类型，获取他的某个特征.主要用于饼图与折线图
        /// </summary>
        /// <param name="slide"></param>
        /// <returns></returns>
        private KsAnswerOfString GetShapePropValsByShpType(Slide slide)
        {
            var ksResult = new KsAnswerOfString();
            int shapeCount = 0;
            // With Define1 empty the type stays msoShapeTypeMixed. A Define1 that is not an
            // MsoShapeType name throws out to GetKsAnswer's catch.
            MsoShapeType shapeType = MsoShapeType.msoShapeTypeMixed;
            if (!string.IsNullOrEmpty(this.Define1))
            {
                shapeType = (MsoShapeType)Enum.Parse(typeof(MsoShapeType), this.Define1, true);
            }
            foreach (Shape shape in slide.Shapes)
            {
                // A shape counts when its own type equals the requested type, or when it is a
                // placeholder holding that type.
                if (shapeType != shape.Type
                    && (shape.Type != MsoShapeType.msoPlaceholder
                    || shapeType != shape.PlaceholderFormat.ContainedType))
                {
                    continue;
                }

                shapeCount++;

                // Count selects the Count-th matching shape, counting from 1.
                if (shapeCount == this.Count)//表示在第几个满足条件的shape上进行此操作
                {
                    if ("ForeColor".Equals(this.Define2, StringComparison.OrdinalIgnoreCase))
                    {
                        ksResult.KsAnswerTxt = shape.Fill.ForeColor.RGB.ToString();
                    }
                    else if ("BackColor".Equals(this.Define2, StringComparison.OrdinalIgnoreCase))
                    {
                        ksResult.KsAnswerTxt = shape.Fill.BackColor.RGB.ToString();
                    }
                    else if ("FillType".Equals(this.Define2, StringComparison.OrdinalIgnoreCase))
                    {
                        ksResult.KsAnswerTxt = shape.Fill.Type.ToString();
                    }
                    else if ("Left".Equals(this.Define2, StringComparison.OrdinalIgnoreCase))
                    {
                        // Unlike the other branches, positions and sizes here are returned raw,
                        // without PToCm.
                        ksResult.KsAnswerTxt = shape.Left.ToString();
                    }
                    else if ("Top".Equals(this.Define2, StringComparison.OrdinalIgnoreCase))
                    {
                        ksResult.KsAnswerTxt = shape.Top.ToString();
                    }
                    else if ("Width".Equals(this.Define2, StringComparison.OrdinalIgnoreCase))
                    {
                        ksResult.KsAnswerTxt = shape.Width.ToString();
                    }
                    else if ("Height".Equals(this.Define2, StringComparison.OrdinalIgnoreCase))
                    {
                        ksResult.KsAnswerTxt = shape.Height.ToString();
                    }

                    // An unrecognised Define2 returns with neither answer nor error.
                    return ksResult;
                }

            }

            ksResult.ErrInfo = "未找到指定的Shape";
            return ksResult;
        }

        /// <summary>
        /// Writes the answer for the chosen shape into ksResult according to pptEnum. fWid and fHet
        /// are the slide width and height, used only by the two centring checks. Kinds not listed
        /// in the switch leave ksResult unchanged.
        /// </summary>
        private void FillKsAnswerOfShape(PptShapeEnum pptEnum, KsAnswerOfString ksResult, float fWid, float fHet, Shape shape)
        {
            switch (pptEnum)
            {
                case PptShapeEnum.ShapeHoriCenter:
                    // Compares Left against half the slide width minus half the shape width, using
                    // StringUtils.IsEqualOfNumberic. Example: a slide 720 wide and a shape 200
                    // wide give an expected Left of 260. The answer is the string true or false.
                    ksResult.KsAnswerTxt =
                                StringUtils.IsEqualOfNumberic(shape.Left.ToString(), (fWid / 2d - shape.Width / 2d).ToString()) ?
                                "true" : "false";
                    break;
                case PptShapeEnum.ShapeVertCenter:
                    // Same test on the vertical axis, using Top, the slide height and the shape
                    // height.
                    ksResult.KsAnswerTxt =
                                StringUtils.IsEqualOfNumberic(shape.Top.ToString(), (fHet / 2d - shape.Height / 2d).ToString()) ?
                                "true" : "false";
                    break;
                case PptShapeEnum.ShapeLeftByFindTxt:
                    var dLeft = shape.Left;
                    // Size and position kinds go through the same PToCm conversion as the
                    // index-based branch.
                    ksResult.KsAnswerTxt = ScoringConst.PToCm(dLeft).ToString();
                    break;
                case PptShapeEnum.ShapeTopByFindTxt:
                    var dTop = shape.Top;
                    ksResult.KsAnswerTxt = ScoringConst.PToCm(dTop).ToString();
                    break;
                case PptShapeEnum.ShapeWidthByFindTxt:
                    var dWidth = shape.Width;
                    ksResult.KsAnswerTxt = ScoringConst.PToCm(dWidth).ToString();
                    break;
                case PptShapeEnum.ShapeHeightByFindTxt:
                    var dHeight = shape.Height;
                    ksResult.KsAnswerTxt = ScoringConst.PToCm(dHeight).ToString();
                    break;
                case PptShapeEnum.ShapeFillBackColorByFindTxt:
                    ksResult.KsAnswerTxt = shape.Fill.BackColor.RGB.ToString();
                    break;
                case PptShapeEnum.ShapeFillType:
                    ksResult.KsAnswerTxt = shape.Fill.Type.ToString();
                    break;
                case PptShapeEnum.ShapeStyleByFindTxt:
                    ksResult.KsAnswerTxt = shape.ShapeStyle.ToString();
                    break;
                case PptShapeEnum.Shape_Reflection:
                    ksResult.KsAnswerTxt = shape.Reflection.Type.ToString();
                    break;
                case PptShapeEnum.Shape_Rotation:
                    ksResult.KsAnswerTxt = shape.Rotation.ToString();
                    break;
                case PptShapeEnum.Shape_LineStyle:
                    // Line style, dash style and fill type are reported as enum member names,
                    // while colours are reported as RGB integers.
                    ksResult.KsAnswerTxt = shape.Line.Style.ToString();
                    break;
                case PptShapeEnum.Shape_DashStyle:
                    ksResult.KsAnswerTxt = shape.Line.DashStyle.ToString();
                    break;
                case PptShapeEnum.Shape_LineForeColor:
                    ksResult.KsAnswerTxt = shape.Line.ForeColor.RGB.ToString();
                    break;
                case PptShapeEnum.Shape_LineWeight:
                    ksResult.KsAnswerTxt = shape.Line.Weight.ToString();
                    break;
                case PptShapeEnum.Shape_AutoShapeType:
                    ksResult.KsAnswerTxt = shape.AutoShapeType.ToString();
                    break;
            }
        }
        #endregion
    }
}
