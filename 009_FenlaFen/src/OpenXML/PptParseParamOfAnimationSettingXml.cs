/*
 * Reads animation settings for one slide of a .pptx file, given its path, by walking the slide's
 * XML through the Open XML SDK. After the setting is parsed from OpvbKey.PropKey, the slide is
 * found through the presentation's slide id list and relationship id. Three settings are then
 * handled. AnimBuildByLevelEffect matches the TextFrame-th graphic frame to a build entry in the
 * timing tree. AnimEffectFilter reads the first animEffect filter. The two fade settings find a
 * shape by its text and then the iterate element that targets it. The first two branches put their
 * result in msginfo, which becomes the answer text. The fade branch returns directly on a match.
 * GetShapeText supplies the text used to find that shape.
 */
using System;
using System.Linq;
using System.Text;

namespace FenlaFen.OpenXML
{
   /// <summary>
   /// 幻灯片的动画
   /// </summary>
   internal class PptParseParamOfAnimationSettingXml : ParseParam.AbstractPptParseParamOfAnimationSetting
   {
      #region IFindParseParam 成员
      /// <summary>
      /// 获取标准答案
      /// </summary>
      /// <param name="obj"></param>
      /// <param name="scoringResourcePath">评分资源目录（已弃用）</param>
      /// <returns></returns>
      public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
      {
         KsAnswerOfString ksAnswer = new KsAnswerOfString();
         // obj must be a file path. Null, a non-string object or an empty string returns with only
         // ErrInfo set.
         string path = obj as string;
         if (string.IsNullOrEmpty(path))
         {
            ksAnswer.ErrInfo = "[PptParseParamOfAnimationSettingXml]目标文件为空！";
            return ksAnswer;
         }

         ParseParam.PptAnimationSettingEnum setting = ParseParam.PptAnimationSettingEnum.NotSupport;
         try
         {
            // The parse ignores case. An unknown or null key becomes NotSupport, which returns
            // below.
            setting = (ParseParam.PptAnimationSettingEnum)Enum.Parse(typeof(ParseParam.PptAnimationSettingEnum), OpvbKey.PropKey, true);
         }
         catch (Exception)
         {
            setting = ParseParam.PptAnimationSettingEnum.NotSupport;
         }

         if (setting == ParseParam.PptAnimationSettingEnum.NotSupport)
         {
            ksAnswer.ErrInfo = "不支持的属性类型！";
            return ksAnswer;
         }

         try
         {
            // The package is opened as editable, but this method only reads from it. The using
            // block closes it on every return.
            using (DocumentFormat.OpenXml.Packaging.PresentationDocument document = DocumentFormat.OpenXml.Packaging.PresentationDocument.Open(path, true))
            {
               // If the presentation part is missing, the method returns with neither an answer
               // nor an error.
               if ((document.PresentationPart != null) && (document.PresentationPart.Presentation != null))
               {
                  DocumentFormat.OpenXml.Packaging.PresentationPart presentationPart=document.PresentationPart;
                  string msginfo = "";

                  // bg starts as a detached element. The level-effect loop later points it at the
                  // matching p:bldGraphic entry.
                  DocumentFormat.OpenXml.Presentation.BuildGraphics bg = new DocumentFormat.OpenXml.Presentation.BuildGraphics();
                  DocumentFormat.OpenXml.Packaging.SlidePart slidePart = null;
                  DocumentFormat.OpenXml.Presentation.Presentation presentation = document.PresentationPart.Presentation;
                  // When the presentation has no slide id list, control goes to the else branch
                  // that sets only the description.
                  if (presentation.SlideIdList != null)
                  {
                     DocumentFormat.OpenXml.OpenXmlElementList slideIds = presentation.SlideIdList.ChildElements;
                     // Only the upper bound is checked. SlideNum is 1-based, so SlideNum 2 reads
                     // slideIds[1].
                     if (SlideNum > slideIds.Count)
                     {
                        ksAnswer.ErrInfo = "SlideNum个数'" + SlideNum + "'大于考生作答幻灯片数量'" + slideIds.Count + "'。";
                        return ksAnswer;
                     }
                     // The slide id's relationship id resolves to the SlidePart that holds the
                     // slide XML.
                     string relId = (string)(slideIds[SlideNum - 1] as DocumentFormat.OpenXml.Presentation.SlideId).RelationshipId;
                     slidePart = (DocumentFormat.OpenXml.Packaging.SlidePart)presentationPart.GetPartById(relId);
                     if (setting == ParseParam.PptAnimationSettingEnum.AnimBuildByLevelEffect)
                     {
                        // shapeid stays "" unless TextFrame falls within the graphic frame count
                        // and that frame carries non-visual drawing properties.
                        string shapeid = "";
                        if ((((DocumentFormat.OpenXml.OpenXmlElement)slidePart.Slide).Descendants<DocumentFormat.OpenXml.Presentation.GraphicFrame>()).FirstOrDefault() != null)
                        {
                        // TextFrame counts p:graphicFrame elements in document order across the
                        // whole slide. For example, TextFrame 2 selects the second graphic frame.
                        int countT =(((DocumentFormat.OpenXml.OpenXmlElement)slidePart.Slide).Descendants<DocumentFormat.OpenXml.Presentation.GraphicFrame>()).Count();
                           if (TextFrame <= countT &&
                               (((DocumentFormat.OpenXml.OpenXmlElement)((DocumentFormat.OpenXml.OpenXmlElement)slidePart.Slide).Descendants<DocumentFormat.OpenXml.Presentation.GraphicFrame>().ElementAt(TextFrame - 1))
                                     .Descendants<DocumentFormat.OpenXml.Presentation.NonVisualDrawingProperties>()).FirstOrDefault() != null)
                           {
                              // The Id of the frame's first cNvPr is the shape id that the build
                              // entries are compared against.
                              shapeid = (((DocumentFormat.OpenXml.OpenXmlElement)((DocumentFormat.OpenXml.OpenXmlElement)slidePart.Slide).Descendants<DocumentFormat.OpenXml.Presentation.GraphicFrame>().ElementAt(TextFrame - 1)).Descendants<DocumentFormat.OpenXml.Presentation.NonVisualDrawingProperties>().ElementAt(0))
                                  .Id;
                           }
                        }
                        if (((DocumentFormat.OpenXml.OpenXmlElement)(((DocumentFormat.OpenXml.OpenXmlElement)slidePart.Slide).Descendants<DocumentFormat.OpenXml.Presentation.Timing>()).FirstOrDefault())
                            .Descendants<DocumentFormat.OpenXml.Presentation.BuildGraphics>()
                            .FirstOrDefault() != null)
                        {
                           int count = ((DocumentFormat.OpenXml.OpenXmlElement)(((DocumentFormat.OpenXml.OpenXmlElement)slidePart.Slide).Descendants<DocumentFormat.OpenXml.Presentation.Timing>()).FirstOrDefault()).Descendants<DocumentFormat.OpenXml.Presentation.BuildGraphics>().Count();
                           // status becomes 1 once a build entry for the shape is found. bg then
                           // holds that entry, because the loop breaks.
                           int status = 0; //默认无下一级动画效果
                           if (count > 0)
                           {
                              for (int i = 0; i < count; i++)
                              {
                                 bg = (((DocumentFormat.OpenXml.OpenXmlElement)((DocumentFormat.OpenXml.OpenXmlElement)slidePart.Slide).Descendants<DocumentFormat.OpenXml.Presentation.Timing>().FirstOrDefault()).Descendants<DocumentFormat.OpenXml.Presentation.BuildGraphics>().ElementAtOrDefault(i));
                                 // A build entry matches only when its spid equals the frame's id.
                                 // With shapeid still "", normally nothing matches and msginfo
                                 // stays "".
                                 if (bg.ShapeId.Value.Equals(shapeid))
                                 {
                                    status = 1;
                                    break;
                                 }
                              }
                              if (status == 1)
                              {
                                 DocumentFormat.OpenXml.Presentation.BuildAsOne asOne = new DocumentFormat.OpenXml.Presentation.BuildAsOne();
                                 //判定元素存在
                                 asOne = bg.BuildAsOne;
                                 if (asOne != null)
                                 {
                                    msginfo = "AsOne";
                                 }
                                 else if ((((DocumentFormat.OpenXml.OpenXmlElement)bg).Descendants<DocumentFormat.OpenXml.Drawing.BuildDiagram>()).FirstOrDefault() != null)
                                 {
                                    if (((((DocumentFormat.OpenXml.OpenXmlElement)bg).Descendants<DocumentFormat.OpenXml.Drawing.BuildDiagram>()).FirstOrDefault()).Build == null)

                                       msginfo = "All";
                                    else if (((((DocumentFormat.OpenXml.OpenXmlElement)bg).Descendants<DocumentFormat.OpenXml.Drawing.BuildDiagram>()).FirstOrDefault()).Build.Value.ToString().Equals("lvlAtOnce"))

                                       msginfo = "AtOnce";
                                    else if (((((DocumentFormat.OpenXml.OpenXmlElement)bg).Descendants<DocumentFormat.OpenXml.Drawing.BuildDiagram>()).FirstOrDefault()).Build.Value.ToString().Equals("one"))

                                       msginfo = "one";
                                 }
                              }
                           }


                        }
                     }
                     else if (setting == ParseParam.PptAnimationSettingEnum.AnimEffectFilter)
                     {
                        //逐渐缩小效果
                        if (((DocumentFormat.OpenXml.OpenXmlElement)slidePart.Slide).Descendants<DocumentFormat.OpenXml.Presentation.AnimateEffect>().FirstOrDefault() != null)//判定元素存在
                        {
                           // Only the first p:animEffect anywhere on the slide is read. It is not
                           // tied to SlideNum's shapes or to TextFrame.
                           msginfo = (slidePart.Slide).Descendants<DocumentFormat.OpenXml.Presentation.AnimateEffect>().First().Filter.ToString();
                        }
                     }
                     else if (setting == ParseParam.PptAnimationSettingEnum.AnimEffect_FadeDelayTimePerc ||
                              setting == ParseParam.PptAnimationSettingEnum.AnimEffect_FadeTextType)
                     {
                        //渐入效果
                        DocumentFormat.OpenXml.Presentation.Timing timing = ((DocumentFormat.OpenXml.OpenXmlElement)slidePart.Slide).Descendants<DocumentFormat.OpenXml.Presentation.Timing>().FirstOrDefault();
                        if (timing != null)
                        {
                           // shapeID comes from the first p:sp whose text contains Define1. For
                           // example, Define1 "Title" matches a shape that reads "My Title".
                           string shapeID = null;
                           foreach (DocumentFormat.OpenXml.Presentation.Shape shape in ((DocumentFormat.OpenXml.OpenXmlElement)slidePart.Slide).Descendants<DocumentFormat.OpenXml.Presentation.Shape>())
                           {
                              string txtOldData = GetShapeText(shape);
                              if (!string.IsNullOrEmpty(txtOldData))
                              {
                                 if (txtOldData.Contains(Define1))
                                 {
                                    shapeID = shape.NonVisualShapeProperties.NonVisualDrawingProperties.Id.Value.ToString();
                                    break;
                                 }
                              }
                           }




                           // For each p:iterate, the animated shape is the first p:spTgt found
                           // under the iterate's parent element.
                           foreach (DocumentFormat.OpenXml.Presentation.Iterate iterate in ((DocumentFormat.OpenXml.OpenXmlElement)timing).Descendants<DocumentFormat.OpenXml.Presentation.Iterate>())
                           {
                              if (iterate == null) continue;
                              DocumentFormat.OpenXml.Presentation.ShapeTarget shapeTarget = ((DocumentFormat.OpenXml.OpenXmlElement)iterate).Parent.Descendants<DocumentFormat.OpenXml.Presentation.ShapeTarget>().FirstOrDefault();
                              string tgetshapeID = shapeTarget.ShapeId.Value;
                              // If no shape text matched Define1, no iterate can match, and
                              // control falls through to the not-found error.
                              if (!string.IsNullOrEmpty(shapeID))
                              {
                                 if (shapeID.Equals(tgetshapeID))
                                 {
                                    switch (setting)
                                    {
                                       case ParseParam.PptAnimationSettingEnum.AnimEffect_FadeDelayTimePerc:
                                          // The answer is the tmPct value as stored on the
                                          // iterate. The text type below is the textual form of
                                          // the iterate's type.
                                          ksAnswer.KsAnswerTxt = (iterate.TimePercentage.Val).ToString();
                                          break;
                                       case ParseParam.PptAnimationSettingEnum.AnimEffect_FadeTextType:
                                          ksAnswer.KsAnswerTxt = (iterate.Type).ToString();
                                          break;
                                    }
                                    // Returning here skips the msginfo assignment below, so the
                                    // fade answer is kept.
                                    return ksAnswer;
                                 }
                              }

                           }

                        }
                        // After this line, execution continues to the msginfo assignment, which
                        // writes "" in this branch. The result carries this error with empty text.
                        ksAnswer.ErrInfo = "根据参数没有找到动画设置";
                     }
                     // For the build and filter branches, msginfo is the answer. It is "" when
                     // nothing matched, and no ErrInfo is set in that case.
                     ksAnswer.KsAnswerTxt = msginfo;
                  }
                  else
                  {
                     // Reached only when the slide id list is missing. The description names the
                     // requested setting.
                     ksAnswer.KsAnswerDescription = "目前尚未对【" + setting.ToString() + "】属性进行解析。";
                  }
               }
            }
         }
         catch
         {
            // Any exception from opening the package or walking the XML replaces the outcome with
            // the generic error.
            ksAnswer.ErrInfo = "无效属性信息";
         }

         return ksAnswer;
      }

      #endregion

      /// <summary>
      /// Joins a shape's text runs paragraph by paragraph and ends each non-empty paragraph with a
      /// newline. For example, paragraphs "A", "" and "B" give "A" newline "B" newline. Empty
      /// paragraphs are skipped, so the result is "" for a shape without text.
      /// </summary>
      private string GetShapeText(DocumentFormat.OpenXml.Presentation.Shape shp)
      {
         StringBuilder stb = new StringBuilder();

         foreach (DocumentFormat.OpenXml.Drawing.Paragraph paragraph in ((DocumentFormat.OpenXml.OpenXmlElement)shp).Descendants<DocumentFormat.OpenXml.Drawing.Paragraph>())
         {
            StringBuilder stb2 = new StringBuilder();
            foreach (DocumentFormat.OpenXml.Drawing.Text text in ((DocumentFormat.OpenXml.OpenXmlElement)paragraph).Descendants<DocumentFormat.OpenXml.Drawing.Text>())
            {
               stb2.Append(((DocumentFormat.OpenXml.OpenXmlLeafTextElement)text).Text);
            }
            if (stb2.Length > 0)
            {
               stb.AppendLine(stb2.ToString());
            }
         }
         return stb.ToString();
      }

   }
}
