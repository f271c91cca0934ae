/*
 * Reads one property of a PowerPoint presentation, mostly of a table on a chosen slide, and
 * returns it as a KsAnswerOfString. KsAnswerTxt holds the value as text, and ErrInfo holds a
 * message when the value cannot be found. GetKsAnswer is the entry point: it parses
 * OpvbKey.PropKey into a PptTableEnum, picks the slide by SlideNum and branches per property,
 * usually locating the table as the TableNum-th table-bearing shape on that slide. The private
 * helpers each read one kind of detail (cell text, border lines, cell properties, shapes in an
 * embedded presentation) from inherited settings such as Row, Col, CellsType, Count and the Define
 * fields. Exceptions raised inside the main try block become a generic error message instead of
 * propagating.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Office.Interop.PowerPoint;
using FenlaFen.ParseParam;
using FenlaFen.Utils;

namespace FenlaFen.Com
{
    /// <summary>
    /// Settings such as SlideNum, TableNum, Row, Col, CellsType, LinkedExcelName, Count and Define1
    /// to Define8 come from AbstractPptParseParamOfTable; this class only reads them, except that
    /// the GetLinkedOLEObjectName branch can overwrite TableNum.
    /// </summary>
    class PptParseParamOfTableCom : AbstractPptParseParamOfTable
    {
        /// <summary>
        /// Expects obj to be a live _Presentation. Each branch either fills KsAnswerTxt (sometimes
        /// with KsAnswerDescription) or sets ErrInfo; some branches that find nothing set neither
        /// and fall through to the final return.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString ksAnswer = new KsAnswerOfString();
            // The type check runs before the try block so that a wrong object yields a readable
            // error rather than an exception.
            _Presentation objPres = obj as _Presentation;
            if (objPres == null)
            {
                ksAnswer.ErrInfo = "[PptParseParamOfTableCom]不是要求的MSPowerPoint._Presentation类型！";
                return ksAnswer;
            }

            PptTableEnum propType = PptTableEnum.NotSupport;
            // Parsing ignores case, so a PropKey of "tableheight" selects TableHeight; an empty,
            // null or unknown key makes Enum.Parse throw, and that is mapped to NotSupport.
            try { propType = (PptTableEnum)Enum.Parse(typeof(PptTableEnum), this.OpvbKey.PropKey, true); }
            catch (Exception) { propType = PptTableEnum.NotSupport; }
            if (propType == PptTableEnum.NotSupport)
            {
                ksAnswer.ErrInfo = "不支持的属性类型！";
                return ksAnswer;
            }

            try
            {
                // Slides are 1-based, so SlideNum equal to the slide count is still valid; with 3
                // slides, SlideNum 1 to 3 pass.
                if (objPres.Slides.Count < SlideNum)
                {
                    ksAnswer.ErrInfo = "考生幻灯片个数小于指定的参数！";
                    return ksAnswer;
                }
                // A SlideNum of 0 or below passes the count check, and the indexer's exception
                // then ends in the outer catch.
                Slide slide = objPres.Slides[this.SlideNum];
                int shpCount = slide.Shapes.Count;
                // A slide with n shapes can hold at most n tables, so a TableNum larger than the
                // shape count is rejected before any shape is inspected. A TableNum of -1 always
                // passes this test.
                if (this.TableNum > shpCount)
                {
                    ksAnswer.ErrInfo = "未在指定的位置找到表格！";
                    return ksAnswer;
                }
                string errInfo = string.Empty;
                // Tables are counted only among shapes whose HasTable is msoTrue, so with shapes
                // [picture, table, text box, table] a TableNum of 2 selects the fourth shape.
                if (propType == PptTableEnum.HasTable || propType == PptTableEnum.TableHeight || propType == PptTableEnum.TableWidth)
                {
                    int findTables = 0;
                    for (int shpIdx = 1; shpIdx <= shpCount; shpIdx++)
                    {
                        if (slide.Shapes[shpIdx].HasTable != Microsoft.Office.Core.MsoTriState.msoTrue)
                            continue;
                        ++findTables;
                        // In this branch TableNum must match exactly; a TableNum of -1 never
                        // equals the running count, so the loop ends and the not-found error is
                        // set.
                        if (findTables != this.TableNum)
                            continue;
                        var tblTmp = slide.Shapes[shpIdx].Table;
                        switch (propType)
                        {
                            case PptTableEnum.HasTable:
                                int rw = tblTmp.Rows.Count, cl = tblTmp.Columns.Count;
                                // Row and Col act as minimum sizes here, not as a cell address: a
                                // 3*4 table with Row 3 and Col 2 gives "true", while Row 4 gives
                                // "false". Both outcomes report the actual size in the
                                // description.
                                if (this.Row <= rw && this.Col <= cl)
                                {
                                    ksAnswer.KsAnswerDescription = "找到表格,表格行列数为:'" + rw + "*" + cl + "'。";
                                    ksAnswer.KsAnswerTxt = "true";
                                }
                                else
                                {
                                    ksAnswer.KsAnswerDescription = "找到表格但不符合要求,表格行列数为:'" + rw + "*" + cl + "'。";
                                    ksAnswer.KsAnswerTxt = "false";
                                }
                                break;
                            case PptTableEnum.TableHeight:
                                // Height and Width are read from the shape holding the table, not
                                // from the table, in the points PowerPoint reports.
                                ksAnswer.KsAnswerTxt = slide.Shapes[shpIdx].Height.ToString();
                                break;
                            case PptTableEnum.TableWidth:
                                ksAnswer.KsAnswerTxt = slide.Shapes[shpIdx].Width.ToString();
                                break;
                        }
                        return ksAnswer;
                    }
                    // Reached only when the slide holds fewer than TableNum table shapes.
                    ksAnswer.ErrInfo = "未在指定的位置找到表格！";
                    return ksAnswer;
                }
                else if (propType == PptTableEnum.Cell)
                {
                    // findPptTableCellContent repeats the slide and table search. Empty text with
                    // an empty description means nothing readable was found without a specific
                    // reason; a message in the description explains an out-of-range slide or
                    // position.
                    string cellTxt = ksAnswer.KsAnswerTxt = this.findPptTableCellContent(objPres, this.SlideNum, this.TableNum, this.Row, this.Col, out errInfo);
                    ksAnswer.KsAnswerDescription = errInfo;
                }
                else if (propType == PptTableEnum.Cell_LineStyleVisible)
                {
                    // Reads one border of the addressed cell, chosen by CellsType through the
                    // late-bound Borders._Index call; a bad Row, Col or CellsType throws and ends
                    // in the outer catch.
                    int findTables = 0;
                    for (int shpIdx = 1; shpIdx <= shpCount; shpIdx++)
                    {
                        if (slide.Shapes[shpIdx].HasTable != Microsoft.Office.Core.MsoTriState.msoTrue)
                            continue;
                        ++findTables;
                        if (findTables != this.TableNum)
                            continue;
                        var tblTmp = slide.Shapes[shpIdx].Table;
                        //首先获取边框线属性
                        dynamic borderLine = tblTmp.Cell(this.Row, this.Col).Borders._Index(this.CellsType);
                        // Visible is a tri-state value whose true is -1, so negating it gives "1"
                        // for a visible border and "0" for a hidden one.
                        ksAnswer.KsAnswerTxt = (borderLine.Visible * -1).ToString();
                        return ksAnswer;
                    }
                    ksAnswer.ErrInfo = "未找到指定表格!";
                }
                else if (propType == PptTableEnum.Cell_LineProps)
                {
                    int findTables = 0;
                    for (int shpIdx = 1; shpIdx <= shpCount; shpIdx++)
                    {
                        if (slide.Shapes[shpIdx].HasTable != Microsoft.Office.Core.MsoTriState.msoTrue)
                            continue;
                        ++findTables;
                        if (findTables != this.TableNum)
                            continue;
                        var tblTmp = slide.Shapes[shpIdx].Table;
                        dynamic borderLine = tblTmp.Cell(this.Row, this.Col).Borders._Index(this.CellsType);
                        // GetCellLineProps turns the same border into text listing the properties
                        // named in Define1.
                        ksAnswer.KsAnswerTxt = GetCellLineProps(borderLine);
                        return ksAnswer;
                    }
                    ksAnswer.ErrInfo = "未找到指定表格!";
                }
                else if (propType == PptTableEnum.IsSameOfCellStyle_Bevel)
                {
                    // Decides whether the cells share one bevel type. The first cell with a text
                    // frame sets the reference top and bottom bevel types and starts both counters
                    // at 1. Later cells add to top when their top bevel matches, and otherwise add
                    // to bottom when their bottom bevel matches.
                    int findTables = 0;
                    for (int shpIdx = 1; shpIdx <= shpCount; shpIdx++)
                    {
                        if (slide.Shapes[shpIdx].HasTable != Microsoft.Office.Core.MsoTriState.msoTrue)
                            continue;
                        ++findTables;
                        if (findTables != this.TableNum)
                            continue;
                        var tblTmp = slide.Shapes[shpIdx].Table;
                        int rw = tblTmp.Rows.Count, cl = tblTmp.Columns.Count;
                        // total counts every cell, including cells without a text frame, which
                        // never add to either counter, so any such cell makes the answer "false".
                        // For example, a 2*3 table needs top or bottom to reach 6.
                        int total = rw * cl;
                        int btm = 0, top = 0;
                        Microsoft.Office.Core.MsoBevelType btmN = Microsoft.Office.Core.MsoBevelType.msoBevelNone, tpN = Microsoft.Office.Core.MsoBevelType.msoBevelNone;
                        for (int rr = 1; rr <= rw; rr++)
                        {
                            for (int cc = 1; cc <= cl; cc++)
                            {
                                var cell = tblTmp.Cell(rr, cc);

                                if (cell.Shape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
                                {
                                    if (btm == 0 || top == 0)
                                    {
                                        btmN = cell.Shape.TextFrame2.ThreeD.BevelBottomType; tpN = cell.Shape.TextFrame2.ThreeD.BevelTopType;
                                        btm++; top++;
                                    }
                                    else if (tpN.Equals(cell.Shape.TextFrame2.ThreeD.BevelTopType)) top++;
                                    else if (btmN.Equals(cell.Shape.TextFrame2.ThreeD.BevelBottomType)) btm++;
                                }
                            }
                        }
                        // One of the two counters reaching the cell count is enough for "true".
                        if (btm == total || top == total)
                            ksAnswer.KsAnswerTxt = "true";
                        else
                            ksAnswer.KsAnswerTxt = "false";
                        return ksAnswer;
                    }
                    ksAnswer.ErrInfo = "未找到指定表格!";
                }
                else if (propType == PptTableEnum.TableCellBevelBottomStyle || propType == PptTableEnum.TableCellBevelTopStyle)
                {
                    int findTables = 0;
                    for (int shpIdx = 1; shpIdx <= shpCount; shpIdx++)
                    {
                        if (slide.Shapes[shpIdx].HasTable != Microsoft.Office.Core.MsoTriState.msoTrue)
                            continue;
                        ++findTables;
                        if (findTables != this.TableNum)
                            continue;
                        var tblTmp = slide.Shapes[shpIdx].Table;
                        int rw = tblTmp.Rows.Count, cl = tblTmp.Columns.Count;
                        // This branch checks the address first, so a Row or Col outside the table
                        // gives a message with the real size instead of an exception.
                        if (this.Row > rw || this.Col > cl)
                        {
                            ksAnswer.ErrInfo = "未找到指定表格!表格行列数为:'" + rw + "*" + cl + "'。";
                            return ksAnswer;
                        }
                        // The bevel types are read through TextFrame2.ThreeD, so a cell shape
                        // without a text frame yields an error rather than a value.
                        if (tblTmp.Cell(this.Row, this.Col).Shape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
                        {
                            switch (propType)
                            {
                                case PptTableEnum.TableCellBevelBottomStyle: ksAnswer.KsAnswerTxt = tblTmp.Cell(this.Row, this.Col).Shape.TextFrame2.ThreeD.BevelBottomType.ToString();
                                    break;
                                case PptTableEnum.TableCellBevelTopStyle: ksAnswer.KsAnswerTxt = tblTmp.Cell(this.Row, this.Col).Shape.TextFrame2.ThreeD.BevelTopType.ToString();
                                    break;
                            }
                        }
                        else
                            ksAnswer.ErrInfo = "未得到单元格的凹凸效果值";

                        return ksAnswer;
                    }
                    ksAnswer.ErrInfo = "未找到指定表格!";
                }
                else if (propType == PptTableEnum.IsExistsLinkedOleExcelTable)
                {
                    // This branch and the next scan every shape on the slide and do not use
                    // TableNum. The first match wins; when nothing matches, the answer is returned
                    // with neither text nor error.
                    for (int shpIdx = 1; shpIdx <= slide.Shapes.Count; shpIdx++)
                    {
                        if (slide.Shapes[shpIdx].Type == Microsoft.Office.Core.MsoShapeType.msoLinkedOLEObject)//链接OLE对象
                        {
                            // A linked object matches when its source path contains
                            // LinkedExcelName, compared case-sensitively.
                            if (slide.Shapes[shpIdx].LinkFormat != null && slide.Shapes[shpIdx].LinkFormat.SourceFullName.Contains(this.LinkedExcelName))
                            {
                                ksAnswer.KsAnswerTxt = "true";
                                ksAnswer.KsAnswerDescription = "找到链接的OLE对象";
                                return ksAnswer;
                            }
                        }
                        else if (slide.Shapes[shpIdx].Type == Microsoft.Office.Core.MsoShapeType.msoEmbeddedOLEObject)//嵌入OLE对象
                        {
                            // An embedded object matches when its ProgID contains "excel.sheet" in
                            // any letter case, so LinkedExcelName plays no part for embedded
                            // objects here.
                            if (slide.Shapes[shpIdx].OLEFormat != null && !String.IsNullOrEmpty(slide.Shapes[shpIdx].OLEFormat.ProgID) && slide.Shapes[shpIdx].OLEFormat.ProgID.ToLower().Contains("Excel.Sheet".ToLower()))
                            {
                                ksAnswer.KsAnswerTxt = "true";
                                ksAnswer.KsAnswerDescription = "找到wdInlineShapeEmbeddedOLEObject类型的表格";
                                return ksAnswer;
                            }
                        }
                    }
                }
                else if (propType == PptTableEnum.IsExistsLinkedOleObject)
                {
                    for (int shpIdx = 1; shpIdx <= slide.Shapes.Count; shpIdx++)
                    {
                        if (slide.Shapes[shpIdx].Type == Microsoft.Office.Core.MsoShapeType.msoLinkedOLEObject)//链接OLE对象
                        {
                            if (slide.Shapes[shpIdx].LinkFormat != null && slide.Shapes[shpIdx].LinkFormat.SourceFullName.Contains(this.LinkedExcelName))
                            {
                                ksAnswer.KsAnswerTxt = "true";
                                ksAnswer.KsAnswerDescription = "找到链接的OLE对象";
                                return ksAnswer;
                            }
                        }
                        else if (slide.Shapes[shpIdx].Type == Microsoft.Office.Core.MsoShapeType.msoEmbeddedOLEObject)//嵌入OLE对象
                        {
                            // Here the ProgID itself must contain LinkedExcelName, compared
                            // case-sensitively, so embedded objects of any kind named by that
                            // setting are found.
                            if (slide.Shapes[shpIdx].OLEFormat != null && !String.IsNullOrEmpty(slide.Shapes[shpIdx].OLEFormat.ProgID) && slide.Shapes[shpIdx].OLEFormat.ProgID.Contains(this.LinkedExcelName))
                            {
                                ksAnswer.KsAnswerTxt = "true";
                                ksAnswer.KsAnswerDescription = "找到wdInlineShapeEmbeddedOLEObject类型的对象";
                                return ksAnswer;
                            }
                        }
                    }
                }
                else if (propType == PptTableEnum.GetPptOleObjectSildeSize)
                {
                    // Uses the first embedded object whose ProgID contains "PowerPoint". Its
                    // OLEFormat.Object is reached late-bound, so a failure to obtain it throws
                    // into the outer catch.
                    for (int shpIdx = 1; shpIdx <= slide.Shapes.Count; shpIdx++)
                    {
                        if (slide.Shapes[shpIdx].Type == Microsoft.Office.Core.MsoShapeType.msoEmbeddedOLEObject)//嵌入OLE对象
                        {
                            if (slide.Shapes[shpIdx].OLEFormat != null && !String.IsNullOrEmpty(slide.Shapes[shpIdx].OLEFormat.ProgID) && slide.Shapes[shpIdx].OLEFormat.ProgID.Contains("PowerPoint"))
                            {
                                // SlideSize is read from the embedded presentation's PageSetup and
                                // turned into text as returned.
                                ksAnswer.KsAnswerTxt = slide.Shapes[shpIdx].OLEFormat.Object.PageSetup.SlideSize.ToString();
                                ksAnswer.KsAnswerDescription = "嵌入的ppt的幻灯片尺寸";
                                return ksAnswer;
                            }
                        }
                    }
                }
                else if (propType == PptTableEnum.IsExistsPptOleObjectPics
                    || propType == PptTableEnum.PptOleObjectBgFillType
                    || propType == PptTableEnum.PptOleObjectBgFillForeColor
                    || propType == PptTableEnum.PptOleObjectShapeProps)
                {
                    #region 获取嵌入Ppt对象
                    // Only the first embedded PowerPoint object on the slide is used: once one is
                    // found, every path returns, so later embedded objects are never examined.
                    for (int shpIdx = 1; shpIdx <= slide.Shapes.Count; shpIdx++)
                    {
                        if (slide.Shapes[shpIdx].Type != Microsoft.Office.Core.MsoShapeType.msoEmbeddedOLEObject//嵌入OLE对象
                            || slide.Shapes[shpIdx].OLEFormat == null
                            || String.IsNullOrEmpty(slide.Shapes[shpIdx].OLEFormat.ProgID)
                            || !slide.Shapes[shpIdx].OLEFormat.ProgID.Contains("PowerPoint"))
                            continue;
                        dynamic pptOle = slide.Shapes[shpIdx].OLEFormat.Object;
                        int count = pptOle.Slides.Count;
                        // Define1 selects a 1-based slide of the embedded presentation and
                        // defaults to 1 when empty; a non-numeric Define1 makes Convert throw into
                        // the outer catch.
                        int index = String.IsNullOrEmpty(this.Define1) ? 1 : Convert.ToInt32(this.Define1);
                        if (index > count)
                        {
                            ksAnswer.ErrInfo = "未找到指定参数下的嵌入Ppt对象";
                            return ksAnswer;
                        }

                        // Assigning the late-bound slide to the typed Slide lets the branches
                        // below use the interop properties directly.
                        Slide slideEmbedded = pptOle.Slides[index];
                        #endregion

                        if (propType == PptTableEnum.IsExistsPptOleObjectPics)
                        {
                            foreach (Microsoft.Office.Interop.PowerPoint.Shape shp in slideEmbedded.Shapes)
                            {
                                // Pictures count whether inserted directly, linked, or held by a
                                // placeholder; the first hit returns "true".
                                if (shp.Type == Microsoft.Office.Core.MsoShapeType.msoPicture
                                    || shp.Type == Microsoft.Office.Core.MsoShapeType.msoLinkedPicture
                                    || (shp.Type == Microsoft.Office.Core.MsoShapeType.msoPlaceholder && (shp.PlaceholderFormat.ContainedType == Microsoft.Office.Core.MsoShapeType.msoPicture || shp.PlaceholderFormat.ContainedType == Microsoft.Office.Core.MsoShapeType.msoLinkedPicture)))
                                {
                                    ksAnswer.KsAnswerTxt = "true";
                                    return ksAnswer;
                                }
                            }
                            ksAnswer.ErrInfo = "未找到嵌入对象中指定幻灯片中的图片";
                        }
                        else if (propType == PptTableEnum.PptOleObjectBgFillType)
                        {
                            // Fill type and fore colour come from the embedded slide's background,
                            // the colour as its RGB integer in text.
                            ksAnswer.KsAnswerTxt = slideEmbedded.Background.Fill.Type.ToString();
                        }
                        else if (propType == PptTableEnum.PptOleObjectBgFillForeColor)
                        {
                            ksAnswer.KsAnswerTxt = slideEmbedded.Background.Fill.ForeColor.RGB.ToString();
                        }
                        else if (propType == PptTableEnum.PptOleObjectShapeProps)
                        {
                            // GetPptOleObjShpAttr builds its own answer, which is returned
                            // directly.
                            return this.GetPptOleObjShpAttr(slideEmbedded);
                        }
                        return ksAnswer;
                    }
                    // Reached when the slide holds no embedded object whose ProgID contains
                    // "PowerPoint".
                    ksAnswer.ErrInfo = "未找到考生作答的嵌入对象！";
                }
                else if (propType == PptTableEnum.GetLinkedOLEObjectName)
                {
                    // A TableNum of -1 is rewritten to 1 on the instance itself, so the changed
                    // value stays for later calls on the same object.
                    if (this.TableNum == -1)
                        this.TableNum = 1;
                    int findTables = 0;
                    for (int shpIdx = 1; shpIdx <= slide.Shapes.Count; shpIdx++)
                    {
                        if (slide.Shapes[shpIdx].Type != Microsoft.Office.Core.MsoShapeType.msoLinkedOLEObject)//链接OLE对象
                            continue;
                        ++findTables;
                        // Only linked OLE objects are counted, so TableNum here means the n-th
                        // linked object, not the n-th table. When nothing is returned, neither
                        // text nor error is set.
                        if (findTables == this.TableNum)
                        {
                            if (slide.Shapes[shpIdx].LinkFormat != null)
                            {
                                // SourceFullName is the linked source's full name as PowerPoint
                                // stores it.
                                ksAnswer.KsAnswerTxt = slide.Shapes[shpIdx].LinkFormat.SourceFullName;
                                return ksAnswer;
                            }
                        }
                    }
                }
                else if (propType == PptTableEnum.TableCellHorizontalAlign
                    || propType == PptTableEnum.TableCellVerticalAlign
                    || propType == PptTableEnum.TableStyle
                    || propType == PptTableEnum.TableStyleOptions_BandedRows
                    || propType == PptTableEnum.TableStyleOptions_BandedColumns
                    || propType == PptTableEnum.TableStyleOptions_HeaderRow
                    || propType == PptTableEnum.CellSize
                    || propType == PptTableEnum.RowHeight
                    || propType == PptTableEnum.TableBackgroundFillType
                    || propType == PptTableEnum.TblColumnWidth
                    || propType == PptTableEnum.CellFontProps
                    )
                {
                    int findTables = 0;
                    for (int shpIdx = 1; shpIdx <= shpCount; shpIdx++)
                    {
                        if (slide.Shapes[shpIdx].HasTable != Microsoft.Office.Core.MsoTriState.msoTrue)
                            continue;
                        ++findTables;
                        // A TableNum of -1 accepts the first table found; since every case returns
                        // afterwards, only one table is ever read.
                        if (findTables != this.TableNum && this.TableNum != -1)
                            continue;
                        var tblTmp = slide.Shapes[shpIdx].Table;
                        switch (propType)
                        {
                            // Cell-level cases (alignment, font size, font properties) read the
                            // cell at Row and Col without a bounds check; an address outside the
                            // table throws into the outer catch.
                            case PptTableEnum.TableCellHorizontalAlign:
                                ksAnswer.KsAnswerTxt = tblTmp.Cell(this.Row, this.Col).Shape.TextFrame.TextRange.ParagraphFormat.Alignment.ToString();
                                break;
                            case PptTableEnum.TableCellVerticalAlign:
                                ksAnswer.KsAnswerTxt = tblTmp.Cell(this.Row, this.Col).Shape.TextFrame.VerticalAnchor.ToString();
                                break;
                            case PptTableEnum.TableStyle:
                                ksAnswer.KsAnswerTxt = tblTmp.Style.Name;
                                break;
                            case PptTableEnum.CellSize:
                                ksAnswer.KsAnswerTxt = tblTmp.Cell(this.Row, this.Col).Shape.TextFrame.TextRange.Font.Size.ToString();
                                break;
                            case PptTableEnum.CellFontProps:
                                return this.GetCellFontProps(tblTmp.Cell(this.Row, this.Col));
                            case PptTableEnum.RowHeight:
                                // Define1 decides the unit. With "厘米" in it, the row height in
                                // points is converted by ScoringConst.PointsToCm_Mm_Inch;
                                // otherwise the raw point value is returned. A null Define1 throws
                                // into the outer catch.
                                if (this.Define1.Contains("厘米"))
                                    ksAnswer.KsAnswerTxt = ScoringConst.PointsToCm_Mm_Inch(tblTmp.Rows[this.Row].Height, "厘米").ToString();
                                else
                                    ksAnswer.KsAnswerTxt = tblTmp.Rows[this.Row].Height.ToString();
                                break;
                            case PptTableEnum.TblColumnWidth:
                                ksAnswer.KsAnswerTxt = tblTmp.Columns[this.Col].Width.ToString();
                                break;
                            case PptTableEnum.TableStyleOptions_BandedRows:
                                // The banding and header-row flags are tri-state values, so their
                                // text is the enum name, such as msoTrue.
                                ksAnswer.KsAnswerTxt = tblTmp.HorizBanding.ToString();
                                break;
                            case PptTableEnum.TableStyleOptions_BandedColumns:
                                ksAnswer.KsAnswerTxt = tblTmp.VertBanding.ToString();
                                break;
                            case PptTableEnum.TableStyleOptions_HeaderRow:
                                ksAnswer.KsAnswerTxt = tblTmp.FirstRow.ToString();
                                break;
                            case PptTableEnum.TableBackgroundFillType:
                                ksAnswer.KsAnswerTxt = tblTmp.Background.Fill.Type.ToString();
                                break;
                        }
                        return ksAnswer;
                    }
                    ksAnswer.ErrInfo = "未找到指定表格!";
                }
                else if (propType == PptTableEnum.Cell_Props)
                {
                    // Collects properties of the cell at Row and Col into a '|'-joined text,
                    // chosen by keywords in Define1. GetTables returns the TableNum-th table, or
                    // every table when TableNum is -1.
                    string pptblProp = "";
                    List<Microsoft.Office.Interop.PowerPoint.Table> tables = GetTables(slide);
                    if (tables.Count <= 0)
                    {
                        ksAnswer.ErrInfo = "未找到指定表格!";
                        return ksAnswer;
                    }
                    foreach (Microsoft.Office.Interop.PowerPoint.Table table in tables)
                    {
                        // Tables too small for Row and Col, or whose cell cannot be fetched, are
                        // skipped rather than failing the whole lookup.
                        if (!IsExsitCell(table))
                            continue;
                        Microsoft.Office.Interop.PowerPoint.Cell cell = table.Cell(Row, Col);
                        //填充色填充
                        if (Define1.Contains("填充色"))
                        {
                            // With "填充色" in Define1 the fill is described first. Textured, picture
                            // and mixed fills add a fixed word; any other fill type adds the fore
                            // colour as an RGB integer.
                            switch (cell.Shape.Fill.Type)
                            {
                                case Microsoft.Office.Core.MsoFillType.msoFillTextured: pptblProp += "纹理填充"; break;
                                case Microsoft.Office.Core.MsoFillType.msoFillPicture: pptblProp += "图片填充"; break;
                                case Microsoft.Office.Core.MsoFillType.msoFillMixed: pptblProp += "无填充"; break;
                                default:
                                    pptblProp += string.Format("填充：{0}|", cell.Shape.Fill.ForeColor.RGB.ToString());
                                    break;
                            }
                        }

                        //字体           
                        if (Define1.Contains("字体"))
                        {
                            // The text keywords are tested in this order, and only the first one
                            // present is reported. Its break leaves the table loop, so with
                            // TableNum -1 only the first table that has the cell is read. When
                            // Define1 holds only "填充色", no break happens and every table adds its
                            // fill text.
                            pptblProp += string.Format("字体：{0}|", cell.Shape.TextFrame.TextRange.Font.Name);
                            break;
                        }
                        //字号
                        else if (Define1.Contains("字号"))
                        {
                            pptblProp += string.Format("字号：{0}|", cell.Shape.TextFrame.TextRange.Font.Size);
                            break;
                        }
                        //加粗
                        else if (Define1.Contains("加粗"))
                        {
                            pptblProp += string.Format("加粗：{0}|", cell.Shape.TextFrame.TextRange.Font.Bold);
                            break;
                        }
                        //颜色
                        else if (Define1.Contains("颜色"))
                        {
                            pptblProp += string.Format("颜色：{0}|", cell.Shape.TextFrame.TextRange.Font.Color.RGB.ToString());
                            break;
                        }
                        //对齐
                        else if (Define1.Contains("对齐"))
                        {
                            // "对齐" without "水平对齐" or "垂直对齐" adds nothing and lets the loop go on
                            // to the next table.
                            if (Define1.Contains("水平对齐"))
                            {
                                pptblProp += string.Format("水平对齐：{0}|", cell.Shape.TextFrame.TextRange.ParagraphFormat.Alignment.ToString());
                                break;
                            }
                            else if (Define1.Contains("垂直对齐"))
                            {
                                pptblProp += string.Format("垂直对齐：{0}|", cell.Shape.TextFrame.VerticalAnchor.ToString());
                                break;
                            }
                        }
                    }
                    // Trimming drops the outer separators; for example, "填充：255|字号：18|" becomes
                    // "填充：255|字号：18".
                    ksAnswer.KsAnswerTxt = pptblProp.Trim('|');
                }

            }
            catch { ksAnswer.ErrInfo = "无效属性信息"; }
            // Branches without their own return arrive here with whatever text or error they set.
            return ksAnswer;
        }


        /// <summary>
        /// Reads a property of the cell named by Define8 through
        /// ComReflectionUtils.GetPropertyByProps. An empty or whitespace Define8 is reported
        /// instead of being passed on. The result is turned into text, so a null result throws;
        /// since this runs inside GetKsAnswer's try block, the outer catch handles it.
        /// </summary>
        private KsAnswerOfString GetCellFontProps(Microsoft.Office.Interop.PowerPoint.Cell cell)
        {
            KsAnswerOfString ksAnswer = new KsAnswerOfString();
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            if (string.IsNullOrWhiteSpace(this.Define8))
            {
                ksAnswer.ErrInfo = "Define8参数没有定义！";
                return ksAnswer;
            }
            ksAnswer.KsAnswerTxt = ComReflectionUtils.GetPropertyByProps(cell, Define8).ToString();
            return ksAnswer;
        }

        /// <summary>
        /// Returns the TableNum-th table-bearing shape's table, or all tables on the slide when
        /// TableNum is -1; a value matching no table gives an empty list. Counting mirrors
        /// GetKsAnswer, so TableNum 2 on [table, picture, table] returns the third shape's table.
        /// </summary>
        private List<Microsoft.Office.Interop.PowerPoint.Table> GetTables(Microsoft.Office.Interop.PowerPoint.Slide slide)
        {
            List<Microsoft.Office.Interop.PowerPoint.Table> tables = new List<Microsoft.Office.Interop.PowerPoint.Table>();
            int findTables = 0;
            for (int shpIdx = 1; shpIdx <= slide.Shapes.Count; shpIdx++)
            {
                if (slide.Shapes[shpIdx].HasTable == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    ++findTables;
                    if (findTables == this.TableNum || this.TableNum == -1)
                    {
                        tables.Add(slide.Shapes[shpIdx].Table);
                    }
                }
            }
            return tables;
        }

        /// <summary>
        /// Checks the bounds and also that the cell can be fetched, swallowing the exception from
        /// Cell so callers only see false.
        /// </summary>
        private bool IsExsitCell(Microsoft.Office.Interop.PowerPoint.Table tbl)
        {
            bool rval = false;
            if (tbl.Rows.Count >= Row && tbl.Columns.Count >= Col)
            {
                try
                {
                    var cell = tbl.Cell(Row, Col);
                    rval = true;
                }
                catch
                { }
            }
            return rval;
        }

        /// <summary>
        /// 根据给定的ppt演示文档，找到该文档中指定幻灯片的指定的表格的指定行与列交叉处的单元格的文本内容
        /// </summary>
        private string findPptTableCellContent(_Presentation objPres, int slideNum, int tableNum, int tblRow, int tblCol, out string msg)
        {
            // Searches the slide again in the same way as GetKsAnswer. It sets msg when the slide
            // or table position is out of range. The result is empty and msg stays empty when
            // fewer than tableNum tables exist, when Row or Col lies outside the table, or when
            // the cell has no text frame.
            msg = string.Empty;
            string cellTxt = string.Empty;
            if (objPres.Slides.Count < slideNum)
            {
                msg = "考生幻灯片个数小于给定参数，未找到表格";
                return cellTxt;
            }
            Slide slideSrc = objPres.Slides[slideNum];
            int shapeCount = slideSrc.Shapes.Count;
            if (tableNum > shapeCount)
            {
                msg = "未在指定的位置找到表格";
                return cellTxt;
            }
            int findTables = 0;
            for (int shpIdx = 1; shpIdx <= shapeCount; shpIdx++)
            {
                if (slideSrc.Shapes[shpIdx].HasTable != Microsoft.Office.Core.MsoTriState.msoTrue)
                    continue;
                ++findTables;
                if (findTables == tableNum)
                {
                    var tbl = slideSrc.Shapes[shpIdx].Table;
                    int rowCount = tbl.Rows.Count, colCount = tbl.Columns.Count;
                    if (tblRow <= rowCount && tblCol <= colCount)
                    {
                        if (tbl.Cell(tblRow, tblCol).Shape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
                            return tbl.Cell(tblRow, tblCol).Shape.TextFrame.TextRange.Text;
                    }
                    break;
                }
            }
            return cellTxt;
        }

        /// <summary>
        /// Reports one property of the Count-th shape of a given type on an embedded slide. Define2
        /// names the MsoShapeType, ignoring case; when it is empty the type stays
        /// msoShapeTypeMixed. An unknown name makes Enum.Parse throw, which ends in GetKsAnswer's
        /// catch.
        /// </summary>
        private KsAnswerOfString GetPptOleObjShpAttr(Microsoft.Office.Interop.PowerPoint.Slide slide)
        {
            KsAnswerOfString ksAnswer = new KsAnswerOfString();
            int before = 0;
            Microsoft.Office.Core.MsoShapeType shp_t = Microsoft.Office.Core.MsoShapeType.msoShapeTypeMixed;
            if (!String.IsNullOrEmpty(this.Define2))
            {
                shp_t = (Microsoft.Office.Core.MsoShapeType)Enum.Parse(typeof(Microsoft.Office.Core.MsoShapeType), this.Define2, true);
            }
            foreach (Microsoft.Office.Interop.PowerPoint.Shape shp in slide.Shapes)
            {
                // A shape matches when its own type equals the wanted type, or when it is a
                // placeholder containing that type, so a picture placeholder counts as msoPicture.
                if (shp_t != shp.Type
                    && (shp.Type != Microsoft.Office.Core.MsoShapeType.msoPlaceholder || shp_t != shp.PlaceholderFormat.ContainedType))
                    continue;
                ++before;
                // Count is 1-based: with Count 2 the second matching shape is read, and shapes of
                // other types do not advance the counter.
                if (before == this.Count)
                {
                    // Define3 picks the property by name, ignoring case: fill fore colour, back
                    // colour (both as RGB integers) or fill type, or position and size in points.
                    // Any other name returns an answer with neither text nor error.
                    if ("ForeColor".Equals(this.Define3, StringComparison.OrdinalIgnoreCase))
                    {
                        ksAnswer.KsAnswerTxt = shp.Fill.ForeColor.RGB.ToString();
                    }
                    else if ("BackColor".Equals(this.Define3, StringComparison.OrdinalIgnoreCase))
                    {
                        ksAnswer.KsAnswerTxt = shp.Fill.BackColor.RGB.ToString();
                    }
                    else if ("FillType".Equals(this.Define3, StringComparison.OrdinalIgnoreCase))
                    {
                        ksAnswer.KsAnswerTxt = shp.Fill.Type.ToString();
                    }
                    else if ("Left".Equals(this.Define3, StringComparison.OrdinalIgnoreCase))
                    {
                        ksAnswer.KsAnswerTxt = shp.Left.ToString();
                    }
                    else if ("Top".Equals(this.Define3, StringComparison.OrdinalIgnoreCase))
                    {
                        ksAnswer.KsAnswerTxt = shp.Top.ToString();
                    }
                    else if ("Width".Equals(this.Define3, StringComparison.OrdinalIgnoreCase))
                    {
                        ksAnswer.KsAnswerTxt = shp.Width.ToString();
                    }
                    else if ("Height".Equals(this.Define3, StringComparison.OrdinalIgnoreCase))
                    {
                        ksAnswer.KsAnswerTxt = shp.Height.ToString();
                    }
                    return ksAnswer;
                }
            }
            ksAnswer.ErrInfo = "未找到指定的Shape";
            return ksAnswer;
        }

        /// <summary>
        /// Only a visible border (Visible equal to -1, the tri-state true) is described. The
        /// Define1 keywords "线宽" and "颜色" add weight and RGB colour in that order, so "线宽颜色" might
        /// give "线宽：1|颜色：0". A visible border with neither keyword gives an empty string.
        /// </summary>
        private string GetCellLineProps(dynamic borderLine)
        {
            string propVals = "";
            if (borderLine.Visible == -1)
            {
                if (this.Define1.Contains("线宽"))
                {
                    propVals = (string)propVals + string.Format("线宽：{0}|", (object)borderLine.Weight);
                }
                if (this.Define1.Contains("颜色"))
                {
                    propVals = (string)propVals + string.Format("颜色：{0}|", (object)borderLine.ForeColor.RGB.ToString());
                }

                return propVals.Trim('|');

            }
            // A hidden or mixed border gives this fixed text rather than an error, so callers see
            // it in KsAnswerTxt.
            return "未设置边框线";
        }


    }
}
