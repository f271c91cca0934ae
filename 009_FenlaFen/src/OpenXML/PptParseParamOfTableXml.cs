/*
 * Reads a presentation read-only and answers one table property of one slide, chosen by parsing
 * OpvbKey.PropKey into PptTableEnum. Only MergeCells is evaluated. It finds the TableNum-th table
 * on the SlideNum-th slide, then its Row-th row and that row's Col-th cell, all counted from 1,
 * and reports the cell's horizontal merge span. Other supported values get only a description
 * saying they are not parsed, and any exception becomes a generic error.
 */
using System;
using System.Linq;
using FenlaFen.ParseParam;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Presentation;
using DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml;

namespace FenlaFen.OpenXML
{
    class PptParseParamOfTableXml : AbstractPptParseParamOfTable
    {
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString rtn = new KsAnswerOfString();
            string pptFileFullName = obj as string;
            if (string.IsNullOrEmpty(pptFileFullName))
            {
                rtn.ErrInfo = "[PptParseParamOfSmartArtXml]目标文件为空！";
                return rtn;
            }

            PptTableEnum pptTableEnum = PptTableEnum.NotSupport;
            try
            {
                pptTableEnum = (PptTableEnum)Enum.Parse(typeof(PptTableEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                pptTableEnum = PptTableEnum.NotSupport;
            }

            if (pptTableEnum == PptTableEnum.NotSupport)
            {
                rtn.ErrInfo = "不支持的属性类型！";
                return rtn;
            }


            try
            {
                using (PresentationDocument presentationDocument = PresentationDocument.Open(pptFileFullName, false))
                {
                    PresentationPart presentationPart = presentationDocument.PresentationPart;

                    // When the presentation part, the presentation or its slide id list is absent,
                    // nothing is set and an empty result is returned.
                    if (presentationPart != null && presentationPart.Presentation != null)
                    {
                        SlidePart slidePart = null;
                        DocumentFormat.OpenXml.Presentation.Presentation presentation = presentationPart.Presentation;
                        if (presentation.SlideIdList != null)
                        {
                            OpenXmlElementList slideIds = presentation.SlideIdList.ChildElements;
                            if (SlideNum > slideIds.Count)
                            {
                                rtn.ErrInfo = "SlideNum个数'" + SlideNum + "'大于考生作答幻灯片数量'" + slideIds.Count + "'。";
                                return rtn;
                            }
                            string relId = (string)(slideIds[SlideNum - 1] as SlideId).RelationshipId;
                            slidePart = (SlidePart)presentationPart.GetPartById(relId);

                            if (pptTableEnum == PptTableEnum.MergeCells)
                            {
                                // Tables are counted in document order across the whole slide
                                // tree, so TableNum is the position among all Table elements on
                                // the slide.
                                if (slidePart.Slide.Descendants<Table>().Count() >= TableNum)
                                {
                                    var table = slidePart.Slide.Descendants<Table>().ElementAt(TableNum - 1);
                                    if (table.Descendants<TableRow>().Count() >= Row)
                                    {
                                        var rowWhere = table.Descendants<TableRow>().ElementAt(Row - 1);
                                        // When the row has fewer than Col cells, neither an answer
                                        // nor an error is set; only the description below is.
                                        if (rowWhere.Descendants<TableCell>().Count() >= Col)
                                        {
                                            var where = rowWhere.Descendants<TableCell>().ElementAt(Col - 1);
                                            if (where.GridSpan != null)
                                            {
                                                // GridSpan counts the columns the cell covers,
                                                // starting at Col. For example, Col 2 with GridSpan
                                                // 3 reports columns 2 to 4 of that row as merged.
                                                int expection = ((int)where.GridSpan + Col - 1);
                                                rtn.KsAnswerTxt = string.Format("合并第{0}行的{1}-{2}列", Row, Col, expection);
                                            }
                                            else
                                            {
                                                // A cell without GridSpan does not start a
                                                // horizontal merge. This includes a cell covered by
                                                // an earlier cell's span, which also reports as not
                                                // merged.
                                                rtn.KsAnswerTxt = "未合并";
                                            }
                                        }
                                    }
                                    else
                                    {
                                        rtn.ErrInfo = string.Format("表格{0}，第{1}行第{2}列不存在！", TableNum, Row, Col);
                                    }
                                }
                                else
                                {
                                    rtn.ErrInfo = string.Format("未找到第{0}个表格！", TableNum);
                                }

                                // The description is set for MergeCells whatever the outcome, even
                                // after an error.
                                rtn.KsAnswerDescription = string.Format("表格{0}，第{1}行第{2}列合并！", TableNum, Row, Col);
                            }
                            else
                            {
                                rtn.KsAnswerDescription = "目前尚未对【" + pptTableEnum.ToString() + "】属性进行解析。";
                            }
                        }
                    }
                }
            }
            catch
            {
                rtn.ErrInfo = "无效属性信息";
            }

            return rtn;
        }

    }
}
