/*
 * Reads a PowerPoint answer file with the Open XML SDK and reports one property of a slide, a
 * slide master or the shapes on a slide as text. The inherited property key is parsed into
 * PptSlideFindEnum, and that value selects the branch. GetKsAnswer checks the path and the key,
 * opens the package, turns 1-based slide numbers into SlideParts through the slide id list and
 * relationship ids, then branches. Results go into KsAnswerTxt and KsAnswerDescription, and
 * failures into ErrInfo. The text fill and outline checks share one chain: GetTextBody finds the
 * text body and paragraph level, the slide's own fill is tried first, then
 * ReadMasterSolidFillOfSlide and ReadMasterSolidFillOfLayout search the matching layout and the
 * master text styles, and GetSolidFillText renders the result with labels from
 * TestPPTContentChange_xml.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Presentation;
using A = DocumentFormat.OpenXml.Drawing;


namespace FenlaFen.OpenXML
{
    /// <summary>
    /// Keeps no fields of its own. Every input it reads besides the method arguments (OpvbKey,
    /// SlideNum, TextFrame, Define1, Define2, Define3, Find) is inherited from
    /// AbstractPptParseParamOfSlideFind, so these must be set before GetKsAnswer is called.
    /// </summary>
    class PptParseParamOfSlideFindXml : FenlaFen.ParseParam.AbstractPptParseParamOfSlideFind
    {

        //该方法是根据参数类型参考相关资料得到最终的KS值
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            // A new answer object is built on every call. The early exits set only ErrInfo. The
            // outer catch sets ErrInfo but keeps any KsAnswerTxt or KsAnswerDescription already
            // assigned before the exception.
            KsAnswerOfString res = new KsAnswerOfString();

            //获取处理文档路径并加载
            string filePathDoc = obj as string;
            if (string.IsNullOrEmpty(filePathDoc))
            {
                res.ErrInfo = "[PptParseParamOfSlideFindXml]目标文件为空！";
                return res;
            }

            //根据类型，验证是否支持 
            FenlaFen.ParseParam.PptSlideFindEnum findEnum = FenlaFen.ParseParam.PptSlideFindEnum.NotSupport;
            //判断是否是 PPT 的参数类型
            try
            {
                // Parsing ignores case, so "fillsolidcolor" and "FillSolidColor" select the same
                // branch. A key that names no member makes Enum.Parse throw, and the catch maps
                // that to NotSupport.
                findEnum = (FenlaFen.ParseParam.PptSlideFindEnum)Enum.Parse(typeof(FenlaFen.ParseParam.PptSlideFindEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                findEnum = FenlaFen.ParseParam.PptSlideFindEnum.NotSupport;
            }
            // NotSupport stands for both "could not parse" and "parsed but not handled". A key
            // that literally names NotSupport is rejected with the same message.
            if (findEnum == FenlaFen.ParseParam.PptSlideFindEnum.NotSupport)
            {
                res.ErrInfo = "不支持的属性类型！";
                return res;
            }

            // Everything from opening the package to building the answer runs inside this one try.
            // An out-of-range slide or text frame index, a missing part or a missing element
            // dereferenced on the way all end in the generic "无效属性信息" set by the catch below.
            try
            {
                const bool isEditable = true;
                // isEditable true opens the package for reading and writing, so the file needs
                // write access even though the code here only reads it. The using block disposes
                // the package before the answer is returned.
                using (PresentationDocument doc = PresentationDocument.Open(filePathDoc, isEditable))
                {
                    PresentationPart presPart = doc.PresentationPart;
                    // If the package has no presentation part or no root element, control falls
                    // through to the final return and this method sets neither text nor error.
                    if (presPart != null && presPart.Presentation!=null)
                    {
                        // Set to the SlidePart that each branch works on. It is assigned per
                        // listed slide in the bullet branch and once from SlideNum in the other
                        // branches.
                        SlidePart slidePart = null;
                        
                        #region <-- 获取 Slide -->

                            DocumentFormat.OpenXml.Presentation.Presentation pres = presPart.Presentation;
                            // A presentation without a slide id list also falls through to the
                            // final return without an answer.
                            if (pres.SlideIdList != null)
                            {
                                // Children of p:sldIdLst are in presentation order, so slide
                                // number n is entry n-1. The entry's relationship id leads to the
                                // SlidePart through GetPartById.
                                OpenXmlElementList slideIds = pres.SlideIdList.ChildElements;
                                string relId = "";

                                //通过 幻灯片序号查找关系ID
                                if (findEnum == FenlaFen.ParseParam.PptSlideFindEnum.SlidesFindTextCharactorWithBulletPic ||
                                    findEnum == FenlaFen.ParseParam.PptSlideFindEnum.SlideMasterFindTextCharactorWithBulletPic)
                                {
                                    #region <-- 查找幻灯片或幻灯片母版文本框中的项目符号V重写 -->

                                    // Define1 lists 1-based slide numbers separated by "|", e.g.
                                    // "1|3". Empty segments are dropped, so "1||3" behaves the
                                    // same. An empty Define1 leaves the array empty, and the index
                                    // on the next line then throws into the outer catch.
                                    string[] paraFind = Define1.Split(new string[]{"|"},StringSplitOptions.RemoveEmptyEntries);//查找文本框中定位段落数组
                                    relId = "";
                                    // The range check uses the last listed number, e.g. 3 for
                                    // "1|3". A non-numeric entry makes Convert.ToInt32 throw into
                                    // the outer catch.
                                    int searchSidesNumber = Convert.ToInt32(paraFind[paraFind.Count() - 1]);//
                                    if (searchSidesNumber > slideIds.Count)
                                    {
                                        #region 异常处理
                                        res.ErrInfo = string.Format("SlideNum个数'{0}'大于考生作答幻灯片数量'{1}'。", searchSidesNumber, slideIds.Count);
                                        return res;
                                        #endregion 异常处理
                                    }
                                    // Both bullet modes append one "|"-closed segment per listed
                                    // slide, in Define1 order. The text must start empty for the
                                    // final Trim('|') to leave a clean list.
                                    res.KsAnswerTxt = "";//清空
                                    switch (findEnum)
                                    {
                                        case FenlaFen.ParseParam.PptSlideFindEnum.SlidesFindTextCharactorWithBulletPic:
                                            #region <-- 查找幻灯片文本框中的项目符号 -->

                                            foreach (string sNumStr in paraFind)
                                            {
                                                // Slide number n selects sldId entry n-1. A number
                                                // of 0, or one above the slide count that was not
                                                // the last listed, throws and ends in the outer
                                                // catch.
                                                relId = ((SlideId)slideIds[Convert.ToInt32(sNumStr) - 1]).RelationshipId;
                                                slidePart = (SlidePart)presPart.GetPartById(relId);

                                                // Per slide, the distinct bullet element names found
                                                // on matching paragraphs, in order of first
                                                // appearance.
                                                List<string> sBuChars = new List<string>();
                                                #region --查找文本框对象--
                                                foreach (TextBody tbody in slidePart.Slide.Descendants<TextBody>())
                                                {
                                                    if (tbody.Descendants<A.Paragraph>() == null)
                                                    {
                                                        continue;
                                                    }
                                                    // Filled just below from the shape's placeholder
                                                    // type, so the default "" never reaches the
                                                    // comparison.
                                                    string ptType = "";//设置段落默认类型

                                                    // The placeholder type comes from the first p:ph
                                                    // under the text body's parent, uppercased, e.g.
                                                    // "BODY" or "TITLE". A text body whose shape has no
                                                    // p:ph makes FirstOrDefault return null, and the
                                                    // dereference throws into the outer catch.
                                                    ptType = tbody.Parent.Descendants<PlaceholderShape>().FirstOrDefault().Type.ToString().ToUpper();
                                                    // Define2, uppercased, must appear inside the
                                                    // placeholder type text for a paragraph of this text
                                                    // body to count.
                                                    string Find_ = Define2.ToUpper();//"type:body"
                                                    // Define3 holds a 1-based level such as "level:2".
                                                    // Removing the prefix and subtracting one gives the
                                                    // 0-based lvl attribute value, here "1". "level:0"
                                                    // gives "-1", which the test below treats as any
                                                    // level. Text without a number after the prefix
                                                    // makes Convert.ToInt32 throw.
                                                    string leve_ = (Convert.ToInt32(Define3.ToUpper().Replace("LEVEL:", "")) - 1).ToString();//设置文本级别，默认-1//"1"

                                                    #region --查找段落--
                                                    foreach (A.Paragraph para in  tbody.Descendants<A.Paragraph>())
                                                    {
                                                        #region
                                                        // A paragraph without pPr or without a lvl attribute
                                                        // gets "-1". So when a specific level such as "1" is
                                                        // requested, such paragraphs do not match.
                                                        string strLevel = (para.ParagraphProperties != null && para.ParagraphProperties.Level != null)
                                                                       ? para.ParagraphProperties.Level.ToString() : "-1";

                                                        #region --项目符号--
                                                        // All three must hold: the paragraph text contains
                                                        // Find ignoring case, the placeholder type contains
                                                        // Define2, and the level test passes. A negative
                                                        // requested level accepts every paragraph.
                                                        if (para.InnerText.ToUpper().Contains(Find.ToUpper()) 
                                                            && ptType.Contains(Find_)
                                                            && (leve_.Contains(strLevel) || Convert.ToInt32(leve_) < 0))
                                                        {
                                                            // Records which bullet element this paragraph sets
                                                            // directly. It stays "" when the paragraph sets
                                                            // none.
                                                            string sBuChar = "";//保存当前段文本的项目符号类型
                                                            // Checks picture (a:buBlip), then character
                                                            // (a:buChar), then none (a:buNone), and records only
                                                            // the first one found. A paragraph that inherits its
                                                            // bullet and sets none of these adds nothing.
                                                            if (para.Descendants<A.PictureBullet>().FirstOrDefault() != null)
                                                            {
                                                                sBuChar = (para.Descendants<A.PictureBullet>().FirstOrDefault()).LocalName;
                                                            }
                                                            else if (para.Descendants<A.CharacterBullet>().FirstOrDefault() != null)
                                                            {
                                                                sBuChar = (para.Descendants<A.CharacterBullet>().FirstOrDefault()).LocalName;
                                                            }
                                                            else if (para.Descendants<A.NoBullet>().FirstOrDefault() != null)
                                                            {
                                                                sBuChar = (para.Descendants<A.NoBullet>().FirstOrDefault()).LocalName;
                                                            }

                                                            // Empty results are skipped and repeats are ignored,
                                                            // comparing without case, so ten buChar paragraphs
                                                            // on one slide add a single "buChar".
                                                            if (sBuChar != "" && !sBuChars.Contains(sBuChar, StringComparer.OrdinalIgnoreCase)) 
                                                            { sBuChars.Add(sBuChar); }

                                                        }
                                                        #endregion
                                                        #endregion
                                                    }
                                                    #endregion
                                                }
                                                #endregion
                                                // Segment per slide: the kinds joined with ";" and
                                                // closed with "|", or "无|" when nothing matched. For
                                                // Define1 "1|2", where slide 1 has a buChar
                                                // paragraph followed by a buBlip one and slide 2 has
                                                // none, the text becomes "buChar;buBlip|无|", which
                                                // is trimmed below to "buChar;buBlip|无".
                                                if (sBuChars.Count > 0)
                                                {
                                                    foreach (string sBuT in sBuChars) { res.KsAnswerTxt += sBuT + ";"; }
                                                    // Trim(';') acts only on the ends of the whole
                                                    // accumulated string. It removes the ";" after the
                                                    // last kind, leaving earlier "|"-closed segments
                                                    // intact, and then "|" closes this segment.
                                                    res.KsAnswerTxt = res.KsAnswerTxt.Trim(';') + "|";
                                                }
                                                else { res.KsAnswerTxt += "无|"; }
                                            }
                                            // Removes the "|" that closes the final segment.
                                            res.KsAnswerTxt = res.KsAnswerTxt.Trim('|');
                                            // The description repeats the raw inputs, so the
                                            // scorer can see which slides, placeholder type, level
                                            // and search text produced the answer.
                                            res.KsAnswerDescription = string.Format("幻灯片:{0}|Type:{1}|{2}|{3}项目符号", Define1, Define2, Define3, Find);
                                            #endregion
                                            break;
                                        case FenlaFen.ParseParam.PptSlideFindEnum.SlideMasterFindTextCharactorWithBulletPic:
                                            #region <-- 查找幻灯片母版文本框中的项目符号 -->

                                            foreach (string sNumStr in paraFind)
                                            {
                                                // Define2 selects a master text style by containment
                                                // in its uppercased element name, e.g. "BODY"
                                                // matches bodyStyle and "TITLE" matches titleStyle.
                                                // Define3 "level:2" becomes "2" and selects lvl2pPr.
                                                // Unlike the slide mode, the number is used as
                                                // written, without subtracting one.
                                                string Find__ = Define2.ToUpper();//"type:body"
                                                string level___ = Define3.ToUpper().Replace("LEVEL:", "").Trim();//设置文本级别，默认-1//"1"

                                                // A fresh list per slide. It holds at most one kind,
                                                // because the master lookup below produces a single
                                                // value.
                                                List<string> sBuChars = new List<string>();
                                                // Stays "无" when no style or level matches, or when
                                                // the matching level sets no bullet element.
                                                string sBuChar = "无";

                                                // The master is reached through the listed slide's
                                                // layout, so different slide numbers can report
                                                // different masters. A number above the slide count
                                                // throws into the outer catch.
                                                DocumentFormat.OpenXml.Presentation.SlideMaster slideMaster=GetMaster(pres, presPart, Convert.ToInt32(sNumStr));
                                                // Takes the master's p:txStyles. A master without it
                                                // leaves null here, and the Count() call on the next
                                                // line then throws into the outer catch.
                                                DocumentFormat.OpenXml.Presentation.TextStyles textStyles = slideMaster.Descendants<DocumentFormat.OpenXml.Presentation.TextStyles>().FirstOrDefault();
                                                // Walks the children of txStyles (titleStyle,
                                                // bodyStyle, otherStyle and any other child). The
                                                // inner loop walks the level property elements of
                                                // each style whose name matches.
                                                for (int x = 0; x < textStyles.Count(); x++)
                                                {
                                                    if (textStyles.ElementAt(x).LocalName.ToUpper().Contains(Find__))
                                                    {
                                                        for (int y = 0; y < textStyles.ElementAt(x).Count(); y++)
                                                        {
                                                            // Level elements are named lvl1pPr to lvl9pPr, so
                                                            // "lvl2" picks exactly lvl2pPr. A non-numeric level
                                                            // selects none.
                                                            if (textStyles.ElementAt(x).ElementAt(y).LocalName.Contains(string.Format("lvl{0}",level___)))
                                                            {
                                                                // Same precedence as the slide mode: picture bullet,
                                                                // then character bullet, then no bullet. The
                                                                // element's local name is recorded.
                                                                if (textStyles.ElementAt(x).ElementAt(y).Descendants<A.PictureBullet>().FirstOrDefault() != null)
                                                                {
                                                                    sBuChar = (textStyles.ElementAt(x).ElementAt(y).Descendants<A.PictureBullet>().FirstOrDefault()).LocalName;
                                                                }
                                                                else if (textStyles.ElementAt(x).ElementAt(y).Descendants<A.CharacterBullet>().FirstOrDefault() != null)
                                                                {
                                                                    sBuChar = (textStyles.ElementAt(x).ElementAt(y).Descendants<A.CharacterBullet>().FirstOrDefault()).LocalName;
                                                                }
                                                                else if (textStyles.ElementAt(x).ElementAt(y).Descendants<A.NoBullet>().FirstOrDefault() != null)
                                                                {
                                                                    sBuChar = (textStyles.ElementAt(x).ElementAt(y).Descendants<A.NoBullet>().FirstOrDefault()).LocalName;
                                                                }

                                                                // Stops at the first matching level element in this
                                                                // style. The outer loop goes on, so if Define2
                                                                // matches more than one style, a later one that sets
                                                                // a bullet element overwrites the value.
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }

                                                // Every listed slide contributes exactly one value.
                                                // For "1|2" the result is e.g. "buChar|buNone", or
                                                // "无" for a slide whose master sets nothing.
                                                if (!sBuChars.Contains(sBuChar, StringComparer.OrdinalIgnoreCase))
                                                { sBuChars.Add(sBuChar); }

                                                // The list never holds more than one entry here, so
                                                // the join and Trim(';') only add the ";" and take
                                                // it away again before "|" closes the segment.
                                                foreach (string sBuT in sBuChars) { res.KsAnswerTxt += sBuT + ";"; }
                                                res.KsAnswerTxt = res.KsAnswerTxt.Trim(';') + "|";
                                            }
                                            res.KsAnswerTxt = res.KsAnswerTxt.Trim('|');
                                            // The description names the listed slides, the style
                                            // selector and the level exactly as given.
                                            res.KsAnswerDescription = string.Format("{0}幻灯片母版中|Type:{1}|层级：({2})|的项目符号", Define1, Define2, Define3);

                                            #endregion
                                         break;
                                    }

                                    #endregion
                                }
                                else
                                {
                                    #region <-- 其他逻辑设置 -->
                                    // All other kinds work on the single inherited 1-based
                                    // SlideNum. A value above the count returns this message. 0 or
                                    // a negative value passes the check, and the index two lines
                                    // below throws into the outer catch.
                                    if (base.SlideNum > slideIds.Count)
                                    {
                                        #region 异常处理
                                        res.ErrInfo = "SlideNum个数'" + base.SlideNum + "'大于考生作答幻灯片数量'" + slideIds.Count + "'。";
                                        return res;
                                        #endregion 异常处理
                                    }
                                    // Resolved once here and shared by every case in the switch
                                    // below.
                                    relId = ((SlideId)slideIds[base.SlideNum - 1]).RelationshipId;
                                    slidePart = (SlidePart)presPart.GetPartById(relId);

                                    switch (findEnum)
                                    {
                                        case FenlaFen.ParseParam.PptSlideFindEnum.SmartArtHyperlinkAddress:
                                            #region <-- 查找 SmartArt 中的超链接地址 -->
                                            // Reads only the slide's first diagram data part. A
                                            // slide without SmartArt makes FirstOrDefault return
                                            // null and ends in the outer catch. Each dgm:pt is
                                            // taken from the data model in document order.
                                            foreach (A.Diagrams.Point p in slidePart.DiagramDataParts.FirstOrDefault<DiagramDataPart>().DataModelRoot.Descendants<A.Diagrams.Point>().ToList<A.Diagrams.Point>())
                                            {
                                                // A point's text can be split over several a:t runs,
                                                // so they are joined before matching; a phrase split
                                                // across runs still matches.
                                                string strText = string.Empty;

                                                foreach (A.Text t in p.Descendants<A.Text>().ToList<A.Text>())
                                                {
                                                    strText += t.InnerText;
                                                }

                                                // Matching is case-sensitive containment of Find. A
                                                // matching point without a:hlinkClick is passed
                                                // over, and the search goes on with the next point.
                                                if (!string.IsNullOrWhiteSpace(strText) && strText.Contains(Find))
                                                {
                                                    A.HyperlinkOnClick ht = p.Descendants<A.HyperlinkOnClick>().FirstOrDefault<A.HyperlinkOnClick>();
                                                    if (ht != null)
                                                    {
                                                        // Returns the Action attribute of the first
                                                        // hlinkClick found under the first matching point
                                                        // that has one. If no point matches, this branch
                                                        // leaves KsAnswerTxt unassigned.
                                                        res.KsAnswerTxt = ht.Action.Value;
                                                        return res;
                                                    }
                                                }
                                            }
                                            #endregion
                                            break;
                                        case FenlaFen.ParseParam.PptSlideFindEnum.ParagraphColumnCount:
                                            #region <-- 查找文本框中定位段落的栏数 -->
                                            // Descendants<Shape> also reaches shapes inside groups
                                            // in the shape tree. Pictures, graphic frames and
                                            // connectors are not visited.
                                            ShapeTree shapeTree = slidePart.Slide.CommonSlideData.ShapeTree;
                                            foreach (Shape shape in shapeTree.Descendants<Shape>())
                                            {
                                                foreach (TextBody tbody in shape.Descendants<TextBody>())
                                                {
                                                    // Matches on the whole text of the text body,
                                                    // case-sensitive, and stops at the first one that
                                                    // contains Find.
                                                    if (tbody.InnerText.Contains(Find))//段落
                                                    {//段落栏数
                                                        // ColumnCount is the numCol attribute of a:bodyPr.
                                                        // The first match returns at once, so later text
                                                        // bodies with the same text are never examined.
                                                        res.KsAnswerTxt = tbody.BodyProperties.ColumnCount.ToString();
                                                        return res;
                                                    }
                                                }
                                            }
                                            #endregion
                                            break;
                                        case FenlaFen.ParseParam.PptSlideFindEnum.OutLineSolidThemeColor:
                                            #region <-- 查找文本框的文本轮框线颜色（设置了，返回主题颜色；如果没设置，则读取母板的轮框线颜色，返回主题颜色；没找到返回false） -->
                                            // GetTextBody fills errInfo when it finds no text
                                            // body, and level with the lvl of the paragraph that
                                            // contains Find, or "-1" when it has none.
                                            string errInfo = "";
                                            string level = "";//保存返回当前段的位置级别
                                            TextBody ttxbody = null;
                                            // Looks up the text body by the 1-based TextFrame, or
                                            // by content when TextFrame is -1, with Define1 as the
                                            // placeholder-type filter.
                                            ttxbody = GetTextBody(slidePart, this.TextFrame, this.Define1, this.Find, ref level, ref errInfo);
                                            if (ttxbody!=null)
                                            {
                                                // "false" is the shared sentinel for "no solid
                                                // outline resolved", produced by GetSolidFillText
                                                // for a null fill.
                                                string fillType = "false";
                                                if (ttxbody.Descendants<A.SolidFill>() != null)//文本 框线 填充
                                                {
                                                    // Only the first a:ln in the text body is examined,
                                                    // which is the text outline set in run properties.
                                                    // Its solid fill or no-fill decides whether the
                                                    // slide sets the outline itself.
                                                    A.Outline shapeOutline = ttxbody.Descendants<A.Outline>().FirstOrDefault();//线条
                                                    A.SolidFill solidFill = null;
                                                    A.NoFill noFill = null;//无点线条
                                                    if (shapeOutline != null)
                                                    {
                                                        solidFill = shapeOutline.Descendants<A.SolidFill>().FirstOrDefault();
                                                        noFill = shapeOutline.Descendants<A.NoFill>().FirstOrDefault();
                                                    }
                                                    //如果文本框线没设置，则读取母板文本的线
                                                    if (solidFill == null && noFill == null)
                                                    {
                                                        //从幻灯片布局开始读取，直到找到内容位置或找分配到文本框中的文本
                                                        solidFill=ReadMasterSolidFillOfSlide(
                                                            pres, 
                                                            presPart,
                                                            slidePart, 
                                                            SlideNum, 
                                                            ttxbody,
                                                            level, 
                                                            1);//读取填充颜色
                                                    }
                                                    // An explicit a:noFill on the outline leaves
                                                    // solidFill null, so the answer is "false" and
                                                    // layout and master are not consulted. Only when the
                                                    // outline sets neither, or no a:ln exists, is the
                                                    // value read with fillType 1 (fills whose parent is
                                                    // a:ln).
                                                    fillType = GetSolidFillText(solidFill, presPart);
                                                }
                                                // For a solid fill, the answer is the hex value or
                                                // the theme colour label text.
                                                res.KsAnswerTxt = fillType;
                                                // The sentinel only chooses between the "not set"
                                                // wording and the plain wording of the description.
                                                // The answer text itself stays "false".
                                                if (fillType == "false")
                                                {
                                                    res.KsAnswerDescription = string.Format("未设置过第{0}张幻灯片(TextFrame={1}|Find='{2}')的文本轮廓", 
                                                                                             this.SlideNum,
                                                                                             this.TextFrame,
                                                                                             this.Find);
                                                }
                                                else
                                                {
                                                    res.KsAnswerDescription = string.Format("第{0}张幻灯片(TextFrame={1}|Find='{2}')的文本轮廓",
                                                                                             this.SlideNum,
                                                                                             this.TextFrame,
                                                                                             this.Find);
                                                }
                                            }
                                            else
                                            {
                                                // When GetTextBody finds nothing, only ErrInfo is
                                                // set for this case and no answer text is produced.
                                                res.ErrInfo = errInfo;
                                            }
                                            #endregion
                                            break;
                                        case FenlaFen.ParseParam.PptSlideFindEnum.IsOutLineSolidOfMasterAndSlide:
                                            #region <-- 查找文本框的文本轮框线颜色是否与母版一致 -->
                                            string errInfo_1 = "";
                                            string level_1 = "";//保存返回当前段的位置级别
                                            TextBody ttxbody_1 = null;
                                            // Same lookup as the outline case above, with its own
                                            // copies of level and errInfo.
                                            ttxbody_1 = GetTextBody(slidePart, this.TextFrame, this.Define1, this.Find, ref level_1, ref errInfo_1);
                                            if (ttxbody_1 != null)
                                            {
                                                // Both sides start as the "false" sentinel, so an
                                                // unresolved side becomes the "无" label further
                                                // down.
                                                string fillType_1 = "false";
                                                string fillType_2 = "false";
                                                if (ttxbody_1.Descendants<A.SolidFill>() != null)//文本 框线 填充
                                                {
                                                    // The slide outline is again taken from the first
                                                    // a:ln in the text body.
                                                    A.Outline shapeOutline = ttxbody_1.Descendants<A.Outline>().FirstOrDefault();//线条
                                                    A.SolidFill solidFill = null;
                                                    A.SolidFill solidFill_1 = null;
                                                    A.NoFill noFill = null;//无点线条
                                                    if (shapeOutline != null)
                                                    {
                                                        solidFill = shapeOutline.Descendants<A.SolidFill>().FirstOrDefault();
                                                        noFill = shapeOutline.Descendants<A.NoFill>().FirstOrDefault();
                                                    }

                                                    //从幻灯片布局开始读取，直到找到内容位置或找分配到文本框中的文本
                                                    solidFill_1 = ReadMasterSolidFillOfSlide(
                                                        pres,
                                                        presPart,
                                                        slidePart,
                                                        SlideNum,
                                                        ttxbody_1,
                                                        level_1,
                                                        1);//读取填充颜色

                                                    // The master outline is always read in this case,
                                                    // because it is needed for the comparison. If the
                                                    // slide outline sets neither a solid nor a no-fill,
                                                    // the slide value is replaced by the master value.
                                                    fillType_1 = GetSolidFillText(solidFill, presPart);
                                                    fillType_2 = GetSolidFillText(solidFill_1, presPart);
                                                    if (solidFill == null && noFill == null)
                                                    {
                                                        fillType_1 = fillType_2;
                                                    }
                                                    // The "false" sentinels are replaced with readable
                                                    // labels before formatting.
                                                    if (fillType_1 == "false") { fillType_1 = "文本轮廓：无"; }
                                                    if (fillType_2 == "false") { fillType_2 = "母版轮廓：无"; }
                                                    // Format is "<True|False>|幻灯片：<slide
                                                    // value>|母版：<master value>". bool.ToString() gives
                                                    // "True" or "False" with a capital letter, e.g.
                                                    // "True|幻灯片：FF0000|母版：FF0000".
                                                    res.KsAnswerTxt = string.Format("{0}|幻灯片：{1}|母版：{2}", (fillType_1 == fillType_2).ToString(), fillType_1, fillType_2);
                                                    // The description carries SlideNum, Find and the
                                                    // Define1 type filter that selected the text body.
                                                    res.KsAnswerDescription = string.Format("文字轮廓与母版的文本轮廓是否一致 SlideNum={0}|查找文本Find='{1}'|Type:{2}",
                                                                                             this.SlideNum,
                                                                                             this.Find, this.Define1);
                                                }
                                            }
                                            else
                                            {
                                                res.ErrInfo = errInfo_1;
                                            }
                                            #endregion
                                            break;
                                        case FenlaFen.ParseParam.PptSlideFindEnum.FillSolidColor:
                                            #region <-- 查找文本框的文本填充颜色 -->

                                            string errInfo_ = "";
                                            string level_ = "";//保存返回当前段的位置级别
                                            TextBody ttxbody_ = null;
                                            // Same text body lookup as the outline cases. Here the
                                            // level chooses the paragraph level searched in layout
                                            // and master.
                                            ttxbody_ = GetTextBody(slidePart, this.TextFrame, this.Define1, this.Find, ref level_, ref errInfo_);
                                            if (ttxbody_ != null)
                                            {
                                                // Stays the "false" sentinel when no text fill is
                                                // resolved, including when the text is explicitly
                                                // set to no fill.
                                                string fillType = "false";
                                                if (ttxbody_.Descendants<A.SolidFill>() != null)//文本 框线 填充
                                                {
                                                    A.SolidFill solidFill = null;
                                                    //去掉设置边框颜色后剩余的有效颜色
                                                    foreach (A.SolidFill solidFillT in ttxbody_.Descendants<A.SolidFill>())
                                                    {
                                                        // A fill directly under a:ln is an outline colour,
                                                        // so the first solid fill anywhere else in the text
                                                        // body, e.g. in run properties, is taken as the text
                                                        // fill.
                                                        if (solidFillT != null && solidFillT.Parent.LocalName != "ln")//不是线条颜色的设置值
                                                        {
                                                            solidFill = solidFillT;
                                                            break;
                                                        }
                                                    }
                                                    // Without a solid text fill, an explicit non-outline
                                                    // a:noFill means the text is set to no fill, and the
                                                    // answer stays "false". Only when neither exists is
                                                    // the layout and master chain consulted, with
                                                    // fillType 0 for non-outline fills.
                                                    if (solidFill == null)//查找 Nofill
                                                    {
                                                        A.NoFill noFill = null;
                                                        foreach (A.NoFill noFillT in ttxbody_.Descendants<A.NoFill>())
                                                        {
                                                            if (noFillT != null && noFillT.Parent.LocalName != "ln")//不是线条颜色的设置值
                                                            {
                                                                noFill = noFillT;
                                                                break;
                                                            }
                                                        }
                                                        if (noFill == null)
                                                        {
                                                            //从幻灯片布局开始读取，直到找到内容位置或找分配到文本框中的文本
                                                            solidFill = ReadMasterSolidFillOfSlide(
                                                                pres,
                                                                presPart,
                                                                slidePart,
                                                                SlideNum,
                                                                ttxbody_,
                                                                level_,
                                                                0);//读取填充颜色
                                                        }
                                                    }
                                                    fillType = GetSolidFillText(solidFill, presPart);
                                                }
                                                // Either the hex or theme label text, or "false"
                                                // when no fill was resolved.
                                                res.KsAnswerTxt = fillType;
                                                // As in the outline case, the sentinel only picks
                                                // the wording of the description.
                                                if (fillType == "false")
                                                {
                                                    res.KsAnswerDescription = string.Format("未设置过第{0}张幻灯片(TextFrame={1}|Find='{2}')的文本填充",
                                                                                             this.SlideNum,
                                                                                             this.TextFrame,
                                                                                             this.Find);
                                                }
                                                else
                                                {
                                                    res.KsAnswerDescription = string.Format("第{0}张幻灯片(TextFrame={1}|Find='{2}')的文本填充",
                                                                                             this.SlideNum,
                                                                                             this.TextFrame,
                                                                                             this.Find);
                                                }
                                            }
                                            else
                                            {
                                                res.ErrInfo = errInfo_;
                                            }
                                            #endregion
                                            break;
                                        case FenlaFen.ParseParam.PptSlideFindEnum.IsFillSolidOfMasterAndSlide:
                                            #region <-- 查找文本框的文本填充颜色是否与母版一致 -->
                                            string errInfo_2 = "";
                                            string level_2 = "";//保存返回当前段的位置级别
                                            TextBody ttxbody_2 = null;
                                            // Same text body lookup again, with separate variables
                                            // so this case does not share state with the other
                                            // fill cases.
                                            ttxbody_2 = GetTextBody(slidePart, this.TextFrame, this.Define1, this.Find, ref level_2, ref errInfo_2);
                                            if (ttxbody_2 != null)
                                            {
                                                string fillType = "false";
                                                string fillType_2 = "false";
                                                if (ttxbody_2.Descendants<A.SolidFill>() != null)//文本 框线 填充
                                                {
                                                    A.SolidFill solidFill = null;
                                                    A.SolidFill solidFill_1 = null;
                                                    //去掉设置边框颜色后剩余的有效颜色
                                                    foreach (A.SolidFill solidFillT in ttxbody_2.Descendants<A.SolidFill>())
                                                    {
                                                        // Same rule as the fill case: the first solid fill
                                                        // whose parent is not a:ln is the slide's text fill.
                                                        if (solidFillT != null && solidFillT.Parent.LocalName != "ln")//不是线条颜色的设置值
                                                        {
                                                            solidFill = solidFillT;
                                                            break;
                                                        }
                                                    }
                                                    //从幻灯片布局开始读取，直到找到内容位置或找分配到文本框中的文本
                                                    solidFill_1 = ReadMasterSolidFillOfSlide(
                                                        pres,
                                                        presPart,
                                                        slidePart,
                                                        SlideNum,
                                                        ttxbody_2,
                                                        level_2,
                                                        0);//读取填充颜色
                                                    // Both sides are rendered before the slide value is
                                                    // decided. The master side is read with fillType 0,
                                                    // the non-outline fills.
                                                    fillType = GetSolidFillText(solidFill, presPart);
                                                    fillType_2 = GetSolidFillText(solidFill_1, presPart);
                                                    // With no solid text fill on the slide, an explicit
                                                    // non-outline no-fill keeps the slide side at
                                                    // "false". Only if neither exists is the slide side
                                                    // replaced by the master value.
                                                    if (solidFill == null) 
                                                    {
                                                        A.NoFill noFill = null;
                                                        foreach (A.NoFill noFillT in ttxbody_2.Descendants<A.NoFill>())
                                                        {
                                                            if (noFillT != null && noFillT.Parent.LocalName != "ln")//不是线条颜色的设置值
                                                            {
                                                                noFill = noFillT;
                                                                break;
                                                            }
                                                        }
                                                        if (noFill == null)
                                                        {
                                                            fillType = fillType_2; 
                                                        } 
                                                    } 
                                                    // Sentinels become readable labels before the
                                                    // comparison text is built.
                                                    if (fillType == "false") { fillType = "文本填充：无"; }
                                                    if (fillType_2 == "false") { fillType_2 = "母版填充：无"; }
                                                    // Same "<True|False>|幻灯片：…|母版：…" format as the
                                                    // outline comparison, with capitalised bool text.
                                                    res.KsAnswerTxt = string.Format("{0}|幻灯片：{1}|母版：{2}", (fillType==fillType_2).ToString(), fillType, fillType_2);
                                                    res.KsAnswerDescription = string.Format("文字与母版的文本填充是否一致 SlideNum={0}|查找文本Find='{1}'|Type:{2}",
                                                                                             this.SlideNum,
                                                                                             this.Find, this.Define1);
                                                }
                                            }
                                            else
                                            {
                                                res.ErrInfo = errInfo_2;
                                            }

                                            #endregion
                                            break;
                                        case FenlaFen.ParseParam.PptSlideFindEnum.SlideAlignment:
                                            #region <-- 查找幻灯片多个形状的对齐或分布规则 -->

                                            // Starts at "true". The keyword checks for 顶端对齐 and
                                            // 横向分布 can only lower it to "false", and a Find that
                                            // matches no case leaves it "true".
                                            res.KsAnswerTxt = "true";
                                            // Define1 lists shape keywords separated by "####",
                                            // e.g. "A####B". A shape is matched on the text of its
                                            // first paragraph only.
                                            string[] paraFind = Define1.Split(new string[]{"####"}, StringSplitOptions.RemoveEmptyEntries);//查找形状中的关键字
                                            string[] paraFind_02 = Define2.Split(new string[]{"####"}, StringSplitOptions.RemoveEmptyEntries);//查找形状中的关键字
                                            int number=0;
                                            // number is the keyword count, or the count of all
                                            // p:sp shapes on the slide when Define1 is empty. It
                                            // bounds the matching loop and the keyword comparison
                                            // loops.
                                            number=Define1 != "" ? paraFind.Count() : slidePart.Slide.Descendants<Shape>().Count();
                                            // These four lists grow together, one entry per
                                            // recorded shape, so index i refers to the same shape
                                            // in each list.
                                            List<long> shapesHorizontalValue = new List<long>();//幻灯片形状水平方向值
                                            List<long> shapesVerticalValue = new List<long>();//幻灯片形状垂直方向值
                                            List<long> shapesHWidthValue = new List<long>();//幻灯片形状水平方向尺寸
                                            List<long> shapesVertigoValue = new List<long>();//幻灯片形状垂直方向尺寸
                                            //获取幻灯片长宽   //幻灯片水平方向距离    
                                            long slidesHorizontalValue = (long)pres.SlideSize.Cx;
                                            // Slide width (Cx) and height (Cy) in EMU from
                                            // p:sldSz. They are used by the centring and
                                            // right-edge checks.
                                            long slidesVertigoValue = (long)pres.SlideSize.Cy;
                                            // Shapes are visited in the shape tree's document
                                            // order, which decides the order of the recorded
                                            // entries. Only 横向分布 reorders them.
                                            foreach (Shape shapeTemp in slidePart.Slide.Descendants<Shape>())
                                            {
                                                // -1 only marks a value not yet read. Values are
                                                // added to the lists only for a shape that matches.
                                                long shapeHorizontalValue = -1;//形状水平方向值
                                                long shapeVerticalValue = -1;//形状垂直方向值
                                                long shapeHWidthValue = -1;//形状水平方向尺寸
                                                long shapeVertigoValue = -1;//形状垂直方向尺寸
                                                if (shapeTemp.Descendants<A.Paragraph>() == null)
                                                {
                                                    continue;
                                                }
                                                else
                                                {
                                                    for (int i2 = 0; i2 < paraFind_02.Count(); i2++)//查找待定位的形状
                                                    {
                                                        if (((shapeTemp.Descendants<A.Paragraph>()).FirstOrDefault()).InnerText.ToUpper().Contains(paraFind_02[i2].ToUpper())) 
                                                        { 
                                                        }
                                                    }

                                                    for (int i1 = 0; i1 < number; i1++)//查找匹配定位形状的文本信息
                                                    {
                                                        // A shape is recorded at most once, at the first
                                                        // keyword its first paragraph contains (case
                                                        // ignored), and only if it has an a:off. With
                                                        // Define1 empty, every shape with an offset is
                                                        // recorded. One shape containing two keywords counts
                                                        // once, and two shapes containing one keyword both
                                                        // count.
                                                        if ((Define1 == "" || shapeTemp.Descendants<A.Paragraph>().FirstOrDefault().InnerText.ToUpper().Contains(paraFind[i1].ToUpper()))
                                                        && shapeTemp.Descendants<A.Offset>().FirstOrDefault() != null)
                                                        {
                                                            shapeHorizontalValue = (long)shapeTemp.Descendants<A.Offset>().FirstOrDefault().X;
                                                            shapeVerticalValue = (long)shapeTemp.Descendants<A.Offset>().FirstOrDefault().Y;
                                                            // Width and height come from the first a:ext, the
                                                            // sibling of a:off in the same transform.
                                                            shapeHWidthValue = (long)shapeTemp.Descendants<A.Extents>().FirstOrDefault().Cx;
                                                            shapeVertigoValue = (long)shapeTemp.Descendants<A.Extents>().FirstOrDefault().Cy;
                                                            shapesHorizontalValue.Add(shapeHorizontalValue);
                                                            shapesVerticalValue.Add(shapeVerticalValue);
                                                            shapesHWidthValue.Add(shapeHWidthValue);
                                                            shapesVertigoValue.Add(shapeVertigoValue);
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                            //位置是否匹配
                                            if (Define1 != "" && paraFind.Count() > shapesHorizontalValue.Count())
                                            {
                                                // Fewer recorded shapes than keywords fails at once.
                                                // The description lists the keywords, e.g. Define1
                                                // "A####B" gives "形状文本：A;形状文本：B".
                                                res.KsAnswerTxt = "false";
                                                res.KsAnswerDescription = "形状文本：" + Define1.Replace("####", ";形状文本：");
                                                return res;
                                            }
                                            // Counter for the modes with an empty Define1. It
                                            // rises by at most one per recorded shape and becomes
                                            // the answer after the switch.
                                            int res_KsAnswerTxt = 0;
                                                // Find must equal a case label exactly. Any other
                                                // text falls through and keeps the initial "true".
                                                switch (Find)
                                                {
                                                    case "顶端对齐":
                                                        if (Define1 == "")
                                                        {
                                                            // With Define1 empty, count for each recorded shape
                                                            // the other shapes with exactly the same Y, and
                                                            // raise the counter by one whenever that count
                                                            // exceeds it. Example Ys 100,100,100,200 give counts
                                                            // 2,2,2,0, which raise the counter to 1 and then 2,
                                                            // and the answer after the switch is "3".
                                                            for (int i = 0; i < shapesVerticalValue.Count; i++)
                                                            {
                                                                int topCount = 0;
                                                                long equalValue = shapesVerticalValue[i];//对比值
                                                                for (int j = 0; j < shapesVerticalValue.Count; j++)
                                                                {
                                                                    if (i != j && equalValue == shapesVerticalValue[j])//判断相同数量
                                                                    {
                                                                        topCount++;
                                                                    }
                                                                }
                                                                if (topCount > res_KsAnswerTxt)
                                                                {
                                                                    res_KsAnswerTxt++;
                                                                }
                                                            }

                                                            // Leaves the switch, so the keyword comparison below
                                                            // runs only when Define1 is set.
                                                            break;
                                                        }
                                                        // With keywords, each of the first number recorded
                                                        // shapes must share the first shape's Y, and one
                                                        // difference gives "false". The earlier count check
                                                        // ensures there are at least number entries.
                                                        for (int j = 0; j < number; j++)
                                                        {
                                                            if (shapesVerticalValue[0] != shapesVerticalValue[j])
                                                            {
                                                                res.KsAnswerTxt = "false";
                                                                break;
                                                            }
                                                        }
                                                        break;
                                                    case "横向分布":
                                                        // Sorts the X offsets ascending and moves the widths
                                                        // with them, so gaps are measured between
                                                        // left-to-right neighbours.
                                                        this.ListSort(ref shapesHorizontalValue, ref shapesHWidthValue);
                                                        if (Define1 == "")
                                                        {
                                                            // Gap i is X[i] minus the right edge (X + width) of
                                                            // shape i-1. For each gap the other equal gaps are
                                                            // counted; for whole EMU values the 0.5 tolerance
                                                            // means exact equality. Example: X 0,200,400 with
                                                            // widths 100 give gaps 100,100, the counter reaches
                                                            // 1 and the answer is "2".
                                                            for (int i = 1; i < shapesHorizontalValue.Count; i++)
                                                            {
                                                                int horCount = 0;
                                                                long equalPost_1 = shapesHorizontalValue[i];
                                                                long equalSize_1 = shapesHWidthValue[i - 1];
                                                                long distance_211 = equalPost_1 - (equalSize_1 + shapesHorizontalValue[i - 1]);//距离
                                                                for (int j = 1; j < shapesHorizontalValue.Count; j++)
                                                                {
                                                                    long equalPost_2 = shapesHorizontalValue[j];
                                                                    long equalSize_2 = shapesHWidthValue[j - 1];
                                                                    long distance_222 = equalPost_2 - (equalSize_2 + shapesHorizontalValue[j - 1]);
                                                                    if (i != j && Math.Abs(distance_211 - distance_222) <= 0.5)//相等
                                                                    {
                                                                        horCount++;
                                                                    }
                                                                }
                                                                // Same rule as for tops: the counter grows by one
                                                                // only when a gap's equal-count exceeds the current
                                                                // counter.
                                                                if (horCount > res_KsAnswerTxt)//判断相同数量
                                                                {
                                                                    res_KsAnswerTxt++;
                                                                }
                                                            }
                                                            break;
                                                        }

                                                        // The reference gap is the one between the first
                                                        // and second sorted shapes. At least two matched
                                                        // shapes are needed, or the index throws and the
                                                        // outer catch reports "无效属性信息". The loop starts at
                                                        // 2, so every later gap is compared with the reference.
                                                        long referVal = shapesHorizontalValue[1] - (shapesHorizontalValue[0] + shapesHWidthValue[0]);
                                                        for (int i = 2; i < number; i++)
                                                        {
                                                            long equalPost_3 = shapesHorizontalValue[i];
                                                            long equalSize_3 = shapesHWidthValue[i - 1];
                                                            long distance_233 = equalPost_3 - (equalSize_3 + shapesHorizontalValue[i - 1]);
                                                            if (Math.Abs(referVal - distance_233) > 0.5)
                                                            {
                                                                res.KsAnswerTxt = "false";
                                                                break;
                                                            }
                                                        }
                                                        break;
                                                    case "左对齐":
                                                        res.KsAnswerTxt = "";
                                                        for (int i1 = 0; i1 < shapesHorizontalValue.Count; i1++)
                                                        {
                                                            // An X offset of 0 (the slide's left edge) counts as
                                                            // "true" and any other offset as "false". One entry per
                                                            // matched shape is joined with "|", which leaves a
                                                            // trailing "|".
                                                            if (shapesHorizontalValue[i1] != 0)
                                                            {
                                                                res.KsAnswerTxt += "false|";
                                                            }
                                                            else
                                                            {
                                                                res.KsAnswerTxt += "true|";
                                                            }
                                                        }
                                                        break;
                                                    case "左中居中":
                                                        res.KsAnswerTxt = "";
                                                        for (int i1 = 0; i1 < shapesHorizontalValue.Count; i1++)
                                                        {
                                                            // A shape counts as centred when X equals (slide
                                                            // width - shape width) / 2 with integer division.
                                                            // For a slide 9144000 wide and a shape 1000000 wide,
                                                            // X must be 4072000. One "true|" or "false|" is
                                                            // written per recorded shape.
                                                            if (Math.Abs(((slidesHorizontalValue - shapesHWidthValue[i1]) / 2) - shapesHorizontalValue[i1]) > 0.5)//宽度差不计
                                                            {
                                                                res.KsAnswerTxt += "false|";
                                                            }
                                                            else
                                                            {
                                                                res.KsAnswerTxt += "true|";
                                                            }
                                                        }
                                                        break;
                                                    case "右对齐":
                                                        res.KsAnswerTxt = "";
                                                        for (int i1 = 0; i1 < shapesHorizontalValue.Count; i1++)
                                                        {
                                                            // The right edge X + width must equal the slide
                                                            // width exactly. One flag is written per recorded
                                                            // shape, with a trailing "|".
                                                            if (shapesHWidthValue[i1] + shapesHorizontalValue[i1] != slidesHorizontalValue)
                                                            {
                                                                res.KsAnswerTxt += "false|";
                                                            }
                                                            else
                                                            {
                                                                res.KsAnswerTxt += "true|";
                                                            }
                                                        }
                                                        break;
                                                    case "上下居中":
                                                        res.KsAnswerTxt = "";
                                                        for (int i1 = 0; i1 < shapesVerticalValue.Count; i1++)
                                                        {
                                                            // The same centring test applied vertically, with Y,
                                                            // shape height and slide height.
                                                            if (Math.Abs(((slidesVertigoValue - shapesVertigoValue[i1]) / 2) - shapesVerticalValue[i1]) > 0.5)//宽度差不计
                                                            {
                                                                res.KsAnswerTxt += "false|";
                                                            }
                                                            else
                                                            {
                                                                res.KsAnswerTxt += "true|";
                                                            }
                                                        }
                                                        break;
                                                }
                                            // In the counting modes (Define1 empty), the answer
                                            // becomes the counter plus one, e.g. "3" for the
                                            // top-alignment example above.
                                            if (Define1 == "" && (Find.Contains("顶端对齐") || Find.Contains("横向分布")))
                                            {
                                                res.KsAnswerTxt = (res_KsAnswerTxt + 1).ToString();
                                            }
                                            #endregion
                                            break;
                                        case FenlaFen.ParseParam.PptSlideFindEnum.SlidePictureShapeProperties_BlackWhiteMode:
                                            #region <-- 查找幻灯片图片的黑白模式 -->
                                            // Every p:pic on the slide, in document order,
                                            // including pictures nested in groups.
                                            IEnumerable<DocumentFormat.OpenXml.Presentation.Picture> par = from p in slidePart.Slide.Descendants<Picture>() select p;
                                            System.Text.StringBuilder bwModeSB = new System.Text.StringBuilder();
                                            foreach (var p in par)
                                            {
                                                // Only pictures whose spPr carries a bwMode
                                                // attribute contribute. The attribute text is
                                                // appended with ";", e.g. "gray;black;". With no
                                                // such picture the answer is "".
                                                if (p.ShapeProperties != null && p.ShapeProperties.BlackWhiteMode!=null)
                                                {
                                                    bwModeSB.Append(p.ShapeProperties.BlackWhiteMode.ToString() + ";");
                                                }
                                            }
                                            res.KsAnswerTxt = bwModeSB.ToString();
                                            #endregion
                                            break;
                                        case FenlaFen.ParseParam.PptSlideFindEnum.AudioImageLogo:
                                            #region <-- 查找幻灯片中是否包含指定的音频图标及属性 -->

                                            // Defaults to "false"; it is set to "true" only by the
                                            // first qualifying picture.
                                            res.KsAnswerTxt = "false";
                                            IEnumerable<DocumentFormat.OpenXml.Presentation.Picture> picPar = from p in slidePart.Slide.Descendants<Picture>() select p;

                                            foreach (Picture p_1 in picPar)
                                            {
                                                // A picture qualifies when its cNvPr name contains
                                                // Define1 (case-sensitive) and its a:blip has an
                                                // a:extLst.
                                                if (p_1.NonVisualPictureProperties.NonVisualDrawingProperties.Name.ToString().Contains(Define1) &&
                                                    p_1.BlipFill.Blip.Descendants<A.BlipExtensionList>().Count() > 0)
                                                {
                                                    res.KsAnswerTxt = "true";
                                                    break;
                                                }
                                            }
                                            #endregion
                                            break;
                                        case FenlaFen.ParseParam.PptSlideFindEnum.SlidePictureNvDrawing_TitleDesc:
                                            #region <-- 查找幻灯片图片的 标题(TitleName)和说明文字(DescriptionName)，图片非①图片转换为SmartArt ②图片插入超链接 -->
                                            // Returns the helper's answer directly. This case sets
                                            // no description.
                                            return GetPicNvDrawingTitle(res, slidePart);
                                            #endregion
                                        case FenlaFen.ParseParam.PptSlideFindEnum.SlideSmartArtNvDrawing_TitleDesc:
                                            #region <-- 查找幻灯片图片转换的SmartArt的 标题(TitleName)和说明文字(DescriptionName) -->
                                            // Same for SmartArt: the helper fills either the
                                            // answer text or ErrInfo.
                                            return GetSmartNvDrawingTitle(res, slidePart);
                                            #endregion
                                        case FenlaFen.ParseParam.PptSlideFindEnum.HasSlideAutoShapeName:
                                            break;
                                        case FenlaFen.ParseParam.PptSlideFindEnum.SlideAutoShapeText:
                                            break;
                                        case FenlaFen.ParseParam.PptSlideFindEnum.SlideAutoShapeAction:
                                            break;

                                        case FenlaFen.ParseParam.PptSlideFindEnum.ThemeColorSchemeRGB_FollowHyperLink:
                                            break;

                                        case FenlaFen.ParseParam.PptSlideFindEnum.GetSlideComments:
                                            break;

                                        case FenlaFen.ParseParam.PptSlideFindEnum.FooterText:
                                            break;
                                    }
                                    #endregion
                                }
                            }
                        #endregion

                    }
                }
            }
            catch
            {
                // The same message covers every exception inside the try, whatever its cause.
                res.ErrInfo = "无效属性信息";
            }

            // Reached by the cases that break out of the switch and by the early fall-throughs,
            // with whatever the branch assigned.
            return res;
        }

        //获取幻灯片图片节点信息
        private KsAnswerOfString GetPicNvDrawingTitle(KsAnswerOfString ksAns, SlidePart slidePart)
        {
          // Lists every p:cNvPr under each p:pic on the slide as "Title=…,Description=…;" in
          // document order. A missing attribute adds nothing in concatenation, e.g.
          // "Title=,Description=Logo;". A slide without pictures yields "".
          System.Text.StringBuilder stb = new System.Text.StringBuilder();

          //查找当前幻灯片图片的名称和描述文字信息
          IEnumerable<DocumentFormat.OpenXml.Presentation.Picture> pars = slidePart.Slide.Descendants<Picture>();
          foreach (DocumentFormat.OpenXml.Presentation.Picture pic in pars)
          {
            IEnumerable<DocumentFormat.OpenXml.Presentation.NonVisualDrawingProperties> nDps = pic.Descendants<DocumentFormat.OpenXml.Presentation.NonVisualDrawingProperties>();
            foreach (DocumentFormat.OpenXml.Presentation.NonVisualDrawingProperties nDp in nDps)
            {
              // Each entry ends with ";", so the text keeps a trailing separator that callers
              // comparing answers must allow for.
              stb.Append("Title=" + nDp.Title + ",Description=" + nDp.Description + ";");
            }
          }
          ksAns.KsAnswerTxt = stb.ToString();
          return ksAns;
        }

        //获取SmartArt节点信息
        private KsAnswerOfString GetSmartNvDrawingTitle(KsAnswerOfString ksAns, SlidePart slidePart)
        {
          // Produces the same "Title=…,Description=…;" format as the picture helper, taken from
          // every diagram data part of the slide in turn.
          System.Text.StringBuilder stb = new System.Text.StringBuilder();

          //图片转换为 SmartArt 对象后，读取 DiagramDataPart 中的信息，而不是 Slide 中的信息
          IEnumerable<DocumentFormat.OpenXml.Packaging.DiagramDataPart> dias = slidePart.DiagramDataParts;
          // Only a slide with no diagram data parts at all is reported as an error.
          if(dias != null && dias.Count() > 0)
          {
              IEnumerable<DocumentFormat.OpenXml.Office2010.Drawing.Diagram.NonVisualDrawingProperties> nDps;
              foreach (DocumentFormat.OpenXml.Packaging.DiagramDataPart dia in dias)
              {
                // Parts without a data model, or without any Office 2010 diagram cNvPr elements,
                // add nothing. If no part contributes, the answer is "".
                if (dia.DataModelRoot == null || dia.DataModelRoot.Descendants<DocumentFormat.OpenXml.Office2010.Drawing.Diagram.NonVisualDrawingProperties>().Count() <= 0)
                {
                  continue;
                }
                
                nDps = dia.DataModelRoot.Descendants<DocumentFormat.OpenXml.Office2010.Drawing.Diagram.NonVisualDrawingProperties>();
                foreach (DocumentFormat.OpenXml.Office2010.Drawing.Diagram.NonVisualDrawingProperties nDp in nDps)
                {
                  stb.Append("Title=" + nDp.Title + ",Description=" + nDp.Description + ";");
                }
              }
              // Entries from all parts are concatenated in part order into one string.
              ksAns.KsAnswerTxt = stb.ToString();
          }
          else
          {
            ksAns.ErrInfo = "未找到DiagramDataPart数据";
          }
          
          return ksAns;
        }

        /// <summary>
        /// TestPPTContentChange_xml-output：PPT预设文字效果、预设颜色名称1、预设颜色名称2 的序号对应数值/英文名、中文名
        /// </summary>
        /// <param name="tTestSource">PPT预设属性名称（PresetTextEffect：预设文字效果；ThemeColorName1：预设颜色名称1；SchemeColorName2：预设颜色名称2）</param>
        /// <param name="tTestContent">需要转化的序号</param>
        /// <returns></returns>
        public string TestPPTContentChange_xml(string tTestSource, PresentationPart presPart, string tTestContent)
        {
            // The OS string is compared with "Win7" exactly. Only on equality are the alternate
            // preset names for indexes 0, 4 and 27 used.
            string tOsType = System.Environment.OSVersion.ToString();
            string tTestResContent = "";
            // An unknown source, or a value that no case lists, returns "".
            switch (tTestSource)
            {
                case "PresetTextEffect":
                    // PresetTextEffect maps an index given as text to a display name. "-2" is
                    // reported as unused or unmeasurable.
                    switch (tTestContent)
                    {
                        case "-2":
                            tTestResContent = "未使用 或 设置过了其它，其样式就测不准了";
                            break;
                        case "0":
                            tTestResContent = tOsType == "Win7" ? "填充 - 淡紫，文本 2，轮廓 - 背景 2" : "填充 - 茶色，文本 2，轮廓 - 背景 2";
                            break;
                        case "1":
                            tTestResContent = "填充 - 无，轮廓 - 强调文字颜色 2";
                            break;
                        case "2":
                            tTestResContent = "填充 - 白色，投影";
                            break;
                        case "3":
                            tTestResContent = "填充 - 白色，轮廓 - 强调文字颜色 1";
                            break;
                        case "4":
                            tTestResContent = tOsType == "Win7" ? "填充 - 橙色，强调文字颜色 3，轮廓 - 文本 2" : "填充 - 橄榄色，强调文字颜色 3，轮廓 - 文本 2";
                            break;
                        case "5":
                            tTestResContent = "填充 - 蓝色，透明强调文字颜色 1，轮廓 - 强调文字颜色 1";
                            break;
                        case "6":
                            tTestResContent = "填充 - 橙色，强调文字颜色 6，轮廓 - 强调文字颜色 6，发光 - 强调文字颜色 6";
                            break;
                        case "7":
                            tTestResContent = "填充 - 蓝色，文本，内部阴影";
                            break;
                        case "8":
                            tTestResContent = "填充 - 蓝色，强调文字颜色 1，内部阴影 - 强调文字颜色 1";
                            break;
                        case "9":
                            tTestResContent = "填充 - 橄榄色，强调文字颜色 3，轮廓 - 强调文字颜色 3，内部阴影";
                            break;
                        case "10":
                            tTestResContent = "填充 - 白色，渐变轮廓 - 强调文字颜色 1";
                            break;
                        case "11":
                            tTestResContent = "填充 - 橙色，强调文字颜色 6，渐变轮廓 - 强调文字颜色 6";
                            break;
                        case "12":
                            tTestResContent = "渐变填充 - 灰色，轮廓 - 灰色";
                            break;
                        case "13":
                            tTestResContent = "渐变填充 - 蓝色，强调文字颜色 1";
                            break;
                        case "14":
                            tTestResContent = "填充 - 红色，强调文字颜色 2，双轮廓 - 强调文字颜色 2";
                            break;
                        case "15":
                            tTestResContent = "渐变填充 - 蓝色，强调文字颜色 1，轮廓 - 白色，发光 - 强调文字颜色 2";
                            break;
                        case "16":
                            tTestResContent = "渐变填充 - 橙色，强调文字颜色 6，内部阴影";
                            break;
                        case "17":
                            tTestResContent = "渐变填充 - 黑色，轮廓 - 白色，外部阴影";
                            break;
                        case "18":
                            tTestResContent = "渐变填充 - 蓝色，强调文字颜色 1，轮廓 - 白色";
                            break;
                        case "19":
                            tTestResContent = "渐变填充 - 紫色，强调文字颜色 4，映像";
                            break;
                        case "20":
                            tTestResContent = "填充 - 白色，暖色粗糙棱台";
                            break;
                        case "21":
                            tTestResContent = "填充 - 白色，背景 1，金属棱台";
                            break;
                        case "22":
                            tTestResContent = "填充 - 红色，强调文字颜色 2，暖色粗糙棱台";
                            break;
                        case "23":
                            tTestResContent = "填充 - 橄榄色，强调文字颜色 3，粉状棱台";
                            break;
                        case "24":
                            tTestResContent = "填充 - 蓝色，强调文字颜色 1，塑料棱台，映像";
                            break;
                        case "25":
                            tTestResContent = "填充 - 水绿色，透明强调文字颜色 5，浅色棱台";
                            break;
                        case "26":
                            tTestResContent = "填充 - 橙色，强调文字颜色 6，暖色粗糙棱台";
                            break;
                        case "27":
                            tTestResContent = tOsType == "Win7" ? "填充 - 褐色，强调文字颜色 2，粗糙棱台" : "填充 - 红色，强调文字颜色 2，粗糙棱台";
                            break;
                        case "28":
                            tTestResContent = "填充 - 紫色，强调文字颜色 4，外部阴影 - 强调文字颜色 4，软边缘棱台";
                            break;
                        case "29":
                            tTestResContent = "填充 - 蓝色，强调文字颜色 1，金属棱台，映像";
                            break;
                    }
                    break;
                case "ThemeColorName1":
                    // ThemeColorName1 accepts the lowercased scheme colour names that
                    // GetSolidFillText produces, and also the short XML forms such as "tx1" or
                    // "bg1". Both spellings give the same label.
                    switch (tTestContent)
                    {
                        case "none":
                            tTestResContent = "无";
                            break;
                        case "accent1":
                            tTestResContent = "强调文字颜色 1";
                            break;
                        case "accent2":
                            tTestResContent = "强调文字颜色 2";
                            break;
                        case "accent3":
                            tTestResContent = "强调文字颜色 3";
                            break;
                        case "accent4":
                            tTestResContent = "强调文字颜色 4";
                            break;
                        case "accent5":
                            tTestResContent = "强调文字颜色 5";
                            break;
                        case "accent6":
                            tTestResContent = "强调文字颜色 6";
                            break;
                        case "background1":
                        case "bg1":
                            tTestResContent = "背景 1";
                            break;
                        case "background2":
                        case "bg2":
                            tTestResContent = "背景 2";
                            break;
                        case "hyperlink":
                            tTestResContent = "超链接颜色";
                            break;
                        case "followedhyperlink":
                            tTestResContent = "已访问的超链接颜色";
                            break;
                        case "dark1":
                        case "dk1":
                            tTestResContent = "深色主色 1";
                            break;
                        case "dark2":
                        case "dk2":
                            tTestResContent = "深色主色 2";
                            break;
                        case "light1":
                        case "lt1":
                            tTestResContent = "浅色主色 1";
                            break;
                        case "light2":
                        case "lt2":
                            tTestResContent = "浅色主色 2";
                            break;
                        case "text1":
                        case "tx1":
                            tTestResContent = "文字 1";
                            break;
                        case "text2":
                        case "tx2":
                            tTestResContent = "文字 2";
                            break;
                    }
                    break;
                case "SchemeColorName2":
                    // SchemeColorName2 labels depend on the name of the first slide master's
                    // theme, and presPart is only read here. Under any other theme name the index
                    // is reported as a column position, e.g. "4" becomes "第五列". A package whose
                    // first master has no theme part makes this throw.
                    if (presPart.SlideMasterParts.FirstOrDefault().ThemePart.Theme.Name.ToString() == "Office 主题")
                    {
                        switch (tTestContent)
                        {
                            case "0":
                                tTestResContent = "白色";
                                break;
                            case "1":
                                tTestResContent = "黑色";
                                break;
                            case "2":
                                tTestResContent = "灰色-25%";
                                break;
                            case "3":
                                tTestResContent = "蓝-灰";
                                break;
                            case "4":
                                tTestResContent = "蓝色";
                                break;
                            case "5":
                                tTestResContent = "橙色";
                                break;
                            case "6":
                                tTestResContent = "灰色-50%";
                                break;
                            case "7":
                                tTestResContent = "金色";
                                break;
                            case "8":
                                tTestResContent = "蓝色";
                                break;
                            case "9":
                                tTestResContent = "绿色";
                                break;
                        }
                    }
                    else if (presPart.SlideMasterParts.FirstOrDefault().ThemePart.Theme.Name.ToString() == "历史主题")
                    {
                        switch (tTestContent)
                        {
                            case "0":
                                tTestResContent = "白色";
                                break;
                            case "1":
                                tTestResContent = "黑色";
                                break;
                            case "2":
                                tTestResContent = "灰色-50%";
                                break;
                            case "3":
                                tTestResContent = "黑色";
                                break;
                            case "4":
                                tTestResContent = "水绿色";
                                break;
                            case "5":
                                tTestResContent = "靛蓝";
                                break;
                            case "6":
                                tTestResContent = "白色";
                                break;
                            case "7":
                                tTestResContent = "黑色";
                                break;
                            case "8":
                                tTestResContent = "水绿色";
                                break;
                            case "9":
                                tTestResContent = "靛蓝";
                                break;
                        }
                    }
                    else
                    {
                        switch (tTestContent)
                        {
                            case "0":
                                // Fallback labels only name the position 0–9 as first to tenth
                                // column, independent of any colour.
                                tTestResContent = "第一列";  break;
                            case "1":
                                tTestResContent = "第二列";  break;
                            case "2":
                                tTestResContent = "第三列";  break;
                            case "3":
                                tTestResContent = "第四列";  break;
                            case "4":
                                tTestResContent = "第五列";  break;
                            case "5":
                                tTestResContent = "第六列";  break;
                            case "6":
                                tTestResContent = "第七列";  break;
                            case "7":
                                tTestResContent = "第八列";  break;
                            case "8":
                                tTestResContent = "第九列";  break;
                            case "9":
                                tTestResContent = "第十列";  break;
                        }
                    }
                    break;
            }
            return tTestResContent;
        }

        //获取SolidFill颜色文本
        string GetSolidFillText(DocumentFormat.OpenXml.Drawing.SolidFill solidFill, PresentationPart prePart)
        {
            // "false" is returned for a null fill, and for a fill that is neither an RGB nor a
            // scheme colour, such as a preset or system colour.
            string fillType = "false";
            string fillType_1 = "";//主题颜色名称
            string fillType_2 = "";//主题颜色名称序号
            string fillType_3 = "";//主题颜色亮度
            string fillType_4 = "";//主题颜色饱和度
            if (solidFill != null)
            {
                if (solidFill.RgbColorModelHex != null)
                {//返回 16进制颜色
                    // An RGB fill returns the srgbClr val as it is, e.g. "FF0000".
                    fillType = solidFill.RgbColorModelHex.Val.ToString();
                }
                else if (solidFill.SchemeColor != null)
                {
                    //返回 主题颜色为字符串形式
                    fillType_1 = solidFill.SchemeColor.Val.Value.ToString().ToLower();//主题颜色
                    // The scheme colour is kept twice: as its lowercased name for the name table,
                    // and as the integer value of the enum for the index table.
                    fillType_2 = Convert.ToInt32(solidFill.SchemeColor.Val.Value).ToString();
                    int valT;
                    // lumOff wins over lumMod. Values are in thousandths of a percent, so lumOff
                    // 40000 gives "淡色 40%" and lumMod 75000 gives "深色 25%" (100 - 75). Integer
                    // division drops fractions, so lumOff 33333 gives 33.
                    if (solidFill.SchemeColor.Descendants<DocumentFormat.OpenXml.Drawing.LuminanceOffset>().FirstOrDefault() != null)
                    {
                        valT = (int)solidFill.SchemeColor.Descendants<DocumentFormat.OpenXml.Drawing.LuminanceOffset>().FirstOrDefault().Val;
                        fillType_3 = "淡色 " + (valT / 1000).ToString() + "%";
                    }
                    else if (solidFill.SchemeColor.Descendants<DocumentFormat.OpenXml.Drawing.LuminanceModulation>().FirstOrDefault() != null)
                    {
                        valT = (int)solidFill.SchemeColor.Descendants<DocumentFormat.OpenXml.Drawing.LuminanceModulation>().FirstOrDefault().Val;
                        fillType_4 = "深色 " + (100 - valT / 1000).ToString() + "%";
                    }
                    // Both lookups go through the shared table method. For SchemeColorName2, the
                    // theme of the presentation's first master decides the label.
                    fillType_1 = TestPPTContentChange_xml("ThemeColorName1", prePart, fillType_1);
                    fillType_2 = TestPPTContentChange_xml("SchemeColorName2", prePart, fillType_2);
                    // The result is "<index label> <name label>", plus ",<shade>" when a shade was
                    // found. For example accent1 with lumMod 75000 gives "<index label> 强调文字颜色
                    // 1,深色 25%". A label missing from a table comes back "", leaving only the
                    // space.
                    fillType = fillType_2 + " " + fillType_1 + (string.IsNullOrWhiteSpace(fillType_4 + fillType_3)?"":"," + fillType_4 + fillType_3);
                }
            }
            return fillType;
        }

        /// <summary>
        /// 从 SlideLayout 中逐步筛选找到并匹配（相同类型或文本名称）的当前 Slide中的指定文本框具体信息
        /// </summary>
        /// <param name="pptTextBody"></param>
        /// <returns></returns>
        DocumentFormat.OpenXml.Drawing.SolidFill ReadMasterSolidFillOfLayout(
                                                DocumentFormat.OpenXml.Presentation.SlideMaster slideMaster, 
                                                SlideLayoutPart layout,
                                                TextBody pptTextBody, 
                                                string level, 
                                                int fillType)
        {
            // Searches one layout for a fill that stands in for a slide text body that sets none.
            // fillType 0 asks for text fills (parent not a:ln), and 1 for outline fills (parent
            // a:ln). Returns the first hit, else null.
            DocumentFormat.OpenXml.Drawing.SolidFill retSolidFill = null;
            string findType = ""; //查找匹配类型或文本

            #region //获取名称或类型
            // The slide text body's placeholder type only chooses the master text style below:
            // TITLE, BODY or other. Layout shapes are not filtered by it. A text body without p:ph
            // makes this throw.
            findType = pptTextBody.Parent.Descendants<PlaceholderShape>().FirstOrDefault().Type.ToString().ToUpper();
            #endregion

            foreach (Shape shape in layout.SlideLayout.Descendants<Shape>())
            {
                foreach (TextBody txBody in shape.Descendants<TextBody>())
                {
                    if (txBody.Descendants<A.Paragraph>() == null) 
                    {
                        continue; 
                    }

                    foreach (A.Paragraph p in txBody.Descendants<A.Paragraph>())
                    {
                        // A paragraph is considered only if its level string is contained in the
                        // requested level. A requested "-1" accepts paragraphs without lvl ("-1")
                        // and those with lvl "1".
                        string tLevel = (p.ParagraphProperties != null && p.ParagraphProperties.Level != null)
                                       ? p.ParagraphProperties.Level.ToString() : "-1";//段落级别判断
                        if (!level.Contains(tLevel))
                        {
                            continue;
                        }



                        // The search covers the whole layout text body, not only this paragraph,
                        // and returns the first fill of the wanted kind.
                        foreach (A.SolidFill solidFill in txBody.Descendants<A.SolidFill>())
                        {
                            if (solidFill != null && ((fillType == 0 && solidFill.Parent.LocalName != "ln") || (fillType == 1 && solidFill.Parent.LocalName == "ln")))
                            {
                                retSolidFill = solidFill;
                                return retSolidFill;
                            }
                        }
                        if (retSolidFill != null) { continue; }

                        A.NoFill noFill = null;//
                        // An explicit no-fill of the wanted kind in the layout text body means the
                        // layout sets no fill. The paragraph is then skipped without reading the
                        // master styles.
                        foreach (A.NoFill nf in txBody.Descendants<A.NoFill>())
                        {
                            if (nf != null && ((fillType == 0 && nf.Parent.LocalName != "ln") || (fillType == 1 && nf.Parent.LocalName == "ln")))
                            {
                                noFill = nf;
                            }
                        }
                        if (noFill != null) { continue; }

                            // Fallback to the master's p:txStyles: the style is chosen by
                            // placeholder type, and the level element lvlN uses the requested
                            // level with "-" removed, so "-1" selects lvl1pPr. The first fill of
                            // the wanted kind there is returned.
                            DocumentFormat.OpenXml.Presentation.TextStyles ttStyles = slideMaster.Descendants<DocumentFormat.OpenXml.Presentation.TextStyles>().FirstOrDefault();
                            for (int x = 0; x < ttStyles.Count(); x++)//Style
                            {
                                string level_ = level.Replace("-", "");//段落级别
                                // Uppercased so that it can be compared with the uppercased local
                                // names titleStyle, bodyStyle and otherStyle.
                                string baccOther_ = (findType.Contains("TITLE") ? "TitleStyle" : (findType.Contains("BODY") ? "BodyStyle" : "OtherStyle")).ToUpper();
                                if (ttStyles.ElementAt(x).LocalName.ToUpper().Contains(baccOther_))
                                {
                                    for (int y = 0; y < ttStyles.ElementAt(x).Count(); y++)
                                    {
                                        if (ttStyles.ElementAt(x).ElementAt(y).LocalName.Contains(string.Format("lvl{0}", level_)))
                                        {
                                            foreach (A.SolidFill solidFillT in ttStyles.ElementAt(x).ElementAt(y).Descendants<A.SolidFill>())
                                            {
                                                if (solidFillT != null && ((fillType == 0 && solidFillT.Parent.LocalName != "ln") || (fillType == 1 && solidFillT.Parent.LocalName == "ln")))
                                                {
                                                    retSolidFill = solidFillT;
                                                    return retSolidFill;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                    }

                }
            }


            return retSolidFill;
        }

        /// <summary>
        /// 在当前幻灯片所用母版中找到同名版式，并从中读取指定文本框的填充
        /// </summary>
        /// <param name="pres"></param>
        /// <returns></returns>
        DocumentFormat.OpenXml.Drawing.SolidFill ReadMasterSolidFillOfSlide(
                                                DocumentFormat.OpenXml.Presentation.Presentation pres, 
                                               PresentationPart presPart,
                                               SlidePart slidePart,
                                               int SlideNum,
                                               TextBody pptTextBody,
                                               string level,
                                               int fillType)
        {
            // Finds the master through the slide at the inherited SlideNum. It then walks the
            // master's layouts and searches only the first one whose GetLayoutName equals that of
            // the slide's own layout.
            DocumentFormat.OpenXml.Drawing.SolidFill retSolidFill = null;

            SlideMasterPart slidePart_master = GetSlideMasterPart(pres, presPart, this.SlideNum);
            DocumentFormat.OpenXml.Presentation.SlideMaster slideMaster = GetMaster(pres, presPart, this.SlideNum);

            foreach (DocumentFormat.OpenXml.Packaging.SlideLayoutPart layout in slidePart_master.SlideLayoutParts)
            {
                string refpaName_ = GetLayoutName(slidePart.SlideLayoutPart);
                string refpaName__ = GetLayoutName(layout);
                // Layouts are matched by name, not by part identity. Two layouts that both give ""
                // from GetLayoutName count as equal.
                if (refpaName_ == refpaName__)
                {
                    retSolidFill = ReadMasterSolidFillOfLayout(slideMaster, layout, pptTextBody, level,fillType);
                    break;
                }
            }


            // null when no layout matched or the layout and master held no fill. GetSolidFillText
            // turns that into "false".
            return retSolidFill;
        }

        /// <summary>
        /// 设置文本框 段落是否一致的字符串值
        /// </summary>
        /// <param name="str1"></param>
        /// <param name="str2"></param>
        /// <returns></returns>
        bool GetIsEquals(string str1, string str2)
        {
            // Both sides are uppercased, and str1 is checked against each "|"-separated entry of
            // str2 for exact equality. "BODY" against "title|body" is true, "BODY" against "bod"
            // is false, and an empty str2 gives false.
            bool equalsTem = false;
            str1 = str1.ToUpper();
            str2 = str2.ToUpper();
            string[] strTem = str2.Split(new string[]{"|"},StringSplitOptions.RemoveEmptyEntries);
            foreach (var sx in strTem)
            {
                if (str1.Equals(sx))
                {
                    equalsTem = true;
                    break;
                }
            }

            return equalsTem;
        }


        string GetLayoutName(SlideLayoutPart layout)
        {
            // Uses the layout's type attribute text, e.g. "obj" or "title", when it is present. A
            // layout without a type but with userDrawn true is named by its cSld name. Otherwise
            // the result is "".
            string refpaName = "";

            if (layout.SlideLayout.Type != null)
            {
                refpaName = layout.SlideLayout.Type.ToString();
            }
            else if ((bool)layout.SlideLayout.UserDrawn == true)
            {
                refpaName = (string)layout.SlideLayout.CommonSlideData.Name;
            }

            return refpaName;
        }

        /// <summary>
        /// 获取当前幻灯片中指定的 TextBody 及段落层级数
        /// </summary>
        /// <param name="slidePart"></param>
        /// <param name="level"></param>
        /// <param name="errInfo"></param>
        /// <returns></returns>
        DocumentFormat.OpenXml.Presentation.TextBody GetTextBody(
                                                    SlidePart slidePart, 
                                                    int TextFrame,
                                                    string findType,
                                                    string find,
                                                    ref string level,
                                                    ref string errInfo)
        {
            // Counts every p:txBody on the slide. TextFrame is a 1-based index into this same
            // document-order sequence.
            int shapeNum = slidePart.Slide.Descendants<TextBody>().Count();//当前幻灯片全部形状文本数量
            DocumentFormat.OpenXml.Presentation.TextBody txBody = null;

            // TextFrame -1 means locating by content. When findType is given, text bodies are
            // filtered by placeholder type ("|"-separated, case ignored, via GetIsEquals). The
            // first paragraph containing find, case ignored, selects the body and sets level.
            if (TextFrame == -1)//认定文本框序号无效
            {
                string findType_ = "";
                foreach (TextBody tBaody in slidePart.Slide.Descendants<TextBody>())
                {
                    // Each text body visited here needs a p:ph under its parent, otherwise the
                    // dereference throws, and the caller's catch reports it.
                    findType_ = tBaody.Parent.Descendants<PlaceholderShape>().FirstOrDefault().Type.ToString().ToUpper();
                    if(!string.IsNullOrWhiteSpace(findType) && !GetIsEquals(findType_, findType))
                    { continue; }
                    foreach (A.Paragraph p in tBaody.Descendants<A.Paragraph>())
                    {
                        if (p.InnerText.ToUpper().Contains(find.ToUpper())) 
                        {
                            txBody = tBaody;
                            level = (p.ParagraphProperties != null && p.ParagraphProperties.Level != null)
                                       ? p.ParagraphProperties.Level.ToString() : "-1";//段落级别判断
                            break; 
                        }
                    }
                    // Stops at the first matching text body, so a later body with the same text is
                    // never chosen.
                    if (txBody != null) { break; }
                }
            }
            else if (TextFrame <= shapeNum)
            {
                //通过文本框位置
                txBody = slidePart.Slide.Descendants<TextBody>().ElementAt(TextFrame - 1);
                // By index, the body is taken even if no paragraph contains find, and level then
                // keeps the caller's value (the callers pass ""). A TextFrame of 0, or a negative
                // value other than -1, makes ElementAt throw.
                foreach (A.Paragraph p in txBody.Descendants<A.Paragraph>())
                {
                    if (p.InnerText.ToUpper().Contains(find.ToUpper()))
                    {
                        level = (p.ParagraphProperties != null && p.ParagraphProperties.Level != null)
                                       ? p.ParagraphProperties.Level.ToString() : "-1";//段落级别判断
                        break;
                    }
                }

            }
            else
            {
                // Index beyond the count. The message is replaced below, because txBody stays
                // null.
                errInfo = "在第" + SlideNum + "张幻灯片中未定义第" + this.TextFrame + "个文本框";
            }

            if (txBody == null)
            {
                // Spaces are removed from the whole message, including those in Find. For
                // TextFrame -1 the wording turns into "not found": SlideNum 2, TextFrame -1 and
                // find "abc" give "在第2张幻灯片中未找到指定文本内容的文本框,Find='abc'".
                errInfo = string.Format("在第{0}张幻灯片中未定义第{1}个文本框,Find='{2}'"
                                        , this.SlideNum, this.TextFrame, find);
                errInfo = errInfo.Replace(" ", "").Replace("未定义第-1个", "未找到指定文本内容的");
            }

            return txBody;
        }

        DocumentFormat.OpenXml.Presentation.SlideMaster GetMaster(DocumentFormat.OpenXml.Presentation.Presentation pres, PresentationPart presPart, int SlideNum)
        {
            // The slide number is 1-based into p:sldIdLst. The master is reached through the
            // slide's layout part, not through the presentation's master list. An out-of-range
            // number throws.
            OpenXmlElementList slideIds = pres.SlideIdList.ChildElements;
            string relId = ((SlideId)slideIds[SlideNum - 1]).RelationshipId;
            SlidePart slidePart = (SlidePart)presPart.GetPartById(relId);
            SlideMasterPart slidePart_master = slidePart.SlideLayoutPart.SlideMasterPart;
            DocumentFormat.OpenXml.Presentation.SlideMaster slideMaster = slidePart_master.SlideMaster;
            return slideMaster;
        }

        /// <summary>
        /// 查找指定幻灯片的母版
        /// </summary>
        /// <param name="pres"></param>
        /// <param name="presPart"></param>
        /// <param name="SlideNum"></param>
        /// <returns></returns>
        DocumentFormat.OpenXml.Packaging.SlideMasterPart GetSlideMasterPart(DocumentFormat.OpenXml.Presentation.Presentation pres, PresentationPart presPart, int SlideNum)
        {
            // Same path as GetMaster, but returns the part, which gives access to the master's
            // layout parts.
            OpenXmlElementList slideIds = pres.SlideIdList.ChildElements;
            string relId = ((SlideId)slideIds[SlideNum - 1]).RelationshipId;
            SlidePart slidePart = (SlidePart)presPart.GetPartById(relId);
            DocumentFormat.OpenXml.Packaging.SlideMasterPart slidePart_master = slidePart.SlideLayoutPart.SlideMasterPart;
            return slidePart_master;
        }

        /// <summary>
        /// 冒泡 同时排序
        /// </summary>
        void ListSort(ref List<long> valLst1, ref List<long> valLst2)
        {
            // Ascending exchange sort on valLst1: each position i takes the smallest remaining
            // value. valLst2 receives the same swaps, so pairs stay aligned, and it must be at
            // least as long as valLst1.
            for (int i = 0; i < valLst1.Count; i++)
            {
                for (int j = i + 1; j < valLst1.Count; j++)
                {
                    if (valLst1[i] > valLst1[j])
                    {
                        // Swaps without a temporary through addition and subtraction. For
                        // [300,100]: 300+100=400, 400-100=300, 400-300=100, giving [100,300].
                        valLst1[i] = valLst1[i] + valLst1[j];
                        valLst1[j] = valLst1[i] - valLst1[j];
                        valLst1[i] = valLst1[i] - valLst1[j];

                        // The same swap applied to the paired list keeps each width with its X
                        // offset, e.g. [30,10] becomes [10,30].
                        valLst2[i] = valLst2[i] + valLst2[j];
                        valLst2[j] = valLst2[i] - valLst2[j];
                        valLst2[i] = valLst2[i] - valLst2[j];
                    }
                }
            }
        }

    }
}
