/*
 * Answers document-level questions about a .pptx file, given its path. The setting is parsed from
 * OpvbKey.PropKey, and NotSupport returns early. IsExistFile only checks the file system next to
 * the document. The theme count and theme name settings read the package as a zip and load each
 * theme part with XmlDocument, using GetThemeNotRepeatNums to pull the theme name. The background
 * and media settings open one slide, chosen by SlideNum, through the Open XML SDK. The font scheme
 * setting searches the slide masters' themes for the theme named by Define1. Every failure is
 * reported through ErrInfo rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Ionic.Zip;
using System.Linq;

namespace FenlaFen.OpenXML
{
   /// <summary>
   /// 文档级别结构信息,主题结构信息从主题获取
   /// </summary>
   internal class PptParseParamOfBodyXml:ParseParam.AbstractPptParseParamOfBody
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
         string path = obj as string;
         // obj must be the document path. Null, a non-string object or an empty string returns
         // with an error.
         if (string.IsNullOrEmpty(path))
         {
            ksAnswer.ErrInfo = "[PptParseParamOfBodyXml]目标文件为空";
            return ksAnswer;
         }

         ParseParam.PptBodyEnum setting = ParseParam.PptBodyEnum.NotSupport;
         try
         {
            // The parse ignores case. An unknown or null key becomes NotSupport and returns just
            // below.
            setting = (ParseParam.PptBodyEnum)Enum.Parse(typeof(ParseParam.PptBodyEnum), OpvbKey.PropKey, true);
         }
         catch (Exception)
         {
            setting = ParseParam.PptBodyEnum.NotSupport;
         }

         if (setting == ParseParam.PptBodyEnum.NotSupport)
         {
            ksAnswer.ErrInfo = "不支持的属性类型！";
            return ksAnswer;
         }

         try
         {
            switch (setting)
            {
               case ParseParam.PptBodyEnum.IsExistFile:
                  {

                     // Find is resolved relative to the document's folder. For a document in
                     // folder D with Find "x.txt", the check is D\x.txt.
                     string txtpath = Path.Combine(Path.GetDirectoryName(path), Find);
                     if (File.Exists(txtpath))
                     {
                        ksAnswer.KsAnswerTxt = "true";
                        ksAnswer.KsAnswerDescription = "文件存在。";
                     }
                     else
                     {
                        ksAnswer.KsAnswerTxt = "false";
                        ksAnswer.KsAnswerDescription = "文件不存在。";
                     }


                     break;
                  }
               case ParseParam.PptBodyEnum.ThemeNotRepeatNums:
               case ParseParam.PptBodyEnum.ThemeNottRepeatNames:
                  {

                     // Theme parts are recognised by prefix and suffix, ignoring case.
                     // "ppt/theme/theme1.xml" matches, but "ppt/theme/_rels/theme1.xml.rels" does
                     // not.
                     string strfind = @"ppt/theme/theme";
                     string strlast = ".xml";
                     List<string> repeatNames = new List<string>();
                     using (ZipFile zip = ZipFile.Read(path))
                     {
                        foreach (string strEntryFile in zip.EntryFileNames)
                        {
                           if (!string.IsNullOrEmpty(strEntryFile))
                           {
                              // The length check keeps Substring from throwing on names shorter
                              // than the prefix.
                              if (strEntryFile.Length >= strfind.Length && strfind.Equals(strEntryFile.Substring(0, strfind.Length), StringComparison.OrdinalIgnoreCase))
                              {
                                 if (strlast.Equals(strEntryFile.Substring(strEntryFile.Length - strlast.Length), StringComparison.OrdinalIgnoreCase))
                                 {
                                    using (MemoryStream stb = new MemoryStream())
                                    {
                                       // Extract leaves the stream positioned at its end, so
                                       // Position is reset to 0 before Load.
                                       zip[strEntryFile].Extract(stb);
                                       XmlDocument xmldoc = new XmlDocument();
                                       // With no resolver, Load does not fetch external DTDs or
                                       // entities named in the part.
                                       xmldoc.XmlResolver = null;
                                       stb.Position = 0;
                                       xmldoc.Load(stb);
                                       string strTmp = this.GetThemeNotRepeatNums(xmldoc);
                                       // A name is skipped if it is null, equals Find (ignoring
                                       // case) or is already listed. For example, themes "Office",
                                       // "Office" and "Ion" with Find "Ion" give a count of 1 and
                                       // the name "Office". The Contains check is case-sensitive,
                                       // so "Office" and "office" are both kept.
                                       if (strTmp != null && !strTmp.Equals(@Find, StringComparison.OrdinalIgnoreCase) && !repeatNames.Contains(strTmp))
                                       {
                                          repeatNames.Add(strTmp);
                                       }
                                    }
                                 }
                              }
                           }
                        }
                     }
                     switch (setting)
                     {
                        case ParseParam.PptBodyEnum.ThemeNotRepeatNums:
                           ksAnswer.KsAnswerTxt = repeatNames.Count.ToString();
                           break;
                        case ParseParam.PptBodyEnum.ThemeNottRepeatNames:
                           // Names are joined with ";" in zip entry order.
                           ksAnswer.KsAnswerTxt = string.Join(";", repeatNames);
                           break;
                     }

                     break;
                  }
               case ParseParam.PptBodyEnum.HasBackgroundPr:
               case ParseParam.PptBodyEnum.HideWhileNotPlaying:
                  {

                     // The package is opened read-only. Both settings share this single slide
                     // lookup.
                     using (DocumentFormat.OpenXml.Packaging.PresentationDocument document = DocumentFormat.OpenXml.Packaging.PresentationDocument.Open(path, false))
                     {
                        if ((document.PresentationPart != null) && (document.PresentationPart.Presentation != null))
                        {
                           DocumentFormat.OpenXml.OpenXmlElementList slideIds = document.PresentationPart.Presentation.SlideIdList.ChildElements;
                           int cnt = slideIds.Count();
                           // SlideNum is 1-based and only its upper bound is checked. Exceeding
                           // the slide count returns an error that reports both numbers.
                           if (SlideNum > cnt)
                           {
                              ksAnswer.ErrInfo = "幻灯片总数为:" + cnt + ",题目要求在第" + SlideNum + "个幻灯片中查找";
                              return ksAnswer;
                           }
                           string relId = (string)(slideIds[SlideNum - 1] as DocumentFormat.OpenXml.Presentation.SlideId).RelationshipId;
                           DocumentFormat.OpenXml.Packaging.SlidePart slidePart = (DocumentFormat.OpenXml.Packaging.SlidePart)document.PresentationPart.GetPartById(relId);



                           switch (setting)
                           {
                              #region 判断是否有背景元素
                              case ParseParam.PptBodyEnum.HasBackgroundPr:
                                 // The answer is "true" only if the slide contains p:bgPr.
                                 // Otherwise control leaves the switch and the answer becomes
                                 // "false".
                                 if (slidePart.Slide.Descendants<DocumentFormat.OpenXml.Presentation.BackgroundProperties>().FirstOrDefault() != null)
                                 {
                                    ksAnswer.KsAnswerTxt = "true";
                                    return ksAnswer;
                                 }
                                 break;
                              #endregion

                              case ParseParam.PptBodyEnum.HideWhileNotPlaying:
                                 #region 判断视频是否未播放时隐藏
                                 //<p:video>
                                 //  <p:nvPr>
                                 //    <p:ph type="media" idx="2"/>
                                 //    <a:extLst>
                                 //      <a:ext uri="{DAA4B4D4-6D71-482D-A3F8-5E4F1D40BA5E}">
                                 //        <p14:media xmlns:p14="http://schemas.microsoft.com/office/powerpoint/2010/main" r:embed="rId1" mute="1"/>
                                 //      </a:ext>
                                 //      <a:ext uri="{C809E66F-F1EE-4E7E-AD45-45168A15C203}">
                                 //        <p15:hideMedia xmlns:p15="http://schemas.microsoft.com/office/powerpoint/2012/main" val="0"/>
                                 //      </a:ext>
                                 //    </a:extLst>
                                 //  </p:nvPr>
                                 //</p:video>
                                 DocumentFormat.OpenXml.Presentation.CommonMediaNode mediaNode = slidePart.Slide.Descendants<DocumentFormat.OpenXml.Presentation.CommonMediaNode>().FirstOrDefault();
                                 if (mediaNode != null)
                                 {
                                    // Only the first media node on the slide is checked, and only
                                    // for whether its showWhenStopped attribute is present, not
                                    // for its value.
                                    ksAnswer.KsAnswerTxt = mediaNode.ShowWhenStopped == null ? "视频未播放时不隐藏" : "视频未播放时隐藏";
                                 }
                                 else
                                 {
                                    // A slide without any media node gives an error naming the
                                    // slide number.
                                    ksAnswer.ErrInfo = string.Format("幻灯片 {0} 中无视频", SlideNum.ToString());
                                 }
                                 return ksAnswer;
                              #endregion

                           }


                        }
                     }

                     // Reached when no background properties were found, or when the presentation
                     // part was missing.
                     ksAnswer.KsAnswerTxt = "false";
                     break;
                  }
               case ParseParam.PptBodyEnum.SlideThemeFontSchemeName:
                  {
                     using (DocumentFormat.OpenXml.Packaging.PresentationDocument document = DocumentFormat.OpenXml.Packaging.PresentationDocument.Open(path, false))
                     {
                        if ((document.PresentationPart != null) && (document.PresentationPart.Presentation != null))
                        {
                           // Each slide master's theme name is compared with Define1 exactly,
                           // including case. The first match returns the font scheme name of that
                           // theme.
                           foreach (DocumentFormat.OpenXml.Packaging.SlideMasterPart slideMasterPart in document.PresentationPart.SlideMasterParts)
                           {
                              string strThemeName = (string)slideMasterPart.SlideMaster.SlideMasterPart.ThemePart.Theme.Name;
                              if (Define1.Equals(strThemeName))
                              {
                                 ksAnswer.KsAnswerTxt = slideMasterPart.SlideMaster.SlideMasterPart.ThemePart.Theme.ThemeElements.FontScheme.Name.Value;
                                 return ksAnswer;
                              }
                           }
                        }
                     }
                     // Reached when no master theme is named Define1, including the case where the
                     // presentation part is missing.
                     ksAnswer.ErrInfo = "未找到指定主题‘" + Define1 + "’下的主题字体";
                     return ksAnswer;
                  }
            }

         }
         catch
         {
            // Any exception, such as an unreadable zip or XML part or a missing element on the
            // path, replaces the outcome with the generic error.
            ksAnswer.ErrInfo = "无效属性信息";
         }
         return ksAnswer;
      }
      #endregion


      /// <summary>
      /// Returns the name attribute of the root theme element; a part without that element returns
      /// null, so the caller skips it.
      /// </summary>
      private string GetThemeNotRepeatNums(XmlDocument xmlDoc)
      {
         string xpath = @"a:theme";
         string attribu = @"name";
         XmlNamespaceManager nsmgr = new XmlNamespaceManager(xmlDoc.NameTable);

         // Binding prefix "a" to the DrawingML namespace lets the XPath "a:theme" match the root
         // element of a theme part.
         nsmgr.AddNamespace("a", @"http://schemas.openxmlformats.org/drawingml/2006/main");

         XmlNode node = xmlDoc.SelectSingleNode(xpath, nsmgr);
         if (node == null)
         {
            return null;
         }
         // GetAttribute returns an empty string when the name attribute is absent, and the caller
         // then counts that empty string like any other name.
         return ((XmlElement)node).GetAttribute(attribu);

      }
   }
}
