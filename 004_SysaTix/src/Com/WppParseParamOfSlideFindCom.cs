/*
 * Reads one answer value from a PowerPoint presentation reached through COM, for scoring.
 * GetKsAnswer parses the inherited OpvbKey.PropKey into a KsWppSlideFindEnum and branches on it.
 * The branches check whether a slide exists, whether text exists in a shape (via ParaFindText),
 * read font or paragraph properties of a shape, or read the position, size or picture state of a
 * shape. The slide and shape are chosen by the 1-based SlideNum, TextFrame and PicFrame
 * properties. Results go into a KsAnswerOfString: KsAnswerTxt holds the value, and ErrInfo or
 * KsAnswerDescription explain a miss. IsFormatDate and its IsNumeric helper check strings written
 * in the 年/月/日 date form.
 */
using System;
using System.Linq;
using System.Text;
using RalvaLin.Utils;
using Fos = System.IO;
using Pt = PowerPoint;
using SXEL = System.Xml.Linq.XElement;
using SysaTix.ParseParam;

namespace SysaTix.Com
{
    class WppParseParamOfSlideFindCom : IFindParseParam
    {
        /// <summary>
        /// 1-based index into Presentation.Slides, because COM collections start at 1; checked
        /// against Slides.Count before any slide is indexed.
        /// </summary>
        public int SlideNum { get; set; }
        /// <summary>
        /// 1-based shape index on the slide; -1 means "any shape", which the text branches treat as
        /// scanning every shape.
        /// </summary>
        public int TextFrame { get; set; }
        /// <summary>
        /// Text to look for; the format branches also use it to pick which run of text to read.
        /// </summary>
        public string Find { get; set; }
        /// <summary>
        /// 1-based position among all shapes on the slide, pictures or not; used only by the
        /// shape-geometry branches.
        /// </summary>
        public int PicFrame { get; set; }

        /// <summary>
        /// Defaults every index to 1, so with nothing set the first shape on the first slide is
        /// examined.
        /// </summary>
        public WppParseParamOfSlideFindCom()
            : base()
        {
            this.SlideNum = 1;
            this.TextFrame = 1;
            this.PicFrame = 1;
        }

        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            Pt._Presentation objPres = obj as Pt._Presentation;
            if (null == objPres)
            {
                throw new Exception("[WppParseParamOfSlideFindCom]不是要求的WPP._Presentation类型！");
            }
            KsWppSlideFindEnum objFindEnum = KsWppSlideFindEnum.NotSupport;
            try
            {
                // Parsing ignores case, and any parse failure is turned into NotSupport instead of
                // propagating, so an unknown key yields an ErrInfo answer rather than an
                // exception.
                objFindEnum = (KsWppSlideFindEnum)Enum.Parse(typeof(KsWppSlideFindEnum), this.OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                objFindEnum = KsWppSlideFindEnum.NotSupport;
            }
            KsAnswerOfString retVal = new KsAnswerOfString();
            if (objFindEnum == KsWppSlideFindEnum.NotSupport)
            {
                retVal.ErrInfo = "不支持的属性类型！";
                return retVal;
            }

            // For SlideExist a missing slide is itself the answer "false"; for every other key it
            // is an error. Example: 3 slides with SlideNum 5 gives "false" for SlideExist and
            // ErrInfo otherwise.
            if (objPres.Slides.Count < this.SlideNum)
            {
                if (objFindEnum == KsWppSlideFindEnum.SlideExist)
                {
                    retVal.KsAnswerTxt = "false";
                }
                else
                {
                    retVal.ErrInfo = "考生幻灯片个数小于指定的参数！";
                    retVal.KsAnswerDescription = "指定的第" + this.SlideNum + "张幻灯片在文档中未找到。";
                }
                return retVal;
            }
            if (objFindEnum == KsWppSlideFindEnum.SlideExist)
            {
                retVal.ErrInfo = "";
                retVal.KsAnswerTxt = "true";
                return retVal;
            }
            if (objFindEnum == KsWppSlideFindEnum.IsExistsText)
            {
                string strMsg = string.Empty;
                // With TextFrame -1 every shape is tested; otherwise only index TextFrame passes
                // the filter. If TextFrame is larger than the shape count, no shape is tested and
                // KsAnswerTxt stays unset.
                for (int i = 1; i <= objPres.Slides[this.SlideNum].Shapes.Count; i++)
                {
                    if (i != this.TextFrame && this.TextFrame != -1)
                    {
                        continue;
                    }
                    string text = this.ParaFindText(objPres, this.SlideNum, i, out strMsg);
                    if (!string.IsNullOrEmpty(strMsg))
                    {
                        retVal.ErrInfo = strMsg;
                        continue;
                    }
                    // Define1 "All" (any case, trimmed) demands exact equality with the collected
                    // text; any other value defers to StringUtils.IsContainsString. Exact matching
                    // also compares the line breaks that ParaFindText appends after table cells.
                    if (this.Define1.Trim().Equals("All", StringComparison.OrdinalIgnoreCase))
                    {
                        if (text == this.Find)
                        {
                            retVal.KsAnswerTxt = "true";
                        }
                        else
                        {
                            retVal.KsAnswerTxt = "false";
                        }
                    }
                    else
                    {
                        if (StringUtils.IsContainsString(text, this.Find))
                        {
                            retVal.KsAnswerTxt = "true";
                        }
                        else
                        {
                            retVal.KsAnswerTxt = "false";
                        }
                    }
                    // The first matching shape ends the scan, so "true" wins over earlier or later
                    // "false" results; without a match the answer reflects the last shape tested.
                    if (retVal.KsAnswerTxt == "true")
                    {
                        break;
                    }
                }
                return retVal;
            }
            if (objFindEnum == KsWppSlideFindEnum.Font || objFindEnum == KsWppSlideFindEnum.FontFarEast
                || objFindEnum == KsWppSlideFindEnum.SlidePartFontName
                || objFindEnum == KsWppSlideFindEnum.SlidePartFontFarEast
                || objFindEnum == KsWppSlideFindEnum.Points
                || objFindEnum == KsWppSlideFindEnum.Bold
                || objFindEnum == KsWppSlideFindEnum.SlidePartFontBold
                || objFindEnum == KsWppSlideFindEnum.Color
                || objFindEnum == KsWppSlideFindEnum.SlideParaIndentLevel
                || objFindEnum == KsWppSlideFindEnum.NumberStyle
                || objFindEnum == KsWppSlideFindEnum.Alignment)
            {
                if (objPres.Slides.Count < this.SlideNum)
                {
                    retVal.KsAnswerDescription = "考生幻灯片个数小于指定的参数！";
                    return retVal;
                }
                Pt.Slide objSlide = objPres.Slides[this.SlideNum];
                // TextFrame -1 always passes this check; a positive index past the last shape
                // returns an empty answer with no description.
                if (objSlide.Shapes.Count < this.TextFrame)
                {
                    return retVal;
                }
                Pt.Shape objOpvbTextRange = null;
                if (this.TextFrame == -1)
                {
                    // Picks the first shape whose text contains Find, ignoring case. Tables are
                    // searched only when the shape reports a text frame but no text of its own.
                    foreach (Pt.Shape s in objSlide.Shapes)
                    {
                        string s1 = "";
                        if (s.HasTextFrame == Pt.MsoTriState.msoTrue)
                        {
                            if (s.TextFrame.HasText == Pt.MsoTriState.msoTrue)
                            {
                                s1 = s.TextFrame.TextRange.Text;
                                if (s1.IndexOf(this.Find, StringComparison.OrdinalIgnoreCase) > -1)
                                {
                                    objOpvbTextRange = s;
                                    break;
                                }
                            }
                            else if (s.HasTable == Pt.MsoTriState.msoTrue)
                            {
                                var cols = s.Table.Columns.Count;
                                var rows = s.Table.Rows.Count;
                                for (int rowIndex = 1; rowIndex <= rows; rowIndex++)
                                {
                                    for (int colIndex = 1; colIndex <= cols; colIndex++)
                                    {
                                        if (s.Table.Cell(rowIndex, colIndex).Shape.HasTextFrame == Pt.MsoTriState.msoTrue
                                            && s.Table.Cell(rowIndex, colIndex).Shape.TextFrame.HasText == Pt.MsoTriState.msoTrue)
                                        {
                                            s1 = s.Table.Cell(rowIndex, colIndex).Shape.TextFrame.TextRange.Text;
                                            if (s1.IndexOf(this.Find, StringComparison.OrdinalIgnoreCase) > -1)
                                            {
                                                objOpvbTextRange = s;
                                                break;
                                            }
                                        }
                                    }
                                }

                            }
                        }
                    }
                }
                else
                {
                    // Positive index: the shape is taken as is, without checking that its text
                    // contains Find.
                    objOpvbTextRange = objSlide.Shapes[this.TextFrame];
                }

                string value = "";
                if (objOpvbTextRange == null)
                {
                    retVal.KsAnswerDescription = string.Format("在第{0}张幻灯片中未找到指定的'{1}'", this.SlideNum, this.Find);
                    return retVal;
                }
                // Properties are read only from shapes with a text frame; any other shape leaves
                // value empty and falls through to the description below.
                if (objOpvbTextRange.HasTextFrame == Pt.MsoTriState.msoTrue)
                {
                    Pt.TextRange objFound = null;
                    switch (objFindEnum)
                    {
                        // Font, FontFarEast, Points, Bold and Color read the whole text range of
                        // the shape. The SlidePart cases and the paragraph cases first locate Find
                        // inside it.
                        case KsWppSlideFindEnum.Font:
                            value = objOpvbTextRange.TextFrame.TextRange.Font.Name;
                            break;
                        case KsWppSlideFindEnum.SlidePartFontName:
                            // TextRange.Find arguments: start after 0, match case off, whole words
                            // off. A miss returns null and is mapped to an empty value.
                            objFound = objOpvbTextRange.TextFrame.TextRange.Find(this.Find,
                                0, Pt.MsoTriState.msoFalse, Pt.MsoTriState.msoFalse);
                            value = objFound == null ? "" : objFound.Font.Name;
                            break;
                        case KsWppSlideFindEnum.SlidePartFontBold:
                            objFound = objOpvbTextRange.TextFrame.TextRange.Find(this.Find,
                                0, Pt.MsoTriState.msoFalse, Pt.MsoTriState.msoFalse);
                            // Bold is "true" only when the tri-state equals msoTrue, so any other
                            // state gives "false".
                            value = objFound == null ? "" : (objFound.Font.Bold.Equals(Pt.MsoTriState.msoTrue) ? "true" : "false");
                            break;
                        case KsWppSlideFindEnum.FontFarEast:
                            value = objOpvbTextRange.TextFrame.TextRange.Font.NameFarEast;
                            break;
                        case KsWppSlideFindEnum.SlidePartFontFarEast:
                            objFound = objOpvbTextRange.TextFrame.TextRange.Find(this.Find,
                                0, Pt.MsoTriState.msoFalse, Pt.MsoTriState.msoFalse);
                            value = objFound == null ? "" : objFound.Font.NameFarEast;
                            break;
                        case KsWppSlideFindEnum.Points:
                            value = objOpvbTextRange.TextFrame.TextRange.Font.Size.ToString();
                            break;
                        case KsWppSlideFindEnum.Bold:
                            value = objOpvbTextRange.TextFrame.TextRange.Font.Bold.Equals(Pt.MsoTriState.msoTrue) ? "true" : "false";
                            break;
                        case KsWppSlideFindEnum.Color:
                            // RGB is the Office integer with red in the low byte, so pure red
                            // gives "255" and pure blue gives "16711680".
                            value = objOpvbTextRange.TextFrame.TextRange.Font.Color.RGB.ToString();
                            break;
                        case KsWppSlideFindEnum.SlideParaIndentLevel:
                            // Lowering Find does not change the match, because match case is off.
                            objFound = objOpvbTextRange.TextFrame.TextRange.Find(this.Find.ToLower(), 0, Pt.MsoTriState.msoFalse, Pt.MsoTriState.msoFalse);
                            // IndentLevel is read from the paragraph that contains the match.
                            value = objFound == null ? "" : objFound.Paragraphs(-1, -1).IndentLevel.ToString();
                            break;
                        case KsWppSlideFindEnum.NumberStyle:
                            objFound = objOpvbTextRange.TextFrame.TextRange.Find(this.Find.ToLower(), 0, Pt.MsoTriState.msoFalse, Pt.MsoTriState.msoFalse);
                            // Bullet type 2 is the numbered-bullet type. Only then is the
                            // numbering style returned, as its integer value. A found paragraph
                            // with any other bullet type gives ErrInfo, and value stays empty.
                            if (objFound != null && Convert.ToInt32(objFound.ParagraphFormat.Bullet.Type) == 2)
                            {
                                value = Convert.ToInt32(objOpvbTextRange.TextFrame.TextRange.Find(this.Find.ToLower(), 0,
                                    Pt.MsoTriState.msoFalse, Pt.MsoTriState.msoFalse).ParagraphFormat.Bullet.Style).ToString();
                            }
                            else if (objFound != null)
                            {
                                retVal.ErrInfo = "未设置项目符号列表";
                            }
                            break;
                        case KsWppSlideFindEnum.Alignment:
                            objFound = objOpvbTextRange.TextFrame.TextRange.Find(this.Find.ToLower(), 0, Pt.MsoTriState.msoFalse, Pt.MsoTriState.msoFalse);
                            // Alignment is returned as its integer enum value, not its name.
                            value = objFound == null ? "" : Convert.ToInt32(objFound.ParagraphFormat.Alignment).ToString();
                            break;
                        default:
                            break;
                    }
                }
                // An empty value, whether from a miss or a property that returned "", becomes a
                // description naming the slide, TextFrame and Find.
                if (string.IsNullOrEmpty(value))
                {
                    retVal.KsAnswerDescription = string.Format("在第{0}张幻灯片中的第{1}个框中未找到指定的{2}", this.SlideNum, this.TextFrame, this.Find);
                }
                else
                {
                    retVal.KsAnswerTxt = value;
                }
            }
            else if (objFindEnum == KsWppSlideFindEnum.ShapeHeight
                || objFindEnum == KsWppSlideFindEnum.ShapeLeft
                || objFindEnum == KsWppSlideFindEnum.ShapeTop
                || objFindEnum == KsWppSlideFindEnum.ShapeLockAspectRatio
                || objFindEnum == KsWppSlideFindEnum.PicFrameExist)
            {
                // No slide-count check is needed here, because the check before SlideExist has
                // already returned for out-of-range slides.
                Pt.Slide objSlide = objPres.Slides[this.SlideNum];
                int npicCount = objSlide.Shapes.Count;
                // Only the upper bound is checked. A PicFrame of 0 or less matches no shape, so
                // value stays empty and the description below is used.
                if (this.PicFrame > npicCount)
                {
                    retVal.ErrInfo = "未在指定的位置找到图形！";
                    return retVal;
                }
                string value = "";
                int j = 1;
                // Walks the shapes with a 1-based counter j. Example: PicFrame 2 stops at the
                // second shape, whatever its type.
                foreach (Pt.Shape s in objSlide.Shapes)
                {
                    if (j == this.PicFrame)
                    {
                        switch (objFindEnum)
                        {
                            case KsWppSlideFindEnum.PicFrameExist:
                                value = "false";
                                var typeStr = s.Type.ToString();
                                // Counts as a picture if the shape is an embedded or linked
                                // picture, or a placeholder whose contained type is one of those.
                                if (s.Type == Pt.MsoShapeType.msoPicture || s.Type == Pt.MsoShapeType.msoLinkedPicture)
                                {
                                    value = "true";
                                }
                                else if (s.Type == Pt.MsoShapeType.msoPlaceholder
                                    && (s.PlaceholderFormat.ContainedType == Pt.MsoShapeType.msoPicture
                                    || s.PlaceholderFormat.ContainedType == Pt.MsoShapeType.msoLinkedPicture))
                                {
                                    value = "true";
                                }
                                break;
                            case KsWppSlideFindEnum.ShapeHeight:
                                // Height, Left and Top are in points and are converted with
                                // ScoringConst.PointsToCm_Mm_Inch using the 厘米 unit name.
                                value = ScoringConst.PointsToCm_Mm_Inch(s.Height, "厘米").ToString();
                                break;
                            case KsWppSlideFindEnum.ShapeLeft:
                                value = ScoringConst.PointsToCm_Mm_Inch(s.Left, "厘米").ToString();
                                break;
                            case KsWppSlideFindEnum.ShapeTop:
                                value = ScoringConst.PointsToCm_Mm_Inch(s.Top, "厘米").ToString();
                                break;
                            case KsWppSlideFindEnum.ShapeLockAspectRatio:
                                value = s.LockAspectRatio.Equals(Pt.MsoTriState.msoTrue) ? "true" : "false";
                                break;
                            default:
                                break;
                        }
                        // Leaves the foreach once the chosen shape is handled, so later shapes are
                        // never read.
                        break;
                    }
                    j++;
                }
                if (string.IsNullOrEmpty(value))
                {
                    retVal.KsAnswerDescription = "在第" + this.SlideNum + "张幻灯片中未找到第" + this.PicFrame + "个图形。";
                }
                else
                {
                    retVal.KsAnswerTxt = value;
                }
            }

            // Keys that parse but match no branch reach here with an empty answer and no message.
            return retVal;
        }

        /// <summary>
        /// Returns the text of one shape plus the text of each table cell, each cell followed by a
        /// line break. msg is set only when the slide is out of range; a missing shape gives ""
        /// with no message.
        /// </summary>
        private string ParaFindText(Pt._Presentation objPres, int SlideNum, int TextFrame, out string msg)
        {
            StringBuilder strtemp = new StringBuilder();
            msg = string.Empty;

            if (objPres.Slides.Count < SlideNum)
            {
                msg = "考生幻灯片个数小于指定的参数！";
                return string.Empty;
            }
            Pt.Slide objSlide = objPres.Slides[SlideNum];
            // A shape index past the end gives an empty string, which the contains check then
            // matches against Find.
            if (objSlide.Shapes.Count < TextFrame)
            {
                return string.Empty;
            }
            if (objSlide.Shapes[TextFrame].HasTextFrame == Pt.MsoTriState.msoTrue)
            {
                if (objSlide.Shapes[TextFrame].TextFrame.HasText == Pt.MsoTriState.msoTrue)
                {
                    string str = objSlide.Shapes[TextFrame].TextFrame.TextRange.Text;
                    strtemp.Append(str);
                }
                // Table cells are read only when the shape also reports a text frame, the same
                // rule used in the -1 scan.
                if (objSlide.Shapes[TextFrame].HasTable == Pt.MsoTriState.msoTrue)
                {
                    var cols = objSlide.Shapes[TextFrame].Table.Columns.Count;
                    var rows = objSlide.Shapes[TextFrame].Table.Rows.Count;
                    for (int rowIndex = 1; rowIndex <= rows; rowIndex++)
                    {
                        for (int colIndex = 1; colIndex <= cols; colIndex++)
                        {
                            if (objSlide.Shapes[TextFrame].Table.Cell(rowIndex, colIndex).Shape.HasTextFrame == Pt.MsoTriState.msoTrue
                                && objSlide.Shapes[TextFrame].Table.Cell(rowIndex, colIndex).Shape.TextFrame.HasText == Pt.MsoTriState.msoTrue)
                            {
                                string str = objSlide.Shapes[TextFrame].Table.Cell(rowIndex, colIndex).Shape.TextFrame.TextRange.Text;
                                // AppendLine adds Environment.NewLine after each cell. Example:
                                // cells "A" and "B" give "A\r\nB\r\n" on Windows.
                                strtemp.AppendLine(str);
                            }
                        }
                    }
                }
            }
            return strtemp.ToString();
        }

        /// <summary>
        /// True when 年, 月 and 日 appear in that order and the digits between them parse as integers;
        /// characters before 年 and after 日 are not checked.
        /// </summary>
        private bool IsFormatDate(string dateSrc)
        {
            if (string.IsNullOrEmpty(dateSrc))
            {
                return false;
            }
            string YtoM = "年", MtoD = "月", D = "日";
            // Nine characters is the length of the shortest accepted form, four year digits plus
            // one-digit month and day.
            int MinLength = 9;//最少：1990年1月1日
            if (dateSrc.Length < MinLength)
            {
                return false;
            }
            int YtoMFlag = dateSrc.IndexOf(YtoM);
            if (YtoMFlag == -1)
            {
                return false;
            }
            // Searches for 月 starting at the 年 position, so 月 must come after 年.
            int MtoDFlag = dateSrc.IndexOf(MtoD, YtoMFlag);
            if (MtoDFlag == -1)
            {
                return false;
            }
            // Despite its name, this holds the text between 年 and 月. Example: "2020年5月3日" gives 年
            // at 4, 月 at 6, and "5".
            string year = dateSrc.Substring(YtoMFlag + 1, MtoDFlag - YtoMFlag - 1);
            int DFlag = dateSrc.IndexOf(D, MtoDFlag);
            if (DFlag == -1)
            {
                return false;
            }
            // Holds the text between 月 and 日. In the example, 日 is at 8, giving "3"; both parse,
            // so the result is true.
            string month = dateSrc.Substring(MtoDFlag + 1, DFlag - MtoDFlag - 1);
            if (IsNumeric(year) && IsNumeric(month))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Int32.TryParse with default styles, so surrounding whitespace and a leading sign are
        /// accepted, while empty, non-digit or out-of-range text returns false.
        /// </summary>
        private bool IsNumeric(string s)
        {
            int a;
            return Int32.TryParse(s, out  a);
        }

    }
}
