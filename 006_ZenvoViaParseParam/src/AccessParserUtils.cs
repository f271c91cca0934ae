/*
 * Reads data, schema and design-time properties from one Access database file so that an answer
 * database can be checked against expected values. It uses two routes. Plain data and schema
 * questions go through a fresh OLE DB connection on the ACE provider. Table, query, report, form,
 * relation and VBA details go through the Access automation object: the method opens the file as
 * the current database, walks a DAO or Access collection by name, and closes it again in a finally
 * block. Nearly every answer comes back as a string, such as "true"/"false", a number as text or a
 * property value, so callers can compare strings. Most failures are rethrown as
 * AccessResultException carrying the names involved. The file path is the only state, so calls are
 * independent of each other and can come in any order.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.Reflection;

using System.Data;
using Microsoft.Office.Interop.Access;
using Microsoft.Office.Interop.Access.Dao;

namespace ZenvoVia.ParseParam
{
    /// <summary>
    /// An instance holds only the file path. Every method opens what it needs and releases it
    /// before returning, so no connection or open Access database carries over from one call to the
    /// next.
    /// </summary>
    class AccessParserUtils
    {
        /// <summary>
        /// This one path is used both inside the OLE DB connection string and as the file given to
        /// OpenCurrentDatabase, so it must name a file that both the ACE provider and Access can
        /// open.
        /// </summary>
        private string AccessDBFile { get; set; }
        /// <summary>
        /// Property name passed to Field.Properties in GetFieldPropInfo when the RowSource case is
        /// asked for.
        /// </summary>
        private const string FieldProp_RowSource = "RowSource";

        /// <summary>
        /// Static, so a single value is shared by every instance in the process rather than
        /// belonging to one database file.
        /// </summary>
        public static string UpSQLResult { get; set; }

        public AccessParserUtils(string accessDBFile)
        {
            // Stored as given, with no check. A missing or locked file only shows up later, when a
            // method opens a connection or calls OpenCurrentDatabase.
            AccessDBFile = accessDBFile;
        }

        /// <summary>
        /// 获取抄连接字符串
        /// </summary>
        /// <returns></returns>
        public string GetConnectionString()
        {
            // Builds the string anew on each call by plain concatenation, so a path such as
            // x.accdb becomes Data Source=x.accdb. The string carries no password or workgroup
            // settings.
            return "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + AccessDBFile + ";Persist Security Info=False";
        }

        /// <summary>
        /// 查询Access表中的数据，可以过滤需要的字段列，如果为空，则查询全部列
        /// </summary>
        /// <param name="colNames"></param>
        /// <returns></returns>
        public DataTable QueryAccTableData(string tableName, List<string> colNames)
        {
            // Runs a SELECT over one table on its own connection and returns the rows as a
            // disconnected DataTable. The default " * " selects every column when the list is null
            // or empty, which gives "SELECT  *  FROM T".
            string strColumn = " * ";
            if (colNames != null && colNames.Count > 0)
            {
                // Column names are joined in list order, so ["Name","Age"] gives "SELECT Name, Age
                // FROM T". Names go in verbatim, so any name with spaces or reserved words must
                // already carry its own brackets.
                strColumn = string.Join(", ", colNames.ToArray());
            }

            // The connection is disposed at the end of the using block. The DataTable already
            // holds the filled rows, so the caller can keep using it after the return.
            using (OleDbConnection conn = new OleDbConnection(GetConnectionString()))
            {
                conn.Open();
                // The table name is also inserted verbatim, with nothing added around it.
                string strSql = "SELECT " + strColumn + " FROM " + tableName;
                // The connection is opened before Fill, so the adapter leaves it open and the
                // using block is what closes it.
                OleDbDataAdapter adpter = new OleDbDataAdapter(strSql, conn);
                DataTable clientAnswer = new DataTable();
                //把数据集中的临时表Table中的数据填充到DataTable对象中
                adpter.Fill(clientAnswer);
                // Returning from inside the using block still runs Dispose on the connection
                // before control reaches the caller.
                return clientAnswer;
            }
        }

        /// <summary>
        /// 查询Access表中的数据
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="columns"></param>
        /// <returns></returns>
        public DataTable QueryAccTableDataBySql(string strSQL)
        {
            // Runs whatever SQL text it is given on a fresh connection and returns the result
            // table. QuerySysObjects feeds it the MSysObjects statements from GetSqlBySysObjType.
            using (OleDbConnection conn = new OleDbConnection(GetConnectionString()))
            {
                conn.Open();
                OleDbDataAdapter adpter = new OleDbDataAdapter(strSQL, conn);
                DataTable clientAnswer = new DataTable();
                //把数据集中的临时表Table中的数据填充到DataTable对象中
                adpter.Fill(clientAnswer);
                return clientAnswer;
            }
        }

        /// <summary>
        /// 判断某个表名是否存在
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public bool isExistTable(string tableName)
        {
            // Reads the full list of table names on every call over its own connection, then
            // compares without regard to case, so "student" matches a table named STUDENT.
            List<string> tabelNames = GetTableNames();
            foreach (string tabelName in tabelNames)
            {
                // The first match ends the scan. Only names that GetTableNames returned can match,
                // so system tables never count.
                if (tableName.Equals(tabelName, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 获得Access数据库中所有表名称
        /// </summary>
        /// <returns></returns>
        private List<string> GetTableNames()
        {
            // Returns user table names in the order the provider lists them in the Tables schema
            // rowset.
            List<string> list = new List<string>();
            using (OleDbConnection conn = new OleDbConnection(GetConnectionString()))
            {
                conn.Open();
                //通过OleDbConnection获得Schema数据的行集（即所有表名）
                DataTable dtSchema = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                // The fourth restriction value "TABLE" limits the rowset to ordinary tables. Rows
                // whose TABLE_TYPE is anything else, such as system tables or views, never reach
                // this loop.
                int count = dtSchema.Rows.Count;
                for (int i = 0; i < count; i++)
                {
                    // Index 2 of the Tables schema rowset row is the TABLE_NAME column (after
                    // catalog and schema), so this collects the bare table names.
                    list.Add(dtSchema.Rows[i].ItemArray[2].ToString());
                }
            }
            return list;
        }

        /// <summary>
        /// 取得考生作答的表的列类型
        /// </summary>
        /// <returns>列类型,如果存在掩码则为:xxxxx|yyyyy;例如：String|!(000)000-0000 ; 如果未定义类型，返回 “”</returns>
        public string GetColumnsDataTypeOfTable(string tableName, string columnName)
        {
            // Asks the Columns schema rowset for the named table, using the third restriction
            // value. It returns the OleDbType name of the DATA_TYPE of the first column whose name
            // matches without regard to case, for example "WChar" for a text column.
            using (OleDbConnection conn = new OleDbConnection(GetConnectionString()))
            {
                conn.Open();
                DataTable clientTable = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Columns,
                        new object[] { null, null, tableName });
                string strColumnName = "";
                // An empty rowset means the restriction matched no table, so it is reported as a
                // missing table and not as a missing column.
                if (clientTable.Rows.Count == 0)
                {
                    throw new AccessResultException("未找到表:'" + tableName + "'");
                }
                foreach (DataRow row in clientTable.Rows)
                {
                    // The name from the rowset is compared as stored, without trimming, against
                    // the argument.
                    strColumnName = row["COLUMN_NAME"].ToString();
                    if (strColumnName.Equals(columnName, StringComparison.OrdinalIgnoreCase))
                    {
                        // Enum.GetName turns the numeric provider code into the matching OleDbType
                        // member name. It yields null when the code has no member of that enum.
                        return Enum.GetName(typeof(OleDbType), row["DATA_TYPE"]);
                    }
                }
                // Reached only when the table exists but none of its columns has the requested
                // name.
                throw new AccessResultException("未找到表:'" + tableName + "'中的字段:'" + columnName + "'");
            }
        }


        /// <summary>
        /// 取得考生作答的表的列的Size值,
        /// 该函数不支持int类型
        /// </summary>
        /// <returns></returns>
        public string GetColumnsSizeOfTable(string tableName, string columnName)
        {
            // Uses the same table-then-column lookup as GetColumnsDataTypeOfTable, but reads the
            // character length in place of the type. The errors are the same for a missing table
            // and for a missing column.
            using (OleDbConnection conn = new OleDbConnection(GetConnectionString()))
            {
                conn.Open();
                //发现当字段类型是short整型，该语句查出来的是空；
                DataTable clientTable = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Columns,
                        new object[] { null, null, tableName });
                string strColumnName = "";
                if (clientTable.Rows.Count == 0)
                {
                    throw new AccessResultException("未找到表:'" + tableName + "'");
                }
                foreach (DataRow row in clientTable.Rows)
                {
                    strColumnName = row["COLUMN_NAME"].ToString();
                    if (strColumnName.Equals(columnName, StringComparison.OrdinalIgnoreCase))
                    {
                        // For a text column this is the declared maximum length, so a Text(50)
                        // field gives "50". For types without a character length the cell holds
                        // DBNull, and its ToString gives an empty string.
                        return row["CHARACTER_MAXIMUM_LENGTH"].ToString();
                    }
                }
                throw new AccessResultException("未找到表:'" + tableName + "'中的字段:'" + columnName + "'");
            }
        }

        /// <summary>
        /// 扩展根据字段的属性Type获得指定列字段Size值的功能，即对列字段象int, 日期等不支持大小属性的字段，
        /// 不报“该类型不支持大小属性”
        /// 而是下面的方式获取：
        /// Type：(整型) 类型。值包括：数据类型 值 文本 1 整型 2 长整型 3 单精度型 4 双精度型 5 日期 8 备注 12 自动编号
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="columnName"></param>
        /// <param name="propKey"></param>
        /// <returns></returns>
        public string GetColumnsSizeOfTable(string tableName, string columnName, string propKey)
        {
            // Gives each field a "size" string even for types that have no size property, by
            // reading DAO field properties through Access automation instead of the OLE DB schema.
            // propKey is used only in the error messages.
            string strResult = string.Empty;
            // The application object comes from AccessAppMng. It is pointed at this file below and
            // released in the finally block, so every return or throw closes the current database
            // again.
            Microsoft.Office.Interop.Access.Application myApp = AccessAppMng.GetAccessAppIns();
            Database db = null;
            try
            {
                // Opens the file non-exclusively (false) with an empty password. This must happen
                // before CurrentDb, which returns the database that is open at that moment.
                myApp.OpenCurrentDatabase(this.AccessDBFile, false, "");
                db = myApp.CurrentDb();
                // A linear scan over every TableDef, skipping tables whose names differ without
                // regard to case. The first matching table whose field matches returns at once.
                foreach (TableDef table in db.TableDefs)
                {
                    if (!(table.Name.Equals(tableName, StringComparison.OrdinalIgnoreCase)))
                    {
                        continue;
                    }

                    foreach (Field column in table.Fields)
                    {
                        if (!column.Name.Equals(columnName, StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }
                        // The Type property is read as text so that the switch below can compare
                        // codes as strings. A type code of 4, for example, becomes "4".
                        string strPropTypeVal = column.Properties["Type"].Value.ToString();
                        // The field's Attributes value is compared with the exact sum 17. When it
                        // is equal, the type code is returned as the "size", whatever the type is.
                        if (column.Attributes == 16 + 1)
                        {
                            return strPropTypeVal;
                        }
                        // For the type codes listed below, the type code itself is returned in
                        // place of a size, so two fields of the same such type always produce the
                        // same string. Any other code falls to the default and reads the Size
                        // property.
                        switch (strPropTypeVal)
                        {
                            //奖字段类型是下面为数字类型组合的情况，该字段的size定义为它的类型对应的固定大小,即不能设置大小，这样获得的类型和固有大小组合起来以适应统一比较的规则
                            case "2":
                            case "3":
                            case "4":
                            case "6":
                            case "7":
                            case "15":
                            case "19":
                            case "20":
                            case "21":
                                return strPropTypeVal;
                            default:
                                // For a text field declared with size 50 this returns "50". A
                                // missing Size property raises an error that the generic catch
                                // below wraps.
                                return column.Properties["Size"].Value.ToString();
                        }
                    }
                }
                // Reached when no table or no field matched. A matching field always returns
                // inside the loop.
                throw new AccessResultException("未找到指定表'" + tableName
                    + "'中列字段'" + columnName
                    + "'的属性'" + propKey + "'");
            }
            catch (AccessResultException ae)
            {
                // AccessResultException is caught first so that the messages already built above
                // reach the caller as they are, instead of being wrapped a second time by the
                // generic handler.
                throw ae;
            }
            catch (Exception ex)
            {
                // Any other failure, such as a COM error or a missing property, becomes an
                // AccessResultException that names the table, the column, propKey and the original
                // message.
                throw new AccessResultException("获取指定表'" + tableName
                    + "'中列字段'" + columnName
                    + "'的属性'" + propKey + "''时出错，出错信息为:" + ex.Message);
            }
            finally
            {
                // Runs on every exit path, including the early returns inside the loops, so the
                // current database is closed before the result reaches the caller.
                this.CloseAccess(ref myApp, ref db);
            }
        }

        /// <summary>
        /// 取得考生作答的表的列字段集合
        /// </summary>
        /// <returns></returns>
        public List<string> GetColumnsOfTable(string tableName)
        {
            // Returns the column names of one table in the order the Columns schema rowset lists
            // them. Unlike the type and size lookups, a missing table gives an empty list instead
            // of an exception.
            List<string> list = new List<string>();
            using (OleDbConnection conn = new OleDbConnection(GetConnectionString()))
            {
                conn.Open();
                //发现当字段类型是short整型，该语句查出来的是空；
                DataTable clientTable = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[] { null, null, tableName });
                foreach (DataRow row in clientTable.Rows)
                {
                    // Each row of the restricted rowset is one column of the named table, so one
                    // name is added per column.
                    list.Add(row["COLUMN_NAME"].ToString());
                }
            }
            return list;
        }

        /// <summary>
        /// 判断指定的列字段是否在考生作答的表中
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public bool IsExistsColumnsOfTable(string tableName, string columnName)
        {
            // Answers whether a column exists by scanning the schema rowset of the named table. A
            // missing table simply gives false.
            string strColumnName = "";
            using (OleDbConnection conn = new OleDbConnection(GetConnectionString()))
            {
                conn.Open();
                DataTable clientTable = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[] { null, null, tableName });
                foreach (DataRow row in clientTable.Rows)
                {
                    strColumnName = row["COLUMN_NAME"].ToString();
                    // The name from the schema is trimmed and compared case-sensitively with the
                    // argument as given. "Name" therefore does not match "name" here, unlike the
                    // case-insensitive lookups elsewhere in this class.
                    if (!string.IsNullOrEmpty(strColumnName) && columnName.Equals(strColumnName.Trim()))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 根据指定的表名，返回表的主键列字段
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="columnName"></param>
        /// <returns></returns>
        internal List<string> GetPrimaryKeyOfColumns(string tableName)
        {
            // Reads the Primary_Keys schema rowset for the table. A composite key of two fields
            // gives two names, and a table without a primary key gives an empty list.
            List<string> list = new List<string>();
            using (OleDbConnection conn = new OleDbConnection(GetConnectionString()))
            {
                conn.Open();
                DataTable clientTable = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Primary_Keys, new object[] { null, null, tableName });
                var strTableName = "";
                foreach (DataRow row in clientTable.Rows)
                {
                    // This extra case-insensitive check keeps only rows of the requested table.
                    // Convert.ToString turns a DBNull cell into an empty string instead of
                    // throwing.
                    strTableName = Convert.ToString(row["TABLE_NAME"]);
                    if (strTableName.Equals(tableName, StringComparison.OrdinalIgnoreCase))
                    {
                        list.Add(Convert.ToString(row["COLUMN_NAME"]));
                    }
                }
            }
            return list;
        }
		
		/// <summary>
        /// 根据指定的表和索引字段，取得某表中指定字段的属性
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="columnName"></param>
        /// <param name="propKey"></param>
        /// <returns></returns>
        internal string GetUniqueKeyOfColumns(string tableName, string columnName, string propKey)
        {
            // Handles only propKey "IsUniqueKey", compared without regard to case. It looks up an
            // index whose name equals columnName exactly (case-sensitive ==), so the argument is
            // compared with index names, not field names.
            string strResult = string.Empty;
            Microsoft.Office.Interop.Access.Application myApp = AccessAppMng.GetAccessAppIns();
            Database db = null;
            try
            {
                myApp.OpenCurrentDatabase(this.AccessDBFile, false, "");
                db = myApp.CurrentDb();
                foreach (TableDef table in db.TableDefs)
                {
                    // When the table matches but propKey is anything else, the whole condition is
                    // false and the loop just moves on, which ends in the not-found exception
                    // below.
                    if (table.Name.Equals(tableName, StringComparison.OrdinalIgnoreCase) && propKey.Equals("IsUniqueKey", StringComparison.OrdinalIgnoreCase))
                    {
                        // Indexes are walked by position, and the first index with that exact name
                        // decides the answer.
                        for (var j = 0; j < table.Indexes.Count; j++)
                        {
                            if (table.Indexes[j].Name == columnName)
                            {
                                // bool.ToString gives "True" or "False", with capital letters, not
                                // the lower-case strings other methods here return.
                                return table.Indexes[j].Unique.ToString();
                            }
                        }
                        // An existing table without such an index returns a message string instead
                        // of throwing. Callers see a value equal to neither "True" nor "False".
                        return "'" + columnName + "'字段不是索引";
                    }
                }
                // Reached when no table matches or when propKey is not IsUniqueKey.
                throw new AccessResultException("未找到指定表'" + tableName
                    + "'中列字段'" + columnName
                    + "'的属性'" + propKey + "'");
            }
            catch (AccessResultException ae)
            {
                throw ae;
            }
            catch (Exception ex)
            {
                throw new AccessResultException("获取指定表'" + tableName
                    + "'中列字段'" + columnName
                    + "'的属性'" + propKey + "''时出错，出错信息为:" + ex.Message);
            }
            finally
            {
                this.CloseAccess(ref myApp, ref db);
            }
        }

        /// <summary>
        /// 根据系统对象类型查找对应的系统对象
        /// 注意:这种查询方法，涉及权限问题，不推荐使用
        /// </summary>
        /// <param name="asoEnu"></param>
        /// <returns></returns>
        [Obsolete("这个方法不推荐使用,涉及权限问题，如果调用会抛出不能读的错误消息.")]
        internal List<string> QuerySysObjects(AccessSysObjTypeEnu asoEnu)
        {
            // Reads object names through the OLE DB route, running the MSysObjects statement for
            // the requested kind and collecting the first column of each row.
            string strSQL = GetSqlBySysObjType(asoEnu);
            DataTable dt = QueryAccTableDataBySql(strSQL);
            List<string> list = new List<string>();
            foreach (DataRow row in dt.Rows)
            {
                list.Add(row[0].ToString());
            }
            return list;
        }

        /// <summary>
        /// Maps each object kind to a fixed statement over MSysObjects that filters on the Type
        /// code paired with that case. Each statement drops names that start with "~" and sorts by
        /// name.
        /// </summary>
        private string GetSqlBySysObjType(AccessSysObjTypeEnu asoEnu)
        {
            // Enum values without a case below leave this empty string as the result.
            string strSQL = string.Empty;
            switch (asoEnu)
            {
                case AccessSysObjTypeEnu.Query:
                    // Saved queries: rows of Type 5, by name.
                    strSQL = "SELECT MSysObjects.Name FROM MsysObjects WHERE (Left([Name],1)<>'~') AND (MSysObjects.Type)=5 ORDER BY MSysObjects.Name";
                    break;
                case AccessSysObjTypeEnu.Form:
                    strSQL = "SELECT MSysObjects.Name FROM MsysObjects WHERE (Left([Name],1)<>'~') AND (MSysObjects.Type)=-32768 ORDER BY MSysObjects.Name";
                    break;
                case AccessSysObjTypeEnu.Table:
                    // Tables also drop names whose first four characters are "Msys", so only user
                    // tables remain in the list.
                    strSQL = "SELECT MSysObjects.Name FROM MsysObjects WHERE (Left([Name],1)<>'~') AND (Left$([Name],4) <> 'Msys') AND (MSysObjects.Type)=1 ORDER BY MSysObjects.Name";
                    break;
                case AccessSysObjTypeEnu.Report:
                    // Reports use their own Type code and are otherwise filtered like the other
                    // kinds.
                    strSQL = "SELECT MSysObjects.Name FROM MsysObjects WHERE (Left([Name],1)<>'~') AND (MSysObjects.Type)= -32764 ORDER BY MSysObjects.Name";
                    break;
                case AccessSysObjTypeEnu.Module:
                    strSQL = "SELECT MSysObjects.Name FROM MsysObjects WHERE (Left([Name],1)<>'~') AND (MSysObjects.Type)= -32761 ORDER BY MSysObjects.Name";
                    break;
                case AccessSysObjTypeEnu.Macro:
                    strSQL = "SELECT MSysObjects.Name FROM MsysObjects WHERE (Left([Name],1)<>'~') AND (MSysObjects.Type)= -32766 ORDER BY MSysObjects.Name";
                    break;
                // Nothing is assigned here, so the caller receives the empty string set at the
                // start.
                default:
                    break;
            }
            return strSQL;
        }

        /// <summary>
        /// 根据指定的表和属性名获取表的属性信息，主要表的RowHeight ，DatasheetBackColor，RowHeight和以下3个普通属性的区别
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="propKey"></param>
        /// <returns></returns>
        internal string GetTablePropInfo(string tableName, string propKey, AccessTableSchemaEnum accEnum)
        {
            // Finds the TableDef by name without regard to case and returns the property chosen by
            // accEnum. propKey is used only by the default branch, which reads a property by that
            // name.
            string strResult = string.Empty;
            Microsoft.Office.Interop.Access.Application myApp = AccessAppMng.GetAccessAppIns();
            Database db = null;
            try
            {
                myApp.OpenCurrentDatabase(this.AccessDBFile, false, "");
                db = myApp.CurrentDb();
                foreach (TableDef table in db.TableDefs)
                {
                    if (!(table.Name.Equals(tableName, StringComparison.OrdinalIgnoreCase)))
                    {
                        continue;
                    }
                    switch (accEnum)
                    {
                        case AccessTableSchemaEnum.FieldNumber:
                            // Fields.Count is a short, and concatenating it with "" turns it into
                            // text, so a table with 5 fields gives "5".
                            short ss = table.Fields.Count;
                            return ss + "";
                        case AccessTableSchemaEnum.FieldFrozenColumns:
                            // Returns the stored FrozenColumns value minus one, computed as a
                            // float. A stored 3 gives "2".
                            return (Convert.ToString(Convert.ToSingle(table.Properties["FrozenColumns"].Value) - 1));
                        case AccessTableSchemaEnum.RowHeight://表的行高单位为缇(Twip)，而不是厘米
                            // Twips become points at 20 twips per point. A row height of 300 gives
                            // "15", and 315 gives "15.75".
                            return Convert.ToString(Convert.ToSingle(table.Properties["RowHeight"].Value) / 20);
                        default:
                            // Reads the table property named by propKey. A name missing from the
                            // collection raises a COM error that the generic catch wraps with the
                            // table name.
                            strResult = table.Properties[propKey].Value.ToString();
                            if (accEnum == AccessTableSchemaEnum.DatasheetBackColor
                               || accEnum == AccessTableSchemaEnum.DatasheetForeColor)
                            {
                                return strResult;
                            }
                            return strResult;
                    }
                }

                // Reached only when no TableDef has the requested name.
                throw new AccessResultException("未找到指定Table'"
                    + tableName);
            }
            catch (AccessResultException ae)
            {
                throw ae;
            }
            catch (Exception ex)
            {
                // Wraps every other failure with the table name and the original message.
                throw new AccessResultException("获取表'"
                    + tableName
                    + "信息时出错，出错信息为:" + ex.Message);
            }
            finally
            {
                // Closes the DAO database and then the current database on every path.
                this.CloseAccess(ref myApp, ref db);
            }
        }

        /// <summary>
        /// 获取当前数据库的指定属性信息
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="propKey"></param>
        /// <returns></returns>
        public string GetDatabaseOptionsInfo(string propKey)
        {
            // Opens the file and reads an application-level option by name through GetOption. db
            // stays null here, so CloseAccess skips the DAO close and only closes the current
            // database.
            string strResult = string.Empty;
            Microsoft.Office.Interop.Access.Application myApp = AccessAppMng.GetAccessAppIns();
            Database db = null;
            try
            {
                myApp.OpenCurrentDatabase(this.AccessDBFile, false, "");
                // Convert.ToString turns a null option value into an empty string rather than
                // throwing.
                return Convert.ToString(myApp.GetOption(propKey));
            }
            catch (Exception ex)
            {
                // This handler wraps every exception, because this method has no separate clause
                // for AccessResultException.
                throw new AccessResultException("获取数据库选项信息时出错，出错信息为:"
                    + ex.Message);
            }
            finally
            {
                this.CloseAccess(ref myApp, ref db);
            }
        }

        /// <summary>
        /// 获取数据库属性值通过属性名,如果获取属性BackColor报如下异常信息：
        /// 指定的集合中没有元素
        /// </summary>
        /// <param name="propKey"></param>
        /// <returns></returns>
        public string GetDatabasePropVal(string propKey)
        {
            // Searches the database-level Properties collection by name without regard to case and
            // returns the first match as text.
            string strResult = string.Empty;
            Microsoft.Office.Interop.Access.Application myApp = AccessAppMng.GetAccessAppIns();
            Database db = null;
            try
            {
                myApp.OpenCurrentDatabase(this.AccessDBFile, false, "");

                db = myApp.CurrentDb();
                foreach (Property _Obj in db.Properties)
                {
                    if (propKey.Equals(_Obj.Name, StringComparison.OrdinalIgnoreCase))
                    {
                        // Convert.ToString yields an empty string for a null property value.
                        return Convert.ToString(_Obj.Value);
                    }
                }
                // Reached when no database property carries that name.
                throw new AccessResultException("未找到指定数据库的属性'"
                   + propKey + "'");
            }
            catch (AccessResultException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw new AccessResultException("获取数据库属性信息时出错，出错信息为:"
                   + ex.Message);
            }
            finally
            {
                this.CloseAccess(ref myApp, ref db);
            }
        }

        /// <summary>
        /// 执行Count(*)之类返回统一记录集的SQL语句，返回统的结果
        /// </summary>
        /// <param name="strSQL"></param>
        /// <returns>结果集*/
        public string ExecuteScalarCount(string strSQL)
        {
            // Runs a statement that yields one value and returns that value as text. For example,
            // "SELECT COUNT(*) FROM T" on a table of 12 rows returns "12".
            using (OleDbConnection conn = new OleDbConnection(GetConnectionString()))
            {
                using (OleDbCommand cmd = new OleDbCommand(strSQL, conn))
                {
                    // cmd.Connection is the same conn object created above, so this opens the
                    // connection that the using block later disposes.
                    cmd.Connection.Open();
                    string result = cmd.ExecuteScalar().ToString();
                    // The connection is closed explicitly before ReleaseObjectPool, which lets the
                    // provider's pool be released once its last connection is gone. The Dispose
                    // that follows on the same connection does nothing further.
                    conn.Close();
                    OleDbConnection.ReleaseObjectPool();
                    return result;
                }
            }
        }

        /// <summary>
        /// Runs a statement expected to select one binary value and returns its length in bytes as
        /// text.
        /// </summary>
        public string GetImageSize(string strSQL)
        {
            using (OleDbConnection conn = new OleDbConnection(GetConnectionString()))
            {
                using (OleDbCommand cmd = new OleDbCommand(strSQL, conn))
                {
                    cmd.Connection.Open();
                    Object result = cmd.ExecuteScalar();
                    // A null result means no row came back, and DBNull means the field is empty.
                    // Both cases give "0".
                    if (result == null || result == DBNull.Value)
                    {
                        return "0";
                    }
                    // The command is executed a second time to fetch the bytes, and the result
                    // must be a byte[] for the cast to succeed. The stream is used only for its
                    // Length, so a 2048-byte picture gives "2048".
                    System.IO.MemoryStream stream = new System.IO.MemoryStream((byte[])cmd.ExecuteScalar());
                    return stream.Length.ToString();
                }
            }
        }

        /// <summary>
        /// 比较两个表的记录
        /// </summary>
        /// <param name="strKSFilePath"></param>
        /// <param name="strKSSql"></param>
        /// <param name="strBZSql"></param>
        /// <returns></returns>
        public string CompareRecord(string stdSqlString, string ksSqlString)
        {
            // Runs the expected SQL and the answer SQL and treats the two results as sets of rows.
            // It returns "true" only when every row of each result has an exact match in the
            // other.
            DataTable dtStd = new DataTable();
            DataTable dtStudent = new DataTable();
            try
            {
                using (OleDbConnection conn = new OleDbConnection(GetConnectionString()))
                {
                    conn.Open();
                    // A single adapter serves both queries on the one open connection.
                    var da = new OleDbDataAdapter(stdSqlString, conn);
                    try
                    {
                        da.Fill(dtStd);
                        // Changing CommandText reuses the same SelectCommand and connection, so
                        // the second Fill runs the answer SQL instead of the expected SQL.
                        da.SelectCommand.CommandText = ksSqlString;
                        da.Fill(dtStudent);
                    }
                    finally
                    {
                        // The adapter is disposed even when either Fill fails, and the exception
                        // then travels on to the outer catch.
                        da.Dispose();
                    }
                }
                // The comparison happens after the connection has closed, working only on the two
                // in-memory tables.
                DataTable differentDt = getDifferentRecords(dtStd, dtStudent);
                if (differentDt.Rows.Count == 0)
                {
                    return "true";
                }
            }
            catch (Exception ex)
            {
                // Every failure, including column mismatches raised while building relations in
                // getDifferentRecords, becomes an AccessResultException carrying only the original
                // message.
                throw new AccessResultException(ex.Message);
            }
            // Reached when at least one row of either result had no match in the other.
            return "false";
        }

        /// <summary>
        /// 比较两个表数据的不同之处，返回结果集
        /// </summary>
        /// <param name="firstDataTable"></param>
        /// <param name="secondDataTanle"></param>
        /// <returns></returns>
        private DataTable getDifferentRecords(DataTable firstDataTable, DataTable secondDataTable)
        {
            // Renames the caller's tables as a side effect. Distinct names let the two copies sit
            // in one DataSet, which refuses two tables with the same name, as happens when the
            // second table is a Clone of the first.
            firstDataTable.TableName = "FirstTable";
            secondDataTable.TableName = "SecondTable";
            //Create Empty Table
            DataTable resultTable = new DataTable("ResultDataTable");
            // Works on copies of the two tables, so the relations built here never touch the
            // caller's tables. A DataTable can belong to only one DataSet at a time.
            using (DataSet ds = new DataSet())
            {
                //Add tables
                ds.Tables.AddRange(new DataTable[] { firstDataTable.Copy(), secondDataTable.Copy() });
                //Get Columns for DataRelation
                DataColumn[] firstColumns = new DataColumn[ds.Tables[0].Columns.Count];
                // Collects every column of the first copy in order; together they serve as the
                // relation key.
                for (int i = 0; i < firstColumns.Length; i++)
                {
                    firstColumns[i] = ds.Tables[0].Columns[i];
                }
                // Collects every column of the second copy in order, to be paired by position with
                // the first table's columns.
                DataColumn[] secondColumns = new DataColumn[ds.Tables[1].Columns.Count];
                for (int i = 0; i < secondColumns.Length; i++)
                {
                    secondColumns[i] = ds.Tables[1].Columns[i];
                }
                //Create DataRelation
                DataRelation r1 = new DataRelation(string.Empty, firstColumns, secondColumns, false);
                // The relation pairs columns by position, not by name, so both tables need the
                // same number of columns with matching types or building it throws. Passing false
                // for constraints means no unique key is demanded, so duplicate rows are allowed.
                ds.Relations.Add(r1);
                DataRelation r2 = new DataRelation(string.Empty, secondColumns, firstColumns, false);
                // The reverse relation lets rows of the second table look for matching rows in the
                // first table in the same way.
                ds.Relations.Add(r2);
                //Create columns for return table
                for (int i = 0; i < firstDataTable.Columns.Count; i++)
                {
                    // The result takes its column names and types from the first table only, which
                    // works because every row loaded must fit that same positional layout.
                    resultTable.Columns.Add(firstDataTable.Columns[i].ColumnName, firstDataTable.Columns[i].DataType);
                }
                //If FirstTable Row not in SecondTable, Add to ResultTable.
                resultTable.BeginLoadData();
                // A first-table row with no child through r1, meaning no second-table row equal in
                // every column, goes into the result. The check only tests whether a match exists,
                // so a row present twice in one table and once in the other counts as matched.
                foreach (DataRow firstTableRow in ds.Tables[0].Rows)
                {
                    // GetChildRows finds the second-table rows whose values equal this row's
                    // values column by column.
                    DataRow[] childRows = firstTableRow.GetChildRows(r1);
                    if (childRows == null || childRows.Length == 0)
                        resultTable.LoadDataRow(firstTableRow.ItemArray, true);
                }
                //If SecondTable Row not in FirstTable, Add to ResultTable.
                foreach (DataRow secondTableRow in ds.Tables[1].Rows)
                {
                    // The same test runs the other way, so the result holds rows that are missing
                    // from either side.
                    DataRow[] childRows = secondTableRow.GetChildRows(r2);
                    if (childRows == null || childRows.Length == 0)
                        resultTable.LoadDataRow(secondTableRow.ItemArray, true);
                }
                // Ends the bulk load that began before the first loop, so the result table is in
                // normal state when it is returned.
                resultTable.EndLoadData();
            }
            // An empty result table means the two tables hold the same set of rows.
            return resultTable;
        }

        /// <summary>
        /// 考生作答的Query比较字段为Dao.RecordSet对比，而不是SQL
        /// </summary>
        /// <param name="stdAnswerTb"></param>
        /// <param name="queryName"></param>
        /// <returns></returns>
        public string GetAccessDaoRecordSet(DataTable stdAnswerDt, string queryName)
        {
            // Runs a saved query through DAO, copies its rows into a table shaped like
            // stdAnswerDt, and compares the two with getDifferentRecords. It returns "true" or
            // "false", or null when no saved query has that name.
            Microsoft.Office.Interop.Access.Application myApp = AccessAppMng.GetAccessAppIns();
            Database db = null;
            string strStdAnswer = string.Empty;
            // There is no catch in this method, so DAO and conversion errors reach the caller
            // unwrapped. The finally block still closes the database on those errors.
            try
            {
                myApp.OpenCurrentDatabase(this.AccessDBFile, false, "");
                db = myApp.CurrentDb();
                foreach (QueryDef qd in db.QueryDefs)
                {
                    if (!qd.Name.Equals(queryName, StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }
                    // OpenRecordset runs the saved query and positions the recordset on its first
                    // row, if there is one.
                    var rs = qd.OpenRecordset();
                    // Clone copies columns only, so the answer rows get the same column order and
                    // types as the standard. This matches the positional pairing in
                    // getDifferentRecords.
                    var clientDt = stdAnswerDt.Clone();
                    // i counts rows, so only the first row triggers the header checks. An empty
                    // recordset never enters the loop: it skips those checks and leaves clientDt
                    // empty, which gives "false" unless the standard is empty too.
                    for (int i = 0; !rs.EOF; rs.MoveNext(), i++)
                    {
                        var newRow = clientDt.NewRow();
                        //第一行进行，判断列名和个数是否一致
                        if (i == 0)
                        {
                            List<string> lstFields = new List<string>();
                            //raise exception if Student do not select the correct count of column
                            foreach (Field field in rs.Fields)
                            {
                                lstFields.Add(field.Name);
                            }
                            //列数目必须完全一致
                            int stdColNum = stdAnswerDt.Columns.Count;
                            // The field count of the recordset must equal the standard's column
                            // count exactly.
                            if (stdColNum != lstFields.Count)
                            {
                                throw new AccessResultException("考生作答的查询列数目和要求的列数目不一致！");
                            }
                            //只要有一列不一致则报错，列名比较不区分大小写
                            foreach (DataColumn col in stdAnswerDt.Columns)
                            {
                                // Each standard column name must appear among the recordset fields
                                // without regard to case. Together with equal counts this forces
                                // the same set of names, while the order may differ.
                                int findIndex = lstFields.FindIndex(x => x.Equals(col.ColumnName, StringComparison.OrdinalIgnoreCase));
                                if (findIndex == -1)
                                {
                                    throw new AccessResultException("考生作答的查询列名和要求的列名不一致！");
                                }
                            }
                        }
                        foreach (Field field in rs.Fields)
                        {
                            // Values are stored by field name, so a different field order in the
                            // query still lands each value in the right column. Each value is
                            // converted to that column's type as it is stored.
                            newRow[field.Name] = field.Value;
                        }
                        clientDt.Rows.Add(newRow);
                    }
                    // The recordset is closed only on the normal path. On an error, the database
                    // close in finally is what releases it.
                    rs.Close();
                    // Both tables now share one layout, so the positional relations inside
                    // getDifferentRecords line up column for column.
                    DataTable diffDataTable = this.getDifferentRecords(stdAnswerDt, clientDt);
                    if (diffDataTable.Rows.Count == 0)
                    {
                        return "true";
                    }
                    return "false";
                }
            }
            finally
            {
                this.CloseAccess(ref myApp, ref db);
            }
            // Reached only when no saved query matched the name.
            return null;
        }

        /// <summary>
        /// 获取查询的Recordset对象
        /// </summary>
        /// <param name="queryName"></param>
        /// <returns></returns>
        private Recordset GetRecordset(string queryName)
        {
            // Looks up a saved query by name without regard to case and opens a recordset on it.
            // It returns null when nothing matches.
            Microsoft.Office.Interop.Access.Application myApp = AccessAppMng.GetAccessAppIns();
            Database db = null;
            try
            {
                myApp.OpenCurrentDatabase(this.AccessDBFile, false, "");
                db = myApp.CurrentDb();
                foreach (QueryDef qd in db.QueryDefs)
                {
                    if (!qd.Name.Equals(queryName, StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }
                    return qd.OpenRecordset();
                }
            }
            catch (Exception ex)
            {
                // Rethrows whatever the lookup raised, without wrapping it, and the finally block
                // below runs first.
                throw ex;
            }
            finally
            {
                this.CloseAccess(ref myApp, ref db);
            }
            return null;
        }

        /// <summary>
        /// 采用COM交互的方式获取系统级别的对象
        /// </summary>
        /// <param name="asoEnu"></param>
        /// <returns></returns>
        internal List<string> QuerySysObjectsByCom(AccessSysObjTypeEnu asoEnu)
        {
            // Lists system objects of one kind through DAO instead of OLE DB, using the same
            // MSysObjects statement from GetSqlBySysObjType.
            List<string> list = new List<string>();
            string strSQL = GetSqlBySysObjType(asoEnu);
            Microsoft.Office.Interop.Access.Application myApp = AccessAppMng.GetAccessAppIns();
            Database db = null;
            Recordset rs = null;
            try
            {
                myApp.OpenCurrentDatabase(this.AccessDBFile, false, "");
                db = myApp.CurrentDb();
                // The SQL string goes straight to OpenRecordset on the current database.
                rs = db.OpenRecordset(strSQL);
                while (!rs.EOF)
                {
                    // Takes the first field of each row, which is the Name column every statement
                    // selects. The loop stops at EOF.
                    list.Add(rs.Fields[0].Value.ToString());
                    rs.MoveNext();
                }
            }
            finally
            {
                // The three-argument overload also closes the recordset before closing the
                // database.
                this.CloseAccess(ref myApp, ref db, ref rs);
            }
            return list;
        }

        /// <summary>
        /// Closes in the order recordset, DAO database, current database. Because the parameters
        /// are ref, the caller's variables are also set to null. app itself is not checked for
        /// null.
        /// </summary>
        private void CloseAccess(ref Microsoft.Office.Interop.Access.Application app, ref Database db, ref Recordset rs)
        {
            try
            {
                if (rs != null)
                {
                    rs.Close();
                    rs = null;
                }
                if (db != null)
                {
                    db.Close();
                    db = null;
                }
                // Closes the file that OpenCurrentDatabase opened, leaving the application object
                // in place.
                app.CloseCurrentDatabase();
            }
            catch (Exception ex)
            {
                // Callers run this from finally blocks, so an exception raised here takes the
                // place of any exception already on its way out of the caller.
                throw new AccessResultException("关闭access发生错误,程序继续，错误信息:" + ex.Message);
            }
        }

        /// <summary>
        /// Same as the three-argument overload for callers that open no recordset of their own: it
        /// closes the DAO database if one was obtained, then the current database.
        /// </summary>
        private void CloseAccess(ref Microsoft.Office.Interop.Access.Application app, ref Database db)
        {
            try
            {
                if (db != null)
                {
                    db.Close();
                    db = null;
                }
                app.CloseCurrentDatabase();
            }
            catch (Exception ex)
            {
                throw new AccessResultException("关闭access发生错误,程序继续，错误信息:" + ex.Message);
            }
        }

        /// <summary>
        /// 从指定的列字段中得到其属性（如文本类型、格式、规则等）
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="columnName"></param>
        /// <param name="propKey"></param>
        /// <returns></returns>
        public string GetTableFieldPropVal(string tableName, string columnName, string propKey)
        {
            // Walks table, then field, then property, each matched by name without regard to case,
            // and returns the property value as text. A null value gives an empty string through
            // Convert.ToString.
            string strResult = string.Empty;
            Microsoft.Office.Interop.Access.Application myApp = AccessAppMng.GetAccessAppIns();
            Database db = null;
            try
            {
                myApp.OpenCurrentDatabase(this.AccessDBFile, false, "");
                db = myApp.CurrentDb();
                foreach (TableDef table in db.TableDefs)
                {
                    if (!(table.Name.Equals(tableName, StringComparison.OrdinalIgnoreCase)))
                    {
                        continue;
                    }
                    foreach (Field column in table.Fields)
                    {
                        if (!(column.Name.Equals(columnName, StringComparison.OrdinalIgnoreCase)))
                        {
                            continue;
                        }
                        foreach (Property propOfField in column.Properties)
                        {
                            if (propKey.Equals(propOfField.Name, StringComparison.OrdinalIgnoreCase))
                            {
                                return Convert.ToString(propOfField.Value);
                            }
                        }
                        // After the matching field's properties are searched without a hit, this
                        // break leaves the field loop, so a missing property ends at the not-found
                        // exception.
                        break;
                    }
                    // Only the first matching table is searched. A missing column also falls
                    // through to the exception below.
                    break;
                }
                // One message covers a missing table, a missing column and a missing property, and
                // names all three.
                throw new AccessResultException("未找到指定表'" + tableName
                    + "'中列字段'" + columnName
                    + "'的属性'" + propKey + "'");
            }
            catch (AccessResultException ae)
            {
                throw ae;
            }
            catch (Exception ex)
            {
                throw new AccessResultException("获取指定表'" + tableName
                    + "'中列字段'" + columnName
                    + "'的属性'" + propKey + "''时出错，出错信息为:" + ex.Message);
            }
            finally
            {
                this.CloseAccess(ref myApp, ref db);
            }
        }

        /// <summary>
        /// 判断系统级别的对象是否存在
        /// </summary>
        /// <param name="sysObjName">如果不指定则返回所有项</param>
        /// <returns></returns>
        internal bool IsExistOfSysObj(AccessSysObjTypeEnu asoEnu, string sysObjName)
        {
            // Gets the full list of names for this kind of object through DAO before looking for
            // the given name.
            List<string> lstName = this.QuerySysObjectsByCom(asoEnu);
            // No objects of this kind gives false, even when no name was asked for.
            if (lstName == null || lstName.Count == 0)
            {
                return false;
            }
            // A null or empty name asks only whether any object of the kind exists. Reaching here
            // means one does, so the answer is true.
            if (string.IsNullOrEmpty(sysObjName))
            {
                return true;
            }
            foreach (string item in lstName)
            {
                // The argument is trimmed and compared without regard to case. With the list
                // ["Query1","qryB"], a name " qryb " matches "qryB" and gives true.
                if (sysObjName.Trim().Equals(item, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 关系型属性的获得，主要是RowSourceType和BeforeColumn两个属性比较特别
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="columnName"></param>
        /// <param name="beforeColumn"></param>
        /// <returns></returns>
        internal string GetFieldPropInfo(string tableName, string columnName, AccessTableSchemaEnum accEnum)
        {
            // Finds the table and field by name without regard to case and answers one of several
            // field properties chosen by accEnum.
            var myApp = AccessAppMng.GetAccessAppIns();
            Database db = null;
            try
            {
                myApp.OpenCurrentDatabase(this.AccessDBFile, false, "");
                db = myApp.CurrentDb();
                foreach (TableDef table in db.TableDefs)
                {
                    if (!(table.Name.Equals(tableName, StringComparison.OrdinalIgnoreCase)))
                    {
                        continue;
                    }
                    // i will hold the 1-based position of the current field within table.Fields.
                    int i = 0;
                    foreach (Field column in table.Fields)
                    {
                        // Incremented before the name test, so at a match i is the field's
                        // position. The third field gives 3.
                        i++;
                        if (!column.Name.Equals(columnName, StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }
                        switch (accEnum)
                        {
                            case AccessTableSchemaEnum.ValidationRule:
                                // ValidationRule is read directly from the DAO Field, not from its
                                // Properties collection.
                                return column.ValidationRule;
                            case AccessTableSchemaEnum.ValidationText:
                                return column.ValidationText;
                            case AccessTableSchemaEnum.FieldPosition:
                                // The 1-based position as text, for example "3".
                                return i.ToString();
                            case AccessTableSchemaEnum.RowSource:
                                // Reads the RowSource property through the Properties collection
                                // by the constant name declared at the top.
                                return Convert.ToString(column.Properties[FieldProp_RowSource].Value);
                            case AccessTableSchemaEnum.RowSourceType:
                                // Double quotes are removed from the value, so a stored value
                                // wrapped in quotes comes back without them.
                                return Convert.ToString(column.Properties["RowSourceType"].Value).Replace("\"", "");
                            case AccessTableSchemaEnum.BeforeField:
                                // Fields is zero-based and i is 1-based, so i - 2 is the field
                                // just before the match. For the field at position 3, Fields[1],
                                // the second field, supplies its SourceField.
                                return Convert.ToString(table.Fields[i - 2].SourceField);
                            case AccessTableSchemaEnum.FieldFormat:
                                // Format, DecimalPlaces, Expression, ColumnWidth, ColumnOrder and
                                // Description are all read by name from the field's Properties
                                // collection. A property the field lacks raises an error that the
                                // generic catch wraps.
                                return Convert.ToString(column.Properties["Format"].Value);
                            case AccessTableSchemaEnum.FieldDecimalPlaces:
                                return Convert.ToString(column.Properties["DecimalPlaces"].Value);
                            case AccessTableSchemaEnum.FieldExpression:
                                return Convert.ToString(column.Properties["Expression"].Value);
                            case AccessTableSchemaEnum.FieldColumnWidth:
                                return Convert.ToString(column.Properties["ColumnWidth"].Value);
                            case AccessTableSchemaEnum.ColumnOrder:
                                return Convert.ToString(column.Properties["ColumnOrder"].Value);
                            case AccessTableSchemaEnum.FieldDescription:
                                return Convert.ToString(column.Properties["Description"].Value);
                            default:
                                // An accEnum without a case lets the loop go on. Field names are
                                // unique, so this path ends at the exception below.
                                break;
                        }
                    }
                }
                // Reached when the table or field is missing, or when accEnum has no case for
                // fields.
                throw new AccessResultException("未找到指定的表和列字段");
            }
            catch (AccessResultException ae)
            {
                throw ae;
            }
            catch (Exception ex)
            {
                // This message carries ex.StackTrace rather than ex.Message, together with the
                // table, the column and the accEnum name.
                throw new AccessResultException("表'" + tableName + "'中列字段'" + columnName + "读取" + accEnum.ToString() + "'  信息时出错，出错信息为:" + ex.StackTrace);
            }
            finally
            {
                this.CloseAccess(ref myApp, ref db);
            }
        }

        /// <summary>
        /// 根据Query名称和列字段名称获得属性值
        /// </summary>
        /// <param name="queryName">Query名称</param>
        /// <param name="columnName">列字段名称</param>
        /// <param name="accQueryEnu">Query列字段的属性</param>
        /// <returns></returns>
        internal string GetQueryFieldInfo(string queryName, string columnName, AccessQueryEnum accQueryEnu)
        {
            // Finds a saved query by name without regard to case and answers a property of one of
            // its output fields. The format property is turned into a display label.
            string strResult = string.Empty;
            Microsoft.Office.Interop.Access.Application myApp = AccessAppMng.GetAccessAppIns();
            Database db = null;
            try
            {
                myApp.OpenCurrentDatabase(this.AccessDBFile, false, "");
                db = myApp.CurrentDb();
                foreach (QueryDef query in db.QueryDefs)
                {
                    if (!(query.Name.Equals(queryName, StringComparison.OrdinalIgnoreCase)))
                    {
                        continue;
                    }
                    // FieldNumber is answered before any field lookup, so columnName plays no part
                    // in that case.
                    if (accQueryEnu == AccessQueryEnum.FieldNumber)
                    {
                        return query.Fields.Count.ToString();
                    }
                    foreach (Field column in query.Fields)
                    {
                        if (!column.Name.Equals(columnName, StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }
                        switch (accQueryEnu)
                        {
                            case AccessQueryEnum.SourceTable:
                                // SourceTable and SourceField name the table and field that a
                                // query column draws from, read straight from the DAO field.
                                return column.SourceTable;
                            case AccessQueryEnum.SourceField:
                                return column.SourceField;
                            case AccessQueryEnum.FieldFormat:
                                // Value.ToString is called with no null check. A failure there
                                // goes to the generic catch.
                                strResult = column.Properties["Format"].Value.ToString();
                                // Maps Access's named formats to labels. "Percent", for example,
                                // becomes the percent label. Any other format text is returned
                                // unchanged, apart from the euro pattern below.
                                switch (strResult)
                                {
                                    case "General Number":
                                        strResult = "常规数字";
                                        break;
                                    case "Fixed":
                                        strResult = "固定";
                                        break;
                                    case "Standard":
                                        strResult = "标准";
                                        break;
                                    case "Percent":
                                        strResult = "百分比";
                                        break;
                                    case "Scientific":
                                        strResult = "科学记数";
                                        break;
                                    case "General Date":
                                        strResult = "常规日期";
                                        break;
                                    case "Long Date":
                                        strResult = "长日期";
                                        break;
                                    case "Medium Date":
                                        strResult = "中日期";
                                        break;
                                    case "Short Date":
                                        strResult = "短日期";
                                        break;
                                    case "Long Time":
                                        strResult = "长时间";
                                        break;
                                    case "Medium Time":
                                        strResult = "中时间";
                                        break;
                                    case "Short Time":
                                        strResult = "短时间";
                                        break;
                                    case "True/False":
                                        strResult = "真/假";
                                        break;
                                    case "Yes/No":
                                        strResult = "是/否";
                                        break;
                                    case "On/Off":
                                        strResult = "开/关";
                                        break;
                                    default:
                                        // A format that starts with "€#" (ordinal comparison) and
                                        // also contains "€-#" gets the euro label.
                                        // "€#,##0.00;€-#,##0.00" is an example.
                                        if (strResult.StartsWith("€#", StringComparison.Ordinal) && (strResult.IndexOf("€-#") != -1))
                                        {
                                            strResult = "欧元";
                                        }
                                        break;
                                }
                                return strResult;
                            case AccessQueryEnum.DecimalPlaces:
                                return column.Properties["DecimalPlaces"].Value.ToString();
                            case AccessQueryEnum.Expression:
                                return column.Properties["Expression"].Value.ToString();
                            default:
                                // An unlisted accEnum value lets the loop go on, and the method
                                // ends at the exception below.
                                break;
                        }
                    }
                }
                // Reached when the query or its field is missing.
                throw new AccessResultException("未找到指定Query'"
                    + queryName + "'中列字段'" + columnName + "'");
            }
            catch (AccessResultException ae)
            {
                throw ae;
            }
            catch (Exception ex)
            {
                // As in GetFieldPropInfo, the message carries the stack trace instead of the
                // exception text.
                throw new AccessResultException("获取'" + queryName + "'Query中列字段'" + columnName + "'信息时出错，出错信息为:" + ex.StackTrace);
            }
            finally
            {
                this.CloseAccess(ref myApp, ref db);
            }
        }

        /// <summary>
        /// 获取查询的SQL
        /// </summary>
        /// <param name="queryName"></param>
        /// <returns></returns>
        public string GetQuerySQLString(string queryName)
        {
            // Returns the stored SQL text of the first saved query whose name matches without
            // regard to case.
            Microsoft.Office.Interop.Access.Application myApp = AccessAppMng.GetAccessAppIns();
            Database db = null;
            try
            {
                myApp.OpenCurrentDatabase(this.AccessDBFile, false, "");
                db = myApp.CurrentDb();
                foreach (QueryDef q in db.QueryDefs)
                {
                    if (!(q.Name.Equals(queryName, StringComparison.OrdinalIgnoreCase)))
                    {
                        continue;
                    }
                    return q.SQL;
                }
                // Reached when no saved query has that name.
                throw new AccessResultException("未找到指定Query'"
                    + queryName + "'");
            }
            catch (AccessResultException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw new AccessResultException("获取Query'" + queryName + "'SQL时出错，出错信息为:" + ex.Message);
            }
            finally
            {
                this.CloseAccess(ref myApp, ref db);
            }
        }

        /// <summary>
        /// 执行查询，如果权限不够则抛出异常，且访问过程中尽量避免弹窗输出消息
        /// </summary>
        /// <param name="queryName"></param>
        public void ExecuteQuery(string queryName)
        {
            // Runs a saved action query by name. Every error is caught and dropped, so the caller
            // learns nothing about failure or about a name that matched no query.
            Microsoft.Office.Interop.Access.Application myApp = AccessAppMng.GetAccessAppIns();
            Database db = null;
            try
            {
                myApp.OpenCurrentDatabase(this.AccessDBFile, false, "");
                db = myApp.CurrentDb();
                foreach (QueryDef q in db.QueryDefs)
                {
                    if (!(q.Name.Equals(queryName, StringComparison.OrdinalIgnoreCase)))
                    {
                        continue;
                    }
                    // dbFailOnError makes DAO raise an error when the action fails, and the empty
                    // catch below then absorbs it. The break means only the first matching query
                    // runs.
                    q.Execute(RecordsetOptionEnum.dbFailOnError);
                    break;
                }
            }
            catch
            {
                //do notiong ,just for capture error and close database
            }
            finally
            {
                // The database is still closed after a swallowed error. A failure while closing is
                // the only exception that can leave this method.
                this.CloseAccess(ref myApp, ref db);
            }
        }

        /// <summary>
        /// 得到报表的属性
        /// </summary>
        /// <param name="reportName"></param>
        /// <param name="column"></param>
        /// <param name="accEnum"></param>
        /// <returns></returns>
        internal string GetReportCtlPropInfo(string reportName, string columnName, AccessReportEnum accEnum)
        {
            // Opens a report in design view, finds one control by name, and returns one of many
            // control properties chosen by accEnum. The report is closed without saving in
            // finally.
            var strResult = string.Empty;
            var myApp = AccessAppMng.GetAccessAppIns();
            try
            {
                myApp.OpenCurrentDatabase(this.AccessDBFile, false, "");
                // SetWarnings(0) turns off Access's system messages, and hiding the window keeps
                // it out of view, so opening the report does not stop on a prompt.
                myApp.DoCmd.SetWarnings(0);
                myApp.Visible = false;
                // Design view lets control properties be read without running the report against
                // its data.
                myApp.DoCmd.OpenReport(reportName,
                    AcView.acViewDesign, Missing.Value, Missing.Value, AcWindowMode.acWindowNormal, Missing.Value);
                Report myReport = null;
                // Reports holds open reports. The argument is trimmed and compared
                // case-sensitively here, unlike the control names below.
                foreach (Report reportItem in myApp.Reports)
                {
                    if (!(reportName.Trim().Equals(reportItem.Name)))
                    {
                        continue;
                    }
                    myReport = reportItem;
                    break;
                }
                // If the report did not show up among open reports, the lookup fails with an
                // AccessResultException naming the report.
                if (myReport == null)
                {
                    throw new AccessResultException("未找到指定报表'" + reportName);
                }
                // Control names are trimmed and compared without regard to case, and the first
                // matching control decides the answer.
                foreach (Control c in myReport.Controls)
                {
                    if (!(c.Name.Trim().Equals(columnName.Trim(), StringComparison.OrdinalIgnoreCase)))
                    {
                        continue;
                    }
                    // This first switch answers existence, label test, type and section. Every
                    // other accEnum falls through to the second switch.
                    switch (accEnum)
                    {
                        case AccessReportEnum.IsExistsCtlOfReport:
                            // Any control with that name is enough to answer "true".
                            return "true";
                        case AccessReportEnum.IsExistsLabelCtlOfReport:
                            // "true" only when the named control is a Label, otherwise "false".
                            if (c as Label != null)
                            {
                                return "true";
                            }
                            return "false";
                        case AccessReportEnum.GetCtlType:
                            // Returns the runtime type name of the control object as text.
                            return c.GetType().ToString();
                        case AccessReportEnum.GetSectionOfCtlReport:
                            // The section number is available only for text boxes and labels. Any
                            // other control type gives the empty string.
                            TextBox tb = c as TextBox;
                            if (tb != null)
                            {
                                return tb.Section.ToString();
                            }

                            Label lb = c as Label;
                            if (lb != null)
                            {
                                return lb.Section.ToString();
                            }
                            return strResult;
                        default:
                            break;
                    }
                    switch (accEnum)
                    {
                        case AccessReportEnum.ReportBodyPropControlSource:
                        case AccessReportEnum.ReportBodyPropFormat:
                            // ControlSource and Format are read only from text boxes. Other
                            // control types give the empty string.
                            TextBox tb = c as TextBox;
                            if (tb != null)
                            {
                                switch (accEnum)
                                {
                                    case AccessReportEnum.ReportBodyPropControlSource:
                                        return tb.ControlSource;
                                    case AccessReportEnum.ReportBodyPropFormat:
                                        return tb.Format;
                                    default:
                                        break;
                                }
                            }
                            return strResult;
                        default:
                            switch (accEnum)
                            {
                                case AccessReportEnum.ReportControlTop:
                                    // Top is stored in twips and converted to centimetres by
                                    // ConvertToCm, so 1440 becomes "2.54".
                                    TextBox tb_Top = c as TextBox;
                                    if (tb_Top != null)
                                    {
                                        //Access的Twip即缇是一种长度单位，等于整型20分之一点，其实也可以说结合大小压缩后的像素，即像素是可以辨认的最小单位，
                                        //缇是计量要求(不是很精确的要求下)比较小的一种长度单位，结合所在的采用的显示分辨率而定。
                                        //Windows中程序应该是采用像素计量的，缇可以和厘米单位比较 Access的默认的经数字确实转换过来是厘米单位
                                        return this.ConvertToCm(tb_Top.Top).ToString();
                                    }

                                    Label lb_Top = c as Label;
                                    if (lb_Top != null)
                                    {
                                        return this.ConvertToCm(lb_Top.Top).ToString();
                                    }
                                    return strResult;
                                case AccessReportEnum.ReportControlLeft:
                                    // Left gets the same twip-to-centimetre conversion, for text
                                    // boxes and labels only.
                                    TextBox tb_Left = c as TextBox;
                                    if (tb_Left != null)
                                    {
                                        return this.ConvertToCm(tb_Left.Left).ToString();
                                    }

                                    Label lb_Left = c as Label;
                                    if (lb_Left != null)
                                    {
                                        return this.ConvertToCm(lb_Left.Left).ToString();
                                    }
                                    return strResult;
                                case AccessReportEnum.GetReportCtlText:
                                    // The displayed text is the ControlSource for a text box and
                                    // the Caption for a label or command button.
                                    TextBox tb_Cl = c as TextBox;
                                    if (tb_Cl != null)
                                    {
                                        return tb_Cl.ControlSource;
                                    }
                                    Label lb_Cl = c as Label;
                                    if (lb_Cl != null)
                                    {
                                        return lb_Cl.Caption;
                                    }
                                    CommandButton cb_Cl = c as CommandButton;
                                    if (cb_Cl != null)
                                    {
                                        return cb_Cl.Caption;
                                    }
                                    return strResult;
                                case AccessReportEnum.ReportCtlForeColor:
                                    // Colours come back as the numeric colour value in text form,
                                    // read from text boxes, labels or command buttons.
                                    TextBox tb_fr = c as TextBox;
                                    if (tb_fr != null)
                                    {
                                        return tb_fr.ForeColor.ToString();
                                    }

                                    Label lb_fr = c as Label;
                                    if (lb_fr != null)
                                    {
                                        return lb_fr.ForeColor.ToString();
                                    }
                                    CommandButton cb_fr = c as CommandButton;
                                    if (cb_fr != null)
                                    {
                                        return cb_fr.ForeColor.ToString();
                                    }
                                    return strResult;
                                case AccessReportEnum.ReportCtlBackColor:
                                    TextBox tb_bc = c as TextBox;
                                    if (tb_bc != null)
                                    {
                                        return tb_bc.BackColor.ToString();
                                    }

                                    Label lb_bc = c as Label;
                                    if (lb_bc != null)
                                    {
                                        return lb_bc.BackColor.ToString();
                                    }
                                    CommandButton cb_bc = c as CommandButton;
                                    if (cb_bc != null)
                                    {
                                        return cb_bc.BackColor.ToString();
                                    }
                                    return strResult;
                                case AccessReportEnum.ReportCtlFontName:
                                    // Font name, size, weight and italic are read from the same
                                    // three control types. Any other type gives the empty string.
                                    TextBox tb_fn = c as TextBox;
                                    if (tb_fn != null)
                                    {
                                        return tb_fn.FontName.ToString();
                                    }

                                    Label lb_fn = c as Label;
                                    if (lb_fn != null)
                                    {
                                        return lb_fn.FontName.ToString();
                                    }
                                    CommandButton cb_fn = c as CommandButton;
                                    if (cb_fn != null)
                                    {
                                        return cb_fn.FontName.ToString();
                                    }
                                    return strResult;
                                case AccessReportEnum.ReportCtlFontSize:
                                    TextBox tb_fs = c as TextBox;
                                    if (tb_fs != null)
                                    {
                                        return tb_fs.FontSize.ToString();
                                    }

                                    Label lb_fs = c as Label;
                                    if (lb_fs != null)
                                    {
                                        return lb_fs.FontSize.ToString();
                                    }
                                    CommandButton cb_fs = c as CommandButton;
                                    if (cb_fs != null)
                                    {
                                        return cb_fs.FontSize.ToString();
                                    }
                                    return strResult;
                                case AccessReportEnum.ReportCtlFontWeight:
                                    TextBox tb_fw = c as TextBox;
                                    if (tb_fw != null)
                                    {
                                        return tb_fw.FontWeight.ToString();
                                    }

                                    Label lb_fw = c as Label;
                                    if (lb_fw != null)
                                    {
                                        return lb_fw.FontWeight.ToString();
                                    }
                                    CommandButton cb_fw = c as CommandButton;
                                    if (cb_fw != null)
                                    {
                                        return cb_fw.FontWeight.ToString();
                                    }
                                    return strResult;
                                case AccessReportEnum.ReportCtlFontItalic:
                                    TextBox tb_fi = c as TextBox;
                                    if (tb_fi != null)
                                    {
                                        return tb_fi.FontItalic.ToString();
                                    }

                                    Label lb_fi = c as Label;
                                    if (lb_fi != null)
                                    {
                                        return lb_fi.FontItalic.ToString();
                                    }
                                    CommandButton cb_fi = c as CommandButton;
                                    if (cb_fi != null)
                                    {
                                        return cb_fi.FontItalic.ToString();
                                    }
                                    return strResult;
                                default:
                                    break;
                            }
                            // An accEnum that no switch handles leaves this control and moves to
                            // the next. Names seldom repeat, so this usually ends at the not-found
                            // exception.
                            break;
                    }
                }
                // Reached when no control matches, or when none of the matching controls supports
                // the requested property.
                throw new AccessResultException("未找到指定Report'"
                    + reportName + "'中列字段'" + columnName + "'");
            }
            catch (AccessResultException ae)
            {
                throw ae;
            }
            catch (Exception ex)
            {
                throw new AccessResultException("获取报表'" + reportName + "'列字段'" + columnName + "'信息时出错，出错信息为:" + ex.Message);
            }
            finally
            {
                // Closes the report without saving, then the database, on every path.
                this.CloseReportAccess(ref myApp, reportName);
            }
        }

        /// <summary>
        /// 根据报表的分组对象的索引获取分组级别的粒度和根据那个字段来分组
        /// </summary>
        /// <param name="reportName"></param>
        /// <param name="column"></param>
        /// <param name="accEnum"></param>
        /// <returns></returns>
        internal string GetReportGroupLevel(string reportName, string column, AccessReportEnum accEnum)
        {
            // Reads a grouping level of a report opened in design view. The column argument is the
            // level's index written as text.
            var strResult = string.Empty;
            Microsoft.Office.Interop.Access.Application myApp = AccessAppMng.GetAccessAppIns();
            try
            {

                myApp.OpenCurrentDatabase(this.AccessDBFile, false, "");
                myApp.DoCmd.SetWarnings(0);
                myApp.Visible = false;
                myApp.DoCmd.OpenReport(reportName,
                    AcView.acViewDesign, Missing.Value, Missing.Value, AcWindowMode.acWindowNormal, Missing.Value);
                Report myReport = null;
                foreach (Report reportItem in myApp.Reports)
                {
                    if (!(reportName.Trim().Equals(reportItem.Name)))
                    {
                        continue;
                    }
                    myReport = reportItem;
                    break;
                }
                if (myReport == null)
                {
                    throw new AccessResultException("未找到指定报表'" + reportName);
                }
                // Convert.ToInt32 turns the index text into a number, so "0" selects the first
                // grouping level. Text that is not a number raises an error, which the generic
                // catch wraps.
                switch (accEnum)
                {
                    case AccessReportEnum.ReportGroupLevel:
                        // ControlSource of a group level is the field or expression the report
                        // groups on.
                        return myReport.get_GroupLevel(Convert.ToInt32(column)).ControlSource;
                    case AccessReportEnum.GroupInterval:
                        // GroupInterval is returned as its numeric value in text form.
                        return Convert.ToString(myReport.get_GroupLevel(Convert.ToInt32(column)).GroupInterval);
                    case AccessReportEnum.ReportSortOrder:
                        //Access中排序的ASC对应的值为177，DESC对应的值为174
                        return myReport.get_GroupLevel(Convert.ToInt32(column)).SortOrder.ToString();
                    // ReportCaption and unlisted values break out, and the method returns the
                    // empty string.
                    case AccessReportEnum.ReportCaption:
                        break;
                    default:
                        break;
                }
            }
            catch (AccessResultException ae)
            {
                throw ae;
            }
            catch (Exception ex)
            {
                throw new AccessResultException("获取报表'" + reportName + "'属性信息时出错，出错信息为:" + ex.Message);
            }
            finally
            {
                this.CloseReportAccess(ref myApp, reportName);
            }
            // Reached only for the cases that break out of the switch.
            return strResult;
        }

        /// <summary>
        ///  得到Report中Section的Record Source 属性值
        /// </summary>
        /// <param name="reportName"></param>
        /// <param name="accEnum"></param>
        /// <returns></returns>
        internal string GetReportPropInfo(string reportName, AccessReportEnum accEnum)
        {
            // Opens the report in design view and returns either its RecordSource or its Caption.
            // Other values of accEnum give the empty string.
            string strResult = string.Empty;
            Microsoft.Office.Interop.Access.Application myApp = AccessAppMng.GetAccessAppIns();
            try
            {

                myApp.OpenCurrentDatabase(this.AccessDBFile, false, "");
                myApp.DoCmd.SetWarnings(0);
                myApp.Visible = false;
                myApp.DoCmd.OpenReport(reportName,
                    AcView.acViewDesign, Missing.Value, Missing.Value, AcWindowMode.acWindowNormal, Missing.Value);
                Report myReport = null;
                foreach (Report reportItem in myApp.Reports)
                {
                    if (!(reportName.Trim().Equals(reportItem.Name)))
                    {
                        continue;
                    }
                    myReport = reportItem;
                    break;
                }
                if (myReport == null)
                {
                    throw new AccessResultException("未找到指定报表'" + reportName);
                }
                switch (accEnum)
                {
                    case AccessReportEnum.ReportRecordSource:
                        // RecordSource is the table, query or SQL the report is bound to.
                        return myReport.RecordSource;
                    case AccessReportEnum.ReportCaption:
                        return myReport.Caption;
                    case AccessReportEnum.GroupInterval:
                        break;
                    default:
                        break;
                }
            }
            catch (AccessResultException ae)
            {
                throw ae;
            }
            catch (Exception ex)
            {
                throw new AccessResultException("获取报表'" + reportName + "信息时出错，出错信息为:" + ex.Message);
            }
            finally
            {
                this.CloseReportAccess(ref myApp, reportName);
            }
            return strResult;
        }

        /// <summary>
        /// 通过报表的类型和属性名称动态获取属性值,如果对象不支持属性则返回类似如下格式属性错误信息：
        /// 缺少对象或在此对象上无法执行此操作。属性名:BackColor  报表名称:IsExists
        /// </summary>
        /// <param name="reportName"></param>
        /// <param name="column"></param>
        /// <param name="ctlType"></param>
        /// <param name="ctlPropMethodName"></param>
        /// <returns></returns>
        public string GetRepPropValueByTypeProp(string reportName, string ctlName, string ctlType, string ctlPropMethodName)
        {
            // Reads any control property by name through reflection instead of a fixed list.
            // ctlType plays no part in the lookup.
            string strResult = string.Empty;
            Microsoft.Office.Interop.Access.Application myApp = AccessAppMng.GetAccessAppIns();
            try
            {
                myApp.OpenCurrentDatabase(this.AccessDBFile, false, "");
                myApp.DoCmd.SetWarnings(0);
                myApp.Visible = false;
                myApp.DoCmd.OpenReport(reportName,
                    AcView.acViewDesign, Missing.Value, Missing.Value, AcWindowMode.acWindowNormal, Missing.Value);
                Report myReport = null;
                foreach (Report reportItem in myApp.Reports)
                {
                    if (!(reportName.Trim().Equals(reportItem.Name)))
                    {
                        continue;
                    }
                    myReport = reportItem;
                    break;
                }
                if (myReport == null)
                {
                    throw new AccessResultException("未找到指定报表'" + reportName);
                }
                // Control names are trimmed and compared without regard to case. Every matching
                // control is searched until one yields a property.
                foreach (Control c in myReport.Controls)
                {
                    if (!(c.Name.Trim().Equals(ctlName.Trim(), StringComparison.OrdinalIgnoreCase)))
                    {
                        continue;
                    }
                    // The runtime type of the control object supplies the public properties to
                    // search.
                    Type ctlObjectType = c.GetType();
                    var propertyInfos = ctlObjectType.GetProperties();
                    foreach (PropertyInfo method in propertyInfos)
                    {
                        // The first property whose name matches ctlPropMethodName without regard
                        // to case is read.
                        if (method.MemberType == MemberTypes.Property && method.Name.Equals(ctlPropMethodName, StringComparison.OrdinalIgnoreCase))
                        {
                            // The value is returned through ToString, so numbers and booleans come
                            // back as their text form.
                            return method.GetValue(c, null).ToString();
                        }
                    }
                }
            }
            catch (AccessResultException ae)
            {
                throw ae;
            }
            catch (Exception ex)
            {
                throw new AccessResultException("获取报表'" + reportName + "信息时出错，出错信息为:" + ex.Message);
            }
            finally
            {
                this.CloseReportAccess(ref myApp, reportName);
            }
            // The empty string means no control, or no property of that name, was found.
            return strResult;
        }

        /// <summary>
        /// 关闭Open的Report对象
        /// </summary>
        /// <param name="app"></param>
        /// <param name="reportName"></param>
        private void CloseReportAccess(ref Microsoft.Office.Interop.Access.Application app, string reportName)
        {
            // Closes a named object and then the current database. GetVBSourceCode passes null to
            // skip the close and only shut the database.
            try
            {
                if (!string.IsNullOrEmpty(reportName))
                {
                    // acSaveNo discards anything changed while the object was open in design view.
                    app.DoCmd.Close(AcObjectType.acReport, reportName, AcCloseSave.acSaveNo);
                }
                app.CloseCurrentDatabase();
            }
            catch (Exception ex)
            {
                // Like CloseAccess, this runs from callers' finally blocks, so its exception takes
                // the place of one already propagating.
                throw new AccessResultException("关闭access发生错误,程序继续，错误信息:" + ex.Message);
            }
        }

        /// <summary>
        /// 取得某个表单的属性
        /// </summary>
        /// <param name="reportName"></param>
        /// <param name="column"></param>
        /// <param name="accEnum"></param>
        /// <returns></returns>
        internal string GetFormPropInfo(string formName, AccessFormEnum accEnum)
        {
            // Opens a form in design view and returns one form-level property chosen by accEnum.
            // Unlisted values give the empty string.
            string strResult = string.Empty;
            Microsoft.Office.Interop.Access.Application myApp = AccessAppMng.GetAccessAppIns();
            try
            {
                myApp.OpenCurrentDatabase(this.AccessDBFile, false, "");
                myApp.DoCmd.SetWarnings(0);
                myApp.Visible = false;
                // acFormPropertySettings opens the form with its own stored settings, and design
                // view lets properties be read without loading data.
                myApp.DoCmd.OpenForm(formName,
                    AcFormView.acDesign, Missing.Value, Missing.Value, AcFormOpenDataMode.acFormPropertySettings, AcWindowMode.acWindowNormal, Missing.Value);
                // Forms holds only open forms, so this lookup depends on the OpenForm call just
                // above.
                Form myForm = myApp.Forms[formName];
                if (accEnum == AccessFormEnum.ScrollbarStatus)
                {
                    // Each branch returns the property's ToString, so numeric settings come back
                    // as digits and boolean ones as "True"/"False".
                    return myForm.ScrollBars.ToString();
                }
                if (accEnum == AccessFormEnum.MaxMinButtonStatus)
                {
                    return myForm.MinMaxButtons.ToString();
                }
                if (accEnum == AccessFormEnum.FormCaption)
                {
                    return myForm.Caption.ToString();
                }
                if (accEnum == AccessFormEnum.FormBorderStyle)
                {
                    return myForm.BorderStyle.ToString();
                }
                if (accEnum == AccessFormEnum.FormRecordSelectors)
                {
                    return myForm.RecordSelectors.ToString();
                }
                if (accEnum == AccessFormEnum.FormNavigationButtons)
                {
                    return myForm.NavigationButtons.ToString();
                }
                if (accEnum == AccessFormEnum.FormDividingLines)
                {
                    return myForm.DividingLines.ToString();
                }
                if (accEnum == AccessFormEnum.FormControlBox)
                {
                    return myForm.ControlBox.ToString();
                }
                if (accEnum == AccessFormEnum.FormRecordSource)
                {
                    return myForm.RecordSource.ToString();
                }
                if (accEnum == AccessFormEnum.FormFilter)
                {
                    // Filter is read through the _Form interface cast.
                    return ((Microsoft.Office.Interop.Access._Form)myForm).Filter.ToString();
                }
                if (accEnum == AccessFormEnum.FormAllowAdd)
                {
                    return myForm.AllowAdditions.ToString();
                }
                if (accEnum == AccessFormEnum.FormAllowEdit)
                {
                    return myForm.AllowEdits.ToString();
                }
                if (accEnum == AccessFormEnum.FormAllowDelete)
                {
                    return myForm.AllowDeletions.ToString();
                }
                if (accEnum == AccessFormEnum.FormAllowFilter)
                {
                    return myForm.AllowFilters.ToString();
                }
                if (accEnum == AccessFormEnum.FormCloseButton)
                {
                    return myForm.CloseButton.ToString();
                }
                if (accEnum == AccessFormEnum.FormPicture)
                {
                    return myForm.Picture.ToString();
                }
                if (accEnum == AccessFormEnum.FormPictureTiling)
                {
                    return myForm.PictureTiling.ToString();
                }
            }
            catch (Exception ex)
            {
                // Every failure here, with no separate clause for AccessResultException, is
                // wrapped with the form name.
                throw new AccessResultException("获取表单'" + formName + "信息时出错，出错信息为:" + ex.Message);
            }
            finally
            {
                this.CloseReportAccess(ref myApp, formName);
            }
            return strResult;
        }

        /// <summary>
        /// Opens a form in design view, finds one control by trimmed, case-insensitive name, and
        /// returns a property chosen by accEnum. Properties not handled in the switch go to
        /// GetPropertieOfCtl.
        /// </summary>
        internal string GetFormCtrlPropInfo(string formName, string columnName, AccessFormEnum accEnum)
        {
            string strResult = string.Empty;
            Microsoft.Office.Interop.Access.Application myApp = AccessAppMng.GetAccessAppIns();
            try
            {
                myApp.OpenCurrentDatabase(this.AccessDBFile, false, "");
                myApp.DoCmd.SetWarnings(0);
                myApp.Visible = false;
                myApp.DoCmd.OpenForm(formName,
                    AcFormView.acDesign, Missing.Value, Missing.Value, AcFormOpenDataMode.acFormPropertySettings, AcWindowMode.acWindowNormal, Missing.Value);
                Form myForm = myApp.Forms[formName];
                // The first control whose name matches returns from inside the switch, so later
                // controls with the same name are never examined.
                foreach (Control control in myForm.Controls)
                {
                    if (!(control.Name.Trim().Equals(columnName.Trim(), StringComparison.OrdinalIgnoreCase)))
                    {
                        continue;
                    }
                    switch (accEnum)
                    {
                        case AccessFormEnum.CmdButtonOnClick:
                            // OnClick holds the event setting as text. Control types are tried in
                            // order, and a type not on the list gives the empty string.
                            CommandButton cb = control as CommandButton;
                            if (cb != null)
                            {
                                return cb.OnClick;
                            }
                            TextBox tb = control as TextBox;
                            if (tb != null)
                            {
                                return tb.OnClick;
                            }
                            Label lb = control as Label;
                            if (lb != null)
                            {
                                return lb.OnClick;
                            }
                            ComboBox cbx = control as ComboBox;
                            if (cbx != null)
                            {
                                return cbx.OnClick;
                            }
                            CheckBox cxb = control as CheckBox;
                            if (cxb != null)
                            {
                                return cxb.OnClick;
                            }
                            TabControl tc = control as TabControl;
                            if (tc != null)
                            {
                                return tc.OnClick;
                            }
                            NavigationControl nc = control as NavigationControl;
                            if (nc != null)
                            {
                                return nc.OnClick;
                            }
                            NavigationButton nb = control as NavigationButton;
                            if (nb != null)
                            {
                                return nb.OnClick;
                            }
                            OptionGroup og = control as OptionGroup;
                            if (og != null)
                            {
                                return og.OnClick;
                            }
                            ToggleButton tob = control as ToggleButton;
                            if (tob != null)
                            {
                                return tob.OnClick;
                            }
                            ListBox lbo = control as ListBox;
                            if (lbo != null)
                            {
                                return lbo.OnClick;
                            }
                            Rectangle r = control as Rectangle;
                            if (r != null)
                            {
                                return r.OnClick;
                            }
                            Attachment a = control as Attachment;
                            if (a != null)
                            {
                                return a.OnClick;
                            }
                            OptionButton ob = control as OptionButton;
                            if (ob != null)
                            {
                                return ob.OnClick;
                            }
                            ObjectFrame ojf = control as ObjectFrame;
                            if (ojf != null)
                            {
                                return ojf.OnClick;
                            }
                            BoundObjectFrame bojf = control as BoundObjectFrame;
                            if (bojf != null)
                            {
                                return bojf.OnClick;
                            }
                            Image img = control as Image;
                            if (img != null)
                            {
                                return img.OnClick;
                            }
                            return strResult;
                        case AccessFormEnum.IsExistsCtl:
                            // Finding a control with that name is the whole answer.
                            return "true";
                        case AccessFormEnum.GetCtlText:
                            // The displayed text is the ControlSource for a text box and the
                            // Caption for a label or command button.
                            TextBox tb_Cl = control as TextBox;
                            if (tb_Cl != null)
                            {
                                return tb_Cl.ControlSource;
                            }
                            Label lb_Cl = control as Label;
                            if (lb_Cl != null)
                            {
                                return lb_Cl.Caption;
                            }
                            CommandButton cb_Cl = control as CommandButton;
                            if (cb_Cl != null)
                            {
                                return cb_Cl.Caption;
                            }
                            return strResult;
                        case AccessFormEnum.FormBodyPropControlSource:
                            // The control source comes from text boxes first, then combo boxes.
                            // Other types give the empty string.
                            TextBox tbcs = control as TextBox;
                            if (tbcs != null)
                            {
                                return tbcs.ControlSource;
                            }
                            //原因ComboBox也有控件源属性而且要解析这种两组复合关系
                            ComboBox cbxcs = control as ComboBox;
                            if (cbxcs != null)
                            {
                                return cbxcs.ControlSource;
                            }
                            return strResult;
                        case AccessFormEnum.FormCtlRowSource:
                            // RowSource and RowSourceType are read only from combo boxes.
                            ComboBox cbxrs = control as ComboBox;
                            if (cbxrs != null)
                            {
                                return cbxrs.RowSource;
                            }
                            return strResult;
                        case AccessFormEnum.FormCtlRowSourceType:
                            ComboBox cbxrst = control as ComboBox;
                            if (cbxrst != null)
                            {
                                return cbxrst.RowSourceType;
                            }
                            return strResult;
                        default:
                            // GetPropertieOfCtl throws for unsupported pairs of control type and
                            // property, and that exception passes through the
                            // AccessResultException clause unchanged.
                            strResult = this.GetPropertieOfCtl(control, accEnum);
                            return strResult;
                    }
                }
                // Reached only when the form has no control with that name.
                throw new AccessResultException("未找到指定Form'"
                    + formName + "'中'" + columnName + "'");
            }
            catch (AccessResultException ae)
            {
                throw ae;
            }
            catch (Exception ex)
            {
                throw new AccessResultException("获取表单'" + formName + "'中'" + columnName + "'信息时出错，出错信息为:" + ex.Message);
            }
            finally
            {
                this.CloseReportAccess(ref myApp, formName);
            }
        }

        /// <summary>
        /// 获取控件元素的Tab顺序
        /// </summary>
        /// <param name="formName"></param>
        /// <param name="columnNames"></param>
        /// <returns></returns>
        public string GetFormTabIndex(string formName, string columnNames)
        {
            // Returns the requested control names sorted by their tab order, joined by commas.
            string strResult = string.Empty;
            Microsoft.Office.Interop.Access.Application myApp = AccessAppMng.GetAccessAppIns();
            try
            {
                myApp.OpenCurrentDatabase(this.AccessDBFile, false, "");
                myApp.DoCmd.SetWarnings(0);
                myApp.Visible = false;
                myApp.DoCmd.OpenForm(formName, AcFormView.acDesign, Missing.Value, Missing.Value, AcFormOpenDataMode.acFormPropertySettings, AcWindowMode.acWindowNormal, Missing.Value);
                Form myForm = myApp.Forms[formName];
                // Splits on commas and drops empty entries. The entries are not trimmed, so "
                // txtA" with a leading space will not match a control named txtA.
                string[] colNames = columnNames.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                var lstColNames = new List<string>(colNames);
                var lstMenbers = new List<AccessFormTabIndex>(); ;
                //获得所有项
                foreach (Control control in myForm.Controls)
                {
                    // The list is searched for the trimmed control name without regard to case.
                    // Controls not named in the list are skipped, and listed names with no control
                    // simply do not appear in the result.
                    int findIndex = lstColNames.FindIndex(s => s.Equals(control.Name.Trim(), StringComparison.OrdinalIgnoreCase));
                    //当前考生指定的控件元素不存在则跳过
                    if (findIndex == -1)
                    {
                        continue;
                    }
                    // Starts at 0. The control type casts below are independent checks, and a
                    // control of a type not listed keeps the 0.
                    var tabIndex = 0;
                    TextBox tb_Cl = control as TextBox;
                    if (tb_Cl != null)
                    {
                        tabIndex = tb_Cl.TabIndex;
                    }
                    CheckBox cb_Cl = control as CheckBox;
                    if (cb_Cl != null)
                    {
                        tabIndex = cb_Cl.TabIndex;
                    }
                    CommandButton cmd_Cl = control as CommandButton;
                    if (cmd_Cl != null)
                    {
                        tabIndex = cmd_Cl.TabIndex;
                    }
                    TabControl tb_Cl1 = control as TabControl;
                    if (tb_Cl1 != null)
                    {
                        tabIndex = tb_Cl1.TabIndex;
                    }
                    WebBrowserControl wc = control as WebBrowserControl;
                    if (wc != null)
                    {
                        tabIndex = wc.TabIndex;
                    }
                    NavigationControl nc = control as NavigationControl;
                    if (nc != null)
                    {
                        tabIndex = nc.TabIndex;
                    }
                    NavigationButton nb = control as NavigationButton;
                    if (nb != null)
                    {
                        tabIndex = nb.TabIndex;
                    }
                    OptionGroup og = control as OptionGroup;
                    if (og != null)
                    {
                        tabIndex = og.TabIndex;
                    }
                    ComboBox tbc_Cl = control as ComboBox;
                    if (tbc_Cl != null)
                    {
                        tabIndex = tbc_Cl.TabIndex;
                    }
                    ToggleButton tb_Cl2 = control as ToggleButton;
                    if (tb_Cl2 != null)
                    {
                        tabIndex = tb_Cl2.TabIndex;
                    }
                    ListBox lb_Cl = control as ListBox;
                    if (lb_Cl != null)
                    {
                        tabIndex = lb_Cl.TabIndex;
                    }
                    Attachment att_Cl = control as Attachment;
                    if (att_Cl != null)
                    {
                        tabIndex = att_Cl.TabIndex;
                    }
                    OptionButton ob_Cl = control as OptionButton;
                    if (ob_Cl != null)
                    {
                        tabIndex = ob_Cl.TabIndex;
                    }
                    ObjectFrame obj_Cl = control as ObjectFrame;
                    if (obj_Cl != null)
                    {
                        tabIndex = obj_Cl.TabIndex;
                    }
                    SubForm sl_Cl = control as SubForm;
                    if (sl_Cl != null)
                    {
                        tabIndex = sl_Cl.TabIndex;
                    }
                    BoundObjectFrame bo_Cl = control as BoundObjectFrame;
                    if (bo_Cl != null)
                    {
                        tabIndex = bo_Cl.TabIndex;
                    }
                    CustomControl cc_Cl = control as CustomControl;
                    if (cc_Cl != null)
                    {
                        tabIndex = cc_Cl.TabIndex;
                    }
                    // The control's own trimmed name is recorded, so the output uses the form's
                    // casing rather than the caller's.
                    lstMenbers.Add(new AccessFormTabIndex(control.Name.Trim(), tabIndex));
                }
                // OrderBy is a stable sort, so equal tab indexes keep the order of the form's
                // controls. With txtA at 2 and btnB at 1, the result is "btnB,txtA".
                var results = lstMenbers.OrderBy(p => p.TabIndex).ToList();
                strResult = string.Join(",", results.Select(p => p.FormCtlName).ToArray());
            }
            catch (Exception ex)
            {
                throw new AccessResultException("获取表单'" + formName + "'信息时出错，出错信息为:" + ex.Message);
            }
            finally
            {
                this.CloseReportAccess(ref myApp, formName);
            }
            // An empty string comes back when no listed control exists on the form.
            return strResult;
        }

        /// <summary>
        /// 取得表间的关系
        /// </summary>
        /// <param name="reportName"></param>
        /// <param name="column"></param>
        /// <returns></returns>
        internal string GetTableRelations(string table, string foreignTable, AccessRelationEnum accEnum)
        {
            // Searches the database's relations for one whose Table and ForeignTable both match
            // without regard to case. The first match answers.
            string strResult = string.Empty;
            Microsoft.Office.Interop.Access.Application myApp = AccessAppMng.GetAccessAppIns();
            Database db = null;
            try
            {
                myApp.OpenCurrentDatabase(this.AccessDBFile, false, "");
                db = myApp.CurrentDb();
                foreach (Relation relation in db.Relations)
                {
                    //Relation的Table,ForeignTable是固定的，如果有点则要注意红色项即对象名则必须写为[数据]
                    if ((!(table.Equals(relation.Table, StringComparison.OrdinalIgnoreCase))) || (!(foreignTable.Equals(relation.ForeignTable, StringComparison.OrdinalIgnoreCase))))
                    {
                        continue;
                    }
                    switch (accEnum)
                    {
                        case AccessRelationEnum.TableRelations:
                            // Finding the pair of tables in a relation is enough to answer "true".
                            return "true";
                        case AccessRelationEnum.RelAttributes:
                            // The relation's Attributes flags are returned as a number in text
                            // form.
                            return Convert.ToString(relation.Attributes);
                        default:
                            // An unlisted accEnum value lets the loop go on, and the method ends
                            // at the not-found exception.
                            break;
                    }
                }
                throw new AccessResultException("根据指定条件Table(" + table + "）ForeignTable(" + foreignTable + ")未找到考生作答Relation信息");
            }
            catch (AccessResultException ae)
            {
                throw ae;
            }
            catch (Exception ex)
            {
                throw new AccessResultException("获取考生数据库中Relation信息时出错，出错信息为:" + ex.Message);
            }
            finally
            {
                this.CloseAccess(ref myApp, ref db);
            }
        }
        /// <summary>
        /// 获取vba的宏的源代码
        /// </summary>
        /// <param name="dbPath"></param>
        /// <returns></returns>
        internal string GetVBSourceCode(string beginFlag, string endFlag)
        {
            // Collects the code of every non-empty module in the database's VBA project and passes
            // it to StringUtils.SubTextByFlag with the two flags.
            Microsoft.Office.Interop.Access.Application myApp = AccessAppMng.GetAccessAppIns();
            try
            {
                List<string> list = new List<string>();
                myApp.OpenCurrentDatabase(this.AccessDBFile, false, "");

                var count = myApp.VBE.ActiveVBProject.VBComponents.Count;
                // Every component of the active VB project is visited, whatever its kind.
                foreach (Microsoft.Vbe.Interop.VBComponent item in myApp.VBE.ActiveVBProject.VBComponents)
                {
                    var code = item.CodeModule;
                    // Empty modules are skipped. get_Lines(1, n) reads all n lines starting at line 1.
                    if (code.CountOfLines > 0)
                    {
                        list.Add(code.get_Lines(1, code.CountOfLines));
                    }
                }
                // The flags and the gathered module texts go to the helper, and its result is
                // returned as it is.
                return StringUtils.SubTextByFlag(list, beginFlag, endFlag);
            }
            catch (Exception ex)
            {
                throw new AccessResultException("获取VB代码信息时出错，出错信息为:" + ex.Message);
            }
            finally
            {
                // Passing null skips closing any report, so only the current database is closed.
                this.CloseReportAccess(ref myApp, null);
            }
        }

        #region Util

        /// <summary>
        /// 把Twip变成厘米计数单位
        /// </summary>
        /// <param name="srcData"></param>
        /// <returns></returns>
        private double ConvertToCm(short srcData)
        {
            // Divides by 1440 twips per inch and multiplies by 2.54 cm per inch, then rounds to 3
            // decimal places. 1440 gives 2.54, and 567 gives 567 × 2.54 / 1440 = 1.000125, rounded
            // to 1.
            double num = Math.Round((double)(((srcData * 2.54) / 1440.0)), 3, MidpointRounding.AwayFromZero);
            return num;
        }

        /// <summary>
        /// Tries each control type in a fixed order, and the first cast that succeeds decides which
        /// properties are supported. Values are returned raw, with position and size in twips and
        /// not centimetres as in the report path. An unsupported pair of type and property, or a
        /// type not listed, throws.
        /// </summary>
        private string GetPropertieOfCtl(Control control, AccessFormEnum accEnum)
        {
            // Check boxes support section, position, size, enabled, default value, special effect
            // and locked, but no font or colour properties.
            CheckBox cb = control as CheckBox;
            if (cb != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl:
                        return cb.Section.ToString();
                    case AccessFormEnum.FormCtlTop:
                        return cb.Top.ToString();
                    case AccessFormEnum.FormCtlLeft:
                        return cb.Left.ToString();
                    case AccessFormEnum.FormCtlWidth:
                        return cb.Width.ToString();
                    case AccessFormEnum.FormCtlHeight:
                        return cb.Height.ToString();
                    case AccessFormEnum.FormCtlEnabled:
                        return cb.Enabled.ToString();
                    case AccessFormEnum.DefaultValue:
                        return cb.DefaultValue.ToString();
                    case AccessFormEnum.FormCtlSpecialEffect:
                    case AccessFormEnum.FormSpecialEffect:
                        return cb.SpecialEffect.ToString();
                    case AccessFormEnum.FormCtlLocked:
                        return cb.Locked.ToString();
                    default:
                        // The message names the accEnum value that this control type does not
                        // handle.
                        throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            // Text boxes support the widest list, including font properties, colours, border
            // colour and input mask.
            TextBox tb_Cl = control as TextBox;
            if (tb_Cl != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl:
                        return tb_Cl.Section.ToString();
                    case AccessFormEnum.GetFontName:
                        return tb_Cl.FontName.ToString();
                    case AccessFormEnum.GetFontSize:
                        return tb_Cl.FontSize.ToString();
                    case AccessFormEnum.FormCtlFontBold:
                        return tb_Cl.FontBold.ToString();
                    case AccessFormEnum.FormCtlForeColor:
                        return tb_Cl.ForeColor.ToString();
                    case AccessFormEnum.FormCtlBackColor:
                        return tb_Cl.BackColor.ToString();
                    case AccessFormEnum.FormCtlFontWeight:
                        return tb_Cl.FontWeight.ToString();
                    case AccessFormEnum.FormCtlFontUnderline:
                        return tb_Cl.FontUnderline.ToString();
                    case AccessFormEnum.FormCtlTop:
                        return tb_Cl.Top.ToString();
                    case AccessFormEnum.FormCtlLeft:
                        return tb_Cl.Left.ToString();
                    case AccessFormEnum.FormCtlWidth:
                        return tb_Cl.Width.ToString();
                    case AccessFormEnum.FormCtlHeight:
                        return tb_Cl.Height.ToString();
                    case AccessFormEnum.FormCtlInputMask:
                        return tb_Cl.InputMask.ToString();
                    case AccessFormEnum.FormCtlBorderColor:
                        return tb_Cl.BorderColor.ToString();
                    case AccessFormEnum.FormCtlEnabled:
                        return tb_Cl.Enabled.ToString();
                    case AccessFormEnum.DefaultValue:
                        return tb_Cl.DefaultValue.ToString();
                    case AccessFormEnum.FormCtlSpecialEffect:
                    case AccessFormEnum.FormSpecialEffect:
                        return tb_Cl.SpecialEffect.ToString();
                    case AccessFormEnum.FormCtlLocked:
                        return tb_Cl.Locked.ToString();
                    default:
                        throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            // Labels have no enabled, default value or locked properties, so those requests throw.
            Label lb_Cl = control as Label;
            if (lb_Cl != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl:
                        return lb_Cl.Section.ToString();
                    case AccessFormEnum.GetFontName:
                        return lb_Cl.FontName.ToString();
                    case AccessFormEnum.GetFontSize:
                        return lb_Cl.FontSize.ToString();
                    case AccessFormEnum.FormCtlForeColor:
                        return lb_Cl.ForeColor.ToString();
                    case AccessFormEnum.FormCtlBackColor:
                        return lb_Cl.BackColor.ToString();
                    case AccessFormEnum.FormCtlFontWeight:
                        return lb_Cl.FontWeight.ToString();
                    case AccessFormEnum.FormCtlFontBold:
                        return lb_Cl.FontBold.ToString();
                    case AccessFormEnum.FormCtlFontUnderline:
                        return lb_Cl.FontUnderline.ToString();
                    case AccessFormEnum.FormCtlTop:
                        return lb_Cl.Top.ToString();
                    case AccessFormEnum.FormCtlLeft:
                        return lb_Cl.Left.ToString();
                    case AccessFormEnum.FormCtlWidth:
                        return lb_Cl.Width.ToString();
                    case AccessFormEnum.FormCtlHeight:
                        return lb_Cl.Height.ToString();
                    case AccessFormEnum.FormCtlBorderColor:
                        return lb_Cl.BorderColor.ToString();
                    case AccessFormEnum.FormCtlSpecialEffect:
                    case AccessFormEnum.FormSpecialEffect:
                        return lb_Cl.SpecialEffect.ToString();
                    default:
                        throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            // Command buttons support font, colour, position, size, border and enabled, but not
            // special effect or locked.
            CommandButton cb_Cl = control as CommandButton;
            if (cb_Cl != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl:
                        return cb_Cl.Section.ToString();
                    case AccessFormEnum.GetFontName:
                        return cb_Cl.FontName.ToString();
                    case AccessFormEnum.GetFontSize:
                        return cb_Cl.FontSize.ToString();
                    case AccessFormEnum.FormCtlFontBold:
                        return cb_Cl.FontBold.ToString();
                    case AccessFormEnum.FormCtlForeColor:
                        return cb_Cl.ForeColor.ToString();
                    case AccessFormEnum.FormCtlBackColor:
                        return cb_Cl.BackColor.ToString();
                    case AccessFormEnum.FormCtlFontWeight:
                        return cb_Cl.FontWeight.ToString();
                    case AccessFormEnum.FormCtlFontUnderline:
                        return cb_Cl.FontUnderline.ToString();
                    case AccessFormEnum.FormCtlTop:
                        return cb_Cl.Top.ToString();
                    case AccessFormEnum.FormCtlLeft:
                        return cb_Cl.Left.ToString();
                    case AccessFormEnum.FormCtlWidth:
                        return cb_Cl.Width.ToString();
                    case AccessFormEnum.FormCtlHeight:
                        return cb_Cl.Height.ToString();
                    case AccessFormEnum.FormCtlBorderColor:
                        return cb_Cl.BorderColor.ToString();
                    case AccessFormEnum.FormCtlEnabled:
                        return cb_Cl.Enabled.ToString();
                    default:
                        throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            TabControl tb_Cl1 = control as TabControl;
            if (tb_Cl1 != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl:
                        return tb_Cl1.Section.ToString();
                    case AccessFormEnum.GetFontName:
                        return tb_Cl1.FontName.ToString();
                    case AccessFormEnum.GetFontSize:
                        return tb_Cl1.FontSize.ToString();
                    case AccessFormEnum.FormCtlFontBold:
                        return tb_Cl1.FontBold.ToString();
                    case AccessFormEnum.FormCtlForeColor:
                        return tb_Cl1.ForeColor.ToString();
                    case AccessFormEnum.FormCtlBackColor:
                        return tb_Cl1.BackColor.ToString();
                    case AccessFormEnum.FormCtlFontWeight:
                        return tb_Cl1.FontWeight.ToString();
                    case AccessFormEnum.FormCtlFontUnderline:
                        return tb_Cl1.FontUnderline.ToString();
                    case AccessFormEnum.FormCtlTop:
                        return tb_Cl1.Top.ToString();
                    case AccessFormEnum.FormCtlLeft:
                        return tb_Cl1.Left.ToString();
                    case AccessFormEnum.FormCtlWidth:
                        return tb_Cl1.Width.ToString();
                    case AccessFormEnum.FormCtlHeight:
                        return tb_Cl1.Height.ToString();
                    case AccessFormEnum.FormCtlBorderColor:
                        return tb_Cl1.BorderColor.ToString();
                    case AccessFormEnum.FormCtlEnabled:
                        return tb_Cl1.Enabled.ToString();
                    default:
                        throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            // Web browser controls have no font or colour properties apart from border colour.
            WebBrowserControl wc = control as WebBrowserControl;
            if (wc != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl:
                        return wc.Section.ToString();
                    case AccessFormEnum.FormCtlTop:
                        return wc.Top.ToString();
                    case AccessFormEnum.FormCtlLeft:
                        return wc.Left.ToString();
                    case AccessFormEnum.FormCtlWidth:
                        return wc.Width.ToString();
                    case AccessFormEnum.FormCtlHeight:
                        return wc.Height.ToString();
                    case AccessFormEnum.FormCtlBorderColor:
                        return wc.BorderColor.ToString();
                    case AccessFormEnum.FormCtlEnabled:
                        return wc.Enabled.ToString();
                    case AccessFormEnum.FormCtlSpecialEffect:
                    case AccessFormEnum.FormSpecialEffect:
                        return wc.SpecialEffect.ToString();
                    default:
                        throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            NavigationControl nc = control as NavigationControl;
            if (nc != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl:
                        return nc.Section.ToString();
                    case AccessFormEnum.FormCtlBackColor:
                        return nc.BackColor.ToString();
                    case AccessFormEnum.FormCtlTop:
                        return nc.Top.ToString();
                    case AccessFormEnum.FormCtlLeft:
                        return nc.Left.ToString();
                    case AccessFormEnum.FormCtlWidth:
                        return nc.Width.ToString();
                    case AccessFormEnum.FormCtlHeight:
                        return nc.Height.ToString();
                    case AccessFormEnum.FormCtlBorderColor:
                        return nc.BorderColor.ToString();
                    case AccessFormEnum.FormCtlEnabled:
                        return nc.Enabled.ToString();
                    case AccessFormEnum.FormCtlSpecialEffect:
                    case AccessFormEnum.FormSpecialEffect:
                        return nc.SpecialEffect.ToString();
                    default:
                        throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            NavigationButton nb = control as NavigationButton;
            if (nb != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl:
                        return nb.Section.ToString();
                    case AccessFormEnum.GetFontName:
                        return nb.FontName.ToString();
                    case AccessFormEnum.GetFontSize:
                        return nb.FontSize.ToString();
                    case AccessFormEnum.FormCtlFontBold:
                        return nb.FontBold.ToString();
                    case AccessFormEnum.FormCtlForeColor:
                        return nb.ForeColor.ToString();
                    case AccessFormEnum.FormCtlBackColor:
                        return nb.BackColor.ToString();
                    case AccessFormEnum.FormCtlFontWeight:
                        return nb.FontWeight.ToString();
                    case AccessFormEnum.FormCtlFontUnderline:
                        return nb.FontUnderline.ToString();
                    case AccessFormEnum.FormCtlTop:
                        return nb.Top.ToString();
                    case AccessFormEnum.FormCtlLeft:
                        return nb.Left.ToString();
                    case AccessFormEnum.FormCtlWidth:
                        return nb.Width.ToString();
                    case AccessFormEnum.FormCtlHeight:
                        return nb.Height.ToString();
                    case AccessFormEnum.FormCtlBorderColor:
                        return nb.BorderColor.ToString();
                    case AccessFormEnum.FormCtlEnabled:
                        return nb.Enabled.ToString();
                    default:
                        throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            OptionGroup og = control as OptionGroup;
            if (og != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl:
                        return og.Section.ToString();
                    case AccessFormEnum.FormCtlBackColor:
                        return og.BackColor.ToString();
                    case AccessFormEnum.FormCtlTop:
                        return og.Top.ToString();
                    case AccessFormEnum.FormCtlLeft:
                        return og.Left.ToString();
                    case AccessFormEnum.FormCtlWidth:
                        return og.Width.ToString();
                    case AccessFormEnum.FormCtlHeight:
                        return og.Height.ToString();
                    case AccessFormEnum.FormCtlBorderColor:
                        return og.BorderColor.ToString();
                    case AccessFormEnum.FormCtlEnabled:
                        return og.Enabled.ToString();
                    case AccessFormEnum.DefaultValue:
                        return og.DefaultValue.ToString();
                    case AccessFormEnum.FormCtlSpecialEffect:
                    case AccessFormEnum.FormSpecialEffect:
                        return og.SpecialEffect.ToString();
                    case AccessFormEnum.FormCtlLocked:
                        return og.Locked.ToString();
                    default:
                        throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            // Page breaks support only section, top and left.
            PageBreak pb = control as PageBreak;
            if (pb != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl:
                        return pb.Section.ToString();
                    case AccessFormEnum.FormCtlTop:
                        return pb.Top.ToString();
                    case AccessFormEnum.FormCtlLeft:
                        return pb.Left.ToString();
                    default:
                        throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            // Combo boxes support the same list as text boxes, including input mask.
            ComboBox cbo = control as ComboBox;
            if (cbo != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl:
                        return cbo.Section.ToString();
                    case AccessFormEnum.GetFontName:
                        return cbo.FontName.ToString();
                    case AccessFormEnum.GetFontSize:
                        return cbo.FontSize.ToString();
                    case AccessFormEnum.FormCtlFontBold:
                        return cbo.FontBold.ToString();
                    case AccessFormEnum.FormCtlForeColor:
                        return cbo.ForeColor.ToString();
                    case AccessFormEnum.FormCtlBackColor:
                        return cbo.BackColor.ToString();
                    case AccessFormEnum.FormCtlFontWeight:
                        return cbo.FontWeight.ToString();
                    case AccessFormEnum.FormCtlFontUnderline:
                        return cbo.FontUnderline.ToString();
                    case AccessFormEnum.FormCtlTop:
                        return cbo.Top.ToString();
                    case AccessFormEnum.FormCtlLeft:
                        return cbo.Left.ToString();
                    case AccessFormEnum.FormCtlWidth:
                        return cbo.Width.ToString();
                    case AccessFormEnum.FormCtlHeight:
                        return cbo.Height.ToString();
                    case AccessFormEnum.FormCtlInputMask:
                        return cbo.InputMask.ToString();
                    case AccessFormEnum.FormCtlBorderColor:
                        return cbo.BorderColor.ToString();
                    case AccessFormEnum.FormCtlEnabled:
                        return cbo.Enabled.ToString();
                    case AccessFormEnum.DefaultValue:
                        return cbo.DefaultValue.ToString();
                    case AccessFormEnum.FormCtlSpecialEffect:
                    case AccessFormEnum.FormSpecialEffect:
                        return cbo.SpecialEffect.ToString();
                    case AccessFormEnum.FormCtlLocked:
                        return cbo.Locked.ToString();
                    default:
                        throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            // Lines support section, position, size, border colour and special effect only.
            Line line = control as Line;
            if (line != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl:
                        return line.Section.ToString();
                    case AccessFormEnum.FormCtlTop:
                        return line.Top.ToString();
                    case AccessFormEnum.FormCtlLeft:
                        return line.Left.ToString();
                    case AccessFormEnum.FormCtlWidth:
                        return line.Width.ToString();
                    case AccessFormEnum.FormCtlHeight:
                        return line.Height.ToString();
                    case AccessFormEnum.FormCtlBorderColor:
                        return line.BorderColor.ToString();
                    case AccessFormEnum.FormCtlSpecialEffect:
                    case AccessFormEnum.FormSpecialEffect:
                        return line.SpecialEffect.ToString();
                    default:
                        throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            ToggleButton tb_Cl2 = control as ToggleButton;
            if (tb_Cl2 != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl:
                        return tb_Cl2.Section.ToString();
                    case AccessFormEnum.GetFontName:
                        return tb_Cl2.FontName.ToString();
                    case AccessFormEnum.GetFontSize:
                        return tb_Cl2.FontSize.ToString();
                    case AccessFormEnum.FormCtlFontBold:
                        return tb_Cl2.FontBold.ToString();
                    case AccessFormEnum.FormCtlForeColor:
                        return tb_Cl2.ForeColor.ToString();
                    case AccessFormEnum.FormCtlBackColor:
                        return tb_Cl2.BackColor.ToString();
                    case AccessFormEnum.FormCtlFontWeight:
                        return tb_Cl2.FontWeight.ToString();
                    case AccessFormEnum.FormCtlFontUnderline:
                        return tb_Cl2.FontUnderline.ToString();
                    case AccessFormEnum.FormCtlTop:
                        return tb_Cl2.Top.ToString();
                    case AccessFormEnum.FormCtlLeft:
                        return tb_Cl2.Left.ToString();
                    case AccessFormEnum.FormCtlWidth:
                        return tb_Cl2.Width.ToString();
                    case AccessFormEnum.FormCtlHeight:
                        return tb_Cl2.Height.ToString();
                    case AccessFormEnum.FormCtlBorderColor:
                        return tb_Cl2.BorderColor.ToString();
                    case AccessFormEnum.FormCtlEnabled:
                        return tb_Cl2.Enabled.ToString();
                    case AccessFormEnum.DefaultValue:
                        return tb_Cl2.DefaultValue.ToString();
                    case AccessFormEnum.FormCtlLocked:
                        return tb_Cl2.Locked.ToString();
                    default:
                        throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            ListBox lbx_Cl = control as ListBox;
            if (lbx_Cl != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl:
                        return lbx_Cl.Section.ToString();
                    case AccessFormEnum.GetFontName:
                        return lbx_Cl.FontName.ToString();
                    case AccessFormEnum.GetFontSize:
                        return lbx_Cl.FontSize.ToString();
                    case AccessFormEnum.FormCtlFontBold:
                        return lbx_Cl.FontBold.ToString();
                    case AccessFormEnum.FormCtlForeColor:
                        return lbx_Cl.ForeColor.ToString();
                    case AccessFormEnum.FormCtlBackColor:
                        return lbx_Cl.BackColor.ToString();
                    case AccessFormEnum.FormCtlFontWeight:
                        return lbx_Cl.FontWeight.ToString();
                    case AccessFormEnum.FormCtlFontUnderline:
                        return lbx_Cl.FontUnderline.ToString();
                    case AccessFormEnum.FormCtlTop:
                        return lbx_Cl.Top.ToString();
                    case AccessFormEnum.FormCtlLeft:
                        return lbx_Cl.Left.ToString();
                    case AccessFormEnum.FormCtlWidth:
                        return lbx_Cl.Width.ToString();
                    case AccessFormEnum.FormCtlHeight:
                        return lbx_Cl.Height.ToString();
                    case AccessFormEnum.FormCtlBorderColor:
                        return lbx_Cl.BorderColor.ToString();
                    case AccessFormEnum.FormCtlEnabled:
                        return lbx_Cl.Enabled.ToString();
                    case AccessFormEnum.DefaultValue:
                        return lbx_Cl.DefaultValue.ToString();
                    case AccessFormEnum.FormCtlSpecialEffect:
                    case AccessFormEnum.FormSpecialEffect:
                        return lbx_Cl.SpecialEffect.ToString();
                    case AccessFormEnum.FormCtlLocked:
                        return lbx_Cl.Locked.ToString();
                    default:
                        throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            // Rectangles support background colour but not enabled or locked.
            Rectangle r = control as Rectangle;
            if (r != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl:
                        return r.Section.ToString();
                    case AccessFormEnum.FormCtlBackColor:
                        return r.BackColor.ToString();
                    case AccessFormEnum.FormCtlTop:
                        return r.Top.ToString();
                    case AccessFormEnum.FormCtlLeft:
                        return r.Left.ToString();
                    case AccessFormEnum.FormCtlWidth:
                        return r.Width.ToString();
                    case AccessFormEnum.FormCtlHeight:
                        return r.Height.ToString();
                    case AccessFormEnum.FormCtlBorderColor:
                        return r.BorderColor.ToString();
                    case AccessFormEnum.FormCtlSpecialEffect:
                    case AccessFormEnum.FormSpecialEffect:
                        return r.SpecialEffect.ToString();
                    default:
                        throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            Attachment a = control as Attachment;
            if (a != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl:
                        return a.Section.ToString();
                    case AccessFormEnum.FormCtlBackColor:
                        return a.BackColor.ToString();
                    case AccessFormEnum.FormCtlTop:
                        return a.Top.ToString();
                    case AccessFormEnum.FormCtlLeft:
                        return a.Left.ToString();
                    case AccessFormEnum.FormCtlWidth:
                        return a.Width.ToString();
                    case AccessFormEnum.FormCtlHeight:
                        return a.Height.ToString();
                    case AccessFormEnum.FormCtlBorderColor:
                        return a.BorderColor.ToString();
                    case AccessFormEnum.FormCtlEnabled:
                        return a.Enabled.ToString();
                    case AccessFormEnum.FormCtlSpecialEffect:
                    case AccessFormEnum.FormSpecialEffect:
                        return a.SpecialEffect.ToString();
                    case AccessFormEnum.FormCtlLocked:
                        return a.Locked.ToString();
                    default:
                        throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            OptionButton optb = control as OptionButton;
            if (optb != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl:
                        return optb.Section.ToString();
                    case AccessFormEnum.FormCtlTop:
                        return optb.Top.ToString();
                    case AccessFormEnum.FormCtlLeft:
                        return optb.Left.ToString();
                    case AccessFormEnum.FormCtlWidth:
                        return optb.Width.ToString();
                    case AccessFormEnum.FormCtlHeight:
                        return optb.Height.ToString();
                    case AccessFormEnum.FormCtlBorderColor:
                        return optb.BorderColor.ToString();
                    case AccessFormEnum.FormCtlEnabled:
                        return optb.Enabled.ToString();
                    case AccessFormEnum.DefaultValue:
                        return optb.DefaultValue.ToString();
                    case AccessFormEnum.FormCtlSpecialEffect:
                    case AccessFormEnum.FormSpecialEffect:
                        return optb.SpecialEffect.ToString();
                    case AccessFormEnum.FormCtlLocked:
                        return optb.Locked.ToString();
                    default:
                        throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            ObjectFrame ojf = control as ObjectFrame;
            if (ojf != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl:
                        return ojf.Section.ToString();
                    case AccessFormEnum.FormCtlBackColor:
                        return ojf.BackColor.ToString();
                    case AccessFormEnum.FormCtlTop:
                        return ojf.Top.ToString();
                    case AccessFormEnum.FormCtlLeft:
                        return ojf.Left.ToString();
                    case AccessFormEnum.FormCtlWidth:
                        return ojf.Width.ToString();
                    case AccessFormEnum.FormCtlHeight:
                        return ojf.Height.ToString();
                    case AccessFormEnum.FormCtlBorderColor:
                        return ojf.BorderColor.ToString();
                    case AccessFormEnum.FormCtlEnabled:
                        return ojf.Enabled.ToString();
                    case AccessFormEnum.FormCtlSpecialEffect:
                    case AccessFormEnum.FormSpecialEffect:
                        return ojf.SpecialEffect.ToString();
                    case AccessFormEnum.FormCtlLocked:
                        return ojf.Locked.ToString();
                    default:
                        throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            SubForm sf = control as SubForm;
            if (sf != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl:
                        return sf.Section.ToString();
                    case AccessFormEnum.FormCtlTop:
                        return sf.Top.ToString();
                    case AccessFormEnum.FormCtlLeft:
                        return sf.Left.ToString();
                    case AccessFormEnum.FormCtlWidth:
                        return sf.Width.ToString();
                    case AccessFormEnum.FormCtlHeight:
                        return sf.Height.ToString();
                    case AccessFormEnum.FormCtlBorderColor:
                        return sf.BorderColor.ToString();
                    case AccessFormEnum.FormCtlEnabled:
                        return sf.Enabled.ToString();
                    case AccessFormEnum.FormCtlSpecialEffect:
                    case AccessFormEnum.FormSpecialEffect:
                        return sf.SpecialEffect.ToString();
                    case AccessFormEnum.FormCtlLocked:
                        return sf.Locked.ToString();
                    default:
                        throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            BoundObjectFrame boj = control as BoundObjectFrame;
            if (boj != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl:
                        return boj.Section.ToString();
                    case AccessFormEnum.FormCtlBackColor:
                        return boj.BackColor.ToString();
                    case AccessFormEnum.FormCtlTop:
                        return boj.Top.ToString();
                    case AccessFormEnum.FormCtlLeft:
                        return boj.Left.ToString();
                    case AccessFormEnum.FormCtlWidth:
                        return boj.Width.ToString();
                    case AccessFormEnum.FormCtlHeight:
                        return boj.Height.ToString();
                    case AccessFormEnum.FormCtlBorderColor:
                        return boj.BorderColor.ToString();
                    case AccessFormEnum.FormCtlEnabled:
                        return boj.Enabled.ToString();
                    case AccessFormEnum.FormCtlSpecialEffect:
                    case AccessFormEnum.FormSpecialEffect:
                        return boj.SpecialEffect.ToString();
                    case AccessFormEnum.FormCtlLocked:
                        return boj.Locked.ToString();
                    default:
                        throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            // Images support background and border colours but not enabled or locked.
            Image img = control as Image;
            if (img != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl:
                        return img.Section.ToString();
                    case AccessFormEnum.FormCtlBackColor:
                        return img.BackColor.ToString();
                    case AccessFormEnum.FormCtlTop:
                        return img.Top.ToString();
                    case AccessFormEnum.FormCtlLeft:
                        return img.Left.ToString();
                    case AccessFormEnum.FormCtlWidth:
                        return img.Width.ToString();
                    case AccessFormEnum.FormCtlHeight:
                        return img.Height.ToString();
                    case AccessFormEnum.FormCtlBorderColor:
                        return img.BorderColor.ToString();
                    case AccessFormEnum.FormCtlSpecialEffect:
                    case AccessFormEnum.FormSpecialEffect:
                        return img.SpecialEffect.ToString();
                    default:
                        throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            // Custom controls support position, size, border colour, enabled, special effect and
            // locked.
            CustomControl cc = control as CustomControl;
            if (cc != null)
            {
                switch (accEnum)
                {
                    case AccessFormEnum.GetSectionOfCtl:
                        return cc.Section.ToString();
                    case AccessFormEnum.FormCtlTop:
                        return cc.Top.ToString();
                    case AccessFormEnum.FormCtlLeft:
                        return cc.Left.ToString();
                    case AccessFormEnum.FormCtlWidth:
                        return cc.Width.ToString();
                    case AccessFormEnum.FormCtlHeight:
                        return cc.Height.ToString();
                    case AccessFormEnum.FormCtlBorderColor:
                        return cc.BorderColor.ToString();
                    case AccessFormEnum.FormCtlEnabled:
                        return cc.Enabled.ToString();
                    case AccessFormEnum.FormCtlSpecialEffect:
                    case AccessFormEnum.FormSpecialEffect:
                        return cc.SpecialEffect.ToString();
                    case AccessFormEnum.FormCtlLocked:
                        return cc.Locked.ToString();
                    default:
                        throw new AccessResultException("未找到该控件的有效属性[" + accEnum.ToString() + "]。");
                }
            }
            // Reached when the control matches none of the types above.
            throw new AccessResultException("未找到指定名称的有效控件。");
        }

        #endregion
    }
}
