using System;
using DocumentFormat.OpenXml.Packaging;
using Excel = Microsoft.Office.Interop.Excel;

namespace GalleRio.Utils
{
    /// <summary>
    /// 解析类共用的两步：把规则的属性名转成该类的枚举，在工作簿中找到要解析的工作表
    /// </summary>
    internal static class ParseParamUtils
    {
        /// <summary>
        /// 属性名(不区分大小写)转成枚举；名称无效或为 NotSupport(各枚举的第一个成员)时，
        /// 在 answer.ErrInfo 中记“不支持的属性类型！”并返回 false
        /// </summary>
        public static bool TryGetPropKey<TEnum>(string propKey, KsAnswerOfString answer, out TEnum key) where TEnum : struct
        {
            // Enum.TryParse also accepts digit strings, even ones naming no member. Only the value
            // 0 (NotSupport) is rejected here, besides names that fail to parse.
            if (!Enum.TryParse(propKey, true, out key) || key.Equals(default(TEnum)))
            {
                answer.ErrInfo = "不支持的属性类型！";
                return false;
            }
            return true;
        }

        /// <summary>
        /// obj 须为工作簿(COM)，属性名须为 TEnum 的有效成员；否则在 answer.ErrInfo 中说明并返回 null
        /// </summary>
        public static Excel._Workbook GetWorkbook<TEnum>(object obj, string readerName, string propKey, KsAnswerOfString answer, out TEnum key) where TEnum : struct
        {
            // Set first so key has a value on every return path, including the type-check failure.
            key = default(TEnum);
            Excel._Workbook workbook = obj as Excel._Workbook;
            if (workbook == null)
            {
                answer.ErrInfo = "[" + readerName + "]不是要求的MSExcel._Workbook类型！";
                return null;
            }
            // The type check runs before the key parse, so a wrong object type is what gets
            // reported even when PropKey is also invalid.
            return TryGetPropKey(propKey, answer, out key) ? workbook : null;
        }

        /// <summary>
        /// obj 须为 OpenXML 文档，属性名须为 TEnum 的有效成员；否则在 answer.ErrInfo 中说明并返回 null
        /// </summary>
        public static SpreadsheetDocument GetDocument<TEnum>(object obj, string readerName, string propKey, KsAnswerOfString answer, out TEnum key) where TEnum : struct
        {
            key = default(TEnum);
            SpreadsheetDocument doc = obj as SpreadsheetDocument;
            if (doc == null)
            {
                answer.ErrInfo = "[" + readerName + "]不是要求的SpreadsheetDocument类型";
                return null;
            }
            return TryGetPropKey(propKey, answer, out key) ? doc : null;
        }

        /// <summary>
        /// 同 GetWorkbook，再取名称(忽略大小写及首尾空格)为 sheetName 的工作表，没有时取第 sheetNameAlias 个
        /// (从1开始)；都没有时在 answer.ErrInfo 中说明并返回 null
        /// </summary>
        public static Excel.Worksheet FindWorksheet<TEnum>(object obj, string readerName, string propKey, string sheetName, int sheetNameAlias, KsAnswerOfString answer, out TEnum key) where TEnum : struct
        {
            Excel._Workbook workbook = GetWorkbook(obj, readerName, propKey, answer, out key);
            if (workbook == null)
            {
                return null;
            }
            // A name match wins over position: a sheet with a matching name is returned even if
            // sheetNameAlias points elsewhere.
            foreach (Excel.Worksheet item in workbook.Worksheets)
            {
                // Only the sheet's name is trimmed; sheetName is compared as given. A null
                // sheetName matches no sheet.
                if (item.Name.Trim().Equals(sheetName, StringComparison.OrdinalIgnoreCase))
                {
                    return item;
                }
            }
            // COM Worksheets is 1-based, so alias 1 is the first sheet. The message names
            // sheetName even though the alias is what failed.
            if (sheetNameAlias <= 0 || workbook.Worksheets.Count < sheetNameAlias)
            {
                answer.ErrInfo = "参数指定的sheet:'" + sheetName + "'不存在！";
                return null;
            }
            return (Excel.Worksheet)workbook.Worksheets[sheetNameAlias];
        }
    }
}
