/*
 * Answers a grading query about an Access database file by running SQL through AccessParserUtils
 * and packing the outcome into a KsAnswerOfString. The caller sets PropKey, SQLString and, for
 * comparisons, StdAnswerSQLString, then calls GetKsAnswer. GetKsAnswer maps PropKey to an
 * AccessSqlQryEnum case and runs one helper call for that case. Failures are written into the
 * answer's ErrInfo and not thrown, so callers read ErrInfo to tell success from failure.
 */
using System;
using System.IO;
using System.Data;

namespace ZenvoVia.ParseParam
{
    internal class AccessParseParamOfSqlQry : IFindParseParam
    {
        #region IFindParseParam 成员

        private string ksPropKey;
        /// <summary>
        /// Names the check to run; it is matched case-insensitively against AccessSqlQryEnum names,
        /// so "qrycount" selects QryCount.
        /// </summary>
        public string PropKey
        {
            get
            {
                return ksPropKey;
            }
            set
            {
                ksPropKey = value;
            }
        }

        private string ksPropKeyDesc;
        public string PropKeyDesc
        {
            get
            {
                return ksPropKeyDesc;
            }
            set
            {
                ksPropKeyDesc = value;
            }
        }

        private string ksPropKeyParam;
        public string PropKeyParam
        {
            get
            {
                return ksPropKeyParam;
            }
            set
            {
                ksPropKeyParam = value;
            }
        }

        private string ksReturnDataType;
        public string ReturnDataType
        {
            get { return ksReturnDataType; }
            set
            {
                ksReturnDataType = value;
            }
        }

        private string ksDefine1;
        public string Define1
        {
            get { return ksDefine1; }
            set { ksDefine1 = value; }
        }

        private string ksDefine2;
        public string Define2
        {
            get { return ksDefine2; }
            set { ksDefine2 = value; }
        }

        private string ksDefine3;
        public string Define3
        {
            get { return ksDefine3; }
            set { ksDefine3 = value; }
        }

        private string ksDefine4;
        public string Define4
        {
            get { return ksDefine4; }
            set { ksDefine4 = value; }
        }

        private string ksDefine5;
        public string Define5
        {
            get { return ksDefine5; }
            set { ksDefine5 = value; }
        }

        private string ksDefine6;
        public string Define6
        {
            get { return ksDefine6; }
            set { ksDefine6 = value; }
        }

        private string ksDefine7;
        public string Define7
        {
            get { return ksDefine7; }
            set { ksDefine7 = value; }
        }

        private string ksDefine8;
        public string Define8
        {
            get { return ksDefine8; }
            set { ksDefine8 = value; }
        }

        private string ksSQLString;
        /// <summary>
        /// Student-side SQL for most cases; for RecordEqualOfQueryReplace it is passed to
        /// GetQuerySQLString, and for RecordEqualOfDao it is passed along with the reference table.
        /// </summary>
        public string SQLString
        {
            get
            {
                return ksSQLString;
            }
            set
            {
                ksSQLString = value;
            }
        }

        private string ksStdAnswerSQLString;
        /// <summary>
        /// Reference SQL whose result the student result is compared against in the three
        /// RecordEqual cases.
        /// </summary>
        public string StdAnswerSQLString
        {
            get
            {
                return ksStdAnswerSQLString;
            }
            set
            {
                ksStdAnswerSQLString = value;
            }
        }

        /// <summary>
        /// 获取指定的Access文件的指定对象的信息
        /// </summary>
        /// <param name="FilePathName"></param>
        /// <returns></returns>
        public KsAnswerOfString GetKsAnswer(string FilePathName)
        {
            KsAnswerOfString ksAnswerString = new KsAnswerOfString();

            // A missing file is reported before PropKey is parsed, so a bad path wins over a bad
            // key.
            if (!File.Exists(FilePathName))
            {
                ksAnswerString.ErrInfo = "文件不存在!";
                return ksAnswerString;
            }

            AccessSqlQryEnum ksQryEnumTemp = AccessSqlQryEnum.NotSupport;
            try
            {
                // A null or unknown key makes Enum.Parse throw, and the catch turns that into
                // NotSupport. A numeric string also parses; if it matches no case below, the
                // answer comes back with no text and no error.
                ksQryEnumTemp = (AccessSqlQryEnum)Enum.Parse(typeof(AccessSqlQryEnum), PropKey, true);
            }
            catch (Exception)
            {
                ksQryEnumTemp = AccessSqlQryEnum.NotSupport;
            }

            if (ksQryEnumTemp == AccessSqlQryEnum.NotSupport)
            {
                ksAnswerString.ErrInfo = "不支持的属性类型！";
                return ksAnswerString;
            }

            try
            {
                // Creating the helper sits inside the outer try, so a failure opening the file
                // ends in the outer catch blocks.
                AccessParserUtils ksDbOpTemp = new AccessParserUtils(FilePathName);
                switch (ksQryEnumTemp)
                {
                    case AccessSqlQryEnum.QryCount:
                        try
                        {
                            ksAnswerString.KsAnswerTxt = ksDbOpTemp.ExecuteScalarCount(this.SQLString);
                        }
                        catch (Exception sqlex)
                        {
                            ksAnswerString.ErrInfo = "执行Sql语句'" + this.SQLString + "'时出错：" + sqlex.Message;
                        }
                        // These two cases return here while the others break to the shared return;
                        // the result is the same.
                        return ksAnswerString;
                    case AccessSqlQryEnum.ImageSize:
                        try
                        {
                            ksAnswerString.KsAnswerTxt = ksDbOpTemp.GetImageSize(this.SQLString);
                        }
                        catch (Exception sqlex)
                        {
                            ksAnswerString.ErrInfo = "执行Sql语句'" + this.SQLString + "'时出错：" + sqlex.Message;
                        }
                        return ksAnswerString;
                    case AccessSqlQryEnum.RecordEqual:
                        try
                        {                            
                           // Any failure here gives only the SQL text in ErrInfo, without the
                           // exception message the two cases above include.
                           ksAnswerString.KsAnswerTxt = ksDbOpTemp.CompareRecord(this.StdAnswerSQLString, this.SQLString);
                        }
                        catch
                        {
                           ksAnswerString.ErrInfo = "[" + SQLString + "]执行Sql出错";
                        }
                        break;
                    case AccessSqlQryEnum.RecordEqualOfQueryReplace:
                        // This case has no own try, so any failure here reaches the outer catch
                        // and gives the generic message.
                        string strSqlTemp=ksDbOpTemp.GetQuerySQLString(this.SQLString);
                        // The fetched query text is rewritten from Access wildcards to the % and _
                        // form before being compared.
                        string strTempSql=this.ReplacLikeOperator(strSqlTemp);
                        ksAnswerString.KsAnswerTxt = ksDbOpTemp.CompareRecord(this.StdAnswerSQLString, strTempSql);
                        break;
                    case AccessSqlQryEnum.RecordEqualOfDao:
                        try
                        {
                            DataTable dtDbTable = ksDbOpTemp.QueryAccTableDataBySql(this.StdAnswerSQLString);
                            ksAnswerString.KsAnswerTxt = ksDbOpTemp.GetAccessDaoRecordSet(dtDbTable,SQLString);
                        }
                        catch (AccessResultException sqlex)
                        {
                            // AccessResultException carries a result message and goes to
                            // KsAnswerDescription, leaving ErrInfo empty; any other exception is
                            // stored in ErrInfo.
                            ksAnswerString.KsAnswerDescription = sqlex.Message;
                        }
                        catch (Exception sqlex)
                        {
                            ksAnswerString.ErrInfo = sqlex.Message;
                        }
                        break;
                }
            }
            catch (AccessResultException aEx)
            {
                // Outer catches are reached only from code outside the inner try blocks, such as
                // the helper constructor or the RecordEqualOfQueryReplace steps.
                ksAnswerString.ErrInfo = aEx.Message;
            }
            catch (Exception)
            {
                ksAnswerString.ErrInfo = "获取信息或执行失败";
            }
            return ksAnswerString;
        }

        /// <summary>
        /// Turns Access wildcards into the % and _ forms, but only after the first "like", so a "*"
        /// in the select list stays as it is.
        /// </summary>
        private string ReplacLikeOperator(string ksQuerySqlText)
        {
            string strQueryFilter1 = "like";
            // The search ignores case and matches the letters anywhere, including inside a longer
            // word.
            int ksFindlikeStart = ksQuerySqlText.IndexOf(strQueryFilter1, StringComparison.OrdinalIgnoreCase);
            string strTempSql;
            if (ksFindlikeStart == -1)
            {
                strTempSql = ksQuerySqlText;
            }
            else
            {
                // Text before the match is kept unchanged and only the rest is rewritten. Example:
                // "SELECT * FROM T WHERE N LIKE 'A*?'" becomes "SELECT * FROM T WHERE N LIKE
                // 'A%_'".
                strTempSql = ksQuerySqlText.Substring(0, ksFindlikeStart) + ksQuerySqlText.Substring(ksFindlikeStart).Replace("*", "%").Replace("?", "_");
            }
            return strTempSql;
        }
        #endregion
    }
}
