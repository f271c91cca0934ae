/*
 * Answers one question about a saved query in an Access database file, chosen by PropKey, and
 * returns it in a KsAnswerOfString. GetKsAnswer checks that the file exists and parses PropKey
 * case-insensitively into AccessQueryEnum. It then opens an AccessParserUtils on the file and
 * dispatches: column facts go through GetQueryFieldInfo, the SQL text through GetQuerySQLString,
 * and running the query through ExecuteQuery. For the SQL case, ColumnName picks a mode that cuts
 * out the INSERT target fields or the SELECT list, and Define1 can turn that slice into true/false
 * match results through IsContains. Define8 lets separate calls share one generated SQL string
 * through the static AccessParserUtils.UpSQLResult, so the call that saves it has to run before
 * the call that reuses it.
 */
using System;
using System.IO;
using System.Linq;
using ZenvoVia;
namespace ZenvoVia.ParseParam
{
    internal class AccessParseParamOfQuery : IFindParseParam
    {
        #region 属性
        private string _propKey;//查询属性
        private string _propKeyDesc;//查询属性描述
        private string _propKeyParam;
        private string _returnDataType;
        /// <summary>
        /// Of the free-form Define values, the code below reads Define1 as a list of expected
        /// fields and Define8 as the switch for saving or reusing the SQL string.
        /// </summary>
        private string _define1;
        private string _define2;
        private string _define3;
        private string _define4;
        private string _define5;
        private string _define6;
        private string _define7;
        private string _define8;
        private string _queryName;
        /// <summary>
        /// Besides naming a query column, ColumnName selects the SQLString mode: "Insert_Into",
        /// "Insert_FromMore" or "Insert_From", while any other value returns the whole SQL. In
        /// those modes PropKeyDesc is read as the target table name. A null ColumnName makes Equals
        /// throw there, and the outer catch reports it.
        /// </summary>
        private string _columnName;
        /// <summary>
        /// 查询属性,形式为：Text
        /// </summary>
        public string PropKey { get { return _propKey; } set { _propKey=value; } }
        /// <summary>
        /// 查询属性描述
        /// </summary>
        public string PropKeyDesc { get { return _propKeyDesc; } set { _propKeyDesc=value; } }
        /// <summary>
        /// 查询属性参数,形式为：，多个参数隔开：，Text1,Text2,Text3  (不是必填参数)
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
        /// 查询名称
        /// </summary>
        public string QueryName
        {
            get { return _queryName; }
            set { _queryName = value; }
        }
        /// <summary>
        /// 列字段名称
        /// </summary>
        public string ColumnName
        {
            get { return _columnName; }
            set { _columnName = value; }
        }
        #endregion
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="FilePathName"></param>
        /// <returns></returns>
        public KsAnswerOfString GetKsAnswer(string FilePathName)
        {
            // A new answer is built on each call. Failures go to ErrInfo, "not found" or "not set"
            // notes go to KsAnswerDescription, and the value goes to KsAnswerTxt or LstResult.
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
            AccessQueryEnum vAccessQueryEnum = AccessQueryEnum.NotSupport;
            try
            {
                // Parsing ignores case, so "sqlstring" selects the same case as "SQLString".
                // Enum.Parse also accepts a numeric string and maps it to the member with that
                // value. A null or unknown PropKey makes it throw, and the catch turns that into
                // NotSupport.
                vAccessQueryEnum = (AccessQueryEnum)Enum.Parse(typeof(AccessQueryEnum), PropKey, true);
            }
            catch (Exception eX)
            {
                vAccessQueryEnum = AccessQueryEnum.NotSupport;
            }
            // NotSupport is also the parse-failure marker, so a PropKey of "NotSupport" itself is
            // rejected here as well.
            if (vAccessQueryEnum == AccessQueryEnum.NotSupport)
            {
                vKsAnswer.ErrInfo = "不支持的属性类型！";
                return vKsAnswer;
            }
            try
            {
                // A new parser is created for every call on the given file. Only UpSQLResult
                // outlives it, because it is static.
                AccessParserUtils vAccessParserUtils = new AccessParserUtils(FilePathName);
                switch (vAccessQueryEnum)
                {
                    #region 查询所见列的源表
                    case AccessQueryEnum.SourceTable:
                        try
                        {
                            // In the column cases, an AccessResultException from the parser counts
                            // as an expected answer: its message goes to KsAnswerDescription,
                            // while other exceptions go to ErrInfo. An empty result is not an
                            // error, only a descriptive note.
                            vKsAnswer.KsAnswerTxt = vAccessParserUtils.GetQueryFieldInfo(QueryName, ColumnName, vAccessQueryEnum);
                            string OutTxt = vKsAnswer.KsAnswerTxt;
                            if (string.IsNullOrEmpty(OutTxt))
                            {
                                vKsAnswer.KsAnswerDescription = "未找到'" + QueryName + "'Query中列字段'" + ColumnName + "'的SourceTable信息";
                            }
                        }
                        catch (AccessResultException accessX)
                        {
                            vKsAnswer.KsAnswerDescription = accessX.Message;
                        }
                        catch (Exception eX)
                        {
                            // This case appends the exception message itself; the other column
                            // cases point to the log instead.
                            vKsAnswer.ErrInfo = "查找'" + QueryName + "'Query中列字段'" + ColumnName + "'的SourceTable信息时出错。" + "\r\n" + eX.Message;
                        }
                        return vKsAnswer;
                    #endregion
                    #region 查询所见列的源字段
                    case AccessQueryEnum.SourceField:
                        try
                        {
                            vKsAnswer.KsAnswerTxt = vAccessParserUtils.GetQueryFieldInfo(QueryName, ColumnName, vAccessQueryEnum);
                            string OutTxt = vKsAnswer.KsAnswerTxt;
                            if (string.IsNullOrEmpty(OutTxt))
                            {
                                vKsAnswer.KsAnswerDescription = "未找到'" + QueryName + "'Query中列字段'" + ColumnName + "'的SourceField信息";
                            }
                        }
                        catch (AccessResultException accessX)
                        {
                            vKsAnswer.KsAnswerDescription = accessX.Message;
                        }
                        catch (Exception)
                        {
                            vKsAnswer.ErrInfo = "查找'" + QueryName + "'Query中列字段'" + ColumnName + "'的SourceField信息时出错，具体请参见日志";
                        }
                        return vKsAnswer;
                    #endregion
                    #region 查询列的格式
                    case AccessQueryEnum.FieldFormat:
                        try
                        {
                            vKsAnswer.KsAnswerTxt = vAccessParserUtils.GetQueryFieldInfo(QueryName, ColumnName, vAccessQueryEnum);
                            string OutTxt = vKsAnswer.KsAnswerTxt;
                            if (string.IsNullOrEmpty(OutTxt))
                            {
                                vKsAnswer.KsAnswerDescription = "未设置'" + QueryName + "'Query中列字段'" + ColumnName + "'的格式";
                            }
                        }
                        catch (AccessResultException accessX)
                        {
                            vKsAnswer.KsAnswerDescription = accessX.Message;
                        }
                        catch (Exception)
                        {
                            vKsAnswer.ErrInfo = "查找'" + QueryName + "'Query中列字段'" + ColumnName + "'的Format信息时出错，具体请参见日志";
                        }
                        return vKsAnswer;
                    #endregion
                    #region 获取所见列字段数量
                    case AccessQueryEnum.FieldNumber:
                        // The field count belongs to the whole query, so an empty column name is
                        // passed. This case has no inner try, so any failure reaches the outer
                        // catch and its generic message.
                        vKsAnswer.KsAnswerTxt = vAccessParserUtils.GetQueryFieldInfo(QueryName, "", vAccessQueryEnum);
                        break;
                    #endregion
                    #region 查询列的小数位数
                    case AccessQueryEnum.DecimalPlaces:
                        try
                        {
                            vKsAnswer.KsAnswerTxt = vAccessParserUtils.GetQueryFieldInfo(QueryName, ColumnName, vAccessQueryEnum);
                            string OutTxt = vKsAnswer.KsAnswerTxt;
                            if (string.IsNullOrEmpty(OutTxt))
                            {
                                vKsAnswer.KsAnswerDescription = "未设置'" + QueryName + "'Query中列字段'" + ColumnName + "'的小数位数";
                            }
                        }
                        catch (AccessResultException accessX)
                        {
                            vKsAnswer.KsAnswerDescription = accessX.Message;
                        }
                        catch (Exception)
                        {
                            vKsAnswer.ErrInfo = "查找'" + QueryName + "'Query中列字段'" + ColumnName + "'的DecimalPlaces信息时出错，具体请参见日志";
                        }
                        // The break reaches the same final return that the sibling cases reach
                        // with their own return statements.
                        break;
                    #endregion
                    #region 查询列的表达式
                    case AccessQueryEnum.Expression:
                        try
                        {
                            vKsAnswer.KsAnswerTxt = vAccessParserUtils.GetQueryFieldInfo(QueryName, ColumnName, vAccessQueryEnum);
                            string OutTxt = vKsAnswer.KsAnswerTxt;
                            if (string.IsNullOrEmpty(OutTxt))
                            {
                                vKsAnswer.KsAnswerDescription = "未设置'" + QueryName + "'Query中列字段'" + ColumnName + "'的表达式";
                            }
                        }
                        catch (AccessResultException accessX)
                        {
                            vKsAnswer.KsAnswerDescription = accessX.Message;
                        }
                        catch (Exception)
                        {
                            vKsAnswer.ErrInfo = "查找'" + QueryName + "'Query中列字段'" + ColumnName + "'的Expression信息时出错，具体请参见日志";
                        }
                        return vKsAnswer;
                    #endregion
                    #region 查询SQL字符串
                    case AccessQueryEnum.SQLString:
                        string ksResult = "";
                        #region 设置属性时，保存或取上次SQL结果
                        // Reuse mode skips GetQuerySQLString entirely and takes whatever the last
                        // call with Define8 set to "保留SQL结果" stored. If no such call ran first,
                        // the text is whatever UpSQLResult holds at that moment.
                        if (Define8 == "取上次结果")
                        {
                            ksResult = AccessParserUtils.UpSQLResult;//取上次结果
                        }
                        else
                        {
                            // Line breaks become spaces so the SQL is on one line before slicing,
                            // and the saved copy is in this joined form too.
                            ksResult = vAccessParserUtils.GetQuerySQLString(QueryName).Replace("\r\n", " ");
                            SaveSQLResult(ksResult);
                        }
                        #endregion
                        //只返回insert into 和from 中的字段名
                        if (ColumnName.Equals("Insert_Into") || ColumnName.Equals("Insert_FromMore"))
                        {
                            #region Insert_Into
                            // All spaces are removed so that "T1 (" and "T1(" both match, which
                            // also means the extracted field list has no spaces.
                            ksResult = ksResult.Replace(" ", "");
                            string ksInsertField = "";
                            try
                            {
                                if (ColumnName.Equals("Insert_Into"))
                                {
                                    string tableName = PropKeyDesc;
                                    // Example: "INSERTINTOT1(A,B)SELECTX,YFROMT2" with PropKeyDesc
                                    // "T1" gives pos 10, start 13 and length 3 (up to the ")"
                                    // after "A,B"), so the field list is "A,B". A table that is
                                    // not found, or a null PropKeyDesc, throws and ends in the
                                    // catch below.
                                    int pos = ksResult.ToUpper().IndexOf(tableName.ToUpper() + "(");
                                    if (pos < 0) throw new InvalidOperationException();
                                    int start = pos + tableName.Length + 1;
                                    int length = ksResult.Substring(start).IndexOf(")");
                                    ksInsertField = ksResult.Substring(start, length);
                                }
                                else if (ColumnName.Equals("Insert_FromMore"))//MUTILQUERY
                                {
                                    // The SELECT list is the text between the first "SELECT" and
                                    // the first "FROM". In the example above, SELECT at 17 gives
                                    // start 23 and FROM is at 26, so the list is "X,Y".
                                    int start = ksResult.ToUpper().IndexOf("SELECT") + 6;
                                    int end = ksResult.ToUpper().IndexOf("FROM");
                                    ksInsertField = ksResult.Substring(start, end - start);
                                }
                                if (string.IsNullOrEmpty(Define1))
                                {
                                    // Without Define1 the caller gets the raw field names split on
                                    // commas with no trimming, so "A,B" becomes ["A","B"].
                                    // Returning here skips the shared return at the end.
                                    vKsAnswer.LstResult = ksInsertField.Split(',').ToList();
                                    return vKsAnswer;
                                }
                                // IsContains builds a new answer, so anything already set on
                                // vKsAnswer is replaced.
                                vKsAnswer = IsContains(ksInsertField);
                                return vKsAnswer;
                            }
                            catch
                            {
                                // Any failure while slicing or matching ends here with the "not
                                // found" message, including a missing ")" that makes Substring
                                // throw. The method then goes on to the final return.
                                vKsAnswer.ErrInfo = "未找到表" + PropKeyDesc + string.Format("的插入{0}", (ColumnName.Equals("Insert_Into") ? "字段列表" : "来源字段"));
                            }
                            #endregion
                        }
                        else if (ColumnName.Equals("Insert_From"))
                        {
                            #region from中涉及的多个表
                            try
                            {
                                // Unlike the Insert_Into branch, spaces are not removed here, so
                                // the SELECT list put into KsAnswerDescription keeps its original
                                // spacing.
                                int start = ksResult.ToUpper().IndexOf("SELECT") + 6;
                                int end = ksResult.ToUpper().IndexOf("FROM");
                                string ksInsertField = ksResult.Substring(start, end - start);

                                // Define1 lists the expected source fields, joined by "@@".
                                string[] strArray = Define1.Split(new string[] { "@@" }, StringSplitOptions.RemoveEmptyEntries);//多个字段
                                // The answer starts as "true" and flips to "false" at the first
                                // expected field that is not found, ignoring case, in the SELECT
                                // list. For example, Define1 "A@@B" against "X, A" gives "false"
                                // because "B" is missing. A null Define1 throws in Split and ends
                                // in the catch.
                                vKsAnswer.KsAnswerTxt = "true";
                                vKsAnswer.KsAnswerDescription = ksInsertField;
                                for (int i = 0; i < strArray.Count(); i++)
                                {
                                    if (!ksInsertField.ToUpper().Contains(strArray[i].ToUpper()))
                                    {
                                        vKsAnswer.KsAnswerTxt = "false";
                                        break;
                                    }
                                }
                            }
                            catch
                            {
                                vKsAnswer.ErrInfo = "未找到表" + PropKeyDesc + "的插入来源字段";
                            }
                            #endregion
                        }
                        else
                        {
                            // Any other ColumnName returns the whole one-line SQL text.
                            vKsAnswer.KsAnswerTxt = ksResult;
                        }
                        break;
                    #endregion
                    #region 执行查询
                    case AccessQueryEnum.ExecuteQuery:
                        // Nothing from ExecuteQuery is read. A run that does not throw answers
                        // "0", and failures reach the outer catch.
                        vAccessParserUtils.ExecuteQuery(QueryName);
                        vKsAnswer.KsAnswerTxt = "0";
                        vKsAnswer.KsAnswerDescription = "执行查询'" + QueryName + "'";
                        break;
                    #endregion
                    default:
                        break;
                }
            }
            catch (AccessResultException accessX)
            {
                // Outside the column cases, an AccessResultException message is an error, not a
                // description.
                vKsAnswer.ErrInfo = accessX.Message;
            }
            catch (Exception)
            {
                vKsAnswer.ErrInfo = "获取信息或执行失败";
            }
            return vKsAnswer;
        }
        #region 用来保留查询结果，以免典型多次生成SQL.
        //由于几个属性会依赖于SQL字符串，而SQL字符串只能在查询保存前生成；因此需要先SaveSQLResult保存SQL,以免多次保存查询由于VBA限制造成错误
        private void SaveSQLResult(string ksResult)
        {
            // Only the exact string "保留SQL结果" saves the SQL. It is kept in a static field, so
            // every instance shares it, and any later call using "取上次结果" reads it.
            if (Define8 == "保留SQL结果")
            {
                //保存SQL到静态类
                AccessParserUtils.UpSQLResult = ksResult;
            }
        }
        #endregion
        /// <summary>
        /// SQL中是否包含指定的字段
        /// </summary>
        /// <param name="str"> </param>
        /// <returns></returns>
        private KsAnswerOfString IsContains(string str)
        {
            // Define1 is split on "|" into groups, and each group on ";" into alternatives. A
            // group gives True when any alternative occurs in str, after both are upper-cased and
            // stripped of spaces and parentheses. Example: Define1 "SUM(A);B|C" with str "sum
            // (a),D" gives NewStr "SUMA,D"; group one is True through "SUMA" and group two is
            // False, so KsAnswerTxt is "True|False".
            KsAnswerOfString vKsAnswer = new KsAnswerOfString();
            if (!string.IsNullOrEmpty(Define1))
            {
                string[] strKeySection = Define1.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string keySection in strKeySection)
                {
                    //默认匹配失败
                    bool ksContains = false;
                    foreach (string key in keySection.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        string NewStr = str.ToUpper().Replace(" ", "").Replace("(", "").Replace(")", "");
                        string NewKey = key.ToUpper().Replace(" ", "").Replace("(", "").Replace(")", "");

                        //只要有一项包含，就是true
                        if (NewStr.Contains(NewKey))
                        {
                            ksContains = true;
                            break;
                        }
                    }
                    // A bool prints as "True" or "False". Each group appends a trailing "|", which
                    // the Trim below removes.
                    vKsAnswer.KsAnswerTxt += ksContains + "|";
                }
                // The description lists the groups with each ";" shown as " 或 ".
                vKsAnswer.KsAnswerDescription = string.Format("是否包含{0}", Define1.Replace(";", " 或 "));
                vKsAnswer.KsAnswerTxt = vKsAnswer.KsAnswerTxt.Trim(new char[] { '|' });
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
