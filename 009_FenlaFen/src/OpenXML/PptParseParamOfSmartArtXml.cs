/*
 * Reads a presentation package read-only and answers one SmartArt property of one slide, returned
 * in a single KsAnswerOfString as either KsAnswerTxt or ErrInfo. The property is chosen by parsing
 * OpvbKey.PropKey into PptSmartArtEnum, and an unknown key is rejected before the file is opened.
 * SlideNum picks the slide through the slide id list and its relationship id. Hyperlink and node
 * queries scan the diagram data points for text matching Find. The sequence query reads the
 * slide's timing, and the texture and picture queries take the SmartArtNum-th diagram part. For
 * images, GetZipImage reopens the same file as a zip archive to measure each one.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using FenlaFen.ParseParam;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Presentation;
using DocumentFormat.OpenXml.Drawing.Diagrams;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing;

namespace FenlaFen.OpenXML
{
    class PptParseParamOfSmartArtXml : AbstractPptParseParamOfSmartArt
    {
        /// <summary>
        /// obj must be the package path as a string; any other type or an empty string gives an
        /// error. Most branches return directly, but texture and picture-count results, and enum
        /// values matched by no branch, fall through to the final return.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString rtn = new KsAnswerOfString();
            string pptFileFullName = obj as string;
            if (string.IsNullOrEmpty(pptFileFullName))
            {
                rtn.ErrInfo = "[PptParseParamOfSmartArtXml]目标文件为空！";
                return rtn;
            }

            PptSmartArtEnum pptSmartArtEnum = PptSmartArtEnum.NotSupport;
            try
            {
                // Parsing ignores case, so "smartartpicnum" also selects SmartArtPicNum. A numeric
                // key parses to its number even when no member has it; such a value then matches
                // no branch below and the method returns an empty result.
                pptSmartArtEnum = (PptSmartArtEnum)Enum.Parse(typeof(PptSmartArtEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                pptSmartArtEnum = PptSmartArtEnum.NotSupport;
            }

            if (pptSmartArtEnum == PptSmartArtEnum.NotSupport)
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
                    // Children of the slide id list are in slide order, so SlideNum is a 1-based
                    // position in this list.
                    OpenXmlElementList slideIds = presentation.SlideIdList.ChildElements;

                    int sldCount = slideIds.Count;
                    // Only the upper bound is checked. For example, with 3 slides a SlideNum of 3
                    // reads index 2, while 4 reports that the slide was not found.
                    if (SlideNum > sldCount)
                    {
                        rtn.ErrInfo = "未在文件中找到指定的幻灯片！";
                        return rtn;
                    }
                    SlideId slideId = slideIds[SlideNum - 1] as SlideId;
                    StringValue relationshipId = slideId.RelationshipId;
                    SlidePart slidePart = presentationPart.GetPartById(relationshipId) as SlidePart;

                    // The hyperlink queries ignore SmartArtNum: they scan every diagram data part
                    // on the slide and every point in it, and the first point that has a click
                    // hyperlink and matching text decides the answer.
                    if (pptSmartArtEnum == PptSmartArtEnum.SmartArthlinkClick || pptSmartArtEnum == PptSmartArtEnum.SmartArthlinkClickUri)
                    {

                        var targetParts = slidePart.DiagramDataParts;
                        if (targetParts.Count() > 0)
                        {
                            foreach (var targetPart in targetParts)
                            {
                                // A data part without a point list is skipped instead of failing
                                // the whole search.
                                if (targetPart.DataModelRoot.PointList == null)
                                    continue;

                                var shpCount = targetPart.DataModelRoot.PointList.ChildElements.Count;
                                for (int i = 0; i < shpCount; i++)
                                {
                                    // Only points that carry a click hyperlink are tested;
                                    // InnerText then joins all of that point's text, including
                                    // text split across runs.
                                    if (targetPart.DataModelRoot.PointList.ChildElements[i].Descendants<HyperlinkOnClick>().FirstOrDefault() != null)
                                    {
                                        string shapeText = targetPart.DataModelRoot.PointList.ChildElements[i].InnerText;
                                        // The point text and Find are both lower-cased, so the
                                        // match ignores case. This is a substring test, unlike the
                                        // exact match used for node layout.
                                        if (!string.IsNullOrEmpty(shapeText) && shapeText.Trim().ToLower().Contains(Find.ToLower()))
                                        {
                                            switch (pptSmartArtEnum)
                                            {
                                                case PptSmartArtEnum.SmartArthlinkClick:
                                                    // For SmartArthlinkClick the answer is the
                                                    // hyperlink's Action attribute text.
                                                    rtn.KsAnswerTxt = targetPart.DataModelRoot.PointList.ChildElements[i].Descendants<HyperlinkOnClick>().FirstOrDefault().Action.Value.ToString();
                                                    break;
                                                case PptSmartArtEnum.SmartArthlinkClickUri:
                                                    var relId = targetPart.DataModelRoot.PointList.ChildElements[i].Descendants<HyperlinkOnClick>().FirstOrDefault().Id.Value.ToString();
                                                    // The hyperlink Id is a relationship id in the
                                                    // diagram data part, so it is resolved through that
                                                    // part. An external link target is not a part, so it
                                                    // is read from the part's hyperlink relationships.
                                                    var hlRel = targetPart.HyperlinkRelationships.FirstOrDefault(r => r.Id == relId);
                                                    // When the id is not a hyperlink relationship, it
                                                    // names a part inside the package, and the answer is
                                                    // that part's package URI.
                                                    rtn.KsAnswerTxt = hlRel != null ? hlRel.Uri.ToString() : targetPart.GetPartById(relId).Uri.ToString();
                                                    break;
                                            }
                                            // The first matching point ends the search, so later
                                            // parts or points with the same text are never
                                            // examined.
                                            return rtn;
                                        }
                                    }
                                }
                            }
                        }
                        // Reached when no data part has a point that has both a click hyperlink
                        // and text containing Find.
                        rtn.ErrInfo = "未找到指定的链接";
                        return rtn;
                    }
                    else if (pptSmartArtEnum == PptSmartArtEnum.SmartArtEffectOptions_Sequence_Xml)
                    {
                        string ksAnswerTxt = "";
                        // Effect order is read from the first Timing element on the slide and the
                        // first graphic build inside it, regardless of SmartArtNum.
                        if (slidePart.Slide.Descendants<Timing>().FirstOrDefault().Descendants<BuildGraphics>() != null)
                        {
                            var buildGraphics = slidePart.Slide.Descendants<Timing>().FirstOrDefault().Descendants<BuildGraphics>().FirstOrDefault();
                            // BuildAsOne is tested first. Failing that, a diagram build with no
                            // Build attribute and a diagram build with a Build value each get
                            // their own answer.
                            if (buildGraphics.BuildAsOne != null)
                            {
                                ksAnswerTxt = "作为一个对象";
                            }
                            else if (buildGraphics.BuildSubElement.BuildDiagram != null)
                            {
                                if (buildGraphics.BuildSubElement.BuildDiagram.Build == null)
                                {
                                    ksAnswerTxt = "整批发送";
                                }
                                else
                                {
                                    string strClassify = buildGraphics.BuildSubElement.BuildDiagram.Build.Value.ToString();
                                    // Build values other than the three listed leave the answer as
                                    // an empty string.
                                    switch (strClassify)
                                    {
                                        case "lvlAtOnce":
                                            ksAnswerTxt = "一次级别";
                                            break;
                                        case "lvlOne":
                                            ksAnswerTxt = "逐个级别";
                                            break;
                                        case "one":
                                            ksAnswerTxt = "逐个";
                                            break;
                                    }
                                }

                            }
                        }
                        // An empty answer here is returned without an error text.
                        rtn.KsAnswerTxt = ksAnswerTxt;
                        return rtn;

                    }
                    else if (pptSmartArtEnum == PptSmartArtEnum.SmartArtTexture)
                    {
                        try
                        {
                            string ksAnswerTxt = "";
                            // SmartArtNum is a 1-based position among the persisted layout parts
                            // of the slide. If the part or an image is missing, ElementAt throws
                            // and the inner catch sets the texture error.
                            var targetPart = slidePart.DiagramPersistLayoutParts.ElementAt(SmartArtNum - 1);
                            int num = 1;
                            // Define1 must equal "All" exactly, with the same case, to report
                            // every image; any other value reports only the first image.
                            if (Define1.Equals("All"))
                            {
                                num = targetPart.ImageParts.Count();
                            }
                            for (int i = 0; i < num; i++)
                            {
                                var img = targetPart.ImageParts.ElementAt(i);
                                // Each image adds "width*height bytes;". For example, a 100x50
                                // image of 2048 bytes followed by a 200x80 image of 4096 bytes
                                // gives "100*50 2048;200*80 4096;".
                                ksAnswerTxt += GetZipImage(img, pptFileFullName) + ";";
                            }
                            rtn.KsAnswerTxt = ksAnswerTxt;
                        }
                        catch
                        {
                            // This inner catch keeps texture failures from reaching the outer
                            // catch, so a missing fill gets this specific message; the branch does
                            // not return and ends at the final return.
                            rtn.ErrInfo = string.Format("没有设置第{0}张幻灯片第{1}个SmartArt填充纹理", SlideNum, SmartArtNum);
                        }
                    }
                    else if (pptSmartArtEnum == PptSmartArtEnum.SmartArtPicNum)
                    {
                        // A SmartArtNum beyond the number of persisted layout parts reports "0"
                        // pictures rather than an error.
                        if (slidePart.DiagramPersistLayoutParts.Count() >= SmartArtNum)
                        {
                            var targetPart = slidePart.DiagramPersistLayoutParts.ElementAt(SmartArtNum - 1);
                            rtn.KsAnswerTxt = targetPart.ImageParts.Count().ToString();
                        }
                        else
                        {
                            rtn.KsAnswerTxt = "0";
                        }
                        // The description is set whether or not the SmartArt exists.
                        rtn.KsAnswerDescription = string.Format("第{0}张幻灯片，第{1}个SmartArt中图片数量", SlideNum, SmartArtNum);
                    }
                    else if (pptSmartArtEnum == PptSmartArtEnum.SmartArtBgTexture)
                    {
                        string ksAnswerTxt = "";
                        // Background texture uses the SmartArtNum-th diagram data part, not the
                        // persisted layout part, and always reports all of its images in the same
                        // "width*height bytes;" form.
                        if (slidePart.DiagramDataParts.Count() >= SmartArtNum)
                        {
                            var targetPart = slidePart.DiagramDataParts.ElementAt(SmartArtNum - 1);
                            var cnt = targetPart.ImageParts.Count();
                            for (int i = 0; i < cnt; i++)
                            {
                                var img = targetPart.ImageParts.ElementAt(i);
                                ksAnswerTxt += GetZipImage(img, pptFileFullName) + ";";
                            }
                        }
                        else
                        {
                            // An error is set for a missing SmartArt, and the answer is still set
                            // to the empty string below.
                            rtn.ErrInfo = string.Format("第{0}张幻灯片中不存在第{1}个SmartArt", SlideNum, SmartArtNum);
                        }
                        rtn.KsAnswerTxt = ksAnswerTxt;
                        return rtn;
                    }

                    else if (pptSmartArtEnum == PptSmartArtEnum.SmartArtNodeLayoutByText || pptSmartArtEnum == PptSmartArtEnum.SmartArtNodeIsAssistantByText)
                    {
                        var targetParts = slidePart.DiagramDataParts;
                        if (targetParts.Count() > 0)
                        {
                            foreach (var targetPart in targetParts)
                            {
                                if (targetPart.DataModelRoot.PointList == null)
                                    continue;

                                var shpCount = targetPart.DataModelRoot.PointList.ChildElements.Count;
                                for (int i = 0; i < shpCount; i++)
                                {
                                    if (targetPart.DataModelRoot.PointList.ChildElements[i].Descendants<DocumentFormat.OpenXml.Drawing.Text>().FirstOrDefault() != null)
                                    {
                                        string shapeText = targetPart.DataModelRoot.PointList.ChildElements[i].InnerText;
                                        if (!string.IsNullOrEmpty(shapeText) && Find.Equals(shapeText.Trim(), StringComparison.OrdinalIgnoreCase))
                                        {
                                            // A matching child of the point list that is not a
                                            // Point gets the error in the else branch below.
                                            var pt = targetPart.DataModelRoot.PointList.ChildElements[i] as DocumentFormat.OpenXml.Drawing.Diagrams.Point;
                                            if (pt != null)
                                            {
                                                switch (pptSmartArtEnum)
                                                {
                                                    case PptSmartArtEnum.SmartArtNodeIsAssistantByText:
                                                        if (pt.Type != null)
                                                        {
                                                            // For the assistant query, the answer is the point's
                                                            // Type attribute as text.
                                                            rtn.KsAnswerTxt = pt.Type.ToString();
                                                        }
                                                        else
                                                        {
                                                            rtn.ErrInfo = "找到节点，但是未设置类型！";
                                                        }
                                                        break;
                                                    case PptSmartArtEnum.SmartArtNodeLayoutByText:
                                                        // The layout is stored on a different element: a
                                                        // property set whose PresentationElementId equals
                                                        // this point's model id. The first such property set
                                                        // decides the result.
                                                        var refId = pt.ModelId.Value;
                                                        var nodes = targetPart.DataModelRoot.PointList.Descendants<PropertySet>();
                                                        foreach (var node in nodes)
                                                        {
                                                            if (node != null && node.PresentationElementId != null && refId.Equals(node.PresentationElementId.Value))
                                                            {
                                                                var child = node.Descendants<HierarchyBranch>().FirstOrDefault();
                                                                if (child != null)
                                                                {
                                                                    // A HierarchyBranch element without a value is
                                                                    // reported as "standard".
                                                                    if (!string.IsNullOrEmpty(child.Val))
                                                                    {
                                                                        rtn.KsAnswerTxt = child.Val.Value.ToString();
                                                                    }
                                                                    else
                                                                    {
                                                                        rtn.KsAnswerTxt = "standard";
                                                                    }
                                                                    return rtn;
                                                                }
                                                                // A property set that matches but has no
                                                                // HierarchyBranch stops the search and leads to the
                                                                // layout-not-found error below.
                                                                break;
                                                            }
                                                        }
                                                        rtn.ErrInfo = "未找到指定节点的布局";
                                                        break;
                                                }
                                            }
                                            else
                                            {
                                                rtn.ErrInfo = "找到的节点未设置类型！";
                                            }
                                            // The first point whose text matches ends the search
                                            // whatever the outcome, so a later node with the same
                                            // text is never checked.
                                            return rtn;
                                        }
                                    }
                                }
                            }
                        }

                        // Reached when no data part has a point whose text equals Find, or when
                        // the slide has no diagram data parts.
                        rtn.ErrInfo = "未找到指定的节点";
                        return rtn;
                    }
                }
            }
            catch
            {
                // Any exception while reading the package ends here with this generic message,
                // including a SlideNum below 1 or an element that is absent from the file.
                rtn.ErrInfo = "无效属性信息";
            }

            // Returns the result left by the texture and picture-count branches, or an empty
            // result when no branch matched.
            return rtn;
        }

        /// <summary>
        /// 获取压缩包中指定文件的尺寸和大小
        /// </summary>
        private string GetZipImage(ImagePart img, string fileFullName)
        {
            // Measures one image by reading it straight from the package file with Ionic.Zip and
            // decoding it with System.Drawing. It returns "width*height bytes", or an empty string
            // for a null part, in which case the caller appends only ";".
            var str = "";
            if (img != null)
            {
                // Zip entry names have no leading slash, so a part URI such as
                // "/ppt/media/image1.png" becomes the entry "ppt/media/image1.png".
                string imgaeUri = img.Uri.OriginalString.TrimStart('/');
                using (Ionic.Zip.ZipFile zip = Ionic.Zip.ZipFile.Read(fileFullName))
                {
                    using (MemoryStream mem = new MemoryStream())
                    {
                        zip[imgaeUri].Extract(mem);
                        // Extract leaves the stream at its end, so it is rewound before decoding;
                        // otherwise Image.FromStream would start reading at the end.
                        mem.Position = 0;
                        using (System.Drawing.Image imgInTargetPack = System.Drawing.Image.FromStream(mem))
                        {
                            string width = imgInTargetPack.Width.ToString();
                            string height = imgInTargetPack.Height.ToString();
                            // The length is the number of extracted bytes, which is the
                            // uncompressed size of the image, not its compressed size in the
                            // archive.
                            string length = mem.Length.ToString();
                            str = string.Format("{0}*{1} {2}", width, height, length);
                        }
                    }
                }
            }

            return str;
        }
    }
}
