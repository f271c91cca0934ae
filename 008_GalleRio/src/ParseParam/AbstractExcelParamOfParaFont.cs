/*
 * A property bag for Excel style parameters that holds a sheet by name or alias, row and column
 * ranges kept as strings, and a position within a group of sequences. It implements
 * IFindParseParam, as the find-parameter base class does, with plain backing fields and no
 * validation.
 */
namespace GalleRio.ParseParam
{
    /// <summary>
    /// 代表Excel表格的样式参数实体基类
    /// </summary>
    internal abstract class AbstractExcelParamOfParaFont:IFindParseParam
    {
        #region 属性
        string _sheetName;
        /// <summary>
        /// sheet名称
        /// </summary>
        public string SheetName
        {
            get { return _sheetName; }
            set { _sheetName = value; }
        }

        int _sheetNameAlias;
        /// <summary>
        /// sheet名称
        /// </summary>
        public int SheetNameAlias
        {
            get { return _sheetNameAlias; }
            set { _sheetNameAlias = value; }
        }

        string _row;
        /// <summary>
        /// 行范围
        /// </summary>
        public string Row
        {
            get { return _row; }
            set { _row = value; }
        }

        string _col;
        /// <summary>
        /// 列范围
        /// </summary>
        public string Col
        {
            get { return _col; }
            set { _col = value; }
        }

        /// <summary>
        /// Stays 0 until set, so an entry that is never assigned reads as index 0.
        /// </summary>
        int _sortIndexNum;
        /// <summary>
        /// 当前序列在相关联的一组序列中的索引，调用SetData批量填充数据时使用
        /// </summary>
        public int SortIndexNum
        {
            get { return _sortIndexNum; }
            set { _sortIndexNum = value; }
        }
        #endregion
    }
}
