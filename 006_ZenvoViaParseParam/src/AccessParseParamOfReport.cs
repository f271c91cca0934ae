/*
 * Answers one question about a report in an Access database file, chosen by PropKey, and returns
 * it in a KsAnswerOfString. GetKsAnswer checks the file and parses PropKey case-insensitively into
 * AccessReportEnum. It then sends each listed value to one of four AccessParserUtils lookups:
 * control properties, grouping and sorting levels, report-level properties, or controls matched by
 * type and property. Parser failures end up in ErrInfo: an AccessResultException message is passed
 * through unchanged, and other exceptions get a generic message.
 */
using System;
using System.IO;

namespace ZenvoVia.ParseParam
{
    internal class AccessParseParamOfReport : IFindParseParam
    {
        #region 属性
        private string _propKey;//窗体属性
        private string _propKeyDesc;//窗体属性描述
        private string _propKeyParam;
        private string _returnDataType;
        /// <summary>
        /// Of the free-form Define values, the dispatch below passes Define1 and Define2 to the
        /// type-and-property match.
        /// </summary>
        private string _define1;
        private string _define2;
        private string _define3;
        private string _define4;
        private string _define5;
        private string _define6;
        private string _define7;
        private string _define8;
        private string _reportName;
        /// <summary>
        /// ColumnName is passed to the control-property lookup, the grouping lookup and the
        /// type-and-property match, but not to the report-level lookup.
        /// </summary>
        private string _columnName;
        /// <summary>
        /// 窗体属性,基本格式为：Text
        /// </summary>
        public string PropKey { get { return _propKey; } set { _propKey = value; } }
        /// <summary>
        /// 窗体属性描述
        /// </summary>
        public string PropKeyDesc { get { return _propKeyDesc; } set { _propKeyDesc = value; } }
        /// <summary>
        /// 窗体属性参数,基本格式为：，多个参数隔开：，Text1,Text2,Text3  (不是必填参数)
        /// </summary>
        public string PropKeyParam { get { return _propKeyParam; } set { _propKeyParam = value; } }
        /// <summary>
        /// 属性返回参数的数据类型   (不是必填参数)
        /// bool:布尔值
        /// string:字符串
        /// int:整数
        /// double:小数
        /// time:日期时间
        /// </summary>
        public string ReturnDataType { get { return _returnDataType; } set { _returnDataType = value; } }
        /// <summary>
        /// 自定义参数1 (不是必填参数)
        /// </summary>
        public string Define1 { get { return _define1; } set { _define1 = value; } }
        /// <summary>
        /// 自定义参数2 (不是必填参数)
        /// </summary>
        public string Define2 { get { return _define2; } set { _define2 = value; } }
        /// <summary>
        /// 自定义参数3 (不是必填参数)
        /// </summary>
        public string Define3 { get { return _define3; } set { _define3 = value; } }
        /// <summary>
        /// 自定义参数4 (不是必填参数)
        /// </summary>
        public string Define4 { get { return _define4; } set { _define4 = value; } }
        /// <summary>
        /// 自定义参数5 (不是必填参数)
        /// </summary>
        public string Define5 { get { return _define5; } set { _define5 = value; } }
        /// <summary>
        /// 自定义参数6 (不是必填参数)
        /// </summary>
        public string Define6 { get { return _define6; } set { _define6 = value; } }
        /// <summary>
        /// 自定义参数7 (不是必填参数)
        /// </summary>
        public string Define7 { get { return _define7; } set { _define7 = value; } }
        /// <summary>
        /// 自定义参数8 (不是必填参数)
        /// </summary>
        public string Define8 { get { return _define8; } set { _define8 = value; } }
        /// <summary>
        /// 报表名称
        /// </summary>
        public string ReportName
        {
            get { return _reportName; }
            set { _reportName = value; }
        }
        /// <summary>
        /// 窗体中的控件列表名(COMBO1 COMBOn)，参考Access窗体中Contorl[]属性
        /// </summary>
        public string ColumnName
        {
            get { return _columnName; }
            set { _columnName = value; }
        }
        #endregion
        /// <summary>
        /// 获取要查找窗体属性
        /// </summary>
        /// <param name="FilePathName">Access数据库文件的全称</param>
        /// <returns></returns>
        public KsAnswerOfString GetKsAnswer(string FilePathName)
        {
            KsAnswerOfString vKsAnswer = new KsAnswerOfString();
            //无效文件
            if (!(File.Exists(FilePathName)))
            {
                // File.Exists also returns false for a null or empty path, so such a path stops
                // here before PropKey is parsed.
                vKsAnswer.ErrInfo = "文件不存在!";
                return vKsAnswer;
            }
            //无效属性
            AccessReportEnum vAccessReportEnum = AccessReportEnum.NotSupport;
            try
            {
                // Parsing ignores case. A null or unknown PropKey throws, and the catch maps it to
                // NotSupport, which the next check rejects together with a literal "NotSupport".
                vAccessReportEnum = (AccessReportEnum)Enum.Parse(typeof(AccessReportEnum), PropKey, true);
            }
            catch (Exception eX)
            {
                vAccessReportEnum = AccessReportEnum.NotSupport;
            }
            if (vAccessReportEnum == AccessReportEnum.NotSupport)
            {
                vKsAnswer.ErrInfo = "不支持的属性类型！";
                return vKsAnswer;
            }
            try
            {
                // A new parser is created for every call and bound to this file path.
                AccessParserUtils vAccessParserUtils = new AccessParserUtils(FilePathName);
                switch (vAccessReportEnum)
                {
                    case AccessReportEnum.IsExistsCtlOfReport:
                    case AccessReportEnum.GetCtlType:
                    case AccessReportEnum.GetSectionOfCtlReport:
                    case AccessReportEnum.ReportBodyPropControlSource:
                    case AccessReportEnum.ReportControlTop:
                    case AccessReportEnum.ReportControlLeft:
                    case AccessReportEnum.IsExistsLabelCtlOfReport:
                    case AccessReportEnum.GetReportCtlText:
                    case AccessReportEnum.ReportCtlForeColor:
                    case AccessReportEnum.ReportCtlBackColor:
                    case AccessReportEnum.ReportCtlFontName:
                    case AccessReportEnum.ReportCtlFontSize:
                    case AccessReportEnum.ReportCtlFontWeight:
                    case AccessReportEnum.ReportCtlFontItalic:
                    case AccessReportEnum.ReportBodyPropFormat:
                        //获取指定报表的指定控件的属性值
                        string s=vAccessParserUtils.GetReportCtlPropInfo(ReportName, ColumnName, vAccessReportEnum);
                        vKsAnswer.KsAnswerTxt = s;
                        break;
                    case AccessReportEnum.ReportGroupLevel:
                    case AccessReportEnum.GroupInterval:
                    case AccessReportEnum.ReportSortOrder:
                        // ColumnName is passed along with the enum value, and GetReportGroupLevel
                        // decides what it identifies for group levels, intervals and sort order.
                        string _Txt = vAccessParserUtils.GetReportGroupLevel(ReportName, ColumnName, vAccessReportEnum);
                        vKsAnswer.KsAnswerTxt = _Txt;
                        break;
                    case AccessReportEnum.ReportRecordSource:
                    case AccessReportEnum.ReportCaption:
                        // Report-level properties need only the report name, so ColumnName and the
                        // Define values are not passed here.
                        string txt = vAccessParserUtils.GetReportPropInfo(ReportName, vAccessReportEnum);
                        vKsAnswer.KsAnswerTxt = txt;
                        break;
                    //获取满足指定控件类型和指定属性，属性值等于指定值的控件名称，多个的，以逗号分隔
                    case AccessReportEnum.ReportPropValueByTypeProp:
                        // ColumnName, Define1 and Define2 are passed by position, and
                        // GetRepPropValueByTypeProp decides how they map to control type, property
                        // and value.
                        string sN = vAccessParserUtils.GetRepPropValueByTypeProp(ReportName, ColumnName, Define1, Define2);
                        vKsAnswer.KsAnswerTxt = sN;
                        break;
                    // For enum values not listed above, this method sets neither text nor an error
                    // on the answer.
                    default:
                        break;
                }
            }
            catch (AccessResultException accessX)
            {
                // An AccessResultException keeps its own message, while any other exception is
                // reduced to the generic message below.
                vKsAnswer.ErrInfo = accessX.Message;
            }
            catch (Exception)
            {
                vKsAnswer.ErrInfo = "获取信息或执行失败";
            }
            return vKsAnswer;
        }
        public string GetFindParseParamToString()
        {
            // This class answers only through GetKsAnswer; this interface method throws
            // NotSupportedException.
            throw new NotSupportedException();
        }
    }
}
