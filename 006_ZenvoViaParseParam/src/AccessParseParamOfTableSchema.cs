/*
 * Reads one schema, field, table or database property of an Access file and reports it through a
 * KsAnswerOfString. The caller first sets the properties: PropKey picks the property, and
 * TableName, ColumnName, PropKeyParam, Define1 and SQLString supply its arguments. Then it calls
 * GetKsAnswer with the file path. That method checks the file, parses PropKey into
 * AccessTableSchemaEnum and runs one switch branch through a single AccessParserUtils bound to
 * that file. Failures come back in ErrInfo instead of being thrown, except those from building
 * AccessParserUtils. GetFindParseParamToString is not supported by this type.
 */
using ZenvoVia;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace ZenvoVia.ParseParam
{
    internal class AccessParseParamOfTableSchema : IFindParseParam
    {
        #region 自身
        /// <summary>
        /// Plain backing fields with no validation; each value stays as set until the next
        /// assignment, so one instance can be reused by changing PropKey and the names between
        /// GetKsAnswer calls.
        /// </summary>
        private string _PropKey;
        private string _PropKeyDesc;
        private string _PropKeyParam;
        private string _ReturnDataType;
        private string _Define1;
        private string _Define2;
        private string _Define3;
        private string _Define4;
        private string _Define5;
        private string _Define6;
        private string _Define7;
        private string _Define8;
        private string _TableName;
        private string _ColumnName;
        private string _SQLString;

        /// <summary>
        /// Parsed case-insensitively into AccessTableSchemaEnum, so its text decides which branch
        /// of GetKsAnswer runs.
        /// </summary>
        public string PropKey
        {
            set { _PropKey = value; }
            get { return _PropKey; }
        }

        public string PropKeyDesc
        {
            set { _PropKeyDesc = value; }
            get { return _PropKeyDesc; }
        }

        /// <summary>
        /// Read in two branches: RowSource compares it with TableOrQry to choose raw text over a
        /// split list, and CustomFeildAttr uses it directly as the field property name.
        /// </summary>
        public string PropKeyParam
        {
            set { _PropKeyParam = value; }
            get { return _PropKeyParam; }
        }

        public string ReturnDataType
        {
            set { _ReturnDataType = value; }
            get { return _ReturnDataType; }
        }

        /// <summary>
        /// Read only by the FieldDefaultValue branch, where the exact text 通过SQL查询值 turns on
        /// evaluating the default through SQLString.
        /// </summary>
        public string Define1
        {
            set { _Define1 = value; }
            get { return _Define1; }
        }
        public string Define2
        {
            set { _Define2 = value; }
            get { return _Define2; }
        }
        public string Define3
        {
            set { _Define3 = value; }
            get { return _Define3; }
        }

        public string Define4
        {
            set { _Define4 = value; }
            get { return _Define4; }
        }

        public string Define5
        {
            set { _Define5 = value; }
            get { return _Define5; }
        }
        public string Define6
        {
            set { _Define6 = value; }
            get { return _Define6; }
        }
        public string Define7
        {
            set { _Define7 = value; }
            get { return _Define7; }
        }
        public string Define8
        {
            set { _Define8 = value; }
            get { return _Define8; }
        }

        /// <summary>
        /// Passed to AccessParserUtils as the table to inspect; QryCount and ImageSize hand it to
        /// the query helpers instead, and their error messages label it as a SQL statement.
        /// </summary>
        public string TableName
        {
            set { _TableName = value; }
            get { return _TableName; }
        }

        /// <summary>
        /// Column to inspect for field-level keys; FieldFrozenColumns treats an empty value as a
        /// request for the table's frozen-column count.
        /// </summary>
        public string ColumnName
        {
            set { _ColumnName = value; }
            get { return _ColumnName; }
        }

        /// <summary>
        /// Query template for FieldDefaultValue; every occurrence of #### is replaced by the
        /// parenthesised default value before it is executed.
        /// </summary>
        public string SQLString
        {
            set { _SQLString = value; }
            get { return _SQLString; }
        }


        #endregion

        /// <summary>
        /// 根据指定的文件路径名称获取响应的答案
        /// </summary>        
        /// <param name="FilePathName">指定的数据文件目录</param>
        /// <returns>返回获取的答案KsAnswerOfString.KsAnswerTxt</returns>
        public KsAnswerOfString GetKsAnswer(string FilePathName)
        {
            // One answer object is created up front and returned on every path, so problems are
            // reported by setting ErrInfo rather than by throwing.
            KsAnswerOfString KsA = new KsAnswerOfString();
            // The file check comes before PropKey is parsed, so a missing file is reported even
            // when the key is also invalid.
            if (!System.IO.File.Exists(FilePathName))
            {
                KsA.ErrInfo = "文件不存在!";
                return KsA;
            }
            AccessTableSchemaEnum AccessTableSchemaEnumType = AccessTableSchemaEnum.NotSupport;
            try
            {
                // ignoreCase is true, so fieldsize selects FieldSize; a null or unknown name
                // throws and is mapped to NotSupport below. A numeric string such as 3 is accepted
                // by Enum.Parse and selects the member with that value, if any.
                AccessTableSchemaEnumType =
                    (AccessTableSchemaEnum)Enum.Parse(
                    typeof(AccessTableSchemaEnum), this.PropKey, true);
            }
            catch (Exception)
            {
                AccessTableSchemaEnumType = AccessTableSchemaEnum.NotSupport;
            }
            // Rejects both unparsable keys and a PropKey that names NotSupport explicitly.
            if (AccessTableSchemaEnumType == AccessTableSchemaEnum.NotSupport)
            {
                KsA.ErrInfo = "不支持的属性类型！";
                return KsA;
            }
            string sPropName = "";
            // Built outside the try, so an exception from this constructor reaches the caller
            // instead of being turned into ErrInfo.
            AccessParserUtils apu = new AccessParserUtils(FilePathName);
            try
            {
                // Branches that break and branches that return early both hand back the same KsA;
                // an enum value that matches no case leaves it untouched.
                switch (AccessTableSchemaEnumType)
                {
                    // These keys are passed unchanged to GetFieldPropInfo together with the enum
                    // value itself, so that helper decides which field property is read.
                    case AccessTableSchemaEnum.ValidationRule:
                    case AccessTableSchemaEnum.FieldPosition:
                    case AccessTableSchemaEnum.ValidationText:
                    case AccessTableSchemaEnum.BeforeField:
                    case AccessTableSchemaEnum.FieldDecimalPlaces:
                    case AccessTableSchemaEnum.FieldExpression:
                    case AccessTableSchemaEnum.FieldColumnWidth:
                    case AccessTableSchemaEnum.RowSourceType:
                    case AccessTableSchemaEnum.ColumnOrder:
                    case AccessTableSchemaEnum.FieldDescription:
                        {
                            KsA.KsAnswerTxt = apu.GetFieldPropInfo(this.TableName, this.ColumnName, AccessTableSchemaEnumType);
                            KsA.KsAnswerDescription = "";
                        }
                        break;
                    // The key columns go to LstResult as a list, and KsAnswerTxt is not set.
                    case AccessTableSchemaEnum.PrimaryKey:
                        {
                            List<string> lPrimaryKeyOfColumnName = apu.GetPrimaryKeyOfColumns(this.TableName);
                            KsA.LstResult = lPrimaryKeyOfColumnName;
                            return KsA;
                        }
                    case AccessTableSchemaEnum.PrimaryKeyOne:
                        {   //多个主键字段以‘+’连接
                            // Each name is appended followed by '+' and Trim then strips the '+'
                            // at the ends; starting from an empty answer, key columns ID and Code
                            // give ID+Code.
                            List<string> lPrimaryKeyOfColumnName = apu.GetPrimaryKeyOfColumns(this.TableName);
                            foreach (string PrimaryKeyOfColumnName in lPrimaryKeyOfColumnName)
                            {
                                KsA.KsAnswerTxt += PrimaryKeyOfColumnName + "+";
                            }
                            KsA.KsAnswerTxt = KsA.KsAnswerTxt.Trim('+');
                            return KsA;
                        }
                    case AccessTableSchemaEnum.IsUniqueKey:
                        {
                            sPropName = "IsUniqueKey";
                            // The property name is passed as text, together with the table and
                            // column, and the helper's string is returned as is.
                            KsA.KsAnswerTxt = apu.GetUniqueKeyOfColumns(this.TableName, this.ColumnName, sPropName);
                            return KsA;
                        }
                    case AccessTableSchemaEnum.QryCount:
                        {
                            try
                            {
                                // Has its own catch so the error can quote the text that was
                                // executed; TableName goes to the same executor that runs
                                // SQLString in the default-value branch.
                                KsA.KsAnswerTxt =
                                    apu.ExecuteScalarCount(this.TableName);
                            }
                            catch (Exception ex)
                            {
                                KsA.ErrInfo = "执行Sql语句'" + this.TableName + "'时出错：" + ex.Message;
                            }
                            return KsA;
                        }
                    case AccessTableSchemaEnum.ImageSize:
                        {
                            try
                            {                                
                                // Like QryCount, a failure here is reported with the TableName
                                // text and the exception message instead of the generic outer
                                // message.
                                KsA.KsAnswerTxt = apu.GetImageSize(this.TableName);                                    
                            }
                            catch (Exception ex)
                            {
                                KsA.ErrInfo = "执行Sql语句'" + this.TableName + "'时出错：" + ex.Message;
                            }
                            return KsA;
                        }
                    case AccessTableSchemaEnum.IsExistColumnName:
                        {
                            // Answers with the literal strings true or false, plus a description
                            // naming both the table and the column.
                            if (apu.IsExistsColumnsOfTable(this.TableName, this.ColumnName))
                            {
                                KsA.KsAnswerTxt = "true";
                                KsA.KsAnswerDescription = "表'" + this.TableName + "'存在列'" + this.ColumnName + "'";
                            }
                            else
                            {
                                KsA.KsAnswerTxt = "false";
                                KsA.KsAnswerDescription = "表'" + this.TableName + "'不存在'" + this.ColumnName + "'列";
                            }
                            return KsA;
                        }
                    case AccessTableSchemaEnum.FieldType:
                        {   //数据类型处理
                            // The column's data type comes back as whatever text the helper
                            // produces, with an empty description.
                            KsA.KsAnswerTxt = apu.GetColumnsDataTypeOfTable(this.TableName, this.ColumnName);
                            KsA.KsAnswerDescription = "";
                            break;
                        }
                    #region Access字段属性

                    /*
                     * 
                     * 对于诸如“Size”等属性直接()返回。如：Access.Field.Size，Len(Table.Field[Access.Field.Size])
                     * 
                     */
                    case AccessTableSchemaEnum.FieldSize:
                        {
                            // The size is returned directly; any length comparison is left to the
                            // caller.
                            sPropName = "Size";
                            //直接返回
                            KsA.KsAnswerTxt = apu.GetColumnsSizeOfTable(this.TableName, this.ColumnName, sPropName);
                            break;
                        }
                    case AccessTableSchemaEnum.RowSource:
                        {
                            // Read once and then returned either raw or split, depending on
                            // PropKeyParam; a null PropKeyParam throws and ends in the outer
                            // generic catch.
                            string RowSource = apu.GetFieldPropInfo(this.TableName, this.ColumnName, AccessTableSchemaEnumType);
                            //返回类型为表或者查询时，直接返回字段的“表或查询名称”表达式的内容
                            if (this.PropKeyParam.Equals("TableOrQry", StringComparison.OrdinalIgnoreCase))
                            {
                                KsA.KsAnswerTxt = RowSource;
                                KsA.KsAnswerDescription = "";
                                return KsA;
                            }
                            if (!string.IsNullOrEmpty(RowSource))
                            {
                                // Quotes are removed before splitting, so "A";"B";"C" becomes the
                                // list A, B, C; an empty or null row source leaves LstResult
                                // unset.
                                KsA.LstResult = RowSource.Replace("\"", "").Split(';').ToList();
                            }
                            return KsA;
                        }
                    // Field-level keys such as this one, ColumnHidden, FieldCaption and Required
                    // read a named property through GetTableFieldPropVal and return its text
                    // unchanged.
                    case AccessTableSchemaEnum.InputMask:
                        {   //输入掩码
                            sPropName = "InputMask";
                            KsA.KsAnswerTxt = apu.GetTableFieldPropVal(this.TableName, this.ColumnName, sPropName);
                            break;
                        }
                    case AccessTableSchemaEnum.TableDescription:
                        {
                            // Its own catch turns any failure into an empty answer, so a table
                            // without a description looks blank instead of raising an error.
                            try
                            {
                                sPropName = "Description";
                                KsA.KsAnswerTxt = apu.GetTablePropInfo(this.TableName, sPropName, AccessTableSchemaEnumType);
                            }
                            catch
                            {
                                KsA.KsAnswerTxt = "";
                            }
                            break;
                        }
                    case AccessTableSchemaEnum.FieldDefaultValue:
                        {      //默认值
                            sPropName = "DefaultValue";
                            KsA.KsAnswerTxt = apu.GetTableFieldPropVal(this.TableName, this.ColumnName, sPropName);
                            // A null Define1 throws here and ends in the outer generic catch; any
                            // other text except 通过SQL查询值 keeps the stored default as the answer.
                            if (Define1.Equals("通过SQL查询值") == true)
                            {
                                try
                                {
                                    //去掉‘=’，再外加一对括号
                                    string sKsAnswerTxt = "(" + KsA.KsAnswerTxt.Trim('=') + ")";
                                    //用传递过来的SQL执行
                                    KsA.KsAnswerTxt = apu.ExecuteScalarCount(SQLString.Replace("####", sKsAnswerTxt));
                                }
                                catch
                                {
                                    // The assignment above did not finish, so KsAnswerTxt still
                                    // holds the raw default value quoted in this message.
                                    KsA.ErrInfo = "SQL自定义读取默认值失败，请检查默认值设置:" + KsA.KsAnswerTxt + "！";
                                }
                            }
                            break;
                        }
                    case AccessTableSchemaEnum.LinkTable:
                        {    //数据表链接:真假
                            sPropName = "Attributes";
                            string sPropRun = apu.GetTablePropInfo(this.TableName, sPropName, AccessTableSchemaEnumType);
                            // The answer is true only when the Attributes text equals this string
                            // exactly; any other text, including empty, gives false.
                            const string TAG = "1073741824";
                            KsA.KsAnswerTxt = TAG.Equals(sPropRun) ? "true" : "false";
                            break;
                        }
                    case AccessTableSchemaEnum.ConnectXls:
                        {     //获取链接表存储地址
                            // The connect text of a linked table is returned as stored, with no
                            // parsing of its parts.
                            sPropName = "Connect";   //(Excel 8.0;HDR=YES;IMEX=0;DATABASE=D:\XX.xls;TABLE=[3$"
                            KsA.KsAnswerTxt = apu.GetTablePropInfo(this.TableName, sPropName, AccessTableSchemaEnumType);
                            break;
                        }
                    case AccessTableSchemaEnum.ColumnHidden:
                        {    //隐藏列
                            sPropName = "ColumnHidden";
                            KsA.KsAnswerTxt = apu.GetTableFieldPropVal(this.TableName, this.ColumnName, sPropName);
                            break;
                        }

                    case AccessTableSchemaEnum.FieldCaption:
                        {       //标题 
                            sPropName = "Caption";
                            KsA.KsAnswerTxt = apu.GetTableFieldPropVal(this.TableName, this.ColumnName, sPropName);
                            break;
                        }
                    // Table-level datasheet keys like this one pass the property name and the enum
                    // value to GetTablePropInfo, and ColumnName is not used.
                    case AccessTableSchemaEnum.DatasheetBackColor:
                        {    //背景颜色
                            sPropName = "DatasheetBackColor";
                            KsA.KsAnswerTxt = apu.GetTablePropInfo(this.TableName, sPropName, AccessTableSchemaEnumType);
                            break;
                        }
                    case AccessTableSchemaEnum.DatasheetForeColor:
                        {     //文本颜色
                            sPropName = "DatasheetForeColor";
                            KsA.KsAnswerTxt = apu.GetTablePropInfo(this.TableName, sPropName, AccessTableSchemaEnumType);
                            break;
                        }
                    case AccessTableSchemaEnum.DatasheetFontHeight:
                        {     //文字大小 
                            sPropName = "DatasheetFontHeight";
                            KsA.KsAnswerTxt = apu.GetTablePropInfo(this.TableName, sPropName, AccessTableSchemaEnumType);
                            break;
                        }
                    case AccessTableSchemaEnum.DatasheetFontName:
                        { //字体名称
                            sPropName = "DatasheetFontName";
                            KsA.KsAnswerTxt = apu.GetTablePropInfo(this.TableName, sPropName, AccessTableSchemaEnumType);
                            break;
                        }
                    case AccessTableSchemaEnum.DatasheetCellsEffect:
                        {    //特殊效果
                            sPropName = "DatasheetCellsEffect";
                            KsA.KsAnswerTxt = apu.GetTablePropInfo(this.TableName, sPropName, AccessTableSchemaEnumType);
                            break;
                        }

                    case AccessTableSchemaEnum.DBOptions_EnableLayoutView:
                        {
                            sPropName = "DesignWithData";
                            // Database options need no table or column, so only the property name
                            // is passed.
                            KsA.KsAnswerTxt = apu.GetDatabaseOptionsInfo(sPropName);
                            break;
                        }
                    case AccessTableSchemaEnum.DBOptions_DocumentWindow:
                        {
                            sPropName = "UseMDIMode";   //文档窗口
                            KsA.KsAnswerTxt = apu.GetDatabasePropVal(sPropName);
                            // Only 1 and 0 get a description; any other value keeps the raw text
                            // and sets no description.
                            switch (KsA.KsAnswerTxt)
                            {
                                case "1":
                                    KsA.KsAnswerDescription = "重叠窗口";
                                    break;
                                case "0":
                                    KsA.KsAnswerDescription = "卡片文档";
                                    break;
                            }
                            break;
                        }

                    case AccessTableSchemaEnum.Required:
                        {
                            sPropName = "Required";
                            KsA.KsAnswerTxt = apu.GetTableFieldPropVal(this.TableName, this.ColumnName, sPropName);
                            break;
                        }
                    case AccessTableSchemaEnum.DatasheetGridlinesColor:
                        {   //网格线颜色
                            sPropName = "DatasheetGridlinesColor";
                            KsA.KsAnswerTxt = apu.GetTablePropInfo(this.TableName, sPropName, AccessTableSchemaEnumType);
                            break;
                        }
                    case AccessTableSchemaEnum.TableValidationRule:
                        {     //表
                            sPropName = "ValidationRule";
                            KsA.KsAnswerTxt = apu.GetTablePropInfo(this.TableName, sPropName, AccessTableSchemaEnumType);
                            break;
                        }
                    case AccessTableSchemaEnum.TableValidationText:
                        {        //表
                            sPropName = "ValidationText";
                            KsA.KsAnswerTxt = apu.GetTablePropInfo(this.TableName, sPropName, AccessTableSchemaEnumType);
                            break;
                        }
                    case AccessTableSchemaEnum.RowHeight:
                        {                 //表
                            sPropName = "RowHeight";
                            KsA.KsAnswerTxt = apu.GetTablePropInfo(this.TableName, sPropName, AccessTableSchemaEnumType);
                            break;
                        }
                    case AccessTableSchemaEnum.FieldNumber:
                        {                 //表
                            KsA.KsAnswerTxt = apu.GetTablePropInfo(this.TableName, sPropName, AccessTableSchemaEnumType);
                            break;
                        }
                    case AccessTableSchemaEnum.ResultType:
                        {
                            sPropName = "ResultType";
                            string sResultType = apu.GetTableFieldPropVal(this.TableName, this.ColumnName, sPropName);
                            // The numeric type code is turned into a display name, for example 20
                            // gives 数字 and 8 gives 日期/时间. A code not listed leaves KsAnswerTxt
                            // unset even though it was read.
                            switch (sResultType)
                            {
                                case "10":
                                case "18":
                                    KsA.KsAnswerTxt = "文本";
                                    break;
                                case "12":
                                    KsA.KsAnswerTxt = "备注";
                                    break;
                                case "2":
                                case "3":
                                case "4":
                                case "6":
                                case "7":
                                case "15":
                                case "19":
                                case "20":
                                case "21":
                                    KsA.KsAnswerTxt = "数字";
                                    break;
                                case "1":
                                    KsA.KsAnswerTxt = "是/否";
                                    break;
                                case "5":
                                    KsA.KsAnswerTxt = "货币";
                                    break;
                                case "8":
                                case "22":
                                case "23":
                                    KsA.KsAnswerTxt = "日期/时间";
                                    break;
                                case "11":
                                    KsA.KsAnswerTxt = "OLE对象";
                                    break;
                                case "101":
                                    KsA.KsAnswerTxt = "附件";
                                    break;
                            }
                            break;
                        }
                    case AccessTableSchemaEnum.FieldFrozenColumns:
                        {
                            sPropName = "FrozenColumns";
                            // Convert.ToInt32 turns a null property into 0, which reports that
                            // nothing is frozen; non-numeric text throws and ends in the outer
                            // generic catch.
                            int LockedCount = Convert.ToInt32(apu.GetTablePropInfo(this.TableName, sPropName, AccessTableSchemaEnumType));
                            if (LockedCount > 0)
                            {
                                if (string.IsNullOrEmpty(this.ColumnName))
                                {
                                    KsA.KsAnswerTxt = LockedCount.ToString();
                                    KsA.KsAnswerDescription = "共" + LockedCount + "个字段被冻结";
                                    return KsA;
                                }
                                else
                                {
                                    // The column's position is compared with the frozen count, and
                                    // a column counts as frozen when its position is not greater
                                    // than that count: with 2 columns frozen, position 2 gives 1
                                    // and position 3 gives 0.
                                    int FrozenColumnsFirst = Convert.ToInt32(apu.GetFieldPropInfo(this.TableName, this.ColumnName, AccessTableSchemaEnum.ColumnOrder));
                                    if (LockedCount >= FrozenColumnsFirst)
                                    {
                                        KsA.KsAnswerTxt = "1";
                                        KsA.KsAnswerDescription = "'" + this.ColumnName + "'字段被冻结";
                                    }
                                    else
                                    {
                                        KsA.KsAnswerTxt = "0";
                                        KsA.KsAnswerDescription = "没有冻结'" + this.ColumnName + "'字段";
                                    }
                                    return KsA;
                                }
                            }
                            else
                            {
                                KsA.KsAnswerTxt = "0";
                                KsA.KsAnswerDescription = "没有冻结任何字段";
                            }
                            return KsA;
                        }

                    case AccessTableSchemaEnum.FieldFormat:
                        {
                            string valFormat = apu.GetFieldPropInfo(this.TableName, this.ColumnName, AccessTableSchemaEnumType);
                            // Built-in English format names are translated, for example Short Date
                            // becomes 短日期. Custom format strings go to the default case.
                            switch (valFormat)
                            {
                                case "General Number":
                                    valFormat = "常规数字";
                                    break;
                                case "Fixed":
                                    valFormat = "固定";
                                    break;
                                case "Standard":
                                    valFormat = "标准";
                                    break;
                                case "Percent":
                                    valFormat = "百分比";
                                    break;
                                case "Scientific":
                                    valFormat = "科学记数";
                                    break;
                                case "General Date":
                                    valFormat = "常规日期";
                                    break;
                                case "Long Date":
                                    valFormat = "长日期";
                                    break;
                                case "Medium Date":
                                    valFormat = "中日期";
                                    break;
                                case "Short Date":
                                    valFormat = "短日期";
                                    break;
                                case "Long Time":
                                    valFormat = "长时间";
                                    break;
                                case "Medium Time":
                                    valFormat = "中时间";
                                    break;
                                case "Short Time":
                                    valFormat = "短时间";
                                    break;
                                case "True/False":
                                    valFormat = "真/假";
                                    break;
                                case "Yes/No":
                                    valFormat = "是/否";
                                    break;
                                case "On/Off":
                                    valFormat = "开/关";
                                    break;
                                default:
                                    // A custom format containing €-# that also starts with €# is
                                    // reported as 欧元, for example €#,##0.00;€-#,##0.00. Any other
                                    // custom format is returned unchanged.
                                    if (valFormat.IndexOf("€-#") != -1)
                                    {
                                        if (valFormat.Substring(0, 2) == "€#")
                                        {
                                            valFormat = "欧元";
                                        }
                                    }
                                    break;
                            }
                            sPropName = "Format";
                            KsA.KsAnswerTxt = valFormat;
                            break;
                        }
                    case AccessTableSchemaEnum.CustomFeildAttr:
                        {
                            // Lets the caller read any field property by name, given in
                            // PropKeyParam, without adding an enum member.
                            KsA.KsAnswerTxt = apu.GetTableFieldPropVal(this.TableName, this.ColumnName, this.PropKeyParam);
                            break;
                        }
                        #endregion
                }
            }
            catch (AccessResultException AMError)
            {
                // This catch must come before the general one, so the helper's own messages reach
                // the caller unchanged. Every other exception gets the generic text below.
                KsA.ErrInfo = AMError.Message;
            }
            catch (Exception)
            {
                KsA.ErrInfo = "获取信息或执行失败";
            }
            return KsA;
        }

         /// <summary>
        /// 获取对应的生效参数字符串
        /// </summary>
        /// <returns></returns>
        public string GetFindParseParamToString()
        {
            // Calling this always throws NotSupportedException; this type produces answers only
            // through GetKsAnswer.
            throw new NotSupportedException();
        }
    }
}
