/*
 * Reads formatting answers for a presentation's slide master: the outline and fill colours of
 * placeholder text, and the rotation or text of one user-drawn master shape. GetKsAnswer opens the
 * file and parses the requested property from OpvbKey.PropKey. It walks from the first slide to
 * its layout and then to that layout's slide master. For the two colour properties it scans every
 * layout of that master and appends one colour description per matching paragraph. When a
 * paragraph sets no colour of its own, ReadMasterDefaultSolidFill falls back to the master's text
 * styles, and GetSolidFill and TestPPTContentChange_xml turn the fill into a readable string.
 */
using FenlaFen.ParseParam;
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Presentation;
using DocumentFormat.OpenXml.Drawing;

namespace FenlaFen.OpenXML
{
    /// <summary>
    /// Each answer is built in a KsAnswerOfString. Its text goes in KsAnswerTxt and any problem
    /// goes in ErrInfo, so callers should check both.
    /// </summary>
    class PptParseParamOfSlideMasterEffectXml : AbstractPptParseParamOfSlideMasterEffect
    {
        /// <summary>
        /// Define1 is a "|"-separated list of placeholder types, Define2 filters on paragraph level
        /// and Define3 filters on paragraph text. ShapeNum selects a master shape by position and
        /// is used only by the rotation and text properties. scoringResourcePath is not read here.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString result = new KsAnswerOfString();
            // The object must be a path string. Any other type becomes null and is rejected by the
            // check below.
            string filePath = obj as string;

            if (string.IsNullOrEmpty(filePath))
                throw new Exception("[PptParseParamOfSlideMasterEffectXml]目标文件为空！");

            PptSlideMasterEffectEnum ppt = PptSlideMasterEffectEnum.NotSupport;
            // The parse ignores case, so "outlinesolidcolor" also selects OutLineSolidColor. An
            // unknown name throws, and the catch maps it to NotSupport so that it is reported
            // instead of raised.
            try { ppt = (PptSlideMasterEffectEnum)Enum.Parse(typeof(PptSlideMasterEffectEnum), this.OpvbKey.PropKey, true); }
            catch (Exception) { ppt = PptSlideMasterEffectEnum.NotSupport; }

            // An unsupported property returns early with an error message and an empty answer, and
            // the file is never opened.
            if (ppt == PptSlideMasterEffectEnum.NotSupport)
            {
                result.ErrInfo = "不支持的属性类型！";
                return result;
            }

            try
            {
                // The document is opened with editing enabled but is never written to. The using
                // block closes it on every return path.
                using (PresentationDocument doc = PresentationDocument.Open(filePath, true))
                {
                    PresentationPart presPart = doc.PresentationPart;
                    // A package without a presentation part returns with an empty ErrInfo and no
                    // answer text.
                    if (presPart == null)
                    {
                        result.ErrInfo = "";
                        return result;
                    }

                    Presentation presentation = presPart.Presentation;
                    OpenXmlElementList slideIds = presentation.SlideIdList.ChildElements;
                    // Only the first slide is used to locate the master. A presentation with no
                    // slides throws here, and the outer catch reports it as invalid property
                    // information.
                    string relId = (slideIds[0] as SlideId).RelationshipId;
                    SlidePart slidePart = (SlidePart)presPart.GetPartById(relId);
                    // Only the master behind the first slide's layout is examined, even if the
                    // presentation has several masters.
                    SlideMasterPart slideMasterPart = slidePart.SlideLayoutPart.SlideMasterPart;

                    SlideMaster slideMaster = slideMasterPart.SlideMaster;
                    //幻灯片母版中的所有形状
                    IEnumerable<DocumentFormat.OpenXml.Presentation.Shape> shapes = slideMaster.Descendants<DocumentFormat.OpenXml.Presentation.Shape>();
                    int b1ShapeSum = shapes.Count();
                    // shapeCount numbers the user-drawn master shapes. flag is set to 1 only by
                    // the two per-shape properties, which run in the loop after this switch.
                    int shapeCount = 0; int flag = 0;

                    switch (ppt)
                    {
                        // This case collects the colour of the outline (a:ln) around placeholder
                        // text. It appends "value|" for each matching paragraph, for example
                        // "FF0000|false|".
                        case PptSlideMasterEffectEnum.OutLineSolidColor://“占位符轮廓 - 单一颜色”
                            string pptType1 = this.Define1.ToUpper();
                            string pptLevel1 = this.Define2.ToUpper();
                            // The placeholders searched are those on the master's layouts, not the
                            // shapes on the master itself.
                            foreach (var item0 in slideMasterPart.SlideLayoutParts)
                            {
                                foreach (var item in item0.SlideLayout.Descendants<DocumentFormat.OpenXml.Presentation.Shape>())
                                {
                                    string pptName = "";
                                    try
                                    {
                                        // The placeholder type is taken from its enum text in
                                        // upper case, such as "TITLE" or "BODY". A shape whose
                                        // placeholder element or type is absent throws here, and
                                        // the empty catch at the end of the shape skips it.
                                        pptName = item.Descendants<PlaceholderShape>().FirstOrDefault().Type.ToString().ToUpper();
                                        // When Define1 is empty, every placeholder type passes.
                                        // Otherwise the type must equal one of its "|"-separated
                                        // entries; for example, "TITLE|CTRTITLE" accepts both
                                        // title kinds.
                                        if (!string.IsNullOrWhiteSpace(pptType1))//当Type不为空时，以Type筛选
                                        {
                                            if (!GetIsEquals(pptName, pptType1))
                                                continue;
                                        }
                                        foreach (var itemTB1 in item.Descendants<DocumentFormat.OpenXml.Presentation.TextBody>())
                                        {
                                            if (itemTB1.Descendants<Paragraph>() == null)
                                                continue;

                                            foreach (var itemP1 in itemTB1.Descendants<Paragraph>())
                                            {
                                                string paText = itemP1.InnerText.ToUpper();//Paragraph的文本
                                                // A paragraph without paragraph properties gets
                                                // level "-1". The match below uses Contains, so
                                                // Define2 "1" accepts both level "1" and "-1", and
                                                // an empty Define2 accepts every level.
                                                string paLevel = (itemP1.ParagraphProperties == null) ? "-1" : ((int)itemP1.ParagraphProperties.Level).ToString();

                                                // Both tests are substring tests on upper-cased
                                                // strings. An empty Define3 therefore matches any
                                                // paragraph text.
                                                if (paLevel.Contains(pptLevel1) && paText.Contains(this.Define3.ToUpper()))
                                                {
                                                    //先取轮廓颜色
                                                    string flagXX = "false";
                                                    // The first outline anywhere in the text body is
                                                    // used for every matching paragraph of that body,
                                                    // not one outline per paragraph.
                                                    Outline outl = itemTB1.Descendants<Outline>().FirstOrDefault();
                                                    SolidFill solidF = null;
                                                    NoFill nof = null;
                                                    if (outl != null)
                                                    {
                                                        solidF = outl.Descendants<SolidFill>().FirstOrDefault();
                                                        //判断指定等级的轮廓是否 “无填充”
                                                        nof = outl.Descendants<NoFill>().FirstOrDefault();
                                                    }
                                                    //若为空，则取对应TextStyles的轮廓数据
                                                    if (solidF == null && nof == null)
                                                    {
                                                        // The fallback is used only when the outline has
                                                        // neither a solid fill nor an explicit no-fill.
                                                        // fillType 1 asks for a solid fill whose parent is
                                                        // a:ln inside the master's text style for this level
                                                        // and placeholder kind.
                                                        solidF = ReadMasterDefaultSolidFill(slideMaster, paLevel, pptName, 1);
                                                    }

                                                    // A null fill, which includes the explicit no-fill
                                                    // case, becomes the string "false".
                                                    flagXX = GetSolidFill(solidF, presPart);
                                                    result.KsAnswerTxt = result.KsAnswerTxt + flagXX + "|";
                                                }

                                                // With both the level and text filters empty, the
                                                // first paragraph already matched, so the loop stops
                                                // after recording one answer per text body instead
                                                // of one per paragraph.
                                                if (string.IsNullOrWhiteSpace(pptLevel1) && string.IsNullOrWhiteSpace(this.Define3))
                                                    break;//如果Level为空且Txt为空，则直接退出，反正为空
                                            }
                                        }

                                    }
                                    catch { }
                                }
                            }
                            break;
                        // This case mirrors the outline case but reads the text fill colour,
                        // meaning solid fills that are not inside an a:ln outline.
                        case PptSlideMasterEffectEnum.OutLineFillSolidColor://“占位符轮廓填充颜色 - 单一颜色”
                            string pptType2 = this.Define1.ToUpper();
                            string pptLevel2 = this.Define2.ToUpper();
                            foreach (var item0 in slideMasterPart.SlideLayoutParts)
                            {
                                foreach (var item in item0.SlideLayout.Descendants<DocumentFormat.OpenXml.Presentation.Shape>())
                                {
                                    string pptName = "";
                                    try
                                    {
                                        pptName = item.Descendants<PlaceholderShape>().FirstOrDefault().Type.ToString().ToUpper();
                                        if (!string.IsNullOrWhiteSpace(pptType2))//当Type不为空时，以Type筛选
                                        {
                                            if (!GetIsEquals(pptName, pptType2))
                                                continue;
                                        }
                                        foreach (var itemTB2 in item.Descendants<DocumentFormat.OpenXml.Presentation.TextBody>())
                                        {
                                            if (itemTB2.Descendants<Paragraph>() == null)
                                                continue;

                                            foreach (var itemP2 in itemTB2.Descendants<Paragraph>())
                                            {
                                                string paText = itemP2.InnerText.ToUpper();//Paragraph的文本
                                                string paLevel = (itemP2.ParagraphProperties == null) ? "-1" : ((int)itemP2.ParagraphProperties.Level).ToString();

                                                if (paLevel.Contains(pptLevel2) && paText.Contains(this.Define3.ToUpper()))
                                                {                                                    
                                                    string flagXX = "false";
                                                    SolidFill solidF = null;
                                                    // Every solid fill outside an outline is visited,
                                                    // and the last one in document order wins, so one
                                                    // value stands for the whole text body.
                                                    foreach (var itemX0 in itemTB2.Descendants<SolidFill>())
                                                    {
                                                        if (itemX0 != null)
                                                        {
                                                            if (itemX0.Parent.LocalName != "ln")
                                                                solidF = itemX0;
                                                        }
                                                    }
                                                    // A no-fill found outside an outline blocks the
                                                    // master fallback. solidF then stays null and the
                                                    // answer for the paragraph is "false".
                                                    if (solidF == null)
                                                    {
                                                        NoFill nof = null;
                                                        foreach (var itemX0 in itemTB2.Descendants<NoFill>())
                                                        {
                                                            if (itemX0 != null)
                                                            {
                                                                if (itemX0.Parent.LocalName != "ln")
                                                                    nof = itemX0;
                                                            }
                                                        }
                                                        //若为空，则取对应TextStyles的填充数据
                                                        if (nof == null)
                                                        {
                                                            // fillType 0 takes the first solid fill in the
                                                            // master text style level that is not inside a:ln.
                                                            solidF = ReadMasterDefaultSolidFill(slideMaster, paLevel, pptName, 0);
                                                        }
                                                    }

                                                    flagXX = GetSolidFill(solidF, presPart);
                                                    result.KsAnswerTxt = result.KsAnswerTxt + flagXX + "|";
                                                }

                                                if (string.IsNullOrWhiteSpace(pptLevel2) && string.IsNullOrWhiteSpace(this.Define3))
                                                    break;//如果Level为空且Txt为空，则直接退出，反正为空
                                            }
                                        }

                                    }
                                    catch { }
                                }
                            }

                            break;
                        // Rotation and shape text are not answered inside this switch. They only
                        // set flag so that the loop below picks a single master shape.
                        case PptSlideMasterEffectEnum.EffectRotation://“插入 - 形状旋转角度信息”
                            flag = 1;
                            break;
                        case PptSlideMasterEffectEnum.EffectTextCharactor://“插入 - 形状文本信息”
                            flag = 1;
                            break;
                        default:
                            break;
                    }

                    // The loop iterates the master's own shapes, not the layouts, and counts only
                    // shapes whose nvPr carries userDrawn set to true.
                    if (flag != 0)//独立处理的动态变化，根据指定的Shape顺序号
                    {
                        foreach (var sp in shapes)
                        {
                            // A shape is skipped if it has no application properties, has no
                            // userDrawn attribute, or has userDrawn false. Placeholders inherited
                            // from the master template are usually excluded this way.
                            if (sp.Descendants<ApplicationNonVisualDrawingProperties>().FirstOrDefault() == null
                                || sp.Descendants<ApplicationNonVisualDrawingProperties>().FirstOrDefault().UserDrawn == null
                                || !sp.Descendants<ApplicationNonVisualDrawingProperties>().FirstOrDefault().UserDrawn.Value)
                                continue;

                            shapeCount++;
                            // ShapeNum is 1-based among user-drawn shapes. With ShapeNum -1 no
                            // shape is skipped, so the first user-drawn shape is answered, because
                            // the method returns right after it.
                            if (shapeCount != ShapeNum && ShapeNum != -1)
                                continue;

                            switch (ppt)
                            {
                                case PptSlideMasterEffectEnum.EffectTextCharactor://“插入 - 形状文本信息”
                                    // InnerText joins the text of all runs with no separators
                                    // between paragraphs.
                                    result.KsAnswerTxt = sp.InnerText;
                                    break;
                                case PptSlideMasterEffectEnum.EffectRotation://“插入 - 形状旋转角度信息”
                                    // Open XML stores rotation in 60000ths of a degree, and
                                    // integer division truncates. For example, 5400000 gives "90"
                                    // and 5430000 gives "90" as well. Without a transform, the
                                    // answer stays empty.
                                    if (sp.Descendants<Transform2D>().FirstOrDefault() != null)
                                        result.KsAnswerTxt = (int)sp.Descendants<Transform2D>().FirstOrDefault().Rotation.Value / 60000 + "";
                                    break;

                                default:
                                    break;
                            }

                            // Only the selected shape is answered. If no shape reaches this line,
                            // the method falls through with empty answer text and no error.
                            return result;
                        }
                    }
                }
            }
            catch
            {
                // Any exception raised while opening or reading, outside the per-shape catches, is
                // reported as invalid property information. Answer text collected before the
                // failure is kept.
                result.ErrInfo = "无效属性信息";
            }

            return result;
        }

        #region  新增或修改的函数汇总处

        /// <summary>
        /// Maps a raw value to a display label. tTestSource picks the table and tTestContent is the
        /// key. Unknown tables or keys return an empty string, and presPart is used only by the
        /// "SchemeColorName2" table.
        /// </summary>
        public string TestPPTContentChange_xml(string tTestSource, PresentationPart presPart, string tTestContent)
        {
            string osVersion = Environment.OSVersion.ToString();
            string vbMsg = "";

            string testSource = tTestSource;
            string testContent = tTestContent;

            // Each table reassigns testSource to the content and switches on it again, so the key
            // alone selects the label within that table.
            switch (testSource)
            {
                // These are keys "-2" and "0" through "29" for preset text effects. A few entries
                // swap their label when the OS string equals "Win7".
                case "PresetTextEffect":
                    testSource = testContent;
                    switch (testSource)
                    {
                        case "-2":
                            vbMsg = "未使用 或 设置过了其它，其样式就测不准了";
                            break;
                        case "0":
                            vbMsg = @"填充 - 茶色，文本 2，轮廓 - 背景 2";
                            if (osVersion == "Win7")
                            {
                                vbMsg = @"填充 - 淡紫，文本 2，轮廓 - 背景 2";
                            }
                            break;
                        case "1":
                            vbMsg = @"填充 - 无，轮廓 - 强调文字颜色 2";
                            break;
                        case "2":
                            vbMsg = @"填充 - 白色，投影";
                            break;
                        case "3":
                            vbMsg = @"填充 - 白色，轮廓 - 强调文字颜色 1";
                            break;
                        case "4":
                            vbMsg = "填充 - 橄榄色，强调文字颜色 3，轮廓 - 文本 2";
                            if (osVersion == "Win7")
                            {
                                vbMsg = "填充 - 橙色，强调文字颜色 3，轮廓 - 文本 2";
                            }
                            break;
                        case "5":
                            vbMsg = @"填充 - 蓝色，透明强调文字颜色 1，轮廓 - 强调文字颜色 1";
                            break;
                        case "6":
                            vbMsg = "填充 - 橙色，强调文字颜色 6，轮廓 - 强调文字颜色 6，发光 - 强调文字颜色 6";
                            break;
                        case "7":
                            vbMsg = @"填充 - 蓝色，文本，内部阴影";
                            break;
                        case "8":
                            vbMsg = @"填充 - 蓝色，强调文字颜色 1，内部阴影 - 强调文字颜色 1";
                            break;
                        case "9":
                            vbMsg = @"填充 - 橄榄色，强调文字颜色 3，轮廓 - 强调文字颜色 3，内部阴影";
                            break;
                        case "10":
                            vbMsg = @"填充 - 白色，渐变轮廓 - 强调文字颜色 1";
                            break;
                        case "11":
                            vbMsg = @"填充 - 橙色，强调文字颜色 6，渐变轮廓 - 强调文字颜色 6";
                            break;
                        case "12":
                            vbMsg = @"渐变填充 - 灰色，轮廓 - 灰色";
                            break;
                        case "13":
                            vbMsg = @"渐变填充 - 蓝色，强调文字颜色 1";
                            break;
                        case "14":
                            vbMsg = @"填充 - 红色，强调文字颜色 2，双轮廓 - 强调文字颜色 2";
                            break;
                        case "15":
                            vbMsg = @"渐变填充 - 蓝色，强调文字颜色 1，轮廓 - 白色，发光 - 强调文字颜色 2";
                            break;
                        case "16":
                            vbMsg = @"渐变填充 - 橙色，强调文字颜色 6，内部阴影";
                            break;
                        case "17":
                            vbMsg = @"渐变填充 - 黑色，轮廓 - 白色，外部阴影";
                            break;
                        case "18":
                            vbMsg = @"渐变填充 - 蓝色，强调文字颜色 1，轮廓 - 白色";
                            break;
                        case "19":
                            vbMsg = @"渐变填充 - 紫色，强调文字颜色 4，映像";
                            break;
                        case "20":
                            vbMsg = @"填充 - 白色，暖色粗糙棱台";
                            break;
                        case "21":
                            vbMsg = @"填充 - 白色，背景 1，金属棱台";
                            break;
                        case "22":
                            vbMsg = @"填充 - 红色，强调文字颜色 2，暖色粗糙棱台";
                            break;
                        case "23":
                            vbMsg = @"填充 - 橄榄色，强调文字颜色 3，粉状棱台";
                            break;
                        case "24":
                            vbMsg = @"填充 - 蓝色，强调文字颜色 1，塑料棱台，映像";
                            break;
                        case "25":
                            vbMsg = @"填充 - 水绿色，透明强调文字颜色 5，浅色棱台";
                            break;
                        case "26":
                            vbMsg = "填充 - 橙色，强调文字颜色 6，暖色粗糙棱台";
                            break;
                        case "27":
                            vbMsg = @"填充 - 红色，强调文字颜色 2，粗糙棱台";
                            if (osVersion == "Win7")
                            {
                                vbMsg = @"填充 - 褐色，强调文字颜色 2，粗糙棱台";
                            }
                            break;
                        case "28":
                            vbMsg = @"填充 - 紫色，强调文字颜色 4，外部阴影 - 强调文字颜色 4，软边缘棱台";
                            break;
                        case "29":
                            vbMsg = "填充 - 蓝色，强调文字颜色 1，金属棱台，映像";
                            break;
                        default:
                            break;
                    }

                    break;
                // The keys are lower-case scheme colour names, as produced by GetSolidFill. The
                // long and short forms, such as "background1" and "bg1", map to the same label.
                case "ThemeColorName1":
                    testSource = testContent;
                    switch (testSource)
                    {
                        case "none":
                            vbMsg = "无";
                            break;
                        case "accent1":
                            vbMsg = "强调文字颜色 1";
                            break;
                        case "accent2":
                            vbMsg = "强调文字颜色 2";
                            break;
                        case "accent3":
                            vbMsg = "强调文字颜色 3";
                            break;
                        case "accent4":
                            vbMsg = "强调文字颜色 4";
                            break;
                        case "accent5":
                            vbMsg = "强调文字颜色 5";
                            break;
                        case "accent6":
                            vbMsg = "强调文字颜色 6";
                            break;
                        case "background1":
                        case "bg1":
                            vbMsg = "背景 1";
                            break;
                        case "background2":
                        case "bg2":
                            vbMsg = "背景 2";
                            break;
                        case "hyperlink":
                            vbMsg = "超链接颜色";
                            break;
                        case "followedhyperlink":
                            vbMsg = "已访问的超链接颜色";
                            break;
                        case "dark1":
                        case "dk1":
                            vbMsg = "深色主色 1";
                            break;
                        case "dark2":
                        case "dk2":
                            vbMsg = "深色主色 2";
                            break;
                        case "light1":
                        case "lt1":
                            vbMsg = "浅色主色 1";
                            break;
                        case "light2":
                        case "lt2":
                            vbMsg = "浅色主色 2";
                            break;
                        case "text1":
                        case "tx1":
                            vbMsg = "文字 1";
                            break;
                        case "text2":
                        case "tx2":
                            vbMsg = "文字 2";
                            break;
                        default:
                            break;
                    }

                    break;
                case "SchemeColorName2":
                    // The table depends on the name of the first slide master's theme. Only the
                    // two themes named here get colour names, and any other theme gets ordinal
                    // column labels.
                    string sName = presPart.SlideMasterParts.FirstOrDefault().ThemePart.Theme.Name.ToString();
                    if (sName == "Office 主题")
                    {
                        switch (testContent)
                        {
                            case "0":
                                vbMsg = "白色";
                                break;
                            case "1":
                                vbMsg = "黑色";
                                break;
                            case "2":
                                vbMsg = "灰色-25%";
                                break;
                            case "3":
                                vbMsg = "蓝-灰";
                                break;
                            case "4":
                                vbMsg = "蓝色";
                                break;
                            case "5":
                                vbMsg = "橙色";
                                break;
                            case "6":
                                vbMsg = "灰色-50%";
                                break;
                            case "7":
                                vbMsg = "金色";
                                break;
                            case "8":
                                vbMsg = "蓝色";
                                break;
                            case "9":
                                vbMsg = "绿色";
                                break;
                            default:
                                break;
                        }
                    }
                    else if (sName == "历史主题")
                    {
                        switch (testContent)
                        {
                            case "0":
                                vbMsg = "白色";
                                break;
                            case "1":
                                vbMsg = "黑色";
                                break;
                            case "2":
                                vbMsg = "灰色-50%";
                                break;
                            case "3":
                                vbMsg = "黑色";
                                break;
                            case "4":
                                vbMsg = "水绿色";
                                break;
                            case "5":
                                vbMsg = "靛蓝";
                                break;
                            case "6":
                                vbMsg = "白色";
                                break;
                            case "7":
                                vbMsg = "黑色";
                                break;
                            case "8":
                                vbMsg = "水绿色";
                                break;
                            case "9":
                                vbMsg = "靛蓝";
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        // For unrecognised themes, key "0" becomes the first-column label and so
                        // on, up to key "9".
                        switch (testContent)
                        {
                            case "0":
                                vbMsg = "第一列";
                                break;
                            case "1":
                                vbMsg = "第二列";
                                break;
                            case "2":
                                vbMsg = "第三列";
                                break;
                            case "3":
                                vbMsg = "第四列";
                                break;
                            case "4":
                                vbMsg = "第五列";
                                break;
                            case "5":
                                vbMsg = "第六列";
                                break;
                            case "6":
                                vbMsg = "第七列";
                                break;
                            case "7":
                                vbMsg = "第八列";
                                break;
                            case "8":
                                vbMsg = "第九列";
                                break;
                            case "9":
                                vbMsg = "第十列";
                                break;
                            default:
                                break;
                        }
                    }

                    break;
                default:
                    break;

            }

            // An empty string means the table or key was not recognised. In GetSolidFill, that
            // leaves a blank part in the joined colour text.
            return vbMsg;
        }
        #endregion

        #region 常规函数
        /// <summary>
        /// Checks whether str1 equals any "|"-separated entry of str2, ignoring case. Empty entries
        /// are dropped, so "TITLE||BODY" checks two names. An empty str2 yields false.
        /// </summary>
        private bool GetIsEquals(string str1, string str2)
        {
            bool flag = false;
            str1 = str1.ToUpper();
            str2 = str2.ToUpper();

            string[] arr = str2.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string tmp in arr)
            {
                if (str1.Equals(tmp))
                {
                    flag = true;
                    break;
                }
            }

            return flag;
        }

        /// <summary>
        /// Turns a solid fill into answer text. A null fill gives "false", and an RGB fill gives
        /// its hex value. A scheme colour gives "&lt;scheme-table label&gt; &lt;colour-name
        /// label&gt;" plus ",&lt;tint or shade&gt;" when a luminance change is present.
        /// </summary>
        private string GetSolidFill(SolidFill solidFill, PresentationPart prePart)
        {
            string flag = "false";
            string flagX = "";
            string flagXx = "";
            string flagM = "";
            string flagV = "";

            if (solidFill != null)
            {
                // A direct RGB colour takes priority, and any luminance children under it are
                // ignored.
                if (solidFill.RgbColorModelHex != null)
                {
                    flag = solidFill.RgbColorModelHex.Val.ToString();
                }
                else if (solidFill.SchemeColor != null)
                {
                    //需要对应主题中映射的颜色
                    flagX = (solidFill.SchemeColor.Val.Value + "").ToLower();
                    // The colour is kept in two forms. The lower-cased enum name is used for the
                    // name table, and the enum's integer value is used for the theme-dependent
                    // table.
                    flagXx = Convert.ToInt32(solidFill.SchemeColor.Val.Value) + "";

                    // Only one adjustment is reported. A luminance offset is checked first, and a
                    // luminance modulation is used only when no offset exists.
                    if (solidFill.SchemeColor.Descendants<LuminanceOffset>().FirstOrDefault() != null)
                    {//淡
                        int aa = solidFill.SchemeColor.Descendants<LuminanceOffset>().FirstOrDefault().Val.Value;
                        // Open XML expresses percentages in thousandths, so a lumOff of 40000
                        // becomes "淡色 40%".
                        flagM = "淡色 " + aa / 1000 + "%";//转换为%的单位，下一句同理
                    }
                    else if (solidFill.SchemeColor.Descendants<LuminanceModulation>().FirstOrDefault() != null)
                    {//深
                        int aa = solidFill.SchemeColor.Descendants<LuminanceModulation>().FirstOrDefault().Val.Value;
                        // The shade is reported as the amount removed. A lumMod of 75000 gives 100
                        // - 75 = 25, so the text is "深色 25%".
                        flagV = "深色 " + (100 - aa / 1000) + "%";
                    }

                    //对应主题中映射的颜色
                    flagX = TestPPTContentChange_xml("ThemeColorName1", prePart, flagX);
                    flagXx = TestPPTContentChange_xml("SchemeColorName2", prePart, flagXx);
                    // As an example, accent1 with lumOff 40000 under the Office theme produces the
                    // scheme-table label, a space, the accent label and then ",淡色 40%".
                    flag = flagXx + " " + flagX + (string.IsNullOrWhiteSpace(flagV + flagM) ? "" : ("," + flagV + flagM));
                }
            }

            return flag;
        }

        /// <summary>
        /// 读取指定级别的slidemaster的文本内容填充颜色，如果都没有找到则返回null
        /// </summary>
        private SolidFill ReadMasterDefaultSolidFill(SlideMaster slideMaster, string level, string type, int fillType)
        {
            SolidFill back = null;
            // The styles come from the master's text styles element, whose children are the title,
            // body and other style groups.
            TextStyles styles = slideMaster.Descendants<TextStyles>().FirstOrDefault();
            for (int j = 0; j < styles.Count<OpenXmlElement>(); ++j)
            {
                // The sign is removed, so level "-1" for a paragraph without properties looks up
                // "lvl1", and level "2" looks up "lvl2".
                string itemLevel = level.Replace("-", "");
                // Any type containing "TITLE", including CTRTITLE, uses the title style. Types
                // containing "BODY" use the body style, and every other type uses the other style.
                string pptType = (type.Contains("TITLE") ? "TitleStyle" : (type.Contains("BODY") ? "BodyStyle" : "OtherStyle")).ToUpper();
                if (!styles.ElementAt(j).LocalName.ToUpper().Contains(pptType))
                    continue;
                for (int i = 0; i < styles.ElementAt(j).Count<OpenXmlElement>(); ++i)
                {
                    // A level element matches when its local name contains the text, for example
                    // "lvl1" within "lvl1pPr".
                    if (!styles.ElementAt(j).ElementAt(i).LocalName.Contains(string.Format("lvl{0}", itemLevel)))
                        continue;
                    foreach (var item in styles.ElementAt(j).ElementAt(i).Descendants<SolidFill>())
                    {
                        if (item != null)
                        {
                            //以父级判断SolidFill是否处于<a:ln>内
                            if ((fillType == 0 && item.Parent.LocalName != "ln") || (fillType == 1 && item.Parent.LocalName == "ln"))
                            {
                                back = item;
                                // The first qualifying fill in document order is returned
                                // immediately, and later style groups are not searched.
                                return back;
                            }
                        }
                    }
                }
            }

            // Null means no matching style group, level or fill was found. GetSolidFill turns null
            // into "false".
            return back;
        }
        #endregion
    }
}
