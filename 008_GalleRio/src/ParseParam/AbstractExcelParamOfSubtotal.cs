/*
 * Base for subtotal parameters that holds the target sheet's name and a numeric fallback alias.
 * Both are plain stored properties without checks, so any value, including null or zero, is kept.
 */
namespace GalleRio.ParseParam
{
    abstract class AbstractExcelParamOfSubtotal : IFindParseParam
    {
        private string sheetName;

        /// <summary>
        /// 获取或设置Excel表名
        /// </summary>
        public string SheetName
        {
            get { return sheetName; }

            set { sheetName = value; }
        }

        private int sheetAlias;

        /// <summary>
        /// 获取或设置Excel表名备选名称（名称中不含字符和数字时，则取中间列表中名称为Sheet{0}）
        /// </summary>
        public int SheetNameAlias
        {
            get { return sheetAlias; }

            set { sheetAlias = value; }
        }

    }
}
