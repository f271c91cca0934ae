/*
 * Reads answers out of a PowerPoint presentation opened through COM interop and returns them as
 * KsAnswerOfString results for scoring. GetKsAnswer drives everything: it casts the incoming
 * object to a presentation, parses OpvbKey.PropKey into a PptSlideFindEnum value and runs the
 * branch for that value. The branches read SlideNum, TextFrame, Find, Define1, Define2, Define3
 * and SlideNums as query parameters. The private helpers below gather text, font, bullet, OLE,
 * alignment, shape and slide details as plain strings or through out messages, and GetKsAnswer
 * places them into KsAnswerTxt, KsAnswerDescription or ErrInfo. Slide, shape, row and column
 * indexes follow the one-based COM collections.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using FenlaFen.ParseParam;
using FenlaFen.Utils;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using MSPowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace FenlaFen.Com
{
    /// <summary>
    /// Every branch takes its query from instance members such as SlideNum, TextFrame, Find,
    /// Define1, Define2, Define3 and SlideNums, not from method arguments, so these are read when
    /// GetKsAnswer runs. Some helpers use Find even where a findText argument is passed, and their
    /// callers pass Find in that argument.
    /// </summary>
    internal class PptParseParamOfSlideFindCom :AbstractPptParseParamOfSlideFind
    {
        /// <summary>
        /// Builds a new KsAnswerOfString on each call. A wrong object type or an unknown property
        /// key is reported through ErrInfo before any slide is read. After that, any exception
        /// thrown inside a branch is swallowed by the outer catch and becomes the generic
        /// invalid-property message, so COM errors such as an out-of-range slide index never reach
        /// the caller. Several branches return early with their own result; the rest fall through
        /// to the final return.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString kqAnswer = new KsAnswerOfString();
            // The as-cast gives null for anything that is not a presentation, and also for a null
            // argument, and the next check turns that into an error result.
            MSPowerPoint._Presentation fileToCheck = obj as MSPowerPoint._Presentation;

            if (fileToCheck == null)
            {
                kqAnswer.ErrInfo = "[PptParseParamOfSlideFindOfCom]不是要求的MSPowerPoint._Presentation类型！";
                return kqAnswer;
            }
            // NotSupport doubles as the parse-failure marker, so one message covers both an
            // unknown key and a key that names NotSupport itself.
            PptSlideFindEnum objProp = PptSlideFindEnum.NotSupport;
            try
            {
                // Enum.Parse runs with ignoreCase true, so the key may use any casing. Any
                // exception, including the one thrown for a null or empty key, is absorbed and
                // leaves NotSupport.
                objProp = (PptSlideFindEnum)Enum.Parse(typeof(PptSlideFindEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                objProp = PptSlideFindEnum.NotSupport;
            }
            if (objProp == PptSlideFindEnum.NotSupport)
            {
                kqAnswer.ErrInfo = "不支持的属性类型！";
                return kqAnswer;
            }
            try
            {
                // _msg is the shared out slot for helper messages. In the branches that check it,
                // a non-empty value after a helper call counts as failure and goes to ErrInfo.
                string _msg = string.Empty;
                if (objProp == PptSlideFindEnum.HasTextContent)
                {
                    // With TextFrame -1 the whole slide's text is read. A positive TextFrame reads
                    // that one shape, and an index past the shape count gives an empty string with
                    // no message, which this branch scores as false.
                    string _ppt_text = ParaFindText(fileToCheck, this.SlideNum, this.TextFrame, out _msg);
                    if (!string.IsNullOrEmpty(_msg))
                    {
                        kqAnswer.ErrInfo = _msg;
                    }
                    else
                    {
                        // The description is filled even when the text is empty, so the read text
                        // is visible in both the true and the false outcome.
                        kqAnswer.KsAnswerDescription = " 作答文本：" + _ppt_text;
                        if (!string.IsNullOrEmpty(_ppt_text))
                        {
                            kqAnswer.KsAnswerTxt = "true";
                        }
                        else
                        {
                            kqAnswer.KsAnswerTxt = "false";
                        }
                    }
                }
                else if (objProp == PptSlideFindEnum.IsExistsText)
                {
                    string _strKs = "";
                    // Without the 按类型查找 marker, text is read by shape index as in HasTextContent.
                    // With it, placeholder text is read by the placeholder type names listed in
                    // Define1, one 'Type：text' line per placeholder.
                    if (!this.Define1.Contains("按类型查找"))
                    {
                        _strKs = ParaFindText(fileToCheck, this.SlideNum, this.TextFrame, out _msg);
                    }
                    else
                    {
                        _strKs = ParaFindTextByType(fileToCheck, this.SlideNum, this.Define1, out _msg);
                    }
                    if (!string.IsNullOrEmpty(_msg))
                    {
                        kqAnswer.ErrInfo = _msg;
                    }
                    else
                    {
                        // 按类型查找（读） also contains 按类型查找, so the placeholder lines from
                        // ParaFindTextByType become the answer itself. Every other Define1 scores
                        // only whether the read text contains Find.
                        if (this.Define1.Contains("按类型查找（读）"))
                        {
                            kqAnswer.KsAnswerTxt = _strKs;
                        }
                        else
                        {
                            bool _flag = StringUtils.IsContainsString(_strKs, this.Find);
                            kqAnswer.KsAnswerTxt = _flag == true ? "true" : "false";
                        }
                    }
                }
                else if (objProp == PptSlideFindEnum.ShapeCustomAttr)
                {
                    // Layout searches, marked 特定版式 in Define1, look at slide layouts rather than a
                    // numbered slide, so the slide-count check is skipped for them.
                    if (!this.Define1.Contains("特定版式") && fileToCheck.Slides.Count < this.SlideNum)                     {
                        kqAnswer.ErrInfo = "考生幻灯片个数小于指定的参数！";
                    }
                    else
                    {
                        // FindShapeAttr picks shapes according to Define1 and reports the
                        // attribute that Define2 names, with the values joined by '|'.
                        kqAnswer.KsAnswerTxt = FindShapeAttr(fileToCheck, this.SlideNum);
                    }

                    // The description names either the layout text from Define1 or the slide
                    // number, then the search text with its #### separators shown as commas, then
                    // Define2. For SlideNum 2, Find 'A####B' and Define2 '内容' it reads
                    // 第2张幻灯片，查找‘A,B’内容.
                    kqAnswer.KsAnswerDescription = (this.Define1.Contains("特定版式") ? this.Define1 : String.Format("第{0}张幻灯片", this.SlideNum)) + "，";
                    if (!String.IsNullOrEmpty(this.Find)) {
                        kqAnswer.KsAnswerDescription += String.Format("查找‘{0}’", this.Find.Replace("####", ","));
                    }
                    kqAnswer.KsAnswerDescription += this.Define2;
                }
                else if (objProp == PptSlideFindEnum.SlideCustomAttr)
                {
                    // FindSlideAttr indexes Slides[SlideNum], and this count check guards the
                    // upper end of that index.
                    if (fileToCheck.Slides.Count < this.SlideNum)
                    {
                        kqAnswer.ErrInfo = "考生幻灯片个数小于指定的参数！";
                    }
                    else
                    {
                        kqAnswer.KsAnswerTxt = FindSlideAttr(fileToCheck, this.SlideNum);
                    }
                    if (this.Define2.Contains("所有幻灯片")) {
                        kqAnswer.KsAnswerDescription = this.Define2;
                    } else {
                        kqAnswer.KsAnswerDescription = String.Format("第{0}张幻灯片，{1}", this.SlideNum, this.Define2);
                    }
                }
                else if (objProp == PptSlideFindEnum.OLEFormat)
                {
                    // GetOLEFormat reports OLE objects whose ProgID contains Find, in the parts
                    // that Define1 asks for. Its out message is set only when SlideNum exceeds the
                    // slide count.
                    string _objValue = GetOLEFormat(fileToCheck, this.SlideNum, out _msg);
                    if (!String.IsNullOrEmpty(_msg)) {
                        kqAnswer.ErrInfo = _msg;
                    } else {
                        kqAnswer.KsAnswerTxt = _objValue;
                    }
                }
                else if (objProp == PptSlideFindEnum.IsExistsTextInPpt)
                {
                    // Scans slides from 1 upward and stops at the first slide whose full text
                    // contains Find. The description is set only when no slide matches. Helper
                    // messages are not checked because i never exceeds the slide count.
                    for (int i = 1; i <= fileToCheck.Slides.Count; i++)
                    {
                        string _strPpt = ParaFindText(fileToCheck, i, -1, out _msg);
                        if (StringUtils.IsContainsString(_strPpt, this.Find))
                        {
                            kqAnswer.KsAnswerTxt = "true";
                            return kqAnswer;
                        }
                    }
                    kqAnswer.KsAnswerTxt = "false";
                    kqAnswer.KsAnswerDescription = "未查找到指定文字";
                    return kqAnswer;
                }
                else if (objProp == PptSlideFindEnum.TextIsExist)
                {
                    StringBuilder _sbContent = new StringBuilder();
                    _msg = string.Empty;
                    if (fileToCheck.Slides.Count < this.SlideNum)
                    {
                        kqAnswer.ErrInfo = "考生幻灯片个数小于指定的参数！";
                        _msg = "考生幻灯片个数小于指定的参数！";
                    }
                    Slide _slide = fileToCheck.Slides[this.SlideNum];
                    // TextIsExist uses TextFrame as a minimum shape count. The answer is True when
                    // the slide holds at least TextFrame shapes of any kind, and otherwise the
                    // description reports the actual count.
                    if (_slide.Shapes.Count < this.TextFrame)
                    {
                        kqAnswer.KsAnswerDescription = "False 幻灯片中有" + _slide.Shapes.Count + "个文本框";
                        kqAnswer.KsAnswerTxt = "False";
                    }
                    else
                    {
                        kqAnswer.KsAnswerDescription = "True";
                        kqAnswer.KsAnswerTxt = "True";
                    }
                }
                else if (objProp == PptSlideFindEnum.HasNotesPageText)
                {
                    StringBuilder _sbText = new StringBuilder();
                    // The count check returns before NotesPage is read, so Slides[SlideNum] below
                    // never goes past the end.
                    if (fileToCheck.Slides.Count < this.SlideNum)
                    {
                        kqAnswer.ErrInfo = "考生幻灯片个数小于指定的参数！";
                        return kqAnswer;
                    }
                    foreach (MSPowerPoint.Shape _shp in fileToCheck.Slides[this.SlideNum].NotesPage.Shapes)
                    {
                        // Only shapes whose auto-shape type is not msoShapeNotPrimitive add notes
                        // text. Text made only of white space still scores false because
                        // IsNullOrWhiteSpace is used.
                        if (_shp.TextFrame.HasText.Equals(MsoTriState.msoTrue) && _shp.AutoShapeType != MsoAutoShapeType.msoShapeNotPrimitive)
                        {
                            _sbText.AppendLine(_shp.TextFrame.TextRange.Text);
                        }
                    }
                    kqAnswer.KsAnswerTxt = string.IsNullOrWhiteSpace(_sbText.ToString()) ? "false" : "true";
                }
                else if (objProp == PptSlideFindEnum.GetNotePageText)
                {
                    StringBuilder _sbText = new StringBuilder();
                    if (fileToCheck.Slides.Count < this.SlideNum)
                    {
                        kqAnswer.ErrInfo = "考生幻灯片个数小于指定的参数！";
                        return kqAnswer;
                    }
                    // Unlike HasNotesPageText, every notes shape that has text is included here,
                    // each followed by a line break, and the joined text is the answer.
                    foreach (MSPowerPoint.Shape _shp in fileToCheck.Slides[this.SlideNum].NotesPage.Shapes)
                    {
                        if (_shp.TextFrame.HasText.Equals(MsoTriState.msoTrue))
                        {
                            _sbText.AppendLine(_shp.TextFrame.TextRange.Text);
                        }
                    }
                    kqAnswer.KsAnswerTxt = _sbText.ToString();
                    return kqAnswer;
                }
                else if (objProp == PptSlideFindEnum.NotePageShpType
                    || objProp == PptSlideFindEnum.NotePageShpFillType
                    || objProp == PptSlideFindEnum.NotePageShpFileGradientColorType
                    || objProp == PptSlideFindEnum.NotePageShpFilePresetGradientType)
                {
                    // The four notes-page shape properties share one reader. GetNotePageShpPropVal
                    // builds its own answer object, so nothing set earlier in this method is
                    // carried into the result.
                    return GetNotePageShpPropVal(fileToCheck, objProp);
                }
                else if (objProp == PptSlideFindEnum.GetAllNotesPageTextByFind)
                {
                    int _numslides = fileToCheck.Slides.Count;
                    // Returns the notes text of the first slide whose own text contains Find. When
                    // no slide matches, the loop ends without setting KsAnswerTxt and control
                    // reaches the final return.
                    for (int i = 1; i <= _numslides; i++)
                    {
                        //判断页内文本
                        if (!this.SlidesFindTextCharactor(fileToCheck, i, this.Find, out _msg))
                        {
                            continue;
                        }
                        //分析备注文本
                        StringBuilder _sbPage = new StringBuilder();
                        // Each notes shape with text contributes its whole text and a line break,
                        // and the slide's notes as a whole become the answer.
                        foreach (MSPowerPoint.Shape shp in fileToCheck.Slides[i].NotesPage.Shapes)
                        {
                            if (shp.TextFrame.HasText == MsoTriState.msoTrue)
                            {
                                _sbPage.AppendLine(shp.TextFrame.TextRange.Text);
                            }
                        }
                        kqAnswer.KsAnswerTxt = _sbPage.ToString();
                        return kqAnswer;
                    }
                }
                else if (objProp == PptSlideFindEnum.HasDateContent)
                {
                    // Reads text the same way as HasTextContent, but the text must pass
                    // IsFormatDate. With TextFrame -1 the whole slide's text, line breaks
                    // included, is searched for the 年, 月 and 日 markers.
                    string _ppt_text = ParaFindText(fileToCheck, this.SlideNum, this.TextFrame, out _msg);
                    if (!string.IsNullOrEmpty(_msg))
                    {
                        kqAnswer.ErrInfo = _msg;
                    }
                    else
                    {
                        kqAnswer.KsAnswerDescription = " 作答文本：" + _ppt_text;
                        if (IsFormatDate(_ppt_text))
                        {
                            kqAnswer.KsAnswerTxt = "true";
                        }
                        else
                        {
                            kqAnswer.KsAnswerTxt = "false";
                        }
                    }
                }
                else if (objProp == PptSlideFindEnum.TextHyperlinkSubAddress)
                {
                    if (fileToCheck.Slides.Count < this.SlideNum)
                    {
                        kqAnswer.ErrInfo = "考生幻灯片个数小于指定的参数！";
                        return kqAnswer;
                    }
                    // With TextFrame -1 this shape check never fails, because no shape count is
                    // below -1, so the scan below always runs.
                    if (fileToCheck.Slides[this.SlideNum].Shapes.Count < this.TextFrame)
                    {
                        kqAnswer.ErrInfo = "考生指定幻灯片中图形个数小于指定的参数！";
                        return kqAnswer;
                    }
                    PpMouseActivation _mouseAction = PpMouseActivation.ppMouseClick;
                    // Define1 '2' selects the mouse-over action settings; any other value reads
                    // the click settings.
                    if( this.Define1 == "2"){
                        _mouseAction = PpMouseActivation.ppMouseOver;
                    }
                    // TextFrame -1 scans every shape on the slide. With Find empty it collects
                    // each shape's own link, and with Find set it returns the link on the first
                    // text range that matches.
                    if (this.TextFrame == -1)
                    {
                        //循环所有文本查找超链接
                        string _valReturn = string.Empty;
                        foreach (MSPowerPoint.Shape _shp in fileToCheck.Slides[this.SlideNum].Shapes)
                        {
                            if (string.IsNullOrEmpty(this.Find))
                            {
                                if (!string.IsNullOrEmpty(_shp.ActionSettings[_mouseAction].Hyperlink.SubAddress))
                                {
                                    // SubAddress takes priority over Address for each shape, and
                                    // each value gets a '||' suffix, so links 'x' and 'y' build
                                    // 'x||y||'.
                                    _valReturn += _shp.ActionSettings[_mouseAction].Hyperlink.SubAddress + "||";
                                }
                                else if (!string.IsNullOrEmpty(_shp.ActionSettings[_mouseAction].Hyperlink.Address))
                                {
                                    _valReturn += _shp.ActionSettings[_mouseAction].Hyperlink.Address + "||";
                                }
                            }
                            else
                            {
                                TextRange _tRange = null;
                                try
                                {
                                    if (_shp.HasTextFrame == MsoTriState.msoTrue && _shp.TextFrame.HasText == MsoTriState.msoTrue)
                                    {
                                        // TextRange.Find with After 0 starts at the first
                                        // character. The two msoFalse flags turn off case matching
                                        // and whole-word matching, and a null result means this
                                        // shape's text lacks Find.
                                        _tRange = _shp.TextFrame.TextRange.Find(this.Find, 0, MsoTriState.msoFalse, MsoTriState.msoFalse);
                                    }
                                    if (_tRange == null)
                                    {
                                        // A shape whose text lacks Find, or that has no text
                                        // frame, is skipped, and the search goes on with the next
                                        // shape.
                                        continue;
                                    }
                                    // An empty sub-address falls back to the plain address.
                                    _valReturn = kqAnswer.KsAnswerTxt = string.IsNullOrEmpty(_tRange.ActionSettings[_mouseAction].Hyperlink.SubAddress) ? _tRange.ActionSettings[_mouseAction].Hyperlink.Address : _tRange.ActionSettings[_mouseAction].Hyperlink.SubAddress;
                                    // The first matching range decides the answer. _valReturn and
                                    // the answer text receive the same link, and later shapes are
                                    // not examined.
                                    return kqAnswer;
                                }
                                catch//查找文字错误说明无超链接
                                {
                                    // Any exception while searching this shape or reading its
                                    // action settings ends the whole lookup with this message.
                                    kqAnswer.ErrInfo = "未找到指定文字的超链接";
                                    return kqAnswer;
                                }
                            }
                        }
                        if (string.IsNullOrEmpty(this.Find))
                        {
                            if (!string.IsNullOrEmpty(_valReturn))
                            {
                                // Trim('|') only removes '|' at the two ends, so 'x||y||' becomes
                                // 'x||y' with the inner separator kept.
                                kqAnswer.KsAnswerTxt = _valReturn.Trim('|');
                                return kqAnswer;
                            }
                            else
                            {
                                // When no shape carries a link, the answer text stays unset and
                                // only the description explains the miss.
                                kqAnswer.KsAnswerDescription = "根据指定参数未查找到要求的超链接。";
                            }
                        }
                        else
                        {
                            kqAnswer.KsAnswerDescription = "根据指定参数未查找到要求的文字超链接。";
                        }
                    }
                    else
                    {
                        //按指定内容、文本框序号查找

                        MSPowerPoint.Shape _shpMatch1 = fileToCheck.Slides[this.SlideNum].Shapes[this.TextFrame];
                        // With a positive TextFrame only that shape's text is searched.
                        // Shapes[TextFrame] relies on the count check above for its upper bound.
                        TextRange _tRange = _shpMatch1.TextFrame.TextRange.Find(this.Find, 0, MsoTriState.msoFalse, MsoTriState.msoFalse);
                        if (_tRange != null)
                        {
                            string _valReturn = string.Empty;
                            kqAnswer.KsAnswerTxt = _valReturn = string.IsNullOrEmpty(_tRange.ActionSettings[_mouseAction].Hyperlink.SubAddress) ? _tRange.ActionSettings[_mouseAction].Hyperlink.Address : _tRange.ActionSettings[_mouseAction].Hyperlink.SubAddress;
                        }
                        else
                        {
                            kqAnswer.KsAnswerDescription = "根据指定参数未查找到要求的文字超链接。";
                        }
                    }
                }
                else if (objProp == PptSlideFindEnum.HasSlideAutoShapeHyperlinkContent)
                {
                    int _numslides = fileToCheck.Slides.Count;
                    if (_numslides < this.SlideNum)
                    {
                        kqAnswer.ErrInfo = "考生幻灯片个数小于指定的参数！";
                        return kqAnswer;
                    }
                    Slide _slide = fileToCheck.Slides[this.SlideNum];
                    // Slide.Hyperlinks counts the links on the slide, so shapes are scanned only
                    // when at least one exists. If no shape's click action carries an address or
                    // sub-address, the answer is an empty string.
                    int _numHyperLink = _slide.Hyperlinks.Count;
                    string _slideShpStr = string.Empty;
                    if (_numHyperLink > 0)
                    {
                        foreach (MSPowerPoint.Shape _shp in _slide.Shapes)
                        {
                            // Only click actions are read here, whatever Define1 holds. Address is
                            // tested before SubAddress, the opposite of the
                            // TextHyperlinkSubAddress scan.
                            Hyperlink _hyperlink = _shp.ActionSettings[PpMouseActivation.ppMouseClick].Hyperlink;

                            if (!string.IsNullOrEmpty(_hyperlink.Address))
                            {
                                _slideShpStr = _hyperlink.Address;
                                break;
                            }
                            else if (!string.IsNullOrEmpty(_hyperlink.SubAddress))
                            {
                                _slideShpStr = _hyperlink.SubAddress;
                                break;
                            }
                        }
                        kqAnswer.KsAnswerTxt = _slideShpStr;
                    }
                    else
                    {
                        kqAnswer.ErrInfo = "考生未设置超链接！";
                    }
                }
                else if (objProp == PptSlideFindEnum.SlidesFindTextCharactor)
                {
                    // bool.ToString gives 'True' or 'False' with a capital letter, unlike the
                    // lowercase strings set in other branches. The helper's found or not-found
                    // message becomes the description.
                    kqAnswer.KsAnswerTxt = this.SlidesFindTextCharactor(fileToCheck, this.SlideNum, this.Find, out _msg).ToString();
                    kqAnswer.KsAnswerDescription = _msg;
                }
                else if (objProp == PptSlideFindEnum.GetSlideNumOfTextCharactor)
                {
                    int _numOfSlide = fileToCheck.Slides.Count;
                    int _num = 0;
                    // Counts the slides whose text contains Find, using the same test as
                    // SlidesFindTextCharactor. The per-slide message in _msg is overwritten on
                    // each pass and is not reported.
                    for (int i = 1; i <= _numOfSlide; i++)
                    {
                        if (this.SlidesFindTextCharactor(fileToCheck, i, this.Find, out _msg))
                        {
                            _num++;
                        }
                    }
                    kqAnswer.KsAnswerTxt = _num.ToString();
                }
                else if (objProp == PptSlideFindEnum.SlidesFindTextCharactorWithBullet)
                {
                    // True only when Find sits in a paragraph with a visible bullet, either in a
                    // text frame or in a table cell; the helper's message explains the outcome.
                    kqAnswer.KsAnswerTxt = this.SlidesFindTextCharactorWithBullet(fileToCheck, this.SlideNum, this.Find, out _msg).ToString();
                    kqAnswer.KsAnswerDescription = _msg;
                }
                else if (objProp == PptSlideFindEnum.SlidesFindTextCharactorBulletFormatType
                    || objProp == PptSlideFindEnum.SlidesFindTextCharactorBulletFormatStyle
                    || objProp == PptSlideFindEnum.SlidesFindTextCharactorBulletFormatRelativeSize
                    || objProp == PptSlideFindEnum.SlidesFindTextCharactorBulletFormatRelativeFontColor
                    || objProp == PptSlideFindEnum.SlidesFindTextCharactorBulletFormatNumber
                    || objProp == PptSlideFindEnum.SlidesFindTextCharactorBulletCharacter)
                {
                    // The six bullet detail properties share
                    // SlidesFindTextCharactorWithBulletTypeStyle. It returns its own answer object
                    // and sets ErrInfo when no bulleted match exists.
                    return this.SlidesFindTextCharactorWithBulletTypeStyle(fileToCheck, this.SlideNum, this.Find, objProp);
                }
                else if (objProp == PptSlideFindEnum.SlidesFindTextCharactorWithBulletIndentLevel)
                {
                    // The indent level comes only from text frames. The helper reports a miss in
                    // ErrInfo of its own answer object.
                    return this.SlidesFindTextCharactorWithBulletIndentLevel(fileToCheck, this.SlideNum, this.Find);
                }
                else if (objProp == PptSlideFindEnum.SlidePartFontSize
                    || objProp == PptSlideFindEnum.SlideFontSize)
                {
                    // An empty value with no message means no shape held Find, and this branch
                    // reports that as an error. A non-empty value is the font size of the first
                    // match.
                    string wordSizeVal = this.ParaFindFontProp(fileToCheck, this.SlideNum, this.TextFrame, this.Find, objProp, out _msg);
                    if (!string.IsNullOrEmpty(_msg))
                    {
                        kqAnswer.ErrInfo = _msg;
                    }
                    else
                    {
                        kqAnswer.KsAnswerTxt = wordSizeVal;
                        if (String.IsNullOrEmpty(wordSizeVal))
                        {
                            kqAnswer.ErrInfo = "未找到指定文字";
                        } else {
                            kqAnswer.KsAnswerDescription = "字体大小";
                        }
                    }
                }
                else if (objProp == PptSlideFindEnum.SlideFontName
                    || objProp == PptSlideFindEnum.SlidePartFontName
                    || objProp == PptSlideFindEnum.SlideFontName_FarEast
                    || objProp == PptSlideFindEnum.SlidePartFontName_FarEast
                    || objProp == PptSlideFindEnum.FontOrientation
                    || objProp == PptSlideFindEnum.SlidePartFontBold
                    || objProp == PptSlideFindEnum.Spacing
                    || objProp == PptSlideFindEnum.TextFrameShapeByFind
                    || objProp == PptSlideFindEnum.SlidePartFontUnderline
                    || objProp == PptSlideFindEnum.SlidePartFontShadow
                    || objProp == PptSlideFindEnum.ParaSpaceWithin
                    || objProp == PptSlideFindEnum.ColumnNumber
                    || objProp == PptSlideFindEnum.ColumnSpacing
                    || objProp == PptSlideFindEnum.ParaSpaceBefore
                    || objProp == PptSlideFindEnum.ParaSpaceAfter
                    || objProp == PptSlideFindEnum.ParaFmt_LeftIndent
                    || objProp == PptSlideFindEnum.ParaFmt_FirstIndent
                    || objProp == PptSlideFindEnum.SlideFontSuperscript
                   )
                {
                    // These properties pass the helper's value through unchanged. Unlike the
                    // font-size branch, an empty value stays an empty answer and is not turned
                    // into an error.
                    string wordPropVal = this.ParaFindFontProp(fileToCheck, this.SlideNum, this.TextFrame, this.Find, objProp, out _msg);
                    if (!string.IsNullOrEmpty(_msg))
                    {
                        kqAnswer.ErrInfo = _msg;
                    }
                    else
                    {
                        kqAnswer.KsAnswerTxt = wordPropVal;
                    }
                }
                else if (objProp == PptSlideFindEnum.SlideFontColor
                    || objProp == PptSlideFindEnum.SlidePartFontColor)
                {
                    // The value is Font.Color.RGB printed as a decimal integer, either for the
                    // whole frame or for the matched range, depending on the property.
                    string wordPropVal = this.ParaFindFontProp(fileToCheck, this.SlideNum, this.TextFrame, this.Find, objProp, out _msg);
                    if (!string.IsNullOrEmpty(_msg))
                    {
                        kqAnswer.ErrInfo = _msg;
                    }
                    else
                    {
                        kqAnswer.KsAnswerTxt = wordPropVal;
                        kqAnswer.KsAnswerDescription = "字体颜色";
                    }
                }
                else if (objProp == PptSlideFindEnum.SlideFontBold)
                {
                    string wordPropVal = this.ParaFindFontProp(fileToCheck, this.SlideNum, this.TextFrame, this.Find, objProp, out _msg);
                    if (!string.IsNullOrEmpty(_msg))
                    {
                        kqAnswer.ErrInfo = _msg;
                    }
                    else
                    {
                        kqAnswer.KsAnswerTxt = wordPropVal;
                        kqAnswer.KsAnswerDescription = "字体加粗";
                    }
                }
                else if (objProp == PptSlideFindEnum.FontBlue
                    || objProp == PptSlideFindEnum.FontRed
                    || objProp == PptSlideFindEnum.FontGreen)
                {
                    try
                    {
                        // Both counts are checked inside this branch's own try, so these messages
                        // come back without reaching the generic catch.
                        if (fileToCheck.Slides.Count < this.SlideNum)
                        {
                            kqAnswer.ErrInfo = "考生幻灯片个数小于指定的参数！";
                            return kqAnswer;
                        }
                        if (fileToCheck.Slides[this.SlideNum].Shapes.Count < this.TextFrame)
                        {
                            kqAnswer.ErrInfo = "考生指定幻灯片中图形个数小于指定的参数！";
                            return kqAnswer;
                        }
                        MSPowerPoint.Slide _slide = fileToCheck.Slides[this.SlideNum];
                        // TextFrame serves as a one-based shape index here. The count checks above
                        // guard only its upper end.
                        MSPowerPoint.Shape _shape = _slide.Shapes[this.TextFrame];

                        //是否存在多种字体 0 不存在 1存在
                        int _hasMultiFont = 0;
                        // Each character of Find is looked up on its own in the shape's text, so
                        // the color read belongs to that character's first occurrence anywhere in
                        // the shape, not to its place inside the Find phrase.
                        int _firCharClr = _shape.TextFrame.TextRange.Find(this.Find.Substring(0, 1), 0, MsoTriState.msoFalse, MsoTriState.msoFalse).Font.Color.RGB;
                        // _hasMultiFont becomes 1 as soon as any later character's color differs
                        // from the first one. A one-character Find never enters the loop and so is
                        // never reported as mixed.
                        for (int i = 1; i < this.Find.Length; i++)
                        {
                            if (_shape.TextFrame.TextRange.Find(this.Find.Substring(i, 1), 0, MsoTriState.msoFalse, MsoTriState.msoFalse).Font.Color.RGB != _firCharClr)
                            {
                                _hasMultiFont = 1;
                                break;
                            }
                        }
                        switch (objProp)
                        {
                            case PptSlideFindEnum.FontRed:
                                // Office stores RGB as red + green×256 + blue×65536, so the
                                // channels come out by division and remainder. For 4227327, red is
                                // 4227327 % 256 = 255, green is 4227327 / 256 = 16512 and 16512 %
                                // 256 = 128, and blue is 4227327 / 65536 = 64.
                                kqAnswer.KsAnswerTxt = _hasMultiFont == 0 ? (_firCharClr % 256).ToString() : "混合色";
                                kqAnswer.KsAnswerDescription = "前景色红色";
                                break;
                            case PptSlideFindEnum.FontGreen:
                                kqAnswer.KsAnswerTxt = _hasMultiFont == 0 ? (_firCharClr / 256 % 256).ToString() : "混合色";
                                kqAnswer.KsAnswerDescription = "前景色绿色";
                                break;
                            case PptSlideFindEnum.FontBlue:
                                kqAnswer.KsAnswerTxt = _hasMultiFont == 0 ? (_firCharClr / (256 * 256) % 256).ToString() : "混合色";
                                kqAnswer.KsAnswerDescription = "前景色蓝色";
                                break;
                        }
                        return kqAnswer;
                    }
                    catch (Exception ex)
                    {
                        // Errors in this branch, such as Substring throwing for an empty Find, are
                        // reported with the full exception text instead of the outer generic
                        // message.
                        kqAnswer.ErrInfo = ex.ToString();
                    }
                }
                else if (objProp == PptSlideFindEnum.SlideParaAlignment)
                {
                    string wordPropVal = this.ParaFindFontProp(fileToCheck, this.SlideNum, this.TextFrame, this.Find, objProp, out _msg);
                    if (!string.IsNullOrEmpty(_msg))
                    {
                        kqAnswer.ErrInfo = _msg;
                    }
                    else
                    {
                        kqAnswer.KsAnswerTxt = wordPropVal;
                        kqAnswer.KsAnswerDescription = "对齐";
                    }
                }
                else if (objProp == PptSlideFindEnum.SlideParaIndentLevel)
                {
                    string wordPropVal = this.ParaFindFontProp(fileToCheck, this.SlideNum, this.TextFrame, this.Find, objProp, out _msg);
                    if (!string.IsNullOrEmpty(_msg))
                    {
                        kqAnswer.ErrInfo = _msg;
                    }
                    else
                    {
                        kqAnswer.KsAnswerTxt = wordPropVal;
                        kqAnswer.KsAnswerDescription = "缩进级别";
                    }
                }
                else if (objProp == PptSlideFindEnum.SlidePicNums)
                {
                    int _picNum = 0;
                    // Pictures are counted over every shape on the slide, including members of
                    // groups and placeholders that hold pictures. An out-of-range SlideNum throws
                    // here and ends in the outer catch's message.
                    for (int i = 1; i <= fileToCheck.Slides[this.SlideNum].Shapes.Count; i++)
                    {
                        _picNum += this.GetPictureNumsOfShape(fileToCheck.Slides[this.SlideNum].Shapes[i]);
                    }
                    kqAnswer.KsAnswerTxt = _picNum.ToString();
                }
                else if (objProp == PptSlideFindEnum.MediaTypeSoundAutoHideWhileNotPlayingNums)
                {
                    int _iiNumAudio = 0;
                    int _iiNumAuHid = 0;
                    MSPowerPoint.Slide _slide = fileToCheck.Slides[this.SlideNum];
                    for (int i = 1; i <= _slide.Shapes.Count; i++)
                    {
                        // Only sound media shapes are counted. _iiNumAuHid counts the ones whose
                        // play settings hide the icon while not playing; that count is the answer,
                        // and the description carries both numbers.
                        if (_slide.Shapes[i].Type == MsoShapeType.msoMedia && _slide.Shapes[i].MediaType == PpMediaType.ppMediaTypeSound)
                        {
                            _iiNumAudio += 1;
                            if (_slide.Shapes[i].AnimationSettings.PlaySettings.HideWhileNotPlaying == MsoTriState.msoTrue)
                            {
                                _iiNumAuHid += 1;
                            }
                        }
                    }
                    kqAnswer.KsAnswerDescription = " 音频个数:'" + _iiNumAudio + "' 对应的放映时隐藏设置数：'" + _iiNumAuHid + "'";
                    kqAnswer.KsAnswerTxt = _iiNumAuHid.ToString();
                }
                else if (objProp == PptSlideFindEnum.LoopUntilStopped
                    || objProp == PptSlideFindEnum.PlayOnEntry
                    || objProp == PptSlideFindEnum.IsExistMedia
                    || objProp == PptSlideFindEnum.MediaLength
                    || objProp == PptSlideFindEnum.MediaEndPoint
                    || objProp == PptSlideFindEnum.MediaRewindMovie
                    || objProp == PptSlideFindEnum.ThreeD_BevelTopType
                    || objProp == PptSlideFindEnum.ThreeD_BevelBottomType
                    || objProp == PptSlideFindEnum.ThreeD_PresetMaterial
                    || objProp == PptSlideFindEnum.MediaFormat_Volume
                    || objProp == PptSlideFindEnum.MediaFormat_Muted )
                {
                    MSPowerPoint.Slide _slide = fileToCheck.Slides[this.SlideNum];
                    // The first media shape of any media type answers every property in this
                    // group. A slide without media returns 'false' for all of them, including
                    // numeric properties such as MediaLength.
                    for (int i = 1; i <= _slide.Shapes.Count; i++)
                    {
                        if (_slide.Shapes[i].Type == MsoShapeType.msoMedia)
                        {
                            switch (objProp)
                            {
                                case PptSlideFindEnum.LoopUntilStopped:
                                    kqAnswer.KsAnswerTxt = _slide.Shapes[i].AnimationSettings.PlaySettings.LoopUntilStopped == MsoTriState.msoTrue ? "true" : "false";
                                    break;
                                case PptSlideFindEnum.MediaRewindMovie:
                                    kqAnswer.KsAnswerTxt = _slide.Shapes[i].AnimationSettings.PlaySettings.RewindMovie == MsoTriState.msoTrue ? "true" : "false";
                                    break;
                                case PptSlideFindEnum.PlayOnEntry:
                                    kqAnswer.KsAnswerTxt = _slide.Shapes[i].AnimationSettings.PlaySettings.PlayOnEntry == MsoTriState.msoTrue ? "true" : "false";
                                    break;
                                case PptSlideFindEnum.IsExistMedia:
                                    kqAnswer.KsAnswerTxt = "true";
                                    break;
                                case PptSlideFindEnum.MediaLength:
                                    kqAnswer.KsAnswerTxt = _slide.Shapes[i].MediaFormat.Length.ToString();
                                    break;
                                case PptSlideFindEnum.MediaEndPoint:
                                    kqAnswer.KsAnswerTxt = _slide.Shapes[i].MediaFormat.EndPoint.ToString();
                                    break;
                                case PptSlideFindEnum.MediaFormat_Volume:
                                    kqAnswer.KsAnswerTxt = _slide.Shapes[i].MediaFormat.Volume.ToString();
                                    break;
                                case PptSlideFindEnum.MediaFormat_Muted:
                                    kqAnswer.KsAnswerTxt = _slide.Shapes[i].MediaFormat.Muted.ToString();
                                    break;
                                case PptSlideFindEnum.ThreeD_BevelTopType:
                                    kqAnswer.KsAnswerTxt = _slide.Shapes[i].ThreeD.BevelTopType.ToString();
                                    break;
                                case PptSlideFindEnum.ThreeD_BevelBottomType:
                                    kqAnswer.KsAnswerTxt = _slide.Shapes[i].ThreeD.BevelBottomType.ToString();
                                    break;
                                case PptSlideFindEnum.ThreeD_PresetMaterial:
                                    kqAnswer.KsAnswerTxt = _slide.Shapes[i].ThreeD.PresetMaterial.ToString();
                                    break;
                            }
                            // Returning inside the loop stops at the first media shape, so later
                            // media shapes on the slide are never read.
                            return kqAnswer;
                        }
                    }
                    kqAnswer.KsAnswerTxt = "false";
                    return kqAnswer;
                }
                else if (objProp == PptSlideFindEnum.StopAfterSlides)
                {
                    MSPowerPoint.Slide _slide = fileToCheck.Slides[this.SlideNum];
                    for (int i = 1; i <= _slide.Shapes.Count; i++)
                    {
                        // StopAfterSlides comes from the first sound shape. Without one the answer
                        // text stays unset.
                        if (_slide.Shapes[i].Type == MsoShapeType.msoMedia && _slide.Shapes[i].MediaType == PpMediaType.ppMediaTypeSound)
                        {
                            kqAnswer.KsAnswerTxt = _slide.Shapes[i].AnimationSettings.PlaySettings.StopAfterSlides.ToString();
                            break;
                        }
                    }
                }
                else if (objProp == PptSlideFindEnum.ShapeAttrOfType)
                {
                    // The answer starts empty so that each matching shape can append its values.
                    // The trailing '|' is trimmed after the loop.
                    kqAnswer.KsAnswerTxt = "";
                    MSPowerPoint.Slide _slide = fileToCheck.Slides[this.SlideNum];

                    foreach (MSPowerPoint.Shape _shp in _slide.Shapes)
                    {
                        //根据Find查找匹配Shape
                        if (!Define1.Contains(_shp.Type.ToString()) 
                            && !_shp.Type.ToString().Contains(this.Define1) 
                            && (_shp.Type != MsoShapeType.msoPlaceholder || !_shp.PlaceholderFormat.ContainedType.ToString().Contains(this.Define1)))
                        {
                            continue;
                        }

                        // Define2 may name several attributes. For each shape they are appended in
                        // this fixed order, each followed by '|', whatever their order inside
                        // Define2.
                        if (this.Define2.Contains("形状类型"))
                        {
                            kqAnswer.KsAnswerTxt= kqAnswer.KsAnswerTxt + _shp.Type + "|";
                        }
                        if (this.Define2.Contains("自动类型"))
                        {
                            kqAnswer.KsAnswerTxt = kqAnswer.KsAnswerTxt + _shp.AutoShapeType + "|";
                        
                        }
                        if (this.Define2.Contains("形状预设样式"))
                        {
                            kqAnswer.KsAnswerTxt = kqAnswer.KsAnswerTxt + _shp.ShapeStyle + "|";

                        }
                        if (this.Define2.Contains("形状节点数"))
                        {
                            kqAnswer.KsAnswerTxt = kqAnswer.KsAnswerTxt + _shp.Nodes.Count + "|";

                        }
                        if (this.Define2.Contains("分割类型"))
                        {
                            string temp = "";
                            foreach (MSPowerPoint.ShapeNode Node in _shp.Nodes)
                            {
                                // temp keeps each segment type once, in order of first appearance.
                                // For nodes of types line, curve, line it becomes
                                // 'msoSegmentLine|msoSegmentCurve|'. The block then appends it
                                // after a 'SegmentType:' label.
                                if (!temp.Contains( Node.SegmentType.ToString()))
                                {
                                    temp += Node.SegmentType.ToString() + "|";
                                }
                            }
                            kqAnswer.KsAnswerTxt = kqAnswer.KsAnswerTxt + "SegmentType:" + temp;

                        }
                        if (this.Define2.Contains("宽度"))
                        {
                            // Width and height here go through ScoringConst.PToCm, a different
                            // converter from the PointsToCm_Mm_Inch calls used elsewhere in this
                            // class.
                            kqAnswer.KsAnswerTxt = kqAnswer.KsAnswerTxt + ScoringConst.PToCm(_shp.Width) + "|";

                        }
                        if (this.Define2.Contains("高度"))
                        {
                            kqAnswer.KsAnswerTxt = kqAnswer.KsAnswerTxt + ScoringConst.PToCm(_shp.Height) + "|";

                        }
                        if (this.Define2.Contains("形状效果") || this.Define2.Contains("形状轮廓") || this.Define2.Contains("形状填充")) 
                        {
                            // Effect, outline and fill text comes from
                            // PptComUntils.FindShapeStyle, which receives the whole Define2. Its
                            // result is appended without an added '|'.
                            kqAnswer.KsAnswerTxt += PptComUntils.FindShapeStyle(_shp, this.Define2);
                        }
                    }
                    kqAnswer.KsAnswerTxt = kqAnswer.KsAnswerTxt.Trim('|');
                }
                else if (objProp == PptSlideFindEnum.TextFrameFillType
                    || objProp == PptSlideFindEnum.TextFrameFillTransparency
                    || objProp == PptSlideFindEnum.TextFrameBackground)
                {

                    if (fileToCheck.Slides.Count < this.SlideNum)
                    {
                        kqAnswer.ErrInfo = "考生幻灯片个数小于指定的参数！";
                        return kqAnswer;
                    }
                    if (fileToCheck.Slides[this.SlideNum].Shapes.Count < this.TextFrame)
                    {
                        kqAnswer.ErrInfo = "考生指定幻灯片中图形个数小于指定的参数！";
                        return kqAnswer;
                    }
                    MSPowerPoint.Slide _slide = fileToCheck.Slides[this.SlideNum];
                    // TextFrame is used as a one-based shape index. Fill.Type prints the
                    // MsoFillType enum name, and Transparency prints the number in the current
                    // culture's format.
                    MSPowerPoint.Shape _shape = _slide.Shapes[this.TextFrame];
                    switch (objProp)
                    {
                        case PptSlideFindEnum.TextFrameFillType:
                            kqAnswer.KsAnswerTxt = _shape.Fill.Type.ToString();
                            break;
                        case PptSlideFindEnum.TextFrameFillTransparency:
                            kqAnswer.KsAnswerTxt = _shape.Fill.Transparency.ToString();
                            break;
                    }
                }
                else if (objProp == PptSlideFindEnum.IsEqualPropValue_Font
                    || objProp == PptSlideFindEnum.IsEqualPropValue_FontSize
                    || objProp == PptSlideFindEnum.IsEqualPropValue_FontColor)
                {
                    // Each case reads the same property for two texts, Find and Define1, on the
                    // same slide and shape. It then compares the two strings exactly and lists
                    // both values in the description.
                    switch (objProp)
                    {
                        case PptSlideFindEnum.IsEqualPropValue_Font:
                            // Font names are read through SlidePartFontName, so they come from the
                            // matched range rather than the whole text frame. A message from
                            // either read returns at once.
                            string wordFontVal = this.ParaFindFontProp(fileToCheck, this.SlideNum, this.TextFrame, this.Find, PptSlideFindEnum.SlidePartFontName, out _msg);
                            if (!string.IsNullOrEmpty(_msg))
                            {
                                kqAnswer.ErrInfo = _msg;
                                return kqAnswer;
                            }
                            string wordFontVal2 = this.ParaFindFontProp(fileToCheck, this.SlideNum, this.TextFrame, this.Define1, PptSlideFindEnum.SlidePartFontName, out _msg);
                            if (!string.IsNullOrEmpty(_msg))
                            {
                                kqAnswer.ErrInfo = _msg;
                                return kqAnswer;
                            }
                            if (wordFontVal.Equals(wordFontVal2))
                            {
                                kqAnswer.KsAnswerTxt = "true";
                            }
                            else
                            {
                                kqAnswer.KsAnswerTxt = "false";
                            }
                            kqAnswer.KsAnswerDescription = "‘" + this.Find + "’字体名为：" + wordFontVal + ";‘" + this.Define1 + "’字体名为：" + wordFontVal2;
                            return kqAnswer;
                        case PptSlideFindEnum.IsEqualPropValue_FontSize:
                            // The size case stores a message in ErrInfo but goes on. Both lookups
                            // always run, and KsAnswerTxt ends as the comparison result.
                            string wordFontSz = this.ParaFindFontProp(fileToCheck, this.SlideNum, this.TextFrame, this.Find, PptSlideFindEnum.SlidePartFontSize, out _msg);
                            if (!string.IsNullOrEmpty(_msg))
                            {
                                kqAnswer.ErrInfo = _msg;
                            }
                            else
                            {
                                kqAnswer.KsAnswerTxt = wordFontSz;
                                if (String.IsNullOrEmpty(wordFontSz))
                                {
                                    kqAnswer.ErrInfo = "未找到指定文字‘" + this.Find + "’";
                                }
                            }
                            string wordFontSz2 = this.ParaFindFontProp(fileToCheck, this.SlideNum, this.TextFrame, this.Define1, PptSlideFindEnum.SlidePartFontSize, out _msg);
                            if (!string.IsNullOrEmpty(_msg))
                            {
                                kqAnswer.ErrInfo = _msg;
                            }
                            else
                            {
                                kqAnswer.KsAnswerTxt = wordFontSz2;
                                if (String.IsNullOrEmpty(wordFontSz2))
                                {
                                    kqAnswer.ErrInfo = "未找到指定文字‘" + this.Define1 + "’";
                                }
                            }
                            if (wordFontSz.Equals(wordFontSz2))
                            {
                                kqAnswer.KsAnswerTxt = "true";
                            }
                            else
                            {
                                kqAnswer.KsAnswerTxt = "false";
                            }
                            kqAnswer.KsAnswerDescription = "‘" + this.Find + "’字体大小为：" + wordFontSz + ";‘" + this.Define1 + "’字体大小为：" + wordFontSz2;
                            return kqAnswer;
                        case PptSlideFindEnum.IsEqualPropValue_FontColor:
                            string wordFontClr = this.ParaFindFontProp(fileToCheck, this.SlideNum, this.TextFrame, this.Find, PptSlideFindEnum.SlidePartFontColor, out _msg);
                            if (!string.IsNullOrEmpty(_msg))
                            {
                                kqAnswer.ErrInfo = _msg;
                                return kqAnswer;
                            }
                            string wordFontClr2 = this.ParaFindFontProp(fileToCheck, this.SlideNum, this.TextFrame, this.Define1, PptSlideFindEnum.SlidePartFontColor, out _msg);
                            if (!string.IsNullOrEmpty(_msg))
                            {
                                kqAnswer.ErrInfo = _msg;
                                return kqAnswer;
                            }
                            if (wordFontClr.Equals(wordFontClr2))
                            {
                                kqAnswer.KsAnswerTxt = "true";
                            }
                            else
                            {
                                kqAnswer.KsAnswerTxt = "false";
                            }
                            kqAnswer.KsAnswerDescription = "‘" + this.Find + "’字体颜色为：" + wordFontClr + ";‘" + this.Define1 + "’字体颜色名为：" + wordFontClr2;
                            return kqAnswer;
                    }
                }
                else if (objProp == PptSlideFindEnum.ParagraphFormatBulletType
                    || objProp == PptSlideFindEnum.ParagraphFormatBulletStyle)
                {
                    if (fileToCheck.Slides.Count < this.SlideNum)
                    {
                        kqAnswer.ErrInfo = "考生幻灯片个数小于指定的参数！";
                        return kqAnswer;
                    }
                    string _findText = this.Find;
                    MSPowerPoint.Slide _slide = fileToCheck.Slides[this.SlideNum];
                    // Shapes are searched in order, and within each shape the text frame comes
                    // before any table cells. The first range that contains Find supplies the
                    // bullet Style or Type, and with no match the answer text stays empty.
                    for (int i = 1; i <= _slide.Shapes.Count; i++)
                    {
                        string _matchVal = string.Empty;
                        if (_slide.Shapes[i].HasTextFrame == MsoTriState.msoTrue && _slide.Shapes[i].TextFrame.HasText == MsoTriState.msoTrue)
                        {
                            TextRange _tRange = _slide.Shapes[i].TextFrame.TextRange.Find(this.Find, 0, MsoTriState.msoFalse, MsoTriState.msoFalse);
                            if (_tRange != null)
                            {
                                switch (objProp)
                                {
                                    case PptSlideFindEnum.ParagraphFormatBulletStyle:
                                        kqAnswer.KsAnswerTxt = _tRange.ParagraphFormat.Bullet.Style.ToString();
                                        break;
                                    case PptSlideFindEnum.ParagraphFormatBulletType:
                                        kqAnswer.KsAnswerTxt = _tRange.ParagraphFormat.Bullet.Type.ToString();
                                        break;
                                }
                                return kqAnswer;
                            }
                        }
                        if (_slide.Shapes[i].HasTable != MsoTriState.msoTrue)
                        {
                            continue;
                        }
                        // Rows and columns are one-based. Every cell with text is searched, so the
                        // first matching cell in row order decides the answer.
                        int rowNum = _slide.Shapes[i].Table.Rows.Count;
                        int columnNum = _slide.Shapes[i].Table.Columns.Count;
                        for (int j = 1; j <= rowNum; j++)
                        {
                            for (int k = 1; k <= columnNum; k++)
                            {
                                if (_slide.Shapes[i].Table.Cell(j, k).Shape.HasTextFrame == MsoTriState.msoTrue && _slide.Shapes[i].Table.Cell(j, k).Shape.TextFrame.HasText == MsoTriState.msoTrue)
                                {
                                    TextRange _tRange = _slide.Shapes[i].Table.Cell(j, k).Shape.TextFrame.TextRange.Find(Find, 0, MsoTriState.msoFalse, MsoTriState.msoFalse);
                                    if (_tRange == null)
                                    {
                                        continue;
                                    }
                                    switch (objProp)
                                    {
                                        case PptSlideFindEnum.ParagraphFormatBulletStyle:
                                            kqAnswer.KsAnswerTxt = _tRange.ParagraphFormat.Bullet.Style.ToString();
                                            break;
                                        case PptSlideFindEnum.ParagraphFormatBulletType:
                                            kqAnswer.KsAnswerTxt = _tRange.ParagraphFormat.Bullet.Type.ToString();
                                            break;
                                    }
                                    return kqAnswer;
                                }
                            }
                        }
                    }
                    return kqAnswer;
                }
                else if (objProp == PptSlideFindEnum.SlideIsHidden
                    || objProp == PptSlideFindEnum.ThemeColorSchemeRGB_FollowHyperLink)
                {

                    int _numofslids = fileToCheck.Slides.Count;
                    if (_numofslids < this.SlideNum)
                    {
                        kqAnswer.ErrInfo = "考生幻灯片个数小于指定的参数！";
                        return kqAnswer;
                    }
                    Slide slide = fileToCheck.Slides[this.SlideNum];
                    switch (objProp)
                    {
                        case PptSlideFindEnum.SlideIsHidden:
                            // Hidden is read from the slide's SlideShowTransition and mapped to
                            // lowercase 'true' or 'false'.
                            kqAnswer.KsAnswerTxt = slide.SlideShowTransition.Hidden == MsoTriState.msoTrue ? "true" : "false";
                            break;
                        case PptSlideFindEnum.ThemeColorSchemeRGB_FollowHyperLink:
                            // The followed-hyperlink theme color is printed as its decimal RGB
                            // value.
                            kqAnswer.KsAnswerTxt = slide.ThemeColorScheme.Colors(MsoThemeColorSchemeIndex.msoThemeFollowedHyperlink).RGB.ToString();
                            break;
                    }
                    return kqAnswer;
                }
                else if (objProp == PptSlideFindEnum.HasSlideAutoShapeName
                    || objProp == PptSlideFindEnum.SlideAutoShapeText
                    || objProp == PptSlideFindEnum.SlideAutoShapeAction)
                {
                    int _numofslids = fileToCheck.Slides.Count;
                    if (_numofslids < this.SlideNum)
                    {
                        kqAnswer.ErrInfo = "考生幻灯片个数小于指定的参数！";
                        return kqAnswer;
                    }
                    Slide slide = fileToCheck.Slides[this.SlideNum];
                    switch (objProp)
                    {
                        case PptSlideFindEnum.HasSlideAutoShapeName:
                            kqAnswer.KsAnswerTxt = "false";
                            // The answer starts as 'false' and flips to 'true' at the first shape
                            // whose name contains Find, with both compared in upper case.
                            foreach (MSPowerPoint.Shape shape in slide.Shapes)
                            {
                                //忽略大小写包含
                                if (shape.Name.ToUpper().Contains(this.Find.ToUpper()))
                                {
                                    kqAnswer.KsAnswerTxt = "true";
                                    break;
                                }
                            }
                            break;
                        case PptSlideFindEnum.SlideAutoShapeText:
                            string _shpText = "";
                            // Text from every matching shape is joined with no separator, so
                            // shapes reading 'ab' and 'cd' give 'abcd'.
                            foreach (MSPowerPoint.Shape shape in slide.Shapes)
                            {
                                //忽略大小写包含
                                if (shape.Name.ToUpper().Contains(this.Find.ToUpper()) && shape.HasTextFrame == MsoTriState.msoTrue && shape.TextFrame.HasText == MsoTriState.msoTrue)
                                {
                                    _shpText += shape.TextFrame.TextRange.Text;
                                }
                            }
                            kqAnswer.KsAnswerTxt = _shpText;
                            break;
                        case PptSlideFindEnum.SlideAutoShapeAction:
                            string _shpAct = "";
                            foreach (MSPowerPoint.Shape shape in slide.Shapes)
                            {
                                //忽略大小写包含
                                if (!shape.Name.ToUpper().Contains(this.Find.ToUpper()))
                                {
                                    continue;
                                }
                                //设置鼠标形状悬浮动作
                                ActionSetting _actFirst = null;
                                // Define1 containing 悬浮 reads the mouse-over settings; any other
                                // text reads the click settings.
                                _actFirst = !this.Define1.Contains("悬浮") ? shape.ActionSettings[PpMouseActivation.ppMouseClick] : shape.ActionSettings[PpMouseActivation.ppMouseOver];
                                //判断声音
                                if (this.Define2.Contains("声音"))
                                {
                                    // In sound mode, only shapes with a sound effect add a name,
                                    // and action types are not reported at all.
                                    if (_actFirst.SoundEffect.Type != PpSoundEffectType.ppSoundNone)
                                    {
                                        _shpAct += _actFirst.SoundEffect.Name + "|";
                                    }
                                }
                                //判断动作类型
                                else if (_actFirst.Action.Equals(PpActionType.ppActionNone))
                                {
                                    _shpAct += "无动作|";
                                }
                                else if (_actFirst.Action.Equals(PpActionType.ppActionHyperlink))
                                {
                                    //超链接动作
                                    Hyperlink _link = _actFirst.Hyperlink;
                                    // A hyperlink action can add both its Address and its
                                    // SubAddress, each followed by '|', so one shape may add two
                                    // entries.
                                    if (!string.IsNullOrEmpty(_link.Address))
                                    {
                                        _shpAct += _link.Address + "|";
                                    }
                                    if (!string.IsNullOrEmpty(_link.SubAddress))
                                    {
                                        _shpAct += _link.SubAddress + "|";
                                    }
                                }
                                else
                                {
                                    // Any other action type is written as its PpActionType enum
                                    // name.
                                    _shpAct += _actFirst.Action + "|";
                                }
                            }
                            kqAnswer.KsAnswerTxt = _shpAct.Trim('|');
                            break;
                    }
                    return kqAnswer;
                }
                else if (objProp == PptSlideFindEnum.GetSlideComments)
                {
                    StringBuilder sb = new StringBuilder();
                    // SlideNum -1 collects the comments of every slide as one block per slide,
                    // separated by line breaks. A positive SlideNum reads one slide, and the count
                    // check guards its upper end.
                    if (this.SlideNum == -1)
                    {
                        foreach (MSPowerPoint.Slide sd in fileToCheck.Slides)
                        {
                            sb.AppendLine(this.GetSlideComments(sd));
                        }
                        kqAnswer.KsAnswerTxt = sb.ToString();
                    }
                    else if (fileToCheck.Slides.Count < this.SlideNum)
                    {
                        kqAnswer.ErrInfo = "未找到指定的幻灯片";
                    }
                    else
                    {
                        kqAnswer.KsAnswerTxt = this.GetSlideComments(fileToCheck.Slides[this.SlideNum]);
                    }
                    return kqAnswer;
                }
                else if (objProp == PptSlideFindEnum.FooterText)
                {
                    StringBuilder sb = new StringBuilder();
                    if (fileToCheck.Slides.Count < this.SlideNum)
                    {
                        kqAnswer.ErrInfo = "未找到指定的幻灯片";
                    }
                    else
                    {
                        kqAnswer.KsAnswerTxt = "";
                        // Footer text is used only when the footer is visible; otherwise the
                        // answer stays an empty string.
                        if (fileToCheck.Slides[this.SlideNum].HeadersFooters.Footer.Visible == MsoTriState.msoTrue)
                        {
                            kqAnswer.KsAnswerTxt = fileToCheck.Slides[this.SlideNum].HeadersFooters.Footer.Text;
                        }
                        // When Find asks for the title-slide layout and the slide uses
                        // ppLayoutTitle, that name is appended directly after the footer text,
                        // with no separator.
                        if (this.Find == "标题幻灯片" && fileToCheck.Slides[this.SlideNum].Layout == PpSlideLayout.ppLayoutTitle)
                        {
                            kqAnswer.KsAnswerTxt += "ppLayoutTitle";
                        }
                    }
                    return kqAnswer;
                }
                else if (objProp == PptSlideFindEnum.ThemeColorScheme)
                {
                    StringBuilder sb = new StringBuilder();
                    if (fileToCheck.Slides.Count < this.SlideNum)
                    {
                        kqAnswer.ErrInfo = "未找到指定的幻灯片";
                    }
                    else
                    {
                        string _val = "";
                        ThemeColorScheme _colorSchem = fileToCheck.Slides[this.SlideNum].ThemeColorScheme;

                        // Enum.GetValues returns the values in ascending order, so the answer
                        // lists every scheme index as 'Name:RGB', joined by '|' in that order.
                        foreach (MsoThemeColorSchemeIndex item in Enum.GetValues(typeof(MsoThemeColorSchemeIndex)))
                        {
                            var name = Enum.GetName(typeof(MsoThemeColorSchemeIndex), item);
                            _val += string.Format("{0}:{1}|", name.ToString(), _colorSchem.Colors(item).RGB.ToString());
                        }
                        kqAnswer.KsAnswerTxt = _val.Trim('|');
                    }
                    return kqAnswer;
                }
                else if (objProp == PptSlideFindEnum.ObjectRelativeSlideAlignment)
                {
                    // GetRelativeSlideAlignment reports each matching shape's type and its
                    // centred, left, right, top or bottom placement, as Define1 asks.
                    string strVal=this.GetRelativeSlideAlignment(fileToCheck, this.SlideNum, out _msg);
                    if (!string.IsNullOrEmpty(_msg))
                    {
                        kqAnswer.ErrInfo = _msg;
                    }
                    else
                    {
                        kqAnswer.KsAnswerTxt = strVal;
                    }
                }
            }
            catch
            {
                // Any exception from the branches above ends here. This message replaces whatever
                // ErrInfo held, while fields that were already set, such as KsAnswerTxt, keep
                // their values.
                kqAnswer.ErrInfo = "无效属性信息";
            }
            return kqAnswer;
        }


        #region 体检新方法
        #region 背景图形

        #region 图形属性

        /// <summary>
        /// Reads one property from the shapes on the notes page of slide SlideNum. With Find set,
        /// the first shape whose entire text equals Find, ignoring case, supplies the single value.
        /// With Find empty, the values of all shapes are concatenated.
        /// </summary>
        private KsAnswerOfString GetNotePageShpPropVal(MSPowerPoint._Presentation objPres, PptSlideFindEnum pptEnum)
        {
            KsAnswerOfString kqAnswer = new KsAnswerOfString();
            //获取考生PPT对象
            if (objPres.Slides.Count < this.SlideNum)
            {
                kqAnswer.ErrInfo = "考生幻灯片个数小于指定的参数！";
                return kqAnswer;
            }
            //遍历指定页Shape，获取指定类型所有形状属性字符串 ，Find为空则获取所有形状属性值
            foreach (MSPowerPoint.Shape shp in objPres.Slides[this.SlideNum].NotesPage.Shapes)
            {
                if (!string.IsNullOrEmpty(this.Find))
                {
                    // The whole text must equal Find, not just contain it. 'Notes' matches a shape
                    // reading 'notes' but not one reading 'notes here'.
                    if (shp.TextFrame.HasText == MsoTriState.msoTrue && this.Find.Equals(shp.TextFrame.TextRange.Text, StringComparison.OrdinalIgnoreCase))
                    {
                        kqAnswer.KsAnswerTxt = GetShpPropVal(shp, pptEnum);
                        return kqAnswer;
                    }
                }
                else
                {
                    // Values are joined without separators, except for NotePageShpType, whose ';'
                    // suffix gives 'msoPlaceholder;msoPlaceholder;' for two placeholders.
                    kqAnswer.KsAnswerTxt += GetShpPropVal(shp, pptEnum);
                }
            }
            return kqAnswer;
        }

        /// <summary>
        /// Maps one enum value to one property. Any value outside the four notes-page cases returns
        /// the text 'Not Getted'.
        /// </summary>
        private string GetShpPropVal(MSPowerPoint.Shape shape, PptSlideFindEnum pptEnum)
        {
            switch (pptEnum)
            {
                case PptSlideFindEnum.NotePageShpFillType:
                    return shape.Fill.Type.ToString();
                case PptSlideFindEnum.NotePageShpFileGradientColorType:
                    return shape.Fill.GradientColorType.ToString();
                case PptSlideFindEnum.NotePageShpFilePresetGradientType:
                    return shape.Fill.PresetGradientType.ToString();
                case PptSlideFindEnum.NotePageShpType:
                    return shape.Type.ToString() + ";";
                default:
                    return "Not Getted";
            }
        }
        #endregion
        #endregion

        #region 项目符号及其属性

        /// <summary>
        /// Finds the first shape on slideNum whose text frame holds Find inside a paragraph with a
        /// visible bullet, and reports one bullet attribute. Table cells are not searched. The ||
        /// test reads TextFrame only after HasTextFrame is true, so shapes without a text frame are
        /// skipped safely.
        /// </summary>
        private KsAnswerOfString SlidesFindTextCharactorWithBulletTypeStyle(MSPowerPoint._Presentation objPres, int slideNum, string findText, PptSlideFindEnum pptEnum)
        {
            KsAnswerOfString kqAnswer = new KsAnswerOfString();
            if (objPres.Slides.Count < slideNum)
            {
                kqAnswer.ErrInfo = "考生幻灯片个数小于给定参数";
                return kqAnswer;
            }
            MSPowerPoint.Slide _slide = objPres.Slides[slideNum];
            for (int i = 1; i <= _slide.Shapes.Count; i++)
            {
                string matchVal = string.Empty;
                if (_slide.Shapes[i].HasTextFrame != MsoTriState.msoTrue || _slide.Shapes[i].TextFrame.HasText != MsoTriState.msoTrue)
                {
                    continue;
                }
                TextRange matchRange = _slide.Shapes[i].TextFrame.TextRange.Find(Find, 0, MsoTriState.msoFalse, MsoTriState.msoFalse);
                // A match in a paragraph without a visible bullet does not end the search, and
                // later shapes may still answer.
                if (matchRange != null && matchRange.ParagraphFormat.Bullet.Visible == MsoTriState.msoTrue)
                {
                    switch (pptEnum)
                    {
                        case PptSlideFindEnum.SlidesFindTextCharactorBulletFormatStyle:
                            kqAnswer.KsAnswerTxt = matchRange.ParagraphFormat.Bullet.Style.ToString();
                            break;
                        case PptSlideFindEnum.SlidesFindTextCharactorBulletFormatType:
                            kqAnswer.KsAnswerTxt = matchRange.ParagraphFormat.Bullet.Type.ToString();
                            break;
                        case PptSlideFindEnum.SlidesFindTextCharactorBulletFormatRelativeSize:
                            kqAnswer.KsAnswerTxt = matchRange.ParagraphFormat.Bullet.RelativeSize.ToString();
                            break;
                        case PptSlideFindEnum.SlidesFindTextCharactorBulletFormatNumber:
                            kqAnswer.KsAnswerTxt = matchRange.ParagraphFormat.Bullet.Number.ToString();
                            break;
                        case PptSlideFindEnum.SlidesFindTextCharactorBulletFormatRelativeFontColor:
                            // The bullet color is Bullet.Font.Color.RGB printed as a decimal
                            // integer.
                            kqAnswer.KsAnswerTxt = matchRange.ParagraphFormat.Bullet.Font.Color.RGB.ToString();
                            break;
                        case PptSlideFindEnum.SlidesFindTextCharactorBulletCharacter:
                            kqAnswer.KsAnswerTxt = matchRange.ParagraphFormat.Bullet.Character.ToString();
                            break;
                    }
                    return kqAnswer;
                }
            }
            // ErrInfo is set only when no shape gives a bulleted match. The message names
            // findText, which the caller passes as Find.
            kqAnswer.ErrInfo = "在指定的幻灯片'" + slideNum + "'中未找到带有Bullet的'" + findText + "'";
            return kqAnswer;
        }

        /// <summary>
        /// Joins the text of every comment on the slide, one per line. A slide without comments
        /// gives an empty string.
        /// </summary>
        private string GetSlideComments(MSPowerPoint.Slide slide)
        {
            StringBuilder sb = new StringBuilder();
            foreach (MSPowerPoint.Comment cmt in slide.Comments)
            {
                sb.AppendLine(cmt.Text);
            }
            return sb.ToString();
        }

        #endregion

        #region 查找占位符文字

        /// <summary>
        /// Returns text from one slide, and sets the message only when SlideNum exceeds the slide
        /// count, with empty text then. TextFrame -1 joins GetShapeText for every shape and adds a
        /// line break after each, so each shape adds at least one line break even when it has no
        /// text. A positive TextFrame reads that shape alone, and an index past the shape count
        /// gives an empty string with no message.
        /// </summary>
        private string ParaFindText(MSPowerPoint._Presentation objPres, int SlideNum, int TextFrame, out string msg)
        {
            StringBuilder _sbText = new StringBuilder();
            msg = string.Empty;
            if (objPres.Slides.Count < SlideNum)
            {
                msg = "考生幻灯片个数小于指定的参数！";
                return string.Empty;
            }
            MSPowerPoint.Slide _slide = objPres.Slides[SlideNum];
            if (TextFrame == -1)
            {
                //获取幻灯片所有文本
                foreach (MSPowerPoint.Shape shp in _slide.Shapes)
                {
                    _sbText.AppendLine(GetShapeText(shp));
                }
                return _sbText.ToString();
            }
            if (_slide.Shapes.Count < TextFrame)
            {
                return string.Empty;
            }
            MSPowerPoint.Shape _shp = _slide.Shapes[TextFrame];
            return GetShapeText(_shp);
        }

        /// <summary>
        /// Returns one 'Type：text' line for each placeholder whose PlaceholderFormat.Type name
        /// appears in findType, ignoring case. A findType containing '--' selects every
        /// placeholder. Shapes that are not placeholders are always skipped.
        /// </summary>
        private string ParaFindTextByType(MSPowerPoint._Presentation objPres, int SlideNum, string findType, out string msg)
        {
            StringBuilder _sbText = new StringBuilder();
            msg = string.Empty;
            if (objPres.Slides.Count < SlideNum)
            {
                msg = "考生幻灯片个数小于指定的参数！";
                return string.Empty;
            }
            MSPowerPoint.Slide _slide = objPres.Slides[SlideNum];
            foreach (MSPowerPoint.Shape shp in _slide.Shapes)
            {
                if (shp.Type != MsoShapeType.msoPlaceholder)
                {
                    continue;
                }
                var _shpType = shp.PlaceholderFormat.Type.ToString();
                if (findType.Contains("--") || findType.ToUpper().Contains(shp.PlaceholderFormat.Type.ToString().ToUpper()))
                {
                    // Line breaks inside the placeholder text are removed so that each placeholder
                    // stays on one output line. A title placeholder holding 'A\r\nB' becomes
                    // 'ppPlaceholderTitle：AB'.
                    _sbText.AppendLine(String.Format("{0}：{1}", _shpType, GetShapeText(shp).Replace("\r", "").Replace("\n", "")));
                }
            }
            // AppendLine ends each entry with '\r\n'. Trimming '\n' and then '\r' removes the
            // final break, so 'x\r\ny\r\n' becomes 'x\r\ny'.
            return _sbText.ToString().Trim('\n').Trim('\r');
        }

        /// <summary>
        /// Collects all text reachable from a shape: its own text frame, then every table cell with
        /// text in row order, then the text of grouped shapes gathered recursively. Each piece ends
        /// with a line break.
        /// </summary>
        private string GetShapeText(MSPowerPoint.Shape shape)
        {
            StringBuilder sb = new StringBuilder();
            if (shape.HasTextFrame == MsoTriState.msoTrue && shape.TextFrame.HasText == MsoTriState.msoTrue)
            {
                sb.AppendLine(shape.TextFrame.TextRange.Text);
            }
            if (shape.HasTable == MsoTriState.msoTrue)
            {
                int columnNum = shape.Table.Columns.Count;
                int rowNum = shape.Table.Rows.Count;

                for (int i = 1; i <= rowNum; i++)
                {
                    for (int j = 1; j <= columnNum; j++)
                    {
                        if (shape.Table.Cell(i, j).Shape.HasTextFrame == MsoTriState.msoTrue && shape.Table.Cell(i, j).Shape.TextFrame.HasText == MsoTriState.msoTrue)
                        {
                            string temp = shape.Table.Cell(i, j).Shape.TextFrame.TextRange.Text;
                            sb.AppendLine(temp);
                        }
                    }
                }
            }
            // The try keeps the text collected above when GroupItems can't be read for this shape,
            // and the catch discards that error.
            try
            {
                foreach (MSPowerPoint.Shape _shp in shape.GroupItems)
                {
                    sb.AppendLine(GetShapeText(_shp));
                }
            }
            catch
            { }
            return sb.ToString();
        }
        #endregion

        #region 判断日期格式

        /// <summary>
        /// 判断日期格式是否为XX年XX月XX日格式
        /// </summary>
        /// <param name="dateSrc"></param>
        /// <returns></returns>
        private bool IsFormatDate(string dateSrc)
        {
            if (String.IsNullOrEmpty(dateSrc))
                return false;

            // 考察格式[必须包含年月日，并且年日月在后面（含汉字），同时格式为****年**月**日]
            string sYear = "年"; // 必须的
            string sMonth = "月"; // 必须的
            string sDay = "日"; // 必须的

            // For 'xxxx年3月4日', which is nine characters, 年 is at index 4 and 月 at 6, so the month
            // is '3', and 日 at 8 makes the day '4'. Both parse as integers, so the result is true.
            // The text before 年 is never checked.
            int iMinLen = 9; // ****年**月**日

            if (dateSrc.Length < iMinLen)
                return false;

            int iFindPosOfYear = dateSrc.IndexOf(sYear);
            if (iFindPosOfYear == -1)
                return false;

            // Searching from the position of 年 keeps the markers in order, so a 月 that comes
            // before the first 年 is ignored.
            int iFindPosOfMonth = dateSrc.IndexOf(sMonth, iFindPosOfYear);
            if (iFindPosOfMonth == -1)
                return false;

            // The month value is the text strictly between 年 and 月. It may be empty, and then
            // int.TryParse fails and the result is false.
            string sMonthValue = dateSrc.Substring(iFindPosOfYear + 1, iFindPosOfMonth - iFindPosOfYear - 1);

            int iFindPosOfDay = dateSrc.IndexOf(sDay, iFindPosOfMonth);
            if (iFindPosOfDay == -1)
                return false;

            string sDayValue = dateSrc.Substring(iFindPosOfMonth + 1, iFindPosOfDay - iFindPosOfMonth - 1);
            if (IsNumeric(sMonthValue) && IsNumeric(sDayValue))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 是否是整数
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        private bool IsNumeric(string s)
        {
            int iValue;
            // int.TryParse with default settings accepts surrounding white space and a leading
            // sign, so ' 3' and '-3' count as integers, while '3.5' and an empty string do not.
            return int.TryParse(s, out iValue);
        }
        #endregion

        #region TextFrame子查找
        /// <summary>
        /// Reads one text property for findText on slide SlideNum. TextFrame -1 tries each shape in
        /// order and returns the first non-empty value; a positive TextFrame reads that shape
        /// alone. An empty return with an empty message means no match. The message is set only
        /// when SlideNum exceeds the slide count.
        /// </summary>
        private string ParaFindFontProp(MSPowerPoint._Presentation objPres, int SlideNum, int TextFrame, string findText, PptSlideFindEnum pptEnu, out string msg)
        {
            msg = string.Empty;
            if (objPres.Slides.Count < SlideNum)
            {
                msg = "考生幻灯片个数小于指定的参数！";
                return string.Empty;
            }
            MSPowerPoint.Slide _slide = objPres.Slides[SlideNum];
            if (TextFrame == -1)
            {
                //获取幻灯片所有文本
                string _returnValue = string.Empty;
                foreach (MSPowerPoint.Shape shp in _slide.Shapes)
                {
                    _returnValue = GetShapeTextProp(_slide, shp, findText, pptEnu);
                    // A shape whose property comes back empty is passed over, so the next shape
                    // can still answer.
                    if (!string.IsNullOrEmpty(_returnValue))
                    {
                        return _returnValue;
                    }
                }
                return _returnValue;
            }
            if (_slide.Shapes.Count < TextFrame)
            {
                return string.Empty;
            }

            MSPowerPoint.Shape _shape = _slide.Shapes[TextFrame];
            return GetShapeTextProp(_slide, _shape, findText, pptEnu);
        }

        /// <summary>
        /// Groups are searched depth-first, member by member, and the first non-empty value wins.
        /// Other shapes go straight to GetSimpleShapeTextProp.
        /// </summary>
        private string GetShapeTextProp(MSPowerPoint.Slide slide, MSPowerPoint.Shape shape, string findText, PptSlideFindEnum pptEnu)
        {
            if (shape.Type == MsoShapeType.msoGroup)
            {
                string _returnValue = string.Empty;
                foreach (MSPowerPoint.Shape shp in shape.GroupItems)
                {
                    _returnValue = GetShapeTextProp(slide, shp, findText, pptEnu);
                    if (!string.IsNullOrEmpty(_returnValue))
                    {
                        return _returnValue;
                    }
                }
                return string.Empty;
            }
            return GetSimpleShapeTextProp(slide, shape, findText, pptEnu);
        }

        /// <summary>
        /// Tries the shape's own text frame first, then its table cells. In the text frame the
        /// match test is Text.Contains(findText), which is case-sensitive, while the Find calls
        /// that read the properties ignore case. Table cells are tested in lower case. Whole-frame
        /// properties such as SlideFontSize read the entire text range; the Part properties read
        /// only the matched range.
        /// </summary>
        private String GetSimpleShapeTextProp(MSPowerPoint.Slide slide, MSPowerPoint.Shape shape, String findText, PptSlideFindEnum pptEnu)
        {
            if (shape.HasTextFrame == MsoTriState.msoTrue && shape.TextFrame.HasText == MsoTriState.msoTrue && shape.TextFrame.TextRange.Text.Contains(findText))
            {
                switch (pptEnu)
                {
                    case PptSlideFindEnum.SlideFontSize:
                        return shape.TextFrame.TextRange.Font.Size.ToString();
                    case PptSlideFindEnum.SlidePartFontSize:
                        return shape.TextFrame.TextRange.Find(findText, 0, MsoTriState.msoFalse, MsoTriState.msoFalse).Font.Size.ToString();
                    case PptSlideFindEnum.SlideFontName:
                        return shape.TextFrame.TextRange.Font.Name;
                    case PptSlideFindEnum.SlideFontSuperscript:
                        // Define1 is parsed as the start position inside the matched range. A
                        // non-numeric Define1 throws and ends in GetKsAnswer's outer catch.
                        return shape.TextFrame.TextRange.Find(this.Find, 0, MsoTriState.msoFalse, MsoTriState.msoFalse).Characters(Convert.ToInt32(this.Define1), -1).Font.Superscript.ToString();
                    case PptSlideFindEnum.Spacing:
                        // Spacing, column and indent values are read through TextFrame2 rather
                        // than TextFrame.
                        return shape.TextFrame2.TextRange.Font.Spacing.ToString();
                    case PptSlideFindEnum.ParaFmt_LeftIndent:
                        // Indents pass through ScoringConst.PointsToCm_Mm_Inch with the unit text
                        // 厘米 before they are printed.
                        return ScoringConst.PointsToCm_Mm_Inch(shape.TextFrame2.TextRange.Find(findText.ToLower(), 0, MsoTriState.msoFalse, MsoTriState.msoFalse).ParagraphFormat.LeftIndent, "厘米").ToString();
                    case PptSlideFindEnum.ParaFmt_FirstIndent:
                        return ScoringConst.PointsToCm_Mm_Inch(shape.TextFrame2.TextRange.Find(findText.ToLower(), 0, MsoTriState.msoFalse, MsoTriState.msoFalse).ParagraphFormat.FirstLineIndent, "厘米").ToString();
                    case PptSlideFindEnum.ColumnNumber:
                        return shape.TextFrame2.Column.Number.ToString();
                    case PptSlideFindEnum.ColumnSpacing:
                        return shape.TextFrame2.Column.Spacing.ToString();
                    case PptSlideFindEnum.SlideFontName_FarEast:
                        return shape.TextFrame.TextRange.Font.NameFarEast;
                    case PptSlideFindEnum.FontOrientation:
                        return shape.TextFrame.Orientation.ToString();
                    case PptSlideFindEnum.SlidePartFontName:
                        return shape.TextFrame.TextRange.Find(findText, 0, MsoTriState.msoFalse, MsoTriState.msoFalse).Font.Name;
                    case PptSlideFindEnum.SlidePartFontName_FarEast:
                        return shape.TextFrame.TextRange.Find(findText, 0, MsoTriState.msoFalse, MsoTriState.msoFalse).Font.NameFarEast;
                    case PptSlideFindEnum.SlidePartFontUnderline:
                        return shape.TextFrame.TextRange.Find(findText, 0, MsoTriState.msoFalse, MsoTriState.msoFalse).Font.Underline == MsoTriState.msoTrue ? "true" : "false";
                    case PptSlideFindEnum.SlidePartFontShadow:
                        Microsoft.Office.Core.ShadowFormat _shpFormat = shape.TextFrame2.TextRange.Find(findText, 0, MsoTriState.msoFalse, MsoTriState.msoFalse).Font.Shadow;
                        return _shpFormat.Visible == MsoTriState.msoTrue ? "true" : "false";
                    case PptSlideFindEnum.SlidePartFontBold:
                        return shape.TextFrame.TextRange.Find(findText, 0, MsoTriState.msoFalse, MsoTriState.msoFalse).Font.Bold.Equals(MsoTriState.msoTrue) ? "true" : "false";
                    case PptSlideFindEnum.SlideFontColor:
                        return shape.TextFrame.TextRange.Font.Color.RGB.ToString();
                    case PptSlideFindEnum.SlidePartFontColor:
                        return shape.TextFrame.TextRange.Find(findText, 0, MsoTriState.msoFalse, MsoTriState.msoFalse).Font.Color.RGB.ToString();
                    case PptSlideFindEnum.SlideParaAlignment:
                        return shape.TextFrame.TextRange.Find(findText.ToLower(), 0, MsoTriState.msoFalse, MsoTriState.msoFalse).ParagraphFormat.Alignment.ToString();
                    case PptSlideFindEnum.SlideFontBold:
                        return shape.TextFrame.TextRange.Font.Bold.Equals(MsoTriState.msoTrue) ? "true" : "false";
                    case PptSlideFindEnum.SlideParaIndentLevel:
                        return shape.TextFrame.TextRange.Find(findText.ToLower(), 0, MsoTriState.msoFalse, MsoTriState.msoFalse).Paragraphs(-1, -1).IndentLevel.ToString();
                    case PptSlideFindEnum.TextFrameShapeByFind:
                        return shape.AutoShapeType.ToString();
                    case PptSlideFindEnum.ParaSpaceWithin:
                        return shape.TextFrame.TextRange.ParagraphFormat.SpaceWithin.ToString();
                    case PptSlideFindEnum.ParaSpaceBefore:
                        return shape.TextFrame.TextRange.ParagraphFormat.SpaceBefore.ToString();
                    case PptSlideFindEnum.ParaSpaceAfter:
                        return shape.TextFrame.TextRange.ParagraphFormat.SpaceAfter.ToString();
                    // These enum values, and any value not listed above, produce nothing from the
                    // text frame, and control falls through to the table search.
                    case PptSlideFindEnum.TextHyperlinkSubAddress:
                    case PptSlideFindEnum.SmartArtHyperlinkAddress:
                    case PptSlideFindEnum.GetSlideNumOfTextCharactor:
                    case PptSlideFindEnum.GetAllNotesPageTextByFind:
                    case PptSlideFindEnum.TextIsExist:
                    case PptSlideFindEnum.TextFrameBackground:
                    case PptSlideFindEnum.TextFrameFillType:
                    case PptSlideFindEnum.TextFrameFillTransparency:
                    case PptSlideFindEnum.FontBlue:
                    case PptSlideFindEnum.FontRed:
                    case PptSlideFindEnum.FontGreen:
                    case PptSlideFindEnum.IsEqualPropValue_Font:
                    case PptSlideFindEnum.IsEqualPropValue_FontSize:
                    case PptSlideFindEnum.IsEqualPropValue_FontColor:
                    case PptSlideFindEnum.ShapeAttrOfType:
                    default:
                        break;
                }
            }
            // Table cells are searched in row order. A cell must have a text frame, and its text
            // must contain findText ignoring case.
            if (shape.HasTable == MsoTriState.msoTrue)
            {
                int columnNum = shape.Table.Columns.Count;
                int rowNum = shape.Table.Rows.Count;
                for (int i = 1; i <= rowNum; i++)
                {
                    for (int j = 1; j <= columnNum; j++)
                    {
                        if (shape.Table.Cell(i, j).Shape.HasTextFrame != MsoTriState.msoTrue)
                        {
                            continue;
                        }
                        string temp = shape.Table.Cell(i, j).Shape.TextFrame.TextRange.Text;
                        if (temp.ToLower().Contains(findText.ToLower()))
                        {
                            switch (pptEnu)
                            {
                                case PptSlideFindEnum.SlideFontSize:
                                    return shape.Table.Cell(i, j).Shape.TextFrame.TextRange.Font.Size.ToString();
                                case PptSlideFindEnum.SlidePartFontSize:
                                    return shape.Table.Cell(i, j).Shape.TextFrame.TextRange.Find(findText, 0, MsoTriState.msoFalse, MsoTriState.msoFalse).Font.Size.ToString();
                                case PptSlideFindEnum.SlideFontName:
                                    return shape.Table.Cell(i, j).Shape.TextFrame.TextRange.Font.Name;
                                case PptSlideFindEnum.Spacing:
                                    return shape.Table.Cell(i, j).Shape.TextFrame2.TextRange.Font.Spacing.ToString();
                                case PptSlideFindEnum.ParaFmt_LeftIndent:
                                    return ScoringConst.PointsToCm_Mm_Inch(shape.Table.Cell(i, j).Shape.TextFrame2.TextRange.Find(findText.ToLower(), 0, MsoTriState.msoFalse, MsoTriState.msoFalse).ParagraphFormat.LeftIndent, "厘米").ToString();
                                case PptSlideFindEnum.ParaFmt_FirstIndent:
                                    return ScoringConst.PointsToCm_Mm_Inch(shape.Table.Cell(i, j).Shape.TextFrame2.TextRange.Find(findText.ToLower(), 0, MsoTriState.msoFalse, MsoTriState.msoFalse).ParagraphFormat.FirstLineIndent, "厘米").ToString();
                                case PptSlideFindEnum.ColumnNumber:
                                    return shape.TextFrame2.Column.Number.ToString();
                                case PptSlideFindEnum.ColumnSpacing:
                                    return shape.TextFrame2.Column.Spacing.ToString();
                                case PptSlideFindEnum.SlideFontName_FarEast:
                                    return shape.Table.Cell(i, j).Shape.TextFrame.TextRange.Font.NameFarEast;
                                case PptSlideFindEnum.FontOrientation:
                                    return shape.Table.Cell(i, j).Shape.TextFrame.Orientation.ToString();
                                case PptSlideFindEnum.SlidePartFontName:
                                    return shape.Table.Cell(i, j).Shape.TextFrame.TextRange.Find(findText, 0, MsoTriState.msoFalse, MsoTriState.msoFalse).Font.Name;
                                case PptSlideFindEnum.SlidePartFontName_FarEast:
                                    return shape.Table.Cell(i, j).Shape.TextFrame.TextRange.Find(findText, 0, MsoTriState.msoFalse, MsoTriState.msoFalse).Font.NameFarEast;
                                case PptSlideFindEnum.SlidePartFontUnderline:
                                    return shape.Table.Cell(i, j).Shape.TextFrame.TextRange.Find(findText, 0, MsoTriState.msoFalse, MsoTriState.msoFalse).Font.Underline == MsoTriState.msoTrue ? "true" : "false";
                                case PptSlideFindEnum.SlidePartFontShadow:
                                    return shape.Table.Cell(i, j).Shape.TextFrame.TextRange.Find(findText, 0, MsoTriState.msoFalse, MsoTriState.msoFalse).Font.Shadow == MsoTriState.msoTrue ? "true" : "false";
                                case PptSlideFindEnum.SlidePartFontBold:
                                    return shape.Table.Cell(i, j).Shape.TextFrame.TextRange.Find(findText, 0, MsoTriState.msoFalse, MsoTriState.msoFalse).Font.Bold.Equals(MsoTriState.msoTrue) ? "true" : "false";
                                case PptSlideFindEnum.SlideFontColor:
                                    return shape.Table.Cell(i, j).Shape.TextFrame.TextRange.Font.Color.RGB.ToString();
                                case PptSlideFindEnum.SlidePartFontColor:
                                    return shape.Table.Cell(i, j).Shape.TextFrame.TextRange.Find(findText, 0, MsoTriState.msoFalse, MsoTriState.msoFalse).Font.Color.RGB.ToString();
                                case PptSlideFindEnum.SlideParaAlignment:
                                    return shape.Table.Cell(i, j).Shape.TextFrame.TextRange.Find(findText.ToLower(), 0, MsoTriState.msoFalse, MsoTriState.msoFalse).ParagraphFormat.Alignment.ToString();
                                case PptSlideFindEnum.SlideFontBold:
                                    return shape.Table.Cell(i, j).Shape.TextFrame.TextRange.Font.Bold.Equals(MsoTriState.msoTrue) ? "true" : "false";
                                case PptSlideFindEnum.SlideParaIndentLevel:
                                    return shape.Table.Cell(i, j).Shape.TextFrame.TextRange.Find(findText.ToLower(), 0, MsoTriState.msoFalse, MsoTriState.msoFalse).Paragraphs(-1, -1).IndentLevel.ToString();
                                case PptSlideFindEnum.TextFrameShapeByFind:
                                    return shape.Table.Cell(i, j).Shape.AutoShapeType.ToString();
                                case PptSlideFindEnum.ParaSpaceWithin:
                                    return shape.Table.Cell(i, j).Shape.TextFrame.TextRange.ParagraphFormat.SpaceWithin.ToString();
                                case PptSlideFindEnum.ParaSpaceBefore:
                                    return shape.Table.Cell(i, j).Shape.TextFrame.TextRange.ParagraphFormat.SpaceBefore.ToString();
                                case PptSlideFindEnum.ParaSpaceAfter:
                                    return shape.Table.Cell(i, j).Shape.TextFrame.TextRange.ParagraphFormat.SpaceAfter.ToString();
                                case PptSlideFindEnum.TextHyperlinkSubAddress:
                                case PptSlideFindEnum.SmartArtHyperlinkAddress:
                                case PptSlideFindEnum.GetSlideNumOfTextCharactor:
                                case PptSlideFindEnum.GetAllNotesPageTextByFind:
                                case PptSlideFindEnum.TextIsExist:
                                case PptSlideFindEnum.TextFrameBackground:
                                case PptSlideFindEnum.TextFrameFillType:
                                case PptSlideFindEnum.TextFrameFillTransparency:
                                case PptSlideFindEnum.FontBlue:
                                case PptSlideFindEnum.FontRed:
                                case PptSlideFindEnum.FontGreen:
                                case PptSlideFindEnum.IsEqualPropValue_Font:
                                case PptSlideFindEnum.IsEqualPropValue_FontSize:
                                case PptSlideFindEnum.IsEqualPropValue_FontColor:
                                default:
                                    break;
                            }
                        }
                    }
                }
            }
            // An empty string tells the callers that nothing matched, and they then try the next
            // shape or report the miss.
            return string.Empty;
        }
        #endregion

        #region 判断文字是否存在
        /// <summary>
        /// Tests whether the text frames or table cells of slideNum contain findText, ignoring
        /// spaces and case, through IsExistsText. The message describes the outcome whether found
        /// or not, and the SlidesFindTextCharactor branch passes it on as the description.
        /// </summary>
        private bool SlidesFindTextCharactor(MSPowerPoint._Presentation objPres, int slideNum, string findText, out string msg)
        {
            msg = string.Empty;
            bool _kaoshengVal = false;

            //获取考生PPT对象
            if (objPres.Slides.Count < slideNum)
            {
                msg = "考生幻灯片个数小于给定参数";
                return _kaoshengVal;
            }

            MSPowerPoint.Slide _slide = objPres.Slides[slideNum];
            //判断考生页内是否有指定文字
            if (IsExistsText(objPres, slideNum, findText))
            {
                msg = "在指定的幻灯片'" + slideNum + "'中找到'" + findText + "'";
                _kaoshengVal = true;
            }
            else
            {
                msg = "在指定的幻灯片'" + slideNum + "'中未找到'" + findText + "'";
            }
            return _kaoshengVal;
        }

        /// <summary>
        /// Works like SlidesFindTextCharactor, but the match must sit in a paragraph with a visible
        /// bullet. Within each shape the text frame is checked before table cells, and the first
        /// bulleted match returns true. Matching uses TextRange.Find, which ignores case but keeps
        /// spaces.
        /// </summary>
        private bool SlidesFindTextCharactorWithBullet(MSPowerPoint._Presentation objPres, int slideNum, string findText, out string msg)
        {
            msg = string.Empty;
            //获取考生PPT对象
            if (objPres.Slides.Count < slideNum)
            {
                msg = "考生幻灯片个数小于给定参数";
                return false;
            }
            MSPowerPoint.Slide _slide = objPres.Slides[slideNum];
            for (int i = 1; i <= _slide.Shapes.Count; i++)
            {
                string matchVal = string.Empty;
                if (_slide.Shapes[i].HasTextFrame == MsoTriState.msoTrue && _slide.Shapes[i].TextFrame.HasText == MsoTriState.msoTrue)
                {
                    TextRange matchRange = _slide.Shapes[i].TextFrame.TextRange.Find(Find, 0, MsoTriState.msoFalse, MsoTriState.msoFalse);
                    if (matchRange != null && matchRange.ParagraphFormat.Bullet.Visible == MsoTriState.msoTrue)
                    {
                        msg = "在指定的幻灯片'" + slideNum + "'中找到'" + findText + "'并带有Bullet";
                        return true;
                    }
                }
                if (_slide.Shapes[i].HasTable != MsoTriState.msoTrue)
                {
                    continue;
                }
                int rowNum = _slide.Shapes[i].Table.Rows.Count;
                int columnNum = _slide.Shapes[i].Table.Columns.Count;
                for (int j = 1; j <= rowNum; j++)
                {
                    for (int k = 1; k <= columnNum; k++)
                    {
                        if (_slide.Shapes[i].Table.Cell(j, k).Shape.HasTextFrame == MsoTriState.msoTrue && _slide.Shapes[i].Table.Cell(j, k).Shape.TextFrame.HasText == MsoTriState.msoTrue)
                        {
                            TextRange matchRange = _slide.Shapes[i].Table.Cell(j, k).Shape.TextFrame.TextRange.Find(Find, 0, MsoTriState.msoFalse, MsoTriState.msoFalse);
                            if (matchRange != null && matchRange.ParagraphFormat.Bullet.Visible == MsoTriState.msoTrue)
                            {
                                msg = "在指定的幻灯片'" + slideNum + "'中找到'" + findText + "'并带有Bullet";
                                return true;
                            }
                        }
                    }
                }
            }
            msg = "在指定的幻灯片'" + slideNum + "'中未找到带有Bullet的'" + findText + "'";
            return false;
        }

        /// <summary>
        /// Returns the IndentLevel of the matched range from the first shape whose text frame holds
        /// Find in a bulleted paragraph. Table cells are not searched, and a miss is reported
        /// through ErrInfo.
        /// </summary>
        private KsAnswerOfString SlidesFindTextCharactorWithBulletIndentLevel(MSPowerPoint._Presentation objPres, int slideNum, string findText)
        {
            KsAnswerOfString kqAnswer = new KsAnswerOfString();
            //获取考生PPT对象
            if (objPres.Slides.Count < slideNum)
            {
                kqAnswer.ErrInfo = "考生幻灯片个数小于给定参数";
                return kqAnswer;
            }
            Slide _slide = objPres.Slides[slideNum];
            for (int i = 1; i <= _slide.Shapes.Count; i++)
            {
                string matchVal = string.Empty;
                if (_slide.Shapes[i].HasTextFrame == MsoTriState.msoTrue && _slide.Shapes[i].TextFrame.HasText == MsoTriState.msoTrue)
                {
                    TextRange matchRange = _slide.Shapes[i].TextFrame.TextRange.Find(Find, 0, MsoTriState.msoFalse, MsoTriState.msoFalse);
                    if (matchRange != null && matchRange.ParagraphFormat.Bullet.Visible == MsoTriState.msoTrue)
                    {
                        kqAnswer.KsAnswerTxt = matchRange.IndentLevel.ToString();
                        return kqAnswer;
                    }
                }
            }
            kqAnswer.ErrInfo = "在指定的幻灯片'" + slideNum + "'中未找到带有Bullet的'" + findText + "'";
            return kqAnswer;
        }
        /// <summary>
        /// 判断objPres中slideIndex对应的Slide对象中是否含有findText
        /// </summary>
        /// <param name="objPres"></param>
        /// <param name="slideIndex"></param>
        /// <param name="findText"></param>
        /// <returns></returns>
        private bool IsExistsText(MSPowerPoint._Presentation objPres, int slideIndex, string findText)
        {
            // Each shape is tested through its text frame and then, if it is a table, through
            // every cell. The first hit returns true. Grouped shapes are not opened here.
            for (int i = 1; i <= objPres.Slides[slideIndex].Shapes.Count; i++)
            {
                string matchVal = string.Empty;
                if (objPres.Slides[slideIndex].Shapes[i].HasTextFrame == MsoTriState.msoTrue && objPres.Slides[slideIndex].Shapes[i].TextFrame.HasText == MsoTriState.msoTrue)
                {
                    matchVal = objPres.Slides[slideIndex].Shapes[i].TextFrame.TextRange.Text;
                    if (IsContainString(matchVal, findText))
                    {
                        return true;
                    }
                }
                if (objPres.Slides[slideIndex].Shapes[i].HasTable != MsoTriState.msoTrue)
                {
                    continue;
                }
                int rowNum = objPres.Slides[slideIndex].Shapes[i].Table.Rows.Count;
                int columnNum = objPres.Slides[slideIndex].Shapes[i].Table.Columns.Count;
                for (int j = 1; j <= rowNum; j++)
                {
                    for (int k = 1; k <= columnNum; k++)
                    {
                        if (objPres.Slides[slideIndex].Shapes[i].Table.Cell(j, k).Shape.HasTextFrame == MsoTriState.msoTrue && objPres.Slides[slideIndex].Shapes[i].Table.Cell(j, k).Shape.TextFrame.HasText == MsoTriState.msoTrue)
                        {
                            matchVal = objPres.Slides[slideIndex].Shapes[i].Table.Cell(j, k).Shape.TextFrame.TextRange.Text;
                            if (IsContainString(matchVal, findText))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        private bool IsContainString(string src, string containedTxt)
        {
            if (string.IsNullOrEmpty(src) || string.IsNullOrEmpty(containedTxt))
                return false;

            // Null or empty text on either side gives false. Both sides lose their spaces and are
            // lowercased before the substring test, so 'Hello World' contains 'loW' because
            // 'helloworld' contains 'low'.
            return src.Replace(" ", "").ToLower().Contains(containedTxt.Replace(" ", "").ToLower());
        }
        #endregion

        /// <summary>
		/// 递归函数获取当前shp当中的图片的数目
		/// </summary>
		/// <param name="shp"></param>
		/// <returns></returns>
        public int GetPictureNumsOfShape(MSPowerPoint.Shape shp)
        {
            // Counts a picture or linked picture as one, and a placeholder as one when it holds
            // either kind. Group members are added up recursively, and every other shape counts as
            // zero.
            int _num = 0;
            if (shp.Type == MsoShapeType.msoPicture || shp.Type == MsoShapeType.msoLinkedPicture)
            {
                _num++;
            }
            else if (shp.Type == MsoShapeType.msoPlaceholder)
            {
                if (shp.PlaceholderFormat.ContainedType == MsoShapeType.msoPicture || shp.PlaceholderFormat.ContainedType == MsoShapeType.msoLinkedPicture)
                {
                    _num++;
                }
            }
            else if (shp.Type == MsoShapeType.msoGroup)
            {
                foreach (MSPowerPoint.Shape _shp in shp.GroupItems)
                {
                    _num += GetPictureNumsOfShape(_shp);
                }
            }
            return _num;
        }

        #region OLEFormat

        /// <summary>
        /// Builds a '|'-joined report over OLE shapes on slide SlideNum. A shape qualifies when it
        /// is an OLE object, directly or inside a placeholder, has at least one verb, and has a
        /// ProgID that contains Find ignoring case; an empty Find is contained in every ProgID.
        /// Define1 markers choose the output: OLE类型 adds the ProgID, and 幻灯片内容 opens the embedded
        /// object and reports on the shapes of its first slide.
        /// </summary>
        private string GetOLEFormat(MSPowerPoint._Presentation objPres, int SlideNum, out string msg)
        {
            StringBuilder _sbOLE = new StringBuilder();
            msg = string.Empty;
            if (objPres.Slides.Count < SlideNum)
            {
                msg = "考生幻灯片个数小于指定的参数！";
                return string.Empty;
            }
            MSPowerPoint.Slide _slide = objPres.Slides[SlideNum];

            foreach (MSPowerPoint.Shape shp in _slide.Shapes)
            {
                if (!IsOLEShape(shp) || shp.OLEFormat.ObjectVerbs.Count <= 0)
                    continue;
                string _objType = shp.OLEFormat.ProgID.ToString();
                if (!_objType.ToUpper().Contains(this.Find.ToUpper()))
                {
                    continue;
                }
                if (this.Define1.Contains("OLE类型"))
                {
                    _sbOLE.Append(_objType + "|");
                }

                // Without 幻灯片内容 the shape adds only its ProgID, when that was asked for, and the
                // loop moves on.
                if (!this.Define1.Contains("幻灯片内容"))
                {
                    continue;
                }
                // The embedded object is assigned to a presentation variable, so this path reads
                // embedded presentations. A failed conversion throws and ends in GetKsAnswer's
                // outer catch.
                MSPowerPoint._Presentation _objPres = shp.OLEFormat.Object;

                // Only the first slide of the embedded presentation is read.
                foreach (MSPowerPoint.Shape _shpDetail in _objPres.Slides[1].Shapes)
                {
                    // With FindType in Define1, only shapes whose type name appears in Define1,
                    // ignoring case, are reported. FindType also contains Type, so the type name
                    // is always appended in that mode.
                    if (this.Define1.Contains("FindType"))
                    {
                        if (!Define1.ToUpper().Contains(_shpDetail.Type.ToString().ToUpper()))
                        {
                            continue;
                        }
                    }
                    //查找特定类型shape详细属性
                    if (this.Define1.Contains("Type"))
                    {
                        _sbOLE.Append(_shpDetail.Type.ToString() + "|");
                    }
                    if (this.Define1.Contains("宽"))
                    {
                        // Sizes are converted with unit 厘米, formatted with one decimal, and
                        // stripped of '.0', so 2.0 prints as '2' and 2.46 as '2.5'.
                        _sbOLE.Append(string.Format("宽:{0}|", ScoringConst.PointsToCm_Mm_Inch(_shpDetail.Width, "厘米").ToString("0.0").Replace(".0", "")));
                    }
                    if (this.Define1.Contains("高"))
                    {
                        _sbOLE.Append(string.Format("高:{0}|", ScoringConst.PointsToCm_Mm_Inch(_shpDetail.Height, "厘米").ToString("0.0").Replace(".0", "")));
                    }
                    if (this.Define1.Contains("Top"))
                    {
                        _sbOLE.Append(string.Format("Top:{0}|", ScoringConst.PointsToCm_Mm_Inch(_shpDetail.Top, "厘米").ToString("0.0").Replace(".0", "")));
                    }
                    if (this.Define1.Contains("Left"))
                    {
                        _sbOLE.Append(string.Format("Left:{0}|", ScoringConst.PointsToCm_Mm_Inch(_shpDetail.Left, "厘米").ToString("0.0").Replace(".0", "")));
                    }
                    // Text is appended only when the inner shape reports text. The 文字 marker is
                    // checked separately from the size and position markers.
                    if (this.Define1.Contains("文字") && _shpDetail.TextFrame.HasText == MsoTriState.msoTrue)
                    {
                        _sbOLE.Append(_shpDetail.TextFrame.TextRange.Text + "|");
                    }
                }
                // Pres大小 appends the embedded presentation's SlideSize enum name once per
                // qualifying OLE shape, after that shape's details.
                if (this.Define1.Contains("Pres大小"))
                {
                    _sbOLE.Append(_objPres.PageSetup.SlideSize.ToString() + "|");
                }

            }
            return _sbOLE.ToString().Trim('|');
        }

        /// <summary>
        /// A placeholder is judged by the type of object it holds, so an OLE object placed in a
        /// content placeholder also counts as OLE.
        /// </summary>
        private bool IsOLEShape(MSPowerPoint.Shape shp)
        {
            MsoShapeType _type = shp.Type == MsoShapeType.msoPlaceholder ? shp.PlaceholderFormat.ContainedType : shp.Type;
            return _type == MsoShapeType.msoEmbeddedOLEObject || _type == MsoShapeType.msoLinkedOLEObject || _type == MsoShapeType.msoOLEControlObject;
        }

        #endregion

        /// <summary>
        /// Classifies each shape's position against the width and height of the slide's custom
        /// layout. When Find is set, it limits shapes to those whose type name appears in Find.
        /// Define1 markers select the type name, vertical placement and horizontal placement, each
        /// appended with '|'.
        /// </summary>
        private string GetRelativeSlideAlignment(MSPowerPoint._Presentation objPres, int SlideNum, out string msg)
        {
            StringBuilder _sbOLE = new StringBuilder();
            msg = string.Empty;
            if (objPres.Slides.Count < SlideNum)
            {
                msg = "考生幻灯片个数小于指定的参数！";
                return string.Empty;
            }
            MSPowerPoint.Slide _slide = objPres.Slides[SlideNum];
            // The reference size comes from the slide's custom layout, not from PageSetup.
            double _sldW = _slide.CustomLayout.Width;
            double _sldH = _slide.CustomLayout.Height;

            foreach (MSPowerPoint.Shape shp in _slide.Shapes)
            {
                // An empty Find keeps every shape. Otherwise Find must contain the shape's type
                // name, as 'msoPicture|msoTextBox' does for pictures and text boxes.
                if (!string.IsNullOrEmpty(this.Find) && !this.Find.Contains(shp.Type.ToString()))
                {
                    continue;
                }
                //查找特定类型shape详细属性
                if (this.Define1.Contains("类型"))
                {
                    _sbOLE.Append(shp.Type.ToString() + "|");
                }
                if (this.Define1.Contains("垂直对齐"))
                {
                    double height = shp.Height;
                    double top = shp.Top;
                    // Vertical centre means the gaps above and below are equal within 1 point. For
                    // a height of 540, a 100-point shape at Top 220 gives (540 - 100) / 2 - 220 =
                    // 0, which is centred. Top 300 gives -80, so 垂直靠下, and Top 100 gives 120, so
                    // 垂直靠上.
                    if (Math.Abs((_sldH - height) / 2 - top) <= 1f)
                    {
                        _sbOLE.Append("垂直居中|");
                    }
                    else if ((_sldH - height) / 2 - top < 0f)
                    {
                        _sbOLE.Append("垂直靠下|");
                    }
                    else
                        _sbOLE.Append("垂直靠上|");
                }
                if (this.Define1.Contains("水平对齐"))
                {
                    double width = shp.Width;
                    double left = shp.Left;
                    // The horizontal test mirrors the vertical one with Width and Left. A negative
                    // difference means the shape lies right of centre, which gives 水平靠右.
                    if (Math.Abs((_sldW - width) / 2 - left) <= 1f)
                    {
                        _sbOLE.Append("水平居中|");
                    }
                    else if ((_sldW - width) / 2 - left < 0f)
                    {
                        _sbOLE.Append("水平靠右|");
                    }
                    else
                        _sbOLE.Append("水平靠左|");
                }
            }
            return _sbOLE.ToString().Trim('|');
        }

        /// <summary>
        /// Names what a shape is for type checks. Object placeholders report the type of the object
        /// they hold, other placeholders report their placeholder type, and all other shapes go to
        /// ReadAutoShapeType.
        /// </summary>
        private string ReadObjectType(MSPowerPoint.Shape shape)
        {
            if (shape.Type == MsoShapeType.msoPlaceholder)
            {
                if (shape.PlaceholderFormat.Type == PpPlaceholderType.ppPlaceholderObject || shape.PlaceholderFormat.Type == PpPlaceholderType.ppPlaceholderVerticalObject)
                {
                    return shape.PlaceholderFormat.ContainedType.ToString();
                }
                return shape.PlaceholderFormat.Type.ToString();
            }
            return ReadAutoShapeType(shape);
        }

        /// <summary>
        /// Auto shapes report their AutoShapeType name; every other shape reports its MsoShapeType
        /// name.
        /// </summary>
        private string ReadAutoShapeType(MSPowerPoint.Shape shape)
        {
            if (shape.Type == MsoShapeType.msoAutoShape)
            {
                return shape.AutoShapeType.ToString();
            }
            return shape.Type.ToString();
        }

        /// <summary>
        /// Filters by type only when def1 contains 特定类型, and otherwise every shape passes. The
        /// ReadObjectType name of the shape must appear in def1, with spaces removed and case
        /// ignored, so def1 '特定类型：msoPicture' keeps pictures.
        /// </summary>
        private bool IsShapeByType(MSPowerPoint.Shape shape, string def1)
        {
            bool res = true;
            if (def1.Contains("特定类型"))
            {
                res = def1.Replace(" ","").ToUpper().Contains(ReadObjectType(shape).Replace(" ", "").ToUpper());
            }
            return res;
        }

        /// <summary>
        /// Every shape passes when find is empty. Otherwise find is split on '####' with empty
        /// pieces dropped. The shape passes when its flattened, upper-cased GetShapeText contains
        /// any piece in upper case.
        /// </summary>
        private bool IsShapeByText(MSPowerPoint.Shape shape, string find)
        {
            bool res = true;

            if (!string.IsNullOrEmpty(find))
            {
                res = false;
                //记录匹配的图形
                string[] _findStr = find.Split(new string[] { "####" }, StringSplitOptions.RemoveEmptyEntries);

                //忽略大小写和非打印字符
                string _text = GetShapeText(shape);
                // Vertical tabs and \a first become spaces and are then removed together with the
                // other spaces and line breaks, so 'My\vTitle' is compared as 'MYTITLE'.
                _text = _text.Replace('\v', ' ').Replace('\a', ' ').Replace("\r", "").Replace("\n", "").Replace(" ", "").ToUpper();

                //忽略大小写在任一匹配
                foreach (string find1 in _findStr)
                {
                    // The first piece found ends the loop, so 'Title####Body' matches a shape that
                    // holds only 'title'.
                    if (_text.Contains(find1.ToUpper()))
                    {
                        res = true;
                        break;
                    }
                }
            }
            return res;
        }
        /// <summary>
        /// Collects the shapes that FindShapeAttr reports on, according to def1. 特定版式 searches
        /// named custom layouts of at most the first two designs, and 幻灯片底层图形 uses GetBottomShapes.
        /// Otherwise 主母版, 母版版式 and 幻灯片 (or an empty def1) add matching shapes from the master, the
        /// slide's layout and the slide, in that order. Every candidate outside GetBottomShapes
        /// must pass IsShapeByType and IsShapeByText with Find.
        /// </summary>
        private List<MSPowerPoint.Shape> FindShapeByText(MSPowerPoint._Presentation objPres, int SlideNum, string def1)
        {
            //记录匹配的图形
            string[] _findStr = Find.Split(new string[] { "####" }, StringSplitOptions.RemoveEmptyEntries);
            List<MSPowerPoint.Shape> _shpList = new List<MSPowerPoint.Shape>();
            List<string> _findList = new List<string>();

            if (def1.Contains("特定版式"))
            {
                // The bound i < 3 limits the search to designs 1 and 2. With 特定母版, a design is
                // used only when its name, with spaces removed, appears in def1 ignoring case.
                for (int i = 1; i <= objPres.Designs.Count && i < 3; i++)
                {
                    if (def1.Contains("特定母版") && !def1.ToUpper().Contains(objPres.Designs[i].Name.Replace(" ", "").ToUpper()))
                    {
                        continue;
                    }
                    //寻找版式
                    foreach (CustomLayout myCusLayout in objPres.Designs[i].SlideMaster.CustomLayouts)
                    {
                        //只和监考老师设置的指定版式进行对比
                        if (Define1.ToUpper().Contains(string.Format("#{0}#", myCusLayout.Name.ToUpper())))
                        {
                            // The shapes of a layout are reached only when Define1 holds that
                            // layout's name between '#' marks, ignoring case; '#Title Slide#'
                            // selects a layout named 'Title Slide'.
                            foreach (MSPowerPoint.Shape shp in myCusLayout.Shapes)
                            {
                                //判断占位符类型ppPlaceholderTitle
                                if (IsShapeByType(shp, def1) && IsShapeByText(shp, Find))
                                {
                                    _shpList.Add(shp);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                Slide _slide = objPres.Slides[SlideNum];

                // Bottom shapes replace the other sources entirely and bring their own Find
                // filter.
                if (def1.Contains("幻灯片底层图形"))
                {
                    _shpList = GetBottomShapes(_slide);
                }
                else
                {
                    if (def1.Contains("主母版"))
                    {
                        //找母版相中符合条件的
                        foreach (MSPowerPoint.Shape shp in _slide.Master.Shapes)
                        {
                            // //记录匹配的文本框
                            if (IsShapeByType(shp, def1) && IsShapeByText(shp, Find))
                            {
                                _shpList.Add(shp);
                            }
                        }
                    }

                    if (def1.Contains("母版版式"))
                    {
                        //找版式相中符合条件的
                        foreach (MSPowerPoint.Shape shp in _slide.CustomLayout.Shapes)
                        {
                            // //记录匹配的文本框
                            if (IsShapeByType(shp, def1) && IsShapeByText(shp, Find))
                            {
                                _shpList.Add(shp);
                            }
                        }
                    }

                    // An empty def1 falls into the slide search, so with no markers the slide's
                    // own shapes are used.
                    if (string.IsNullOrEmpty(def1) || def1.Contains("幻灯片"))
                    {
                        //寻找幻灯片指定shape
                        foreach (MSPowerPoint.Shape shp in _slide.Shapes)
                        {
                            if (!IsShapeByType(shp, def1) || !IsShapeByText(shp, Find))
                            {
                                continue;
                            }
                            _shpList.Add(shp);
                            // A matching group is added first, followed by each of its members
                            // whether or not they match, so a group with three members adds four
                            // entries.
                            if (shp.Type != MsoShapeType.msoGroup)
                            {
                                continue;
                            }
                            //处理组合图形
                            foreach (MSPowerPoint.Shape groupShp in shp.GroupItems)
                            {
                                _shpList.Add(groupShp);
                            }
                        }
                    }
                }
            }
            return _shpList;
        }

        /// <summary>
        /// Lists the shapes shown on and behind a slide. It takes the slide's own shapes unless
        /// Find contains 版式, then the layout's shapes when the slide displays master shapes, then
        /// the master's shapes when the layout displays them too. The list is then filtered by
        /// Find.
        /// </summary>
        private List<MSPowerPoint.Shape> GetBottomShapes(MSPowerPoint.Slide slide)
        {
            List<MSPowerPoint.Shape> _shpList = new List<MSPowerPoint.Shape>();
            int _x = slide.Shapes.Count;
            if (!Find.Contains("版式"))
            {
                for (int i = 1; i <= _x; i++)
                {
                    _shpList.Add(slide.Shapes[i]);
                }
            }
            if (slide.DisplayMasterShapes == MsoTriState.msoTrue)
            {
                _x = slide.CustomLayout.Shapes.Count;
                for (int i = 1; i <= _x; i++)
                {
                    _shpList.Add(slide.CustomLayout.Shapes[i]);
                }

                if (slide.CustomLayout.DisplayMasterShapes == MsoTriState.msoTrue)
                {
                    //其实母版是有可以灵活设定的，但是因为我们不考这些，所以不关注了
                    _x = slide.Master.Shapes.Count;
                    for (int i = 1; i <= _x; i++)
                    {
                        _shpList.Add(slide.Master.Shapes[i]);
                    }
                }
            }

            // Walking the list backwards lets RemoveAt drop items without shifting the ones still
            // to be visited.
            for (int i = _shpList.Count - 1; i >= 0; i--)
            {
                // A Find containing 'mso' switches to type filtering, and a shape stays only if
                // its type name appears in Find. Otherwise placeholders, hidden shapes and shapes
                // whose text does not match Find are dropped, and an empty Find removes every
                // shape.
                if (Find.Contains("mso"))
                {
                    if (!Find.Contains(_shpList[i].Type.ToString()))
                    {
                        _shpList.RemoveAt(i);
                        continue;
                    }
                }
                //占位符及隐藏形状不考虑
                else if (_shpList[i].Type == MsoShapeType.msoPlaceholder || _shpList[i].Visible == MsoTriState.msoFalse || string.IsNullOrEmpty(Find) || !IsShapeByText(_shpList[i], Find))
                {
                    _shpList.RemoveAt(i);
                }
            }
            return _shpList;
        }

        /// <summary>
        /// Reports one family of attributes, chosen by Define2, for the shapes that FindShapeByText
        /// selects with Define1. The branches are tested in order and the first whose Define2
        /// marker matches runs. The bullet and '##########' sections after them run separately and
        /// can add to any branch's result. Values are joined with '|', and the '|' at both ends is
        /// trimmed at the end.
        /// </summary>
        private string FindShapeAttr(MSPowerPoint._Presentation objPres, int SlideNum)
        {
            string returnValue = "";
            string def2 = this.Define2;
            string def3 = this.Define3;
            List<MSPowerPoint.Shape> _shpList = this.FindShapeByText(objPres, SlideNum, this.Define1);
            // 内容 checks each #### piece of Find on its own and appends True or False per piece, in
            // order. With Find 'A####B' and only A present, the result is 'True|False'.
            if (def2.Equals("内容"))
            {
                string[] _matchStr = this.Find.Split(new string[] { "####" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string _temp in _matchStr)
                {
                    bool _flag = false;
                    foreach (MSPowerPoint.Shape shp in _shpList)
                    {
                        //判断每个形状中是否包含指定文本
                        if (IsShapeByText(shp, _temp))
                        {
                            _flag = true;
                            break;
                        }
                    }
                    returnValue += _flag + "|";
                }
            }
            else if (def2.Equals("读取文本"))
            {
                foreach (MSPowerPoint.Shape shp in _shpList)
                {
                    // 读取文本 reports each shape's full text with line breaks, tabs and all spaces
                    // removed by ReplaceStr.
                    returnValue += this.ReplaceStr(this.GetShapeText(shp)) + "|";
                }
            }
            else if (def2.Contains("是否包含指定类型"))
            {
                // Define3 holds the wanted type names separated by '|'. Each name is tested as a
                // substring of the joined type names of the matched shapes, giving True or False
                // per entry.
                string[] _matchStr = def3.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                string _thisSlideShpTypes = "";

                foreach (MSPowerPoint.Shape shp in _shpList)
                {
                    _thisSlideShpTypes += this.ReadObjectType(shp) + "|";
                }
                foreach (string _temp in _matchStr)
                {
                    returnValue += _thisSlideShpTypes.Contains(_temp) + "|";
                }
            }
            else if (def2.Contains("占位符"))
            {
                //返回读出的占位符类型字符串
                foreach (MSPowerPoint.Shape shp in _shpList)
                {
                    // 占位符 lists ReadObjectType for each shape, so shapes that are not placeholders
                    // appear by shape or auto-shape type.
                    returnValue += this.ReadObjectType(shp) + "|";
                }
            }
            else if (def2.Contains("裁剪形状"))
            {
                foreach (MSPowerPoint.Shape shp in _shpList)
                {
                    // 裁剪形状 lists each shape's AutoShapeType enum name.
                    returnValue += shp.AutoShapeType.ToString() + "|";
                }
            }
            else if (def2.Equals("超链接"))
            {
                foreach (MSPowerPoint.Shape shp in _shpList)
                {
                    //设置鼠标形状悬浮动作
                    ActionSetting _actFirst = null;
                    // As in the SlideAutoShapeAction branch, 悬浮 in Define1 selects mouse-over
                    // settings, and a hyperlink action may add both Address and SubAddress.
                    _actFirst = !this.Define1.Contains("悬浮") ? shp.ActionSettings[PpMouseActivation.ppMouseClick] : shp.ActionSettings[PpMouseActivation.ppMouseOver];
                    //判断动作类型
                    if (_actFirst.Action.Equals(PpActionType.ppActionNone))
                    {
                        returnValue += "无动作|";
                    }
                    else if (_actFirst.Action.Equals(PpActionType.ppActionHyperlink))
                    {
                        //超链接动作
                        Hyperlink _link = _actFirst.Hyperlink;
                        if (!string.IsNullOrEmpty(_link.Address))
                        {
                            returnValue += _link.Address + "|";
                        }
                        if (!string.IsNullOrEmpty(_link.SubAddress))
                        {
                            returnValue += _link.SubAddress + "|";
                        }
                    }
                    else
                    {
                        returnValue += _actFirst.Action + "|";
                    }
                }
            }
            // 格式描述
            else if (def2.Contains("形状"))
            {
                // Inside the 形状 branch only 形状效果, 形状轮廓 and 形状填充 produce output. Any other Define2
                // containing 形状 still stops this chain and adds nothing here.
                if (def2.Contains("形状效果") || def2.Contains("形状轮廓") || def2.Contains("形状填充"))
                {
                    foreach (MSPowerPoint.Shape shp in _shpList)
                    {
                        returnValue += PptComUntils.FindShapeStyle(shp, def2) + "|";
                    }
                }
            }
            else if (def2.Contains("文本填充") || def2.Contains("文本轮廓") || def2.Contains("文本效果"))
            {
                foreach (MSPowerPoint.Shape shp in _shpList)
                {
                    // Text fill, outline and effect details come from
                    // PptComUntils.FindWordArtStyle, called with each shape's TextFrame2, Find and
                    // Define2.
                    returnValue += PptComUntils.FindWordArtStyle(shp.TextFrame2, this.Find, def2) + "|";
                }
            }
            //位置大小
            else if (def2.Contains("大小和位置") || def2.Contains("文本框对齐方式"))
            {
                // Each marker inside Define2 adds one labelled value per shape, in the fixed order
                // below, so one Define2 can request several values at once.
                foreach (MSPowerPoint.Shape shp in _shpList)
                {
                    //计算左上角坐标并转换为厘米
                    if (def2.Contains("Left"))
                    {
                        // Positions and sizes are converted with the unit 厘米 and printed with one
                        // decimal, as in 'Left：2.5|'.
                        returnValue += string.Format("Left：{0}|", ScoringConst.PointsToCm_Mm_Inch(shp.Left, "厘米").ToString("0.0"));
                    }
                    if (def2.Contains("Top"))
                    {
                        returnValue += string.Format("Top：{0}|", ScoringConst.PointsToCm_Mm_Inch(shp.Top, "厘米").ToString("0.0"));
                    }
                    if (def2.Contains("Width"))
                    {
                        returnValue += string.Format("Width：{0}|", ScoringConst.PointsToCm_Mm_Inch(shp.Width, "厘米").ToString("0.0"));
                    }
                    if (def2.Contains("Height"))
                    {
                        returnValue += string.Format("Height：{0}|", ScoringConst.PointsToCm_Mm_Inch(shp.Height, "厘米").ToString("0.0"));
                    }
                    if (def2.Contains("锁定纵横比"))
                    {
                        returnValue += string.Format("锁定纵横比：{0}|", shp.LockAspectRatio.ToString());
                    }
                    if (def2.Contains("幻灯片等宽"))
                    {
                        // 幻灯片等宽 is True when the shape's width is within 1 point of the slide
                        // width from PageSetup.
                        returnValue += string.Format("幻灯片等宽：{0}|", Math.Abs((objPres.PageSetup.SlideWidth - shp.Width)) < 1);
                    }
                    if (def2.Contains("旋转"))
                    {
                        // Convert.ToInt32 rounds to the nearest whole degree with halves going to
                        // even, so a rotation of 44.5 prints as '44°'.
                        returnValue += string.Format("旋转：{0}°|", Convert.ToInt32(shp.Rotation).ToString());
                    }
                    if (def2.Contains("图形位置"))
                    {
                        string _hPos = "";
                        // _leftLim is the free horizontal room. For a slide 960 wide and a shape
                        // 160 wide it is 800: Left 400 is within 0.2 of 400 and gives 居中, Left 100
                        // is below 600 (0.75 × 800) and gives 左, Left 700 gives 右, and only Left
                        // exactly 600 reaches 自定义.
                        double _leftLim = objPres.PageSetup.SlideWidth - shp.Width;
                        if (Math.Abs(_leftLim * 0.5 - shp.Left) < 0.2)
                            _hPos = "居中";
                        else if (shp.Left < 0f || shp.Left < _leftLim * 0.75)
                            _hPos = "左";
                        else if (shp.Left > _leftLim * 0.75)
                            _hPos = "右";
                        else
                            _hPos = "自定义";

                        string _vPos = "";
                        // The vertical test works the same way with heights and Top, giving 上, 下,
                        // 居中 or 自定义.
                        double _topLim = objPres.PageSetup.SlideHeight - shp.Height;
                        if (Math.Abs(_topLim * 0.5 - shp.Top) < 0.2)
                            _vPos = "居中";
                        else if (shp.Top < 0f || shp.Top < _topLim * 0.75)
                            _vPos = "上";
                        else if (shp.Top > _topLim * 0.75)
                            _vPos = _vPos + "下";
                        else
                            _vPos = _vPos + "自定义";

                        string _returnValue = "";
                        // The two words combine into one label: 左 with 上 gives 左上角, 右 with 居中
                        // gives 靠右居中, and 居中 with 居中 gives 中部居中.
                        switch (_hPos)
                        {
                            case "左":
                            case "右":
                                {
                                    switch (_vPos)
                                    {
                                        case "上":
                                        case "下":
                                            _returnValue = string.Format("{0}{1}角", _hPos, _vPos);
                                            break;
                                        case "居中":
                                            _returnValue = string.Format("靠{0}居中", _hPos);
                                            break;
                                        case "自定义":
                                            _returnValue = string.Format("水平靠{0}、垂直自定义", _hPos);
                                            break;
                                    }
                                    break;
                                }
                            case "居中":
                                {
                                    switch (_vPos)
                                    {
                                        case "上":
                                        case "下":
                                            _returnValue = string.Format("靠{0}居中", _vPos);
                                            break;
                                        case "居中":
                                            _returnValue = "中部居中";
                                            break;
                                        case "自定义":
                                            _returnValue = "水平居中、垂直自定义";
                                            break;
                                    }
                                    break;
                                }
                            case "自定义":
                                {
                                    switch (_vPos)
                                    {
                                        case "上":
                                        case "下":
                                            _returnValue = string.Format("水平自定义、垂直靠{0}", _vPos);
                                            break;
                                        case "居中":
                                            _returnValue = "水平居中、垂直自定义";
                                            break;
                                        case "自定义":
                                            _returnValue = "水平自定义、垂直自定义";
                                            break;
                                    }
                                    break;
                                }
                        }
                        returnValue += string.Format("图形位置：{0}|", _returnValue);
                    }
                    if (def2.Contains("宽高相差"))
                    {
                        // 宽高相差 reports the absolute difference of width and height, converted with
                        // unit 厘米 and printed without rounding.
                        returnValue += string.Format("宽高相差：{0}|", ScoringConst.PointsToCm_Mm_Inch(Math.Abs(shp.Width - shp.Height), "厘米"));
                    }
                    if (def2.Contains("文本框对齐方式") && shp.TextFrame.HasText == MsoTriState.msoTrue)
                    {
                        // The vertical anchor is reported only for shapes whose text frame holds
                        // text.
                        returnValue += string.Format("文本框对齐方式：{0}|", shp.TextFrame.VerticalAnchor.ToString());
                    }
                }
            }
            else if (def2.Contains("判断位置"))
            {
                // Each list gets one converted value per matched shape, in list order. isEquals
                // then checks neighbouring values with a 0.1 tolerance, so fewer than two shapes
                // always report False.
                List<double> _widthsList = new List<double>();
                List<double> _heigthList = new List<double>();
                List<double> _leftList = new List<double>();
                List<double> _topList = new List<double>();
                foreach (MSPowerPoint.Shape shp in _shpList)
                {
                    _widthsList.Add(ScoringConst.PointsToCm_Mm_Inch(shp.Width, "厘米"));
                    _heigthList.Add(ScoringConst.PointsToCm_Mm_Inch(shp.Height, "厘米"));
                    _leftList.Add(ScoringConst.PointsToCm_Mm_Inch(shp.Left, "厘米"));
                    _topList.Add(ScoringConst.PointsToCm_Mm_Inch(shp.Top, "厘米"));
                }
                if (def2.Contains("宽相同"))
                {
                    returnValue += string.Format("宽相同：{0}|", isEquals(_widthsList, 0.1).ToString());
                }
                if (def2.Contains("高相同"))
                {
                    returnValue += string.Format("高相同：{0}|", isEquals(_heigthList, 0.1).ToString());
                }
                if (def2.Contains("Left相同"))
                {
                    returnValue += string.Format("Left相同：{0}|", isEquals(_leftList, 0.1).ToString());
                }
                if (def2.Contains("Top相同"))
                {
                    returnValue += string.Format("Top相同：{0}|", isEquals(_topList, 0.1).ToString());
                }
            }
            else if (def2.Contains("判断距离"))
            {
                // 纵向分布 sorts the shapes by Top with an insertion sort, then measures the gap from
                // each shape's bottom edge to the next shape's top.
                List<MSPowerPoint.Shape> _shapeSortByTop = new List<MSPowerPoint.Shape>();
                List<double> _spaceList = new List<double>();
                if (def2.Contains("纵向分布"))
                {
                    for (int i = 0; i < _shpList.Count; i++)
                    {
                        if (i == 0)
                        {
                            //将第一个图形直接放入_shapeSortByTop
                            _shapeSortByTop.Add(_shpList[0]);
                            continue;
                        }
                        //循环处理其他图形
                        int j = 0;
                        // A shape is inserted before the first sorted shape with a larger Top. The
                        // test is strict, so shapes with equal Tops keep their original order.
                        for (; j < _shapeSortByTop.Count; j++)
                        {
                            //从_shapeSortByTop中依次取出图形判断top大小
                            if (_shpList[i].Top < _shapeSortByTop[j].Top)
                            {
                                //本次循环到的图形的Top值小于_shapeSortByTop中的图形，则插入到该位置
                                _shapeSortByTop.Insert(j, _shpList[i]);
                                break;
                            }
                        }
                        if (j == _shapeSortByTop.Count) //说明本次循环到的图形的Top值最大，放到最后
                        {
                            _shapeSortByTop.Add(_shpList[i]);
                        }
                    }
                    //循环间距
                    for (int i = 1; i < _shapeSortByTop.Count; i++)
                    {
                        // For shapes at Top 0, 100 and 200, each 50 high, the gaps are 50 and 50
                        // points, so after conversion isEquals reports True.
                        _spaceList.Add(ScoringConst.PointsToCm_Mm_Inch(_shapeSortByTop[i].Top - (_shapeSortByTop[i - 1].Top + _shapeSortByTop[i - 1].Height), "厘米"));
                    }
                    returnValue += string.Format("纵向分布：{0}|", isEquals(_spaceList, 0.1).ToString());
                }
            }
            else if (def2.Contains("动画顺序"))
            {
                //每一个图形的动画有序列(主序列与交互序列)和index(序列的index)
                MSPowerPoint.Slide _slide = objPres.Slides[this.SlideNum];
                // 动画顺序 labels shapes with the entries of Define3, split on '、', and returns those
                // labels in animation order.
                List<int> _aniIndexList = new List<int>();
                Dictionary<int, string> _shpStr = new Dictionary<int, string>();
                string[] _findStr = def3.Split('、');
                foreach (string _txt in _findStr)
                {
                    foreach (MSPowerPoint.Shape shp in _shpList)
                    {
                        bool _flag = false;
                        // Entries containing mso or ppPlaceholder select shapes by type through
                        // IsShapeByType. All other entries select the shapes whose text matches
                        // Find, so every text entry picks the same shapes.
                        if (_txt.Contains("mso") || _txt.Contains("ppPlaceholder"))
                        {
                            if (IsShapeByType(shp, "特定类型：" + _txt))
                            {
                                _flag = true;
                            }
                        }
                        //忽略大小写和非打印字符
                        else if (IsShapeByText(shp, Find))
                        {
                            _flag = true;
                        }
                        if (!_flag)
                        {
                            continue;
                        }
                        //判断shp对应动画
                        var _effect = _slide.TimeLine.MainSequence.FindFirstAnimationFor(shp);
                        // The main sequence is searched first, and the interactive sequences only
                        // when the shape has no effect there. The first effect found stands for
                        // the shape.
                        if (_effect == null)
                        {
                            for (int i = 1; i <= _slide.TimeLine.InteractiveSequences.Count; i++)
                            {
                                _effect = _slide.TimeLine.InteractiveSequences[i].FindFirstAnimationFor(shp);
                                if (_effect != null)
                                {
                                    break;
                                }
                            }
                        }
                        //得到动画顺序index并排序输出
                        if (_effect != null && !_shpStr.ContainsKey(_effect.Index))
                        {
                            // An effect index that is already used keeps its first label, so an
                            // earlier Define3 entry wins when two entries reach the same effect.
                            _aniIndexList.Add(_effect.Index);
                            _shpStr.Add(_effect.Index, _txt);
                        }
                    }
                }
                //排序
                _aniIndexList.Sort();
                // Sorting the indexes gives play order: an effect at index 3 labelled A and one at
                // index 1 labelled B give 'B|A'.
                foreach (int index in _aniIndexList)
                {
                    returnValue += _shpStr[index] + "|";
                }
            }
            // 动画效果于效果选项
            else if (def2.Contains("动画"))
            {
                // 动画 reports effect details for every matched shape, or 未设置动画 when the shape has
                // no effect in any sequence.
                MSPowerPoint.Slide _slide = objPres.Slides[this.SlideNum];
                foreach (MSPowerPoint.Shape shp in _shpList)
                {
                    var _effect = _slide.TimeLine.MainSequence.FindFirstAnimationFor(shp);
                    if (_effect == null)
                    {
                        for (int i = 1; i <= _slide.TimeLine.InteractiveSequences.Count; i++)
                        {
                            _effect = _slide.TimeLine.InteractiveSequences[i].FindFirstAnimationFor(shp);
                            if (_effect != null)
                            {
                                break;
                            }
                        }
                    }
                    if (_effect != null)
                    {
                        string _eletStr = "";
                        if (def2.Contains("Index"))
                        {
                            _eletStr += string.Format("Index：{0}|", _effect.Index);
                        }
                        if (def2.Contains("触发器"))
                        {
                            // For shape-click triggers the report names the trigger shape's type
                            // and its text with white space removed. Other trigger types print
                            // their enum name.
                            if (_effect.Timing.TriggerType == MsoAnimTriggerType.msoAnimTriggerOnShapeClick)
                            {
                                MSPowerPoint.Shape _shp = _effect.Timing.TriggerShape;
                                _eletStr += string.Format("单击 {0} 对象‘{1}’启动效果|", ReadAutoShapeType(_shp).Trim(), ReplaceStr(GetShapeText(_shp)));
                            }
                            else
                            {
                                _eletStr += _effect.Timing.TriggerType + "|";
                            }
                        }
                        if (def2.Contains("效果"))
                        {
                            _eletStr += string.Format("动画效果：{0}|", _effect.EffectType);
                        }
                        if (def2.Contains("效*果选项") )
                        {
                            if (def2.Contains("效*果选项参数"))
                            {
                                _eletStr += PptComUntils.GetEffectOption(_effect, def2);
                            }
                            else
                            {
                                _eletStr += string.Format("效果选项：{0}|", shp.AnimationSettings.EntryEffect);
                            }
                        }
                        if (def2.Contains("触发类型"))
                        {
                            _eletStr += string.Format("触发类型：{0}|", _effect.Timing.TriggerType);
                        }
                        if (def2.Contains("重复次数"))
                        {
                            _eletStr += string.Format("重复次数：{0}|", _effect.Timing.RepeatCount.ToString());
                        }
                        if (def2.Contains("持续时间"))
                        {
                            // Duration and delay are appended as bare values, without a label.
                            _eletStr += _effect.Timing.Duration + "|";
                        }
                        if (def2.Contains("延迟"))
                        {
                            _eletStr += _effect.Timing.TriggerDelayTime + "|";
                        }
                        if (def2.Contains("其它动作路径"))
                        {
                            // 其它动作路径 lists each behavior's type, and for property behaviors
                            // appends each animation point's value and time between '#' marks.
                            foreach (AnimationBehavior _behavior in _effect.Behaviors)
                            {
                                _eletStr = _eletStr + _behavior.Type;
                                if (_behavior.Type == MsoAnimType.msoAnimTypeProperty)
                                {
                                    foreach (AnimationPoint _aniPoint in _behavior.PropertyEffect.Points)
                                    {
                                        _eletStr = string.Format("{0}#Value：{1}、Time：{2}#", _eletStr, _aniPoint.Value, _aniPoint.Time.ToString());
                                    }
                                }
                                _eletStr += "|";
                            }
                        }
                        else if (def2.Contains("路径"))
                        {
                            if (_effect.Behaviors.Count > 0)
                            {
                                // Behaviors is a one-based collection, so Behaviors[1] is the
                                // first behavior. Its motion path is reported whenever at least
                                // one behavior exists.
                                _eletStr += _effect.Behaviors[1].MotionEffect.Path.ToString() + "|";
                            }
                        }
                        if (def2.Contains("效*果*选*项组合行为"))
                        {
                            _eletStr += string.Format("行为：{0}|", _effect.EffectInformation.BuildByLevelEffect);
                        }
                        returnValue += _eletStr;
                    }
                    else
                    {
                        returnValue += "未设置动画|";
                    }
                }
            }
            else if (def2.Contains("字体设置"))
            {
                foreach (MSPowerPoint.Shape shp in _shpList)
                {
                    if (shp.TextFrame.HasText == MsoTriState.msoTrue)
                    {
                        // Font values come from the whole text range of each shape that holds
                        // text, and each requested marker appends one labelled value.
                        MSPowerPoint.Font _font = shp.TextFrame.TextRange.Font;
                        if (def2.Contains("NameFarEast"))
                        {
                            returnValue += string.Format("字体：{0}|", _font.NameFarEast);
                        }
                        if (def2.Contains("西文字体"))
                        {
                            returnValue += string.Format("字体：{0}|", _font.NameAscii);
                        }
                        if (def2.Contains("字号"))
                        {
                            returnValue += string.Format("字号：{0}|", _font.Size.ToString());
                        }
                        if (def2.Contains("加粗"))
                        {
                            returnValue += string.Format("加粗：{0}|", _font.Bold == MsoTriState.msoTrue ? "true" : "false");
                        }
                        if (def2.Contains("对齐"))
                        {
                            returnValue += string.Format("对齐：{0}|", shp.TextFrame.TextRange.ParagraphFormat.Alignment.ToString());
                        }
                    }
                }
            }
            #region  判断项目符号
            // This section runs after any branch above and appends bullet details whenever Define2
            // asks for them.
            if (def2.Contains("项目符号和编号"))
            {
                foreach (MSPowerPoint.Shape shp in _shpList)
                {
                    List<TextRange> _txtrangeList = new List<TextRange>();
                    // Level3 in Define2 means levels 1 to 3, Level2 means levels 1 and 2, and
                    // otherwise only level 1 is read.
                    int _indentLevel = def2.Contains("Level3") ? 3 : def2.Contains("Level2") ? 2 : 1;
                    for (int i = 1; i <= _indentLevel; i++)
                    {
                        // For each level, the first non-empty paragraph at that indent level is
                        // taken. A level with no such paragraph is left out, so there may be fewer
                        // entries than requested levels.
                        foreach (TextRange _txtrange in shp.TextFrame.TextRange.Paragraphs(-1, -1))
                        {
                            if (_txtrange.IndentLevel == i && !string.IsNullOrEmpty(_txtrange.Text.Replace("\r", "")))
                            {
                                _txtrangeList.Add(_txtrange);
                                break;
                            }
                        }
                    }
                    for (int i = 0; i < _txtrangeList.Count; i++)
                    {
                        returnValue += string.Format("Level{0}：", _txtrangeList[i].IndentLevel);
                        BulletFormat _bullet = _txtrangeList[i].ParagraphFormat.Bullet;
                        //编号类型
                        if (def2.Contains("编号类型"))
                        {
                            string _typeVal = "";
                            switch (_bullet.Type)
                            {
                                case PpBulletType.ppBulletNone:
                                    _typeVal = "无";
                                    break;
                                case PpBulletType.ppBulletPicture:
                                    _typeVal = "图片";
                                    break;
                                case PpBulletType.ppBulletUnnumbered:
                                    _typeVal = "项目符号";
                                    break;
                                case PpBulletType.ppBulletNumbered:
                                    _typeVal = "编号";
                                    break;
                                default:
                                    _typeVal = _bullet.Type.ToString();
                                    break;
                            }
                            returnValue += string.Format("{0}|", _typeVal);
                        }
                        //编号编码
                        if (def2.Contains("编号编码"))
                        {
                            string _typeVal = "";
                            switch (_bullet.Type)
                            {
                                case PpBulletType.ppBulletNone:
                                    _typeVal = "无";
                                    break;
                                case PpBulletType.ppBulletPicture:
                                    _typeVal = "图片";
                                    break;
                                case PpBulletType.ppBulletUnnumbered:
                                    _typeVal = "项目符号：" + _bullet.Character;
                                    break;
                                case PpBulletType.ppBulletNumbered:
                                    _typeVal = "编号：" + _bullet.Style;
                                    break;
                                default:
                                    _typeVal = _bullet.Type.ToString();
                                    break;
                            }
                            returnValue += string.Format("{0}|", _typeVal);
                        }
                        //编号大小
                        if (def2.Contains("编号大小"))
                        {
                            // RelativeSize is a fraction of the text size, so 0.8 prints as
                            // '大小：80%|'.
                            returnValue += _bullet.Type == PpBulletType.ppBulletNone ? "无|" : string.Format("大小：{0}%|", (_bullet.RelativeSize * 100).ToString());
                        }
                        //编号颜色
                        if (def2.Contains("编号颜色"))
                        {
                            returnValue += _bullet.Type == PpBulletType.ppBulletNone ? "无|" : string.Format("编号颜色：{0}|", _bullet.Font.Color.RGB.ToString());
                        }
                    }
                }
            }
            #endregion
            // A Define2 containing ten '#' appends a listing of every shape type on slide
            // SlideNum, when SlideNum is positive, and then of the matched shapes, each on new
            // lines after the attribute values.
            if (def2.Contains("##########"))
            {
                string _strShp = "";
                if (SlideNum > 0)
                {
                    foreach (MSPowerPoint.Shape shp in objPres.Slides[SlideNum].Shapes)
                    {
                        _strShp += this.ReadObjectType(shp) + "|";
                    }
                    returnValue += string.Format("\n 幻灯片{0}，Shape：{1}", SlideNum.ToString(), _strShp.Trim('|'));
                }

                _strShp = "";
                foreach (MSPowerPoint.Shape shp in _shpList)
                {
                    _strShp += this.ReadObjectType(shp) + "|";
                }
                returnValue += string.Format("\n特定类型的Shape：{0}\n\n", _strShp.Trim('|'));
            }
            // Only the '|' at the two ends is trimmed, so the separators between values stay.
            return returnValue.Trim('|');
        }

        /// <summary>
        /// 判断List<double>中相邻两值差的绝对值是否小于等于numerError，全部符合则返回true，否则返回false
        /// </summary>
        /// <param name="vals"></param>
        /// <param name="numerError"></param>
        /// <returns></returns>
        private bool isEquals(List<double> vals, double numerError)
        {
            // Fewer than two values always give false. With two or more values, each
            // neighbouring pair must differ by at most numerError in absolute size. For
            // example, 2.0, 2.05 and 2.1 pass at a tolerance of 0.1.
            bool _res = false;
            if (vals.Count > 1)
            {
                _res = true;
                for (int i = 1; i < vals.Count; i++)
                {
                    // Values are compared by absolute size, so -2.0 next to 2.0 counts as equal.
                    if (Math.Abs(Math.Abs(vals[i - 1]) - Math.Abs(vals[i])) > numerError)
                    {
                        _res = false;
                        break;
                    }
                }
            }
            return _res;
        }

        /// <summary>
        /// Removes line breaks, vertical tabs, \a, tabs, and both ordinary and ideographic spaces,
        /// so 'A B\r\nC' becomes 'ABC'.
        /// </summary>
        private string ReplaceStr(string str)
        {
            string[] _rp = { "\r", "\n", "\v", "\a", "\t", " ", "　" };
            foreach (string _temp in _rp)
            {
                str = str.Replace(_temp, "");
            }
            return str;
        }

        /// <summary>
        /// 幻灯片属性查找
        /// </summary>
        /// <param name="objPres"></param>
        /// <param name="SlideNum"></param>
        /// <returns></returns>
        private string FindSlideAttr(MSPowerPoint._Presentation objPres, int SlideNum)
        {
            // Reads one slide-level attribute chosen by Define2 for slide SlideNum: design name,
            // layout, layout name, transition effect or sameness, or background fill. These
            // choices exclude one another. The hidden-graphics check runs separately and appends
            // to any earlier result.
            MSPowerPoint.Slide _slide = objPres.Slides[SlideNum];
            string returnValue = "";
            string def2 = this.Define2;
            //设计主题
            if (def2.Equals("设计主题"))
            {
                returnValue = _slide.Design.Name;
            }
            //使用版式
            else if (def2.Equals("使用版式"))
            {
                // 使用版式 prints the PpSlideLayout enum name, while 版式名称 prints the custom layout's
                // own name.
                returnValue = _slide.Layout.ToString();
            }
            //版式名称
            else if (def2.Equals("版式名称"))
            {
                returnValue = _slide.CustomLayout.Name.ToString();
            }
            else if (def2.Contains("切换方式"))
            {
                //是否相同
                if (def2.Contains("是否相同"))
                {
                    //所有
                    if (def2.Contains("所有") || def2.Contains("全部"))
                    {
                        bool _isall = false;
                        if (objPres.Slides.Count > 1)
                        {
                            _isall = true;
                        }
                        // 所有 or 全部 compares every slide's entry effect with slide 1. When slide 1
                        // has no transition, that is reported directly without comparing.
                        PpEntryEffect _effect = objPres.Slides[1].SlideShowTransition.EntryEffect;
                        if (_effect == PpEntryEffect.ppEffectNone)
                        {
                            returnValue = "幻灯片1，未设置切换方式";
                        }
                        else
                        {
                            for (int i = 2; i <= objPres.Slides.Count; i++)
                            {
                                if (_effect != objPres.Slides[i].SlideShowTransition.EntryEffect)
                                {
                                    _isall = false;
                                    break;
                                }
                            }
                            returnValue = string.Format("所有幻灯片切换方式:{0}", _isall ? "相同" : "不同");
                        }
                    }
                    else if (def2.Contains("部分"))
                    {
                        // 部分 reads slide numbers from SlideNums, separated by commas. The set of
                        // distinct effects decides the answer, so slides 1,3,4 with effects A, A
                        // and B give two effects and 不同.
                        string[] _matchStr = SlideNums.Split(',');
                        HashSet<PpEntryEffect> _effectList = new HashSet<PpEntryEffect>();
                        foreach (string _temp in _matchStr)
                        {
                            // Convert.ToInt32 throws on a non-numeric entry, and an out-of-range
                            // number fails in Slides[]; either way the error ends in GetKsAnswer's
                            // outer catch.
                            _effectList.Add(objPres.Slides[Convert.ToInt32(_temp)].SlideShowTransition.EntryEffect);
                        }
                        string _filterTxt = "相同";
                        if (_effectList.Count > 1)
                        {
                            _filterTxt = "不同";
                        }
                        returnValue = string.Format("幻灯片{0}切换方式:{1}", SlideNums, _filterTxt);
                    }
                }
                //效果
                else
                {
                    // Without 是否相同, the EntryEffect enum name of this slide is returned.
                    returnValue = _slide.SlideShowTransition.EntryEffect.ToString();
                }
            }
            //背景填充
            else if (def2.Contains("背景设置"))
            {
                MSPowerPoint.ShapeRange _shapeRg = null;
                // The background in effect is found by walking upward: the slide's own background
                // when it does not follow the master, else the layout's, else the master's.
                if (_slide.FollowMasterBackground != MsoTriState.msoTrue)
                {
                    _shapeRg = _slide.Background;
                }
                else if (_slide.CustomLayout.FollowMasterBackground != MsoTriState.msoTrue)
                {
                    _shapeRg = _slide.CustomLayout.Background;
                }
                else
                {
                    _shapeRg = _slide.Master.Background;
                }
                string _bgFill = "";
                // Each fill type maps to its own label. Gradient adds fore and back colors, solid
                // adds its color and optionally its transparency, and patterned adds its pattern
                // and optionally its colors. Fill types not listed leave the text empty.
                if (_shapeRg.Fill.Type == MsoFillType.msoFillMixed)
                {
                    _bgFill = "背景填充 - 无";
                }
                else if (_shapeRg.Fill.Type == MsoFillType.msoFillGradient)
                {
                    _bgFill = "背景填充 - 渐变|";
                    _bgFill += string.Format("背景填充-预设颜色(ForeColor:{0}|BackColor:{1})|", _shapeRg.Fill.ForeColor.RGB.ToString(), _shapeRg.Fill.BackColor.RGB.ToString());
                    if (def2.Contains("渐变填充类型"))
                    {
                        _bgFill += string.Format("类型:{0}|", _shapeRg.Fill.GradientStyle.ToString() + "|");
                    }
                }
                else if (_shapeRg.Fill.Type == MsoFillType.msoFillSolid)
                {
                    _bgFill = string.Format("背景填充 - 纯色:{0}|", _shapeRg.Fill.ForeColor.RGB.ToString());
                    if (def2.Contains("透明度"))
                    {
                        _bgFill += string.Format("透明度:{0}|", _shapeRg.Fill.Transparency.ToString());
                    }
                }
                else if (_shapeRg.Fill.Type == MsoFillType.msoFillTextured)
                {
                    _bgFill = "背景填充 - 纹理填充";
                }
                else if (_shapeRg.Fill.Type == MsoFillType.msoFillPatterned)
                {
                    _bgFill = string.Format("图案填充：{0}|", _shapeRg.Fill.Pattern.ToString());
                    if (def2.Contains("前景色"))
                    {
                        _bgFill += string.Format("前景色：{0}|", _shapeRg.Fill.ForeColor.RGB.ToString());
                    }
                    if (def2.Contains("背景色"))
                    {
                        _bgFill += string.Format("背景色：{0}|", _shapeRg.Fill.BackColor.RGB.ToString());
                    }
                }
                else if (_shapeRg.Fill.Type == MsoFillType.msoFillPicture)
                {
                    _bgFill = "背景填充 - 图片";
                }
                returnValue += _bgFill;
            }
            if (def2.Contains("是否隐藏背景图形"))
            {
                bool _hide = false;
                // Background graphics count as hidden when either the slide or its layout turns
                // off master shapes.
                if (_slide.DisplayMasterShapes == MsoTriState.msoFalse ||
                     _slide.CustomLayout.DisplayMasterShapes == MsoTriState.msoFalse)
                {
                    _hide = true;
                }
                returnValue += string.Format("是否隐藏背景图形：{0}|", _hide.ToString());
            }

            // Trimming the '|' at the ends removes the last separator left by any section above.
            return returnValue.Trim('|');
        }
        #endregion
    }
}
