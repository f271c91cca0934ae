using System.IO;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using A = DocumentFormat.OpenXml.Drawing;
using C = DocumentFormat.OpenXml.Drawing.Charts;

namespace Enterprise.Tests.Excel
{
    /// <summary>
    /// Writes a student's .xlsx: Sheet1 with A1 "Hello" (shared string) and B2 42, a conditional format
    /// on B2:B10 (bold, red, yellow fill), and a bar chart whose series fill is accent1 at 75% luminance.
    /// </summary>
    public static class ExcelWorkbookBuilder
    {
        /// <summary>
        /// Returns the folder, not the file, because the graders take a folder as TestPath. Nothing
        /// here deletes it.
        /// </summary>
        public static string NewFolderWith(string fileName)
        {
            string dir = Path.Combine(Path.GetTempPath(), "excel-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            Build(Path.Combine(dir, fileName));
            return dir;
        }

        public static void Build(string path)
        {
            using (SpreadsheetDocument doc = SpreadsheetDocument.Create(path, SpreadsheetDocumentType.Workbook))
            {
                WorkbookPart wb = doc.AddWorkbookPart();
                wb.Workbook = new Workbook(new Sheets());
                // Shared string index 0 is "Hello", which A1 refers to by its value "0".
                wb.AddNewPart<SharedStringTablePart>().SharedStringTable = new SharedStringTable(new SharedStringItem(new Text("Hello")));
                wb.AddNewPart<ThemePart>().Theme = new A.Theme { Name = "Office 主题" };
                // Differential format 0 is the one the conditional rule selects with FormatId = 0.
                wb.AddNewPart<WorkbookStylesPart>().Stylesheet = new Stylesheet(new DifferentialFormats(new DifferentialFormat(
                    new Font(new Bold(), new Color { Rgb = "FFFF0000" }),
                    new Fill(new PatternFill(new BackgroundColor { Rgb = "FFFFFF00" })))));

                WorksheetPart ws = wb.AddNewPart<WorksheetPart>();
                ws.Worksheet = new Worksheet(
                    new SheetData(
                        new Row(new Cell { CellReference = "A1", DataType = CellValues.SharedString, CellValue = new CellValue("0") }) { RowIndex = 1 },
                        new Row(new Cell { CellReference = "B2", CellValue = new CellValue("42") }) { RowIndex = 2 }),
                    new ConditionalFormatting(new ConditionalFormattingRule(new Formula("10"))
                    { Type = ConditionalFormatValues.CellIs, Operator = ConditionalFormattingOperatorValues.GreaterThan, FormatId = 0, Priority = 1 })
                    { SequenceOfReferences = new ListValue<StringValue> { InnerText = "B2:B10" } });
                // A sheet is reached only through the workbook's relationship id. Being first, it
                // is LocalSheetId 0 for defined names.
                wb.Workbook.Sheets.Append(new Sheet { Name = "Sheet1", SheetId = 1, Id = wb.GetIdOfPart(ws) });

                DrawingsPart drawings = ws.AddNewPart<DrawingsPart>();
                drawings.WorksheetDrawing = new DocumentFormat.OpenXml.Drawing.Spreadsheet.WorksheetDrawing();
                ws.Worksheet.Append(new Drawing { Id = ws.GetIdOfPart(drawings) });
                // LuminanceModulation is in thousandths of a percent: 75000 is 75%, which reads as
                // accent 1 at 25% darker ("深色 25%").
                drawings.AddNewPart<ChartPart>().ChartSpace = new C.ChartSpace(new C.Chart(new C.PlotArea(new C.BarChart(
                    new C.BarDirection { Val = C.BarDirectionValues.Column },
                    new C.BarChartSeries(new C.Index { Val = 0 }, new C.Order { Val = 0 },
                        new C.ChartShapeProperties(new A.SolidFill(new A.SchemeColor(new A.LuminanceModulation { Val = 75000 }) { Val = A.SchemeColorValues.Accent1 })))))));
            }
        }
    }
}
