namespace GalleRio.Com
{
    using ParseParam;
    using Excel = Microsoft.Office.Interop.Excel;

    /// <summary>
    /// Adds nothing to the base parameters.
    /// </summary>
    internal class ExcelParseParamOfTableCom : AbstractExcelParamOfTable
    {
       
    }
}
