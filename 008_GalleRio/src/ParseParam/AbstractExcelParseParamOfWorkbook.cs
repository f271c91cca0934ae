/*
 * Holds workbook query settings: a search value and fallback sheet position.
 */
namespace GalleRio.ParseParam
{
    internal abstract class AbstractExcelParseParamOfWorkbook:IFindParseParam
    {
        public string Find { get; set; }
        public int SheetNameAlias { get; set; }
    }
}
