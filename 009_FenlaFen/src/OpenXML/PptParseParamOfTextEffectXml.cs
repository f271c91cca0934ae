/*
 * Reads a presentation read-only and answers one text-effect property of a slide, chosen by
 * parsing OpvbKey.PropKey into PptTextEffectEnum. Only ShapeAnimEffect_Options is evaluated; other
 * supported values return an empty result. The chain runs through three helpers. GetShapeText
 * builds each shape's text, and GetShpIDByFind uses it to find the first shape containing
 * TextCharactor and take its id. GetShpeAnimEffOpts then looks for a paragraph build entry in the
 * slide timing with that id and reports its build type.
 */
using System;
using System.Linq;
using FenlaFen.ParseParam;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Presentation;
using DocumentFormat.OpenXml;

namespace FenlaFen.OpenXML
{
    class PptParseParamOfTextEffectXml : AbstractPptParseParamOfTextEffect
    {
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString rtn = new KsAnswerOfString();
            string pptFileFullName = obj as string;
            if (string.IsNullOrEmpty(pptFileFullName))
            {
                rtn.ErrInfo = "[PptParseParamOfTextEffectXml]目标文件为空！";
                return rtn;
            }

            PptTextEffectEnum pptTxtEffEnum = PptTextEffectEnum.NotSupport;
            try
            {
                pptTxtEffEnum = (PptTextEffectEnum)Enum.Parse(typeof(PptTextEffectEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                pptTxtEffEnum = PptTextEffectEnum.NotSupport;
            }

            if (pptTxtEffEnum == PptTextEffectEnum.NotSupport)
            {
                rtn.ErrInfo = "不支持的属性类型！";
                return rtn;
            }

            try
            {
                using (PresentationDocument presentationDocument = PresentationDocument.Open(pptFileFullName, false))
                {
                    PresentationPart presentationPart = presentationDocument.PresentationPart;
                    if (presentationPart == null)
                    {
                        rtn.ErrInfo = "打开文件‘" + pptFileFullName + "’出错";
                        return rtn;
                    }
                    DocumentFormat.OpenXml.Presentation.Presentation presentation = presentationPart.Presentation;
                    // SlideNum is a 1-based position in the slide id list; only the upper bound is
                    // checked before indexing.
                    OpenXmlElementList slideIds = presentation.SlideIdList.ChildElements;
                    int sldCount = slideIds.Count;
                    if (SlideNum > sldCount)
                    {
                        rtn.ErrInfo = "未在文件中找到指定的幻灯片！";
                        return rtn;
                    }
                    SlideId slideId = slideIds[SlideNum - 1] as SlideId;
                    StringValue relationshipId = slideId.RelationshipId;
                    SlidePart slidePart = presentationPart.GetPartById(relationshipId) as SlidePart;

                    if (pptTxtEffEnum == PptTextEffectEnum.ShapeAnimEffect_Options)
                    {
                        // The helper builds its own result object, so nothing set on rtn is
                        // carried over.
                        return GetShpeAnimEffOpts(slidePart);
                    }
                }
            }
            catch
            {
                rtn.ErrInfo = "无效属性信息";
            }

            return rtn;
        }

        /// <summary>
        /// Reports how the paragraphs of the found shape are built in its animation. A build entry
        /// without a Build attribute gets the fixed text for one-batch build; otherwise the answer
        /// is the Build value as text.
        /// </summary>
        private KsAnswerOfString GetShpeAnimEffOpts(SlidePart slidePart)
        {
            KsAnswerOfString rtn = new KsAnswerOfString();
            string strshpId = GetShpIDByFind(slidePart);
            // GetShpIDByFind returns an empty id when the slide has no Timing element. The &&
            // therefore stops before the Timing is dereferenced.
            if (!string.IsNullOrEmpty(strshpId) && slidePart.Slide.Descendants<Timing>().FirstOrDefault().Descendants<BuildParagraph>() != null)
            {
                var bdParas = slidePart.Slide.Descendants<Timing>().FirstOrDefault().Descendants<BuildParagraph>();
                foreach (var bp in bdParas)
                {
                    // Shape ids are compared as strings; for example, a shape with id 4 matches a
                    // build entry whose ShapeId is "4".
                    if (strshpId.Equals((string)bp.ShapeId))
                    {
                        if (bp.Build == null)
                        {
                            rtn.KsAnswerTxt = "整批发送";
                        }
                        else
                        {
                            rtn.KsAnswerTxt = bp.Build.Value.ToString();
                        }
                        return rtn;
                    }
                }
            }
            // Reached when no shape contains the text or no paragraph build entry references that
            // shape.
            rtn.ErrInfo = "根据条件未找到考生设置的动画";
            return rtn;
        }

        /// <summary>
        /// 获取待查文本所在Shape的ID
        /// </summary>
        private string GetShpIDByFind(SlidePart slidePart)
        {
            // Returns an empty id when the slide has no Timing element, because without one there
            // can be no animation to report. Otherwise the first shape in document order whose
            // text contains TextCharactor wins. Shapes inside groups are included, and the
            // Contains test is case-sensitive.
            Timing tg = slidePart.Slide.Descendants<Timing>().FirstOrDefault();
            string rtn = string.Empty;
            if (tg != null)
            {
                var shps = slidePart.Slide.Descendants<Shape>();
                string shpTxt;
                foreach (var shp in shps)
                {
                    shpTxt = GetShapeText(shp);
                    if (!string.IsNullOrEmpty(shpTxt) && shpTxt.Contains(TextCharactor))
                    {
                        rtn = shp.NonVisualShapeProperties.NonVisualDrawingProperties.Id.Value.ToString();
                        break;
                    }
                }
            }
            return rtn;
        }

        /// <summary>
        /// Joins each paragraph's text runs into one line and skips paragraphs with no text.
        /// Paragraphs "Ab", "" and "Cd" give "Ab" and "Cd" each followed by a line break. Text
        /// split into runs such as "Hel" and "lo" is joined into "Hello" and can match, but text
        /// spanning two paragraphs contains a line break.
        /// </summary>
        private string GetShapeText(Shape shp)
        {
            System.Text.StringBuilder stbRtn = new System.Text.StringBuilder();

            var paragraphs = shp.Descendants<DocumentFormat.OpenXml.Drawing.Paragraph>();
            foreach (DocumentFormat.OpenXml.Drawing.Paragraph para in paragraphs)
            {
                var texts = para.Descendants<DocumentFormat.OpenXml.Drawing.Text>();
                System.Text.StringBuilder stb = new System.Text.StringBuilder();
                foreach (DocumentFormat.OpenXml.Drawing.Text txt in texts)
                {
                    stb.Append(txt.Text);
                }
                if (stb.Length > 0)
                {
                    stbRtn.AppendLine(stb.ToString());
                }
            }


            return stbRtn.ToString();
        }
    }
}
