/*
 * Holds the location settings for a table query: sheet name, fallback sheet position and table
 * index.
 */
namespace GalleRio.ParseParam
{
    internal abstract class AbstractExcelParamOfTable : IFindParseParam
    {
        public string SheetName { get; set; }
        public int SheetNameAlias { get; set; }
        public int FndTableIndex { get; set; }
    }
}
