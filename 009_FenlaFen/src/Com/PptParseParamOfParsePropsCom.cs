/*
 * Reads values out of a PowerPoint presentation opened through COM interop and returns them as a
 * KsAnswerOfString, either as answer text or as an error message. GetKsAnswer parses
 * OpvbKey.PropKey into a PptParsePropsEnum and dispatches on it. For most kinds, Find decides
 * whether the search runs in a master or layout chosen by Define5 and Define6, or on slide
 * SlideNum. The helpers locate a shape, placeholder, effect, slide, design or layout by text,
 * shape type, placeholder type, reflected property value or position, with Count picking the nth
 * match. The located object is then handed to ComReflectionUtils together with the property names
 * in Define8 and the parameters in Define7. Besides that, only the counting and alignment helpers
 * produce answer text themselves.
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
    /// 解析PPT参数管理类 -COM组件方式实现
    /// </summary>
    internal class PptParseParamOfParsePropsCom : AbstractPptParseParamOfParseProps
    {
        /// <summary>
        /// Find values "0" and "1" are handled identically by every branch below: both search a
        /// design's master, and the layout is then chosen only by whether Define6 is blank. Any
        /// other Find value, FINDTYPE_SLIDE included, falls through to slide SlideNum.
        /// </summary>
        private const string FINDTYPE_MASTER = "0";
        private const string FINDTYPE_MASTERLAYOUT = "1";
        private const string FINDTYPE_SLIDE = "2";

        /// <summary>
        /// The answer object built here is returned only on the type check failure, the
        /// unsupported-kind case, or when a helper throws before its result is assigned. In every
        /// other case the helper's own KsAnswerOfString replaces it.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(Object obj, string scoringResourcePath)
        {
            KsAnswerOfString ksAnswer = new KsAnswerOfString();

            // The as cast yields null for any object that is not a _Presentation, so a wrong
            // argument becomes an ErrInfo message instead of an exception.
            _Presentation objPres = obj as _Presentation;
            if (objPres == null)
            {
                ksAnswer.ErrInfo = "[PptParseParamOfParsePropsCom]不是要求的MSPowerPoint._Presentation类型！";
                return ksAnswer;
            }

            PptParsePropsEnum pptPropsEnum = PptParsePropsEnum.NotSupport;
            try
            {
                // The parse ignores case. An unknown name or a null key makes Enum.Parse throw,
                // and the catch maps that to NotSupport so it is reported as an unsupported
                // property type.
                pptPropsEnum = (PptParsePropsEnum)Enum.Parse(typeof(PptParsePropsEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                pptPropsEnum = PptParsePropsEnum.NotSupport;
            }

            // COM failures and parse exceptions inside the helpers are all caught below and
            // reported with one generic message. That message is written to the answer object that
            // ksAnswer still holds, because the helper's assignment never happened.
            try
            {
                switch (pptPropsEnum)
                {
                    case PptParsePropsEnum.NotSupport:
                        ksAnswer.ErrInfo = "不支持的属性类型！";
                        break;
                    case PptParsePropsEnum.PptShapePropValsByTextOrType:
                        // Define5 is the text searched for in design names and Define6 the exact
                        // layout name. A blank Define6 selects the slide master itself.
                        if (FINDTYPE_MASTER.Equals(Find) || FINDTYPE_MASTERLAYOUT.Equals(Find))
                        {
                            ksAnswer = GetSlideMasterCustomLayoutShapePropValsByTextOrType(objPres, Define5, Define6);
                        }
                        else
                        {
                            ksAnswer = GetSlideShapePropValsByTextOrType(objPres);
                        }
                        break;
                    case PptParsePropsEnum.PptFindNumsByType:
                        if (FINDTYPE_MASTER.Equals(Find) || FINDTYPE_MASTERLAYOUT.Equals(Find))
                        {
                            ksAnswer = FindNumsByTypeOfMaster(objPres, Define5, Define6);
                        }
                        else
                        {
                            ksAnswer = FindNumsByTypeOfSld(objPres);
                        }
                        break;
                    case PptParsePropsEnum.PptShapePropValsByPlaceholderFormatType:
                        if (FINDTYPE_MASTER.Equals(Find) || FINDTYPE_MASTERLAYOUT.Equals(Find))
                        {
                            ksAnswer = GetSlideMasterCustomLayoutShapePropValsByPlaceholderFormatType(objPres, Define5, Define6);
                        }
                        else
                        {
                            ksAnswer = GetSlideShapePropValsByPlaceholderFormatType(objPres);
                        }
                        break;
                    // The effect lookup checks Find itself, so it receives no design or layout
                    // arguments here.
                    case PptParsePropsEnum.EffectPropValuesOfPpt:
                        ksAnswer = GetEffectPropValsOfPpt(objPres);
                        break;
                    case PptParsePropsEnum.PresentationPropValuesOfPpt:
                        if (FINDTYPE_MASTER.Equals(Find) || FINDTYPE_MASTERLAYOUT.Equals(Find))
                        {
                            // Define8 carries the property names and Define7 their parameters,
                            // matching the strPropNames, strParams order of both callees.
                            ksAnswer = GetPresentationPropValsOfPptSlideMasterCustomLayout(objPres, Define5, Define6, Define8, Define7);
                        }
                        else
                        {
                            ksAnswer = GetPresentationPropValsOfPpt(objPres, Define8, Define7);
                        }
                        break;
                    case PptParsePropsEnum.PptSlidePropValuesOfPpt:
                        ksAnswer = GetPptSlidePropValsOfPpt(objPres);
                        break;
                    case PptParsePropsEnum.ObjectAlignmentInSlide:
                        if (FINDTYPE_MASTER.Equals(Find) || FINDTYPE_MASTERLAYOUT.Equals(Find))
                        {
                            ksAnswer = GetAlignInfoInSlideMaster(objPres, Define5, Define6);
                        }
                        else
                        {
                            ksAnswer = GetAlignInfoInSlide(objPres);
                        }
                        break;
                    case PptParsePropsEnum.PptPropValsByFindParam:
                        if (FINDTYPE_MASTER.Equals(Find) || FINDTYPE_MASTERLAYOUT.Equals(Find))
                        {
                            ksAnswer = GetMstPropValsOfPptByFindParam(objPres, Define5, Define6);
                        }
                        else
                        {
                            ksAnswer = GetPptSlidePropValsOfPptByFindParam(objPres);
                        }
                        break;
                    // Only reachable for enum members not listed above, and then the empty answer
                    // goes back without an error message.
                    default:
                        return ksAnswer;
                }
            }
            catch
            {
                ksAnswer.ErrInfo = "无效属性信息";
            }

            return ksAnswer;
        }

        #region 按照查找类型在母版或版式中查找指定的Shape
        /// <summary>
        /// Designs are scanned in order starting at index 1, and the first design whose name
        /// contains findDesignName decides the result once a target is found. The match is by
        /// substring and is case-sensitive. Layout names must match in full, ignoring case. If a
        /// design matches but none of its layouts do, the scan goes on to later designs. When
        /// nothing matches, an empty answer without ErrInfo comes back.
        /// </summary>
        private KsAnswerOfString GetSlideMasterCustomLayoutShapePropValsByTextOrType(_Presentation objPres, string findDesignName, string findLayoutName)
        {
            KsAnswerOfString ksAnswer = new KsAnswerOfString();

            int designCount = objPres.Designs.Count;
            for (int i = 1; i <= designCount; i++)
            {
                // Spaces are removed only from the design name. For example, "Office Theme"
                // becomes "OfficeTheme", which contains "Office", but a search text that itself
                // contains a space can never match.
                string tmpDesignName = objPres.Designs[i].Name.Replace(" ", "");
                if (tmpDesignName.Contains(findDesignName))
                {
                    if (string.IsNullOrWhiteSpace(findLayoutName))
                    {
                        return GetShapePropValueByTextOrTypeOfParams(objPres.Designs[i].SlideMaster.Shapes, Define1, Define2, Define3, Define7, Define8, Count);
                    }
                    int cLayCount = objPres.Designs[i].SlideMaster.CustomLayouts.Count;
                    foreach (CustomLayout cLayout in objPres.Designs[i].SlideMaster.CustomLayouts)
                    {
                        if (findLayoutName.Equals(cLayout.Name, StringComparison.OrdinalIgnoreCase))
                        {
                            return GetShapePropValueByTextOrTypeOfParams(cLayout.Shapes, Define1, Define2, Define3, Define7, Define8, Count);
                        }
                    }
                }
            }
            return ksAnswer;
        }

        /// <summary>
        /// SlideNum is used directly as the 1-based COM index. The guard only rejects values above
        /// the slide count, e.g. SlideNum 5 on a four-slide deck.
        /// </summary>
        private KsAnswerOfString GetSlideShapePropValsByTextOrType(_Presentation objPres)
        {
            int slideCount = objPres.Slides.Count;
            KsAnswerOfString ksAnswer = new KsAnswerOfString();

            if (slideCount < SlideNum)
            {
                ksAnswer.ErrInfo = "考生幻灯片个数小于指定的参数！";
                return ksAnswer;
            }
            Slide slide = objPres.Slides[SlideNum];

            return GetShapePropValueByTextOrTypeOfParams(slide.Shapes, Define1, Define2, Define3, Define7, Define8, Count);
        }

        /// <summary>
        /// Combines locating a shape with reading it. The located shape, the property names and the
        /// parameters go to ComReflectionUtils.SetKsAnswerWithParam, using GetPropertyByProps as
        /// the reader, which fills the answer.
        /// </summary>
        private KsAnswerOfString GetShapePropValueByTextOrTypeOfParams(Shapes shapes, string findText, string strOperType, string strShapeType, string strParams, string strPropNames, int shpIndex)
        {
            KsAnswerOfString ksAnswer = new KsAnswerOfString();

            string errMsg;
            Shape objectShape = GetShapePropValueByTextOrType(shapes, findText, strOperType, strShapeType, shpIndex, out errMsg);
            if (!string.IsNullOrEmpty(errMsg))
            {
                ksAnswer.ErrInfo = errMsg;
                return ksAnswer;
            }

            ComReflectionUtils.SetKsAnswerWithParam(ksAnswer, ComReflectionUtils.GetPropertyByProps, objectShape, strPropNames, strParams);

            return ksAnswer;
        }

        /// <summary>
        /// Returns the shpIndex-th matching shape, counting from 1 in the collection's enumeration
        /// order. A non-blank findText selects text mode; otherwise strShapeType is parsed and
        /// shapes are matched by type.
        /// </summary>
        private Shape GetShapePropValueByTextOrType(Shapes shapes, string findText, string strOperType, string strShapeType, int shpIndex, out string errMsg)
        {
            errMsg = "";
            int i = 0;
            if (!string.IsNullOrWhiteSpace(findText))
            {
                foreach (Shape shape in shapes)
                {
                    // Only shapes that have a text frame with actual text are tested, so TextRange
                    // is never read on shapes without text.
                    if (shape.HasTextFrame == MsoTriState.msoTrue && shape.TextFrame.HasText == MsoTriState.msoTrue)
                    {
                        // strOperType "0" means the text contains findText, and "1" means the
                        // trimmed text equals it exactly. Any other value matches nothing, which
                        // ends in the not-found message. With shpIndex 2 and three matching
                        // shapes, the second is returned.
                        if (("0" == strOperType && shape.TextFrame.TextRange.Text.Contains(findText))
                            || ("1" == strOperType && shape.TextFrame.TextRange.Text.Trim() == findText))
                        {
                            i++;
                            if (i == shpIndex) return shape;
                        }
                    }
                }
            }
            else
            {
                if (string.IsNullOrEmpty(strShapeType))
                {
                    errMsg = "给定的查找类型参数不正确！";
                    return null;
                }
                // Case-insensitive parse of an MsoShapeType name. An unknown name throws, and
                // GetKsAnswer turns that into its generic error.
                MsoShapeType shapeType = (MsoShapeType)Enum.Parse(typeof(MsoShapeType), strShapeType, true);

                // Mode "1" compares only Shape.Type. Any other mode also accepts a placeholder
                // whose ContainedType matches, so a picture held in a placeholder counts as
                // msoPicture.
                if (!string.IsNullOrWhiteSpace(strOperType) && "1" == strOperType)
                {
                    foreach (Shape shape in shapes)
                    {
                        if (shapeType == shape.Type)
                        {
                            i++;
                            if (i == shpIndex) return shape;
                        }
                    }
                }
                else
                {
                    foreach (Shape shape in shapes)
                    {
                        if (shapeType == shape.Type
                            || shape.Type == MsoShapeType.msoPlaceholder && shapeType == shape.PlaceholderFormat.ContainedType)
                        {
                            i++;
                            if (i == shpIndex) return shape;
                        }
                    }
                }

            }

            // Reached when fewer than shpIndex shapes matched, which includes every shpIndex of
            // zero or less.
            errMsg = "未找到指定的Shape";
            return null;
        }

        #endregion

        #region 按照PlaceholderFormat类型在母版或版式中查找指定的Placeholder
        /// <summary>
        /// Same design and layout selection as the text-or-type variant, but the target is chosen
        /// by placeholder type in Define1. An unmatched design or layout again yields an empty
        /// answer without ErrInfo.
        /// </summary>
        private KsAnswerOfString GetSlideMasterCustomLayoutShapePropValsByPlaceholderFormatType(_Presentation objPres, string findDesignName, string findLayoutName)
        {
            KsAnswerOfString ksAnswer = new KsAnswerOfString();

            int designCount = objPres.Designs.Count;
            for (int i = 1; i <= designCount; i++)
            {
                string tmpDesignName = objPres.Designs[i].Name.Replace(" ", "");
                if (tmpDesignName.Contains(findDesignName))
                {
                    if (string.IsNullOrWhiteSpace(findLayoutName))
                    {
                        return GetShapePropValueByPlaceholderFormatTypeOfParams(objPres.Designs[i].SlideMaster.Shapes, Define1, Define7, Define8, Count);
                    }
                    int cLayCount = objPres.Designs[i].SlideMaster.CustomLayouts.Count;
                    foreach (CustomLayout cLayout in objPres.Designs[i].SlideMaster.CustomLayouts)
                    {
                        if (findLayoutName.Equals(cLayout.Name, StringComparison.OrdinalIgnoreCase))
                        {
                            return GetShapePropValueByPlaceholderFormatTypeOfParams(cLayout.Shapes, Define1, Define7, Define8, Count);
                        }
                    }
                }
            }
            return ksAnswer;
        }

        /// <summary>
        /// Slide counterpart of the method above, with the same upper-bound check on SlideNum.
        /// </summary>
        private KsAnswerOfString GetSlideShapePropValsByPlaceholderFormatType(_Presentation objPres)
        {
            int slideCount = objPres.Slides.Count;
            KsAnswerOfString ksAnswer = new KsAnswerOfString();

            if (slideCount < SlideNum)
            {
                ksAnswer.ErrInfo = "考生幻灯片个数小于指定的参数！";
                return ksAnswer;
            }
            Slide slide = objPres.Slides[SlideNum];

            return GetShapePropValueByPlaceholderFormatTypeOfParams(slide.Shapes, Define1, Define7, Define8, Count);
        }

        /// <summary>
        /// Walks the Placeholders collection by 1-based index and returns the properties of the
        /// shpIndex-th placeholder whose type is in the '|'-separated list. For example,
        /// "ppPlaceholderTitle|ppPlaceholderCenterTitle" with shpIndex 1 picks the first title of
        /// either kind.
        /// </summary>
        private KsAnswerOfString GetShapePropValueByPlaceholderFormatTypeOfParams(Shapes shapes, string ppPlaceholderType, string strParams, string strPropNames, int shpIndex)
        {
            KsAnswerOfString ksAnswer = new KsAnswerOfString();

            Placeholders objPlaceholders = shapes.Placeholders;
            int pCount = objPlaceholders.Count;
            // With zero placeholders the loop below does not run, and this message is replaced by
            // the not-found message at the end.
            if (pCount <= 0)
            {
                ksAnswer.ErrInfo = "指定的幻灯片中未查找到Placeholder";
            }
            int foundIndex = 0;
            List<PpPlaceholderType> lstPpPlaceholderType = ParsePpTypeByString(ppPlaceholderType);

            for (int i = 1; i <= pCount; i++)
            {
                Shape shp = objPlaceholders[i];
                if (IsFound(lstPpPlaceholderType, shp.PlaceholderFormat.Type))
                {
                    foundIndex++;
                    if (foundIndex == shpIndex)
                    {
                        ComReflectionUtils.SetKsAnswerWithParam(ksAnswer, ComReflectionUtils.GetPropertyByProps, shp, strPropNames, strParams);
                        return ksAnswer;
                    }
                }
            }
            ksAnswer.ErrInfo = "根据参数未找到指定的Placeholders";
            return ksAnswer;
        }

        /// <summary>
        /// Linear membership test; an empty list never matches.
        /// </summary>
        private bool IsFound(List<PpPlaceholderType> lstPpType, PpPlaceholderType GivenPpType)
        {
            foreach (PpPlaceholderType ppType in lstPpType)
            {
                if (ppType == GivenPpType) return true;
            }
            return false;
        }

        /// <summary>
        /// Splits on '|' and drops empty pieces, so "A||B" yields two entries. Names parse ignoring
        /// case, and an unrecognised name becomes ppPlaceholderMixed instead of throwing, e.g.
        /// "ppPlaceholderTitle|bogus" gives Title and Mixed.
        /// </summary>
        private List<PpPlaceholderType> ParsePpTypeByString(string strParam)
        {
            List<string> lststrPps = new List<string>(strParam.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries));
            List<PpPlaceholderType> lstPpTypes = new List<PpPlaceholderType>();
            PpPlaceholderType ppPlaceholderType;
            foreach (var strpp in lststrPps)
            {
                ppPlaceholderType = PpPlaceholderType.ppPlaceholderMixed;
                try
                {
                    ppPlaceholderType = (PpPlaceholderType)Enum.Parse(typeof(PpPlaceholderType), strpp, true);
                }
                catch (Exception)
                {
                    ppPlaceholderType = PpPlaceholderType.ppPlaceholderMixed;
                }
                lstPpTypes.Add(ppPlaceholderType);
            }
            return lstPpTypes;
        }

        #endregion

        #region 在母版或版式、幻灯片中获取动画属性
        /// <summary>
        /// Picks a timeline: the master's or layout's, found as in the shape lookups, otherwise
        /// slide SlideNum's. It then walks MainSequence from 1. The first non-blank option decides
        /// the mode: display name plus shape type, name alone, shape type alone, or an absolute
        /// effect position in Define4. Count selects the nth match in the first three modes and is
        /// ignored by the position mode.
        /// </summary>
        private KsAnswerOfString GetEffectPropValsOfPpt(_Presentation objPres)
        {
            KsAnswerOfString ksAnswer = new KsAnswerOfString();

            int matchedCount = 0;

            string findDesignName = Define5;
            string findLayoutName = Define6;
            Sequence objSeq = null;
            if (FINDTYPE_MASTER.Equals(Find) || FINDTYPE_MASTERLAYOUT.Equals(Find))
            {
                //在母版或版式中查找动画
                int designCount = objPres.Designs.Count;
                for (int i = 1; i <= designCount; i++)
                {
                    string tmpDesignName = objPres.Designs[i].Name.Replace(" ", "");
                    if (tmpDesignName.Contains(findDesignName))
                    {
                        if (string.IsNullOrWhiteSpace(findLayoutName))
                        {
                            // This break leaves the design loop, so the first matching design's
                            // master wins.
                            objSeq = objPres.Designs[i].SlideMaster.TimeLine.MainSequence;
                            break;
                        }
                        int cLayCount = objPres.Designs[i].SlideMaster.CustomLayouts.Count;
                        foreach (CustomLayout cLayout in objPres.Designs[i].SlideMaster.CustomLayouts)
                        {
                            if (findLayoutName.Equals(cLayout.Name, StringComparison.OrdinalIgnoreCase))
                            {
                                objSeq = cLayout.TimeLine.MainSequence;
                                // This break leaves only the layout loop. Later designs whose
                                // names also match are still examined and can replace objSeq.
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                //在幻灯片中查找动画
                if (objPres.Slides.Count < SlideNum)
                {
                    ksAnswer.ErrInfo = "考生幻灯片个数小于指定的参数！";
                    return ksAnswer;
                }
                Slide slide = objPres.Slides[SlideNum];
                objSeq = slide.TimeLine.MainSequence;
            }

            string findValueOfParam = Define1;
            string strOperType = Define2;
            string strShpType = Define3;
            string strEffectIndex = Define4;
            int foundIndex = Count;
            string resPropNames = Define8;
            string params1 = Define7;
            int seqCount = objSeq.Count;
            for (int i = 1; i <= seqCount; i++)
            {
                Effect item = objSeq[i];
                // Both the display name and the shape type must fit, and only then is the effect
                // counted toward Count.
                if (!string.IsNullOrWhiteSpace(findValueOfParam) && !string.IsNullOrWhiteSpace(strShpType))
                {
                    //同时按照DisplayName属性和形状类型
                    string tmpDName = objSeq[i].DisplayName;
                    // The effect is skipped when its name fails the chosen test. An operation type
                    // other than "0" or "1" skips nothing, so every effect goes on to the type
                    // test.
                    if ("0" == strOperType && !tmpDName.Contains(findValueOfParam)
                        || "1" == strOperType && !(tmpDName.Trim() == findValueOfParam))
                    {
                        continue;
                    }
                    // Parsed on each iteration, so an unknown type name throws at the first effect
                    // that passes the name test.
                    MsoShapeType tmpType = (MsoShapeType)Enum.Parse(typeof(MsoShapeType), strShpType, true);
                    // As in the shape lookup, an effect on a placeholder also matches when the
                    // placeholder's ContainedType equals the requested type.
                    if (item.Shape.Type == tmpType || item.Shape.Type == MsoShapeType.msoPlaceholder && item.Shape.PlaceholderFormat.ContainedType == tmpType)
                    {
                        matchedCount++;
                        if (matchedCount == foundIndex)
                        {
                            ComReflectionUtils.SetKsAnswerWithParam(ksAnswer, ComReflectionUtils.GetPropertyByProps, item, resPropNames, params1);
                            return ksAnswer;
                        }
                    }
                }
                else if (!string.IsNullOrWhiteSpace(findValueOfParam))
                {
                    //按照名称
                    string tmpName = objSeq[i].DisplayName;
                    // Name-only mode, with the same "0" contains / "1" trimmed-equals rule as the
                    // shape text search.
                    if (("0" == strOperType && tmpName.Contains(findValueOfParam))
                        || ("1" == strOperType && tmpName.Trim() == findValueOfParam))
                    {
                        matchedCount++;
                        if (matchedCount == foundIndex)
                        {
                            ComReflectionUtils.SetKsAnswerWithParam(ksAnswer, ComReflectionUtils.GetPropertyByProps, item, resPropNames, params1);
                            return ksAnswer;
                        }
                    }
                }
                else if (!string.IsNullOrWhiteSpace(strShpType))
                {
                    //按照形状类型
                    MsoShapeType tmpType = (MsoShapeType)Enum.Parse(typeof(MsoShapeType), strShpType, true);
                    // Type-only mode. The comparison again accepts a placeholder whose contained
                    // type matches.
                    if (item.Shape.Type == tmpType || item.Shape.Type == MsoShapeType.msoPlaceholder && item.Shape.PlaceholderFormat.ContainedType == tmpType)
                    {
                        matchedCount++;
                        if (matchedCount == foundIndex)
                        {
                            ComReflectionUtils.SetKsAnswerWithParam(ksAnswer, ComReflectionUtils.GetPropertyByProps, item, resPropNames, params1);
                            return ksAnswer;
                        }
                    }
                }
                else if (!string.IsNullOrWhiteSpace(strEffectIndex))
                {
                    //按照动画顺序
                    int tmpInt = Convert.ToInt32(strEffectIndex);
                    if (tmpInt == i)
                    {
                        ComReflectionUtils.SetKsAnswerWithParam(ksAnswer, ComReflectionUtils.GetPropertyByProps, item, resPropNames, params1);
                        return ksAnswer;
                    }
                }
            }

            // Reached when all four selectors are blank, when the position exceeds the sequence
            // length, or when fewer than Count effects matched.
            ksAnswer.ErrInfo = "参数设置不正确，或者根据参数未查找到指定的动画";
            return ksAnswer;
        }
        #endregion

        #region 演示文档属性获取
        /// <summary>
        /// Reads the requested properties straight from the presentation object.
        /// </summary>
        private KsAnswerOfString GetPresentationPropValsOfPpt(_Presentation objPres, string strPropNames, string strParams)
        {
            KsAnswerOfString ksAnswer = new KsAnswerOfString();

            ComReflectionUtils.SetKsAnswerWithParam(ksAnswer, ComReflectionUtils.GetPropertyByProps, objPres, strPropNames, strParams);

            return ksAnswer;
        }

        /// <summary>
        /// With a blank layout name, the properties are read from the matched Design object itself
        /// rather than its SlideMaster; otherwise from the matched CustomLayout. No match leaves an
        /// empty answer without ErrInfo.
        /// </summary>
        private KsAnswerOfString GetPresentationPropValsOfPptSlideMasterCustomLayout(_Presentation objPres, string findDesignName, string findLayoutName, string strPropNames, string strParams)
        {
            KsAnswerOfString ksAnswer = new KsAnswerOfString();

            int designCount = objPres.Designs.Count;
            for (int i = 1; i <= designCount; i++)
            {
                string tmpDesignName = objPres.Designs[i].Name.Replace(" ", "");
                if (tmpDesignName.Contains(findDesignName))
                {
                    if (string.IsNullOrWhiteSpace(findLayoutName))
                    {
                        ComReflectionUtils.SetKsAnswerWithParam(ksAnswer, ComReflectionUtils.GetPropertyByProps, objPres.Designs[i], strPropNames, strParams);
                        return ksAnswer;
                    }
                    else
                    {
                        int cLayCount = objPres.Designs[i].SlideMaster.CustomLayouts.Count;
                        foreach (CustomLayout cLayout in objPres.Designs[i].SlideMaster.CustomLayouts)
                        {
                            if (findLayoutName.Equals(cLayout.Name, StringComparison.OrdinalIgnoreCase))
                            {
                                ComReflectionUtils.SetKsAnswerWithParam(ksAnswer, ComReflectionUtils.GetPropertyByProps, cLayout, strPropNames, strParams);
                                return ksAnswer;
                            }
                        }
                    }
                }
            }

            return ksAnswer;
        }
        #endregion

        #region 幻灯片属性获取
        /// <summary>
        /// Reads the requested properties from slide SlideNum after the same upper-bound check.
        /// </summary>
        private KsAnswerOfString GetPptSlidePropValsOfPpt(_Presentation objPres)
        {
            int slideCount = objPres.Slides.Count;
            KsAnswerOfString ksAnswer = new KsAnswerOfString();

            if (slideCount < SlideNum)
            {
                ksAnswer.ErrInfo = "考生幻灯片个数小于指定的参数！";
                return ksAnswer;
            }
            Slide objSlide = objPres.Slides[SlideNum];

            string strPropNames = Define8;
            string strParams = Define7;

            ComReflectionUtils.SetKsAnswerWithParam(ksAnswer, ComReflectionUtils.GetPropertyByProps, objSlide, strPropNames, strParams);

            return ksAnswer;
        }
        #endregion

        #region 统计形状类型数目
        /// <summary>
        /// Counts matching shapes on the first matching design's master or named layout. If nothing
        /// matches, an empty answer without a count comes back.
        /// </summary>
        private KsAnswerOfString FindNumsByTypeOfMaster(_Presentation objPres, string findDesignName, string findLayoutName)
        {
            KsAnswerOfString ksAnswer = new KsAnswerOfString();

            int designCount = objPres.Designs.Count;
            for (int i = 1; i <= designCount; i++)
            {
                string tmpDesignName = objPres.Designs[i].Name.Replace(" ", "");
                if (tmpDesignName.Contains(findDesignName))
                {
                    if (string.IsNullOrWhiteSpace(findLayoutName))
                    {
                        return FindNumsByType(objPres.Designs[i].SlideMaster.Shapes, Define1, Define2, Define3, Define4);
                    }
                    int cLayCount = objPres.Designs[i].SlideMaster.CustomLayouts.Count;
                    foreach (CustomLayout cLayout in objPres.Designs[i].SlideMaster.CustomLayouts)
                    {
                        if (findLayoutName.Equals(cLayout.Name, StringComparison.OrdinalIgnoreCase))
                        {
                            return FindNumsByType(cLayout.Shapes, Define1, Define2, Define3, Define4);
                        }
                    }
                }
            }

            return ksAnswer;
        }

        /// <summary>
        /// Slide counterpart of the master count, guarded by the same slide-number check.
        /// </summary>
        private KsAnswerOfString FindNumsByTypeOfSld(_Presentation objPres)
        {
            int slideCount = objPres.Slides.Count;
            KsAnswerOfString ksAnswer = new KsAnswerOfString();

            if (slideCount < SlideNum)
            {
                ksAnswer.ErrInfo = "考生幻灯片个数小于指定的参数！";
                return ksAnswer;
            }

            Slide objSlide = objPres.Slides[SlideNum];

            return FindNumsByType(objSlide.Shapes, Define1, Define2, Define3, Define4);

        }

        /// <summary>
        /// Counts every match instead of returning one, so Count plays no part here. The modes are
        /// tried in this precedence: text (Define1), then a '|'-separated placeholder type list
        /// (Define4), then shape type (Define3). Zero matches still produce "0" as answer text
        /// rather than an error.
        /// </summary>
        private KsAnswerOfString FindNumsByType(Shapes shapes, string findText, string strOperType, string strShapeType, string ppPlaceholderType)
        {
            KsAnswerOfString ksAnswer = new KsAnswerOfString();

            string errMsg = "";
            //统计的个数
            int foundNum = 0;
            //按照文本查找
            if (!string.IsNullOrWhiteSpace(findText))
            {
                foreach (Shape shape in shapes)
                {
                    if (shape.HasTextFrame == MsoTriState.msoTrue && shape.TextFrame.HasText == MsoTriState.msoTrue)
                    {
                        // Same "0" contains / "1" trimmed-equals rule as the text search, so an
                        // unknown operation type counts nothing.
                        if (("0" == strOperType && shape.TextFrame.TextRange.Text.Contains(findText))
                            || ("1" == strOperType && shape.TextFrame.TextRange.Text.Trim() == findText))
                        {
                            foundNum++;
                        }
                    }
                }
            }
            else if (!string.IsNullOrWhiteSpace(ppPlaceholderType))
            {
                //按照PlaceHolder类型
                List<PpPlaceholderType> lstPpType = ParsePpTypeByString(ppPlaceholderType);
                foreach (Shape shape in shapes)
                {
                    // Shape.Type is tested first, so PlaceholderFormat is read only on
                    // placeholders.
                    if (shape.Type == MsoShapeType.msoPlaceholder && IsFound(lstPpType, shape.PlaceholderFormat.Type))
                    {
                        foundNum++;
                    }
                }
            }
            else
            {
                if (string.IsNullOrEmpty(strShapeType))
                {
                    // Only ErrInfo reaches the caller; errMsg is not returned.
                    errMsg = ksAnswer.ErrInfo = "给定的查找类型参数不正确！";
                    return ksAnswer;
                }
                MsoShapeType shapeType = (MsoShapeType)Enum.Parse(typeof(MsoShapeType), strShapeType, true);

                // As in the shape lookup, mode "1" counts exact types only, while other modes also
                // count placeholders whose contained type matches.
                if (!string.IsNullOrWhiteSpace(strOperType) && "1" == strOperType)
                {
                    foreach (Shape shape in shapes)
                    {
                        if (shapeType == shape.Type)
                        {
                            foundNum++;
                        }
                    }
                }
                else
                {
                    foreach (Shape shape in shapes)
                    {
                        if (shapeType == shape.Type
                            || shape.Type == MsoShapeType.msoPlaceholder && shapeType == shape.PlaceholderFormat.ContainedType)
                        {
                            foundNum++;
                        }
                    }
                }

            }

            // The count becomes the answer text, e.g. "2" when two shapes matched.
            ksAnswer.KsAnswerTxt = foundNum.ToString();
            return ksAnswer;
        }
        #endregion


        #region 获取对象在母版或版式、幻灯片中的水平位置、垂直位置
        /// <summary>
        /// Uses the presentation's slide width and height as the container size for slide SlideNum.
        /// </summary>
        private KsAnswerOfString GetAlignInfoInSlide(_Presentation objPres)
        {
            int slideCount = objPres.Slides.Count;
            KsAnswerOfString ksAnswer = new KsAnswerOfString();

            if (slideCount < SlideNum)
            {
                ksAnswer.ErrInfo = "考生幻灯片个数小于指定的参数！";
                return ksAnswer;
            }
            Slide objSlide = objPres.Slides[SlideNum];

            string findText = Define1;
            string strOperType = Define2;
            string strShapeType = Define3;
            if (string.IsNullOrEmpty(strShapeType))
            {
                ksAnswer.ErrInfo = "给定的查找类型参数不正确！";
                return ksAnswer;
            }
            Shapes shapes = objSlide.Shapes;
            // The type is parsed before any search, so Define3 must name a valid MsoShapeType even
            // when the shapes are matched by text.
            MsoShapeType shapeType = (MsoShapeType)Enum.Parse(typeof(MsoShapeType), strShapeType, true);
            float parentContainerWidth = objPres.PageSetup.SlideWidth;
            float parentContainerHeight = objPres.PageSetup.SlideHeight;
            string errMsg = string.Empty;
            string answerTxt = GetAlignOfSlideOrMst(findText, strOperType, shapes, shapeType, parentContainerWidth, parentContainerHeight, out errMsg);
            if (!string.IsNullOrEmpty(errMsg))
            {
                ksAnswer.ErrInfo = errMsg;
                return ksAnswer;
            }
            ksAnswer.KsAnswerTxt = answerTxt;

            return ksAnswer;
        }

        /// <summary>
        /// Unlike the single-shape finders, this appends one segment for every matching shape, in
        /// collection order, and ignores Count. In each shape, text mode applies when findText is
        /// set. Otherwise mode "1" needs an exact type, and mode "0" also accepts a placeholder
        /// whose contained type matches. Any other mode matches nothing.
        /// </summary>
        private string GetAlignOfSlideOrMst(string findText, string strOperType, Shapes shapes, MsoShapeType shpType, float parentContainerWidth, float parentContainerHeigth, out string outErrMsg)
        {
            outErrMsg = "";
            StringBuilder sBuilder = new StringBuilder();
            bool isFound = false;
            foreach (Shape shape in shapes)
            {
                //按照文本查找
                if (!string.IsNullOrWhiteSpace(findText))
                {
                    if (shape.HasTextFrame == MsoTriState.msoTrue && shape.TextFrame.HasText == MsoTriState.msoTrue)
                    {
                        if (("0" == strOperType && shape.TextFrame.TextRange.Text.Contains(findText))
                            || ("1" == strOperType && shape.TextFrame.TextRange.Text.Trim() == findText))
                        {
                            sBuilder.Append(GetAlignInfo(Define7, parentContainerWidth, parentContainerHeigth, shape));
                            isFound = true;
                        }
                    }
                }
                else if (!string.IsNullOrWhiteSpace(strOperType) && "1" == strOperType && shpType == shape.Type)
                {
                    sBuilder.Append(GetAlignInfo(Define7, parentContainerWidth, parentContainerHeigth, shape));
                    isFound = true;
                }
                else if (!string.IsNullOrWhiteSpace(strOperType) && "0" == strOperType && (shpType == shape.Type || shape.Type == MsoShapeType.msoPlaceholder && shpType == shape.PlaceholderFormat.ContainedType))
                {
                    sBuilder.Append(GetAlignInfo(Define7, parentContainerWidth, parentContainerHeigth, shape));
                    isFound = true;
                }
            }
            // An error is raised only when no shape matched. The builder is then empty, and
            // callers check errMsg before using the text.
            if (!isFound)
            {
                outErrMsg = "未找到指定的图形Shape";
            }
            return sBuilder.ToString();
        }

        /// <summary>
        /// Chooses the first matching design's master shapes or a named layout's shapes, records
        /// the container size, and then formats alignment through GetAlignOfSlideOrMst.
        /// </summary>
        private KsAnswerOfString GetAlignInfoInSlideMaster(_Presentation objPres, string findDesignName, string findLayoutName)
        {
            KsAnswerOfString ksAnswer = new KsAnswerOfString();

            int designCount = objPres.Designs.Count;
            float parentContainerWidth = 0;
            float parentContainerHeight = 0;
            Shapes shapes = null;
            bool isFound = false;

            for (int i = 1; i <= designCount; i++)
            {
                string tmpDesignName = objPres.Designs[i].Name.Replace(" ", "");
                if (tmpDesignName.Contains(findDesignName))
                {
                    if (string.IsNullOrWhiteSpace(findLayoutName))
                    {
                        parentContainerWidth = objPres.Designs[1].SlideMaster.Width;
                        parentContainerHeight = objPres.Designs[1].SlideMaster.Height;
                        shapes = objPres.Designs[i].SlideMaster.Shapes;
                        isFound = true;
                        break;
                    }
                    int cLayCount = objPres.Designs[i].SlideMaster.CustomLayouts.Count;
                    foreach (CustomLayout cLayout in objPres.Designs[i].SlideMaster.CustomLayouts)
                    {
                        if (findLayoutName.Equals(cLayout.Name, StringComparison.OrdinalIgnoreCase))
                        {
                            parentContainerWidth = cLayout.Width;
                            parentContainerHeight = cLayout.Height;
                            shapes = cLayout.Shapes;
                            isFound = true;
                            // Leaves only the layout loop, so a later design whose name also
                            // matches can still replace the shapes and dimensions picked here.
                            break;
                        }
                    }
                }
            }

            if (!isFound)
            {
                ksAnswer.ErrInfo = "给定的查找类型未找到母版或版式！";
                return ksAnswer;
            }

            string findText = Define1;
            string strOperType = Define2;
            string strShapeType = Define3;
            // There is no blank check on Define3 in this path. A null, empty or unknown value
            // makes Enum.Parse throw, which GetKsAnswer reports as its generic error.
            MsoShapeType shapeType = (MsoShapeType)Enum.Parse(typeof(MsoShapeType), strShapeType, true);
            string errMsg = string.Empty;
            string answerTxt = GetAlignOfSlideOrMst(findText, strOperType, shapes, shapeType, parentContainerWidth, parentContainerHeight, out errMsg);
            if (!string.IsNullOrEmpty(errMsg))
            {
                ksAnswer.ErrInfo = errMsg;
                return ksAnswer;
            }
            ksAnswer.KsAnswerTxt = answerTxt;

            return ksAnswer;
        }

        /// <summary>
        /// alignType comes from Define7: "1" reports horizontal centring only, "2" vertical only,
        /// and any other value both. For example, "Title 1水平居中=True;" is produced for "1".
        /// </summary>
        private string GetAlignInfo(string alignType, double dWidth, double dHeight, Shape shape)
        {
            bool isHoriCenter = IsHoriCenterOfHori(dWidth, shape.Left, shape.Width);
            bool isVerticCenter = IsVerticCenter(dHeight, shape.Top, shape.Height);
            if (alignType.Equals("1"))
            {
                return string.Format("{0}水平居中={1};", shape.Name, isHoriCenter.ToString());
            }
            else if (alignType.Equals("2"))
            {
                return string.Format("{0}垂直居中={1};", shape.Name, isVerticCenter.ToString());
            }
            return string.Format("{0}水平居中={1};垂直居中={2};", shape.Name, isHoriCenter.ToString(), isVerticCenter.ToString());
        }

        /// <summary> 
        /// 是否与Width水平居中 
        /// </summary> 
        private bool IsHoriCenterOfHori(double dWidth, double objectLeft, double objWidth)
        {
            // Compares the container's midpoint with the shape's midpoint, passing 0.01 as a
            // tolerance. With width 960, left 380 and shape width 200, both midpoints are 480, so
            // the shape counts as centred.
            return StringUtils.IsEqualOfNumberic(dWidth / 2, objectLeft + objWidth / 2, 0.01);
        }

        /// <summary> 
        /// 判断对象是否垂直居中 
        /// </summary> 
        private bool IsVerticCenter(double dHeight, double objectTop, double objHeight)
        {
            // Same midpoint test on the vertical axis. With height 540, top 220 and shape height
            // 100, both midpoints are 270.
            return StringUtils.IsEqualOfNumberic(dHeight / 2, objectTop + objHeight / 2, 0.01);
        }
        #endregion

        /// <summary>
        /// Master or layout counterpart of the property-based shape search. Unlike the other master
        /// lookups, it reports an error when no design or layout matches.
        /// </summary>
        private KsAnswerOfString GetMstPropValsOfPptByFindParam(_Presentation objPres, string findDesignName, string findLayoutName)
        {
            KsAnswerOfString ksAnswer = new KsAnswerOfString();

            int designCount = objPres.Designs.Count;
            for (int i = 1; i <= designCount; i++)
            {
                string tmpDesignName = objPres.Designs[i].Name.Replace(" ", "");
                if (tmpDesignName.Contains(findDesignName))
                {
                    if (string.IsNullOrWhiteSpace(findLayoutName))
                    {
                        return FindShapeByParam(objPres.Designs[i].SlideMaster.Shapes, Define3, Define4, Define1, Define2, Count, Define7, Define8);
                    }
                    else
                    {
                        foreach (CustomLayout cLayout in objPres.Designs[i].SlideMaster.CustomLayouts)
                        {
                            if (findLayoutName.Equals(cLayout.Name, StringComparison.OrdinalIgnoreCase))
                            {
                                return FindShapeByParam(cLayout.Shapes, Define3, Define4, Define1, Define2, Count, Define7, Define8);
                            }
                        }
                    }
                }
            }
            ksAnswer.ErrInfo = "未在母版或版式中找到指定Shape";
            return ksAnswer;
        }

        /// <summary>
        /// For each shape, reads the property path in strFindPropNames (Define4) with parameters
        /// strFindParams (Define3) through GetPropertyByProps and converts it to a string. It then
        /// compares that string with findValueOfParam (Define1). The shpIndex-th match has its
        /// target properties (Define8 with Define7) written into the answer.
        /// </summary>
        private KsAnswerOfString FindShapeByParam(Shapes shapes, string strFindParams, string strFindPropNames, string findValueOfParam, string strOperType, int shpIndex, string strTargetParams, string strTargetPropNames)
        {
            KsAnswerOfString ksAnswer = new KsAnswerOfString();

            int foundIndex = 0;
            string tmpValueByParams;
            foreach (Shape shape in shapes)
            {
                // For example, with Define4 "Name", Define2 "0" and Define1 "Title", every shape
                // whose Name contains "Title" matches.
                tmpValueByParams = ComReflectionUtils.GetPropertyByProps(shape, strFindPropNames, strFindParams).ToString();
                // Mode "1" is an exact, case-sensitive comparison without trimming. Any other mode
                // value matches nothing.
                if (("0" == strOperType && tmpValueByParams.Contains(findValueOfParam))
                    || ("1" == strOperType && findValueOfParam.Equals(tmpValueByParams)))
                {
                    foundIndex++;
                    if (foundIndex == shpIndex)
                    {
                        ComReflectionUtils.SetKsAnswerWithParam(ksAnswer, ComReflectionUtils.GetPropertyByProps, shape, strTargetPropNames, strTargetParams);
                        return ksAnswer;
                    }
                }
            }
            ksAnswer.ErrInfo = "未查找到指定的Shape！";
            return ksAnswer;
        }

        /// <summary>
        /// Slide counterpart of the property-based search, using the same slide-number guard.
        /// </summary>
        private KsAnswerOfString GetPptSlidePropValsOfPptByFindParam(_Presentation objPres)
        {
            int slideCount = objPres.Slides.Count;
            KsAnswerOfString ksAnswer = new KsAnswerOfString();

            if (slideCount < SlideNum)
            {
                ksAnswer.ErrInfo = "考生幻灯片个数小于指定的参数！";
                return ksAnswer;
            }
            Slide objSlide = objPres.Slides[SlideNum];

            return FindShapeByParam(objSlide.Shapes, Define3, Define4, Define1, Define2, Count, Define7, Define8);
        }
    }
}
