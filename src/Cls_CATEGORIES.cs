/*
 * Maps rows of the tbCATEGORIES table to Cls_CATEGORIES objects and runs reads and writes for them
 * against SQL Server, mostly through stored procedures. Every database method opens its own
 * connection from new AccessDB().Conn, runs one command, and closes the connection in finally, so
 * no connection is shared between calls. Most failures are SqlExceptions that are logged through
 * Log_DB under the table name and then rethrown. Reads return DataTables, which
 * converDataRow_To_Object, getOject_Key and getArrayObject turn into objects. Writes take their
 * values from the instance properties, with Cat_ID_find naming the row to change and Cat_ID
 * holding the key read from a row.
 */
#region Using Directives

using System;
using System.Data;
using System.Data.SqlClient;
using MyLog;
using LibraryConnectDB;

#endregion

namespace Library.Business 
{
	/// <summary>
	/// Represents a row of the 'CATEGORIES' table.
	/// </summary>
	/// <remarks>
    /// StoredProcedure:
    /// st_CATEGORIES_Insert,
    /// st_CATEGORIES_Update,
    /// st_CATEGORIES_Update_ALL,
    /// st_CATEGORIES_Update_Hidden,
    /// st_CATEGORIES_Delete,
    /// st_CATEGORIES_SelectAll,
    /// st_CATEGORIES_SelectAll_Key,
    /// st_CATEGORIES_SelectByID,
    /// st_CATEGORIES_SelectByID_Stand
	/// </remarks>
    public class Cls_CATEGORIES
    {
        #region StoredProcedure

        /// <summary>
        /// Names of stored procedures run with CommandType.StoredProcedure. countRows, both
        /// Exits_Key overloads and getDataTable_Hidden write their procedure names as literals
        /// instead of using these constants.
        /// </summary>
        protected const string st_CATEGORIES_Insert = "st_CATEGORIES_Insert";
        protected const string st_CATEGORIES_Update = "st_CATEGORIES_Update";
        protected const string st_CATEGORIES_Update_ALL = "st_CATEGORIES_Update_ALL";
        protected const string st_CATEGORIES_Update_Hidden = "st_CATEGORIES_Update_Hidden";
        protected const string st_CATEGORIES_Delete = "st_CATEGORIES_Delete";
        protected const string st_CATEGORIES_SelectAll = "st_CATEGORIES_SelectAll";
        protected const string st_CATEGORIES_SelectAll_Key = "st_CATEGORIES_SelectAll_Key";
        protected const string st_CATEGORIES_SelectByID = "st_CATEGORIES_SelectByID";
        protected const string st_CATEGORIES_SelectByID_Stand = "st_CATEGORIES_SelectByID_Stand";

        #endregion

        /// <summary>
        /// Used as the log category in every Log_DB.setLog call. The inline SQL strings write the
        /// table name directly rather than using this constant.
        /// </summary>
        protected const string TABLE_NAME = "tbCATEGORIES";

        /// <summary>
        /// Column names that converDataRow_To_Object checks for and reads. A DataTable that lacks
        /// one of them leaves the matching property at its default.
        /// </summary>
        public const string fn_Cat_ID = "Cat_ID";
        public const int len_Cat_ID = 4;

        public const string fn_CatName = "CatName";
        public const int len_CatName = 100;

        public const string fn_Hidden = "Hidden";
        public const int len_Hidden = 1;

        protected string sSQL;

        /// <summary>
        /// Key of the row that doUpdate, doUpdate_ALL, doUpdateHidden and doDelete act on.
        /// converDataRow_To_Object never sets it, so an object loaded from a row needs Cat_ID
        /// copied here before those calls.
        /// </summary>
        private int _cat_ID_find;
        /// <summary>
        /// Filled from the Cat_ID column when a row is converted, and sent by the instance
        /// Exits_Key. No insert or update method sends it.
        /// </summary>
        private int _cat_ID;
        private string _catName;
        private bool _hidden;

        public int Cat_ID_find
        {
            get { return _cat_ID_find; }
            set { _cat_ID_find = value; }
        }

        public int Cat_ID
        {
            get { return _cat_ID; }
            set { _cat_ID = value; }
        }

        public string CatName
        {
            get { return _catName; }
            set { _catName = value; }
        }

        public bool Hidden
        {
            get { return _hidden; }
            set { _hidden = value; }
        }

        public Cls_CATEGORIES() { }

        /// <summary>
        /// Builds an object for doInsert, which sends only the name and the flag. Both ID fields
        /// stay 0.
        /// </summary>
        public Cls_CATEGORIES(string catname,
                              bool hidden)
        {
            this._catName = catname;
            this._hidden = hidden;
        }


        #region Các phương thức doSQL..thao tác trực tiếp CSDL 

        /// <summary>
        /// Passes the flag to st_CATEGORIES_Count and casts the scalar result to int, so the
        /// procedure must return an int in the first column of its first row.
        /// </summary>
        public static int countRows(bool Hidden)
        {
            SqlConnection conn = new AccessDB().Conn;
            string sqlSelect = "st_CATEGORIES_Count";

            SqlCommand cmd = new SqlCommand(sqlSelect, conn);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add("@Hidden", SqlDbType.Bit).Value = Hidden;
            
            try
            {
                conn.Open();
                int ret = (int)cmd.ExecuteScalar();

                return ret;
 
            }
            catch(SqlException err)
            {
                new MyLog.Log_DB().setLog(TABLE_NAME, err.Message);
                throw err;
            }
            finally
            {
                // These run on success and also when the exception is rethrown, so the connection
                // is closed on both paths.
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
 
        }//end method

        //Kiểm tra khóa tồn tại
        public bool Exits_Key()
        {
            // Checks the current Cat_ID, not Cat_ID_find, by counting matches with
            // st_CATEGORIES_Count_Key.
            SqlConnection conn = new AccessDB().Conn;
            string sqlSelect = "st_CATEGORIES_Count_Key";

            SqlCommand cmd = new SqlCommand(sqlSelect, conn);
            cmd.CommandType = CommandType.StoredProcedure;
            try
            {
                cmd.Parameters.Add("@Cat_ID",SqlDbType.Int).Value= Cat_ID;
                conn.Open();

                // True only when the count is exactly 1. A count of 0, or of 2 or more, gives
                // false.
                if ((int)cmd.ExecuteScalar() == 1)
                    return true;
                else
                    return false;
            }
            catch (SqlException err)
            {
                new MyLog.Log_DB().setLog(TABLE_NAME, err.Message);
                throw err;
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }

        }

        //Kiểm tra khóa tồn tại
        public static bool Exits_Key(int key_Cat_ID)
        {
            // Same check as the instance overload, with the key passed in instead of read from
            // Cat_ID.
            SqlConnection conn = new AccessDB().Conn;
            string sqlSelect = "st_CATEGORIES_Count_Key";

            SqlCommand cmd = new SqlCommand(sqlSelect, conn);
            cmd.CommandType = CommandType.StoredProcedure;
            try
            {
                cmd.Parameters.Add("@Cat_ID", SqlDbType.Int).Value = key_Cat_ID;
                conn.Open();

                if ((int)cmd.ExecuteScalar() == 1)
                    return true;
                else
                    return false;
            }
            catch (SqlException err)
            {
                new MyLog.Log_DB().setLog(TABLE_NAME, err.Message);
                throw err;
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }

        }//end method

        /// <summary>
        /// Reads the highest Cat_ID. For example, with keys 3, 7 and 12 the result is 12. On an
        /// empty table, ISNULL turns the NULL maximum into 0, so the int cast gets a number.
        /// </summary>
        public static int getMaxIdAuto()
        {
            SqlConnection conn = new AccessDB().Conn;
            string stSQL = "SELECT ISNULL(MAX(Cat_ID), 0) FROM tbCATEGORIES";
            SqlCommand cmd = new SqlCommand(stSQL, conn);
            cmd.CommandType = CommandType.Text;

            try
            {
                conn.Open();
                int maxID = (int)cmd.ExecuteScalar();
                return maxID;
            }
            catch (SqlException err)
            {
                new MyLog.Log_DB().setLog(TABLE_NAME, err.Message);
                throw err;
            }
            finally
            {

                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
        }//end method

        public static DataTable getDataTable_NULL()
        {
            SqlConnection conn = new AccessDB().Conn;
            // Top 0 returns no rows, but Fill still builds the columns, giving an empty table with
            // the tbCATEGORIES schema.
            string stSQL = "Select Top 0 * From tbCATEGORIES";
            SqlCommand cmd = new SqlCommand(stSQL, conn);
            cmd.CommandType = CommandType.Text;

            try
            {
                SqlDataAdapter dap = new SqlDataAdapter(cmd);
                DataTable dt = new DataTable();

                conn.Open();
                dap.Fill(dt);

                return dt;
            }
            catch (SqlException err)
            {
                new MyLog.Log_DB().setLog(TABLE_NAME, err.Message);
                throw err;
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
        }//end method

        public static DataTable getDataTable_ByTop(string top)
        {
            SqlConnection conn = new AccessDB().Conn;
            string stSQL = "Select Top (@top) * From tbCATEGORIES";
            SqlCommand cmd = new SqlCommand(stSQL, conn);
            cmd.CommandType = CommandType.Text;

            int topRows;
            // A numeric string such as "10" becomes Top (10). Any text that int.TryParse rejects,
            // including null or "10.5", is sent as DBNull instead.
            cmd.Parameters.Add("@top", SqlDbType.Int).Value = int.TryParse(top, out topRows) ? (object)topRows : DBNull.Value;

            try
            {
                SqlDataAdapter dap = new SqlDataAdapter(cmd);
                DataTable dt = new DataTable();

                conn.Open();
                dap.Fill(dt);

                return dt;
            }
            catch (SqlException err)
            {
                new MyLog.Log_DB().setLog(TABLE_NAME, err.Message);
                throw err;
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
        }//end method

        public static DataTable getDataTable_My_Key()
        {
            SqlConnection conn = new AccessDB().Conn;
            // The connection is opened before Fill, so Fill leaves it open and the finally block
            // closes it.
            SqlCommand cmd = new SqlCommand(st_CATEGORIES_SelectAll_Key, conn);
            cmd.CommandType = CommandType.StoredProcedure;

            try
            {
                SqlDataAdapter dap = new SqlDataAdapter(cmd);
                DataTable dt = new DataTable();

                conn.Open();
                dap.Fill(dt);

                return dt;
            }
            catch (SqlException err)
            {
                new MyLog.Log_DB().setLog(TABLE_NAME, err.Message);
                throw err;
            }
            finally
            {

                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
        }//end method

        public static DataTable getDataTable_Time(string strWhere)
        {
            try
            {
                // strWhere is appended with no separator, so the caller supplies the leading space
                // and the WHERE keyword, for example " WHERE Cat_ID > 5". An SqlException, already
                // logged in getDataTable_SQL_pro, becomes a null result here.
                string stSQL = "SELECT * FROM tbCATEGORIES" + strWhere;
                return getDataTable_SQL_pro(stSQL);
            }
            catch (SqlException)
            {
                return null;
            }
        }//end method

        /// <summary>
        /// Builds a SELECT from optional filter and sort text. For example, "Hidden = 0" and
        /// "CatName" give SELECT * FROM tbCATEGORIES WHERE Hidden = 0 Order By CatName, and two
        /// blank strings give the plain SELECT. An SqlException, logged in getDataTable_SQL_pro,
        /// yields null here.
        /// </summary>
        public static DataTable getDataTable_Where(string strWhere, string FieldSort)
        {
            try
            {
                string SQL;
                // A null FieldSort or strWhere throws NullReferenceException at Trim, which the
                // SqlException catch does not handle.
                if (FieldSort.Trim().Length == 0)
                    FieldSort = "";
                else
                    FieldSort = " Order By " + FieldSort;

                if (strWhere.Trim().Length == 0)
                    strWhere = "";
                else
                    strWhere = " WHERE " + strWhere;

                SQL = "SELECT * FROM tbCATEGORIES" + strWhere + FieldSort;
                return getDataTable_SQL_pro(SQL);
            }
            catch (SqlException)
            {
                return null;
            }

        }

        /// <summary>
        /// Hands SQL text to stored procedure st_processSQL as one NVarChar parameter and fills a
        /// table with whatever rows that procedure returns. getDataTable_Time and
        /// getDataTable_Where both route their queries through here.
        /// </summary>
        public static DataTable getDataTable_SQL_pro(string sSQL)
        {
            SqlConnection conn = new AccessDB().Conn;
            SqlCommand cmd = new SqlCommand("st_processSQL", conn);
            cmd.CommandType = CommandType.StoredProcedure;
            DataTable dt = new DataTable();
            try
            {
                cmd.Parameters.Add("@sSQL", SqlDbType.NVarChar).Value = sSQL;

                SqlDataAdapter dap = new SqlDataAdapter(cmd);

                conn.Open();
                dap.Fill(dt);

                return dt;
            }
            catch (SqlException err)
            {
                // The logged message puts the SQL text ahead of the error, so the failing
                // statement appears in the log.
                new MyLog.Log_DB().setLog(TABLE_NAME, sSQL + " - " + err.Message);
                throw err;
            }
            finally
            {
                if (dt != null) dt.Dispose();
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
        }

        public static DataTable getDataTable_My()
        {
            SqlConnection conn = new AccessDB().Conn;
            // Returns every row that st_CATEGORIES_SelectAll yields. getArrayObject() builds on
            // this method.
            SqlCommand cmd = new SqlCommand(st_CATEGORIES_SelectAll, conn);
            cmd.CommandType = CommandType.StoredProcedure;
            SqlDataAdapter dap = new SqlDataAdapter(cmd);
            DataTable dt = new DataTable();
            try
            {
                conn.Open();
                dap.Fill(dt);

                return dt;
            }
            catch (SqlException err)
            {
                new MyLog.Log_DB().setLog(TABLE_NAME, err.Message);
                throw err;
            }
            finally
            {
                if (dt != null) dt.Dispose();
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
        }//end method

        public static DataTable getDataTable_Hidden(bool Hidden)
        {
            SqlConnection conn = new AccessDB().Conn;
            // Filters rows by the Hidden flag through st_CATEGORIES_SelectAll_Hidden.
            SqlCommand cmd = new SqlCommand("st_CATEGORIES_SelectAll_Hidden", conn);
            cmd.CommandType = CommandType.StoredProcedure;

            cmd.Parameters.Add("@Hidden", SqlDbType.Bit).Value = Hidden;
            SqlDataAdapter dap = new SqlDataAdapter(cmd);
            DataTable dt = new DataTable();
            try
            {
                conn.Open();
                dap.Fill(dt);

                return dt;
            }
            catch (SqlException err)
            {
                new MyLog.Log_DB().setLog(TABLE_NAME, err.Message);
                throw err;
            }
            finally
            {
                if (dap != null) dap.Dispose();
                if (dt != null) dt.Dispose();
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
        }//end method

        public static DataTable getDataTable_My(int key_Cat_ID)
        {
            SqlConnection conn = new AccessDB().Conn;
            // Loads the rows for one key through st_CATEGORIES_SelectByID. The parameter is added
            // after Open, which works because parameters are only read when Fill executes the
            // command.
            SqlCommand cmd = new SqlCommand(st_CATEGORIES_SelectByID, conn);
            cmd.CommandType = CommandType.StoredProcedure;
 
            try
            {
                conn.Open();
                cmd.Parameters.Add("@Cat_ID", SqlDbType.Int).Value = key_Cat_ID;

                SqlDataAdapter dap = new SqlDataAdapter(cmd);
                DataTable dt = new DataTable();
                dap.Fill(dt);

                return dt;
            }
            catch (SqlException err)
            {
                new MyLog.Log_DB().setLog(TABLE_NAME, err.Message);
                throw err;
            }
            finally
            {

                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
        }//end method

        //thực hiện sql
        public static bool doSQL(string sSQL)
        {
            // Runs SQL text through st_processSQL like getDataTable_SQL_pro but returns no rows.
            // It returns true on success and, unlike the other methods, rethrows an SqlException
            // without logging it.
            SqlConnection conn = new AccessDB().Conn;
            SqlCommand cmd = new SqlCommand("st_processSQL", conn);
            cmd.CommandType = CommandType.StoredProcedure;

            cmd.Parameters.Add("@sSQL", SqlDbType.NVarChar).Value = sSQL;
            try
            {
                conn.Open();
                cmd.ExecuteNonQuery();

                return true;
            }
            catch (SqlException err)
            {
                throw err;
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
        }//end method
        #endregion

        #region Các phương thức doInsert..

        public int doInsert()
        {
            SqlConnection conn = new AccessDB().Conn;
            // Inserts using only CatName and Hidden, and sends no key. A null CatName is sent as
            // DBNull. The result is 1 whenever ExecuteNonQuery does not throw, whatever the number
            // of affected rows.
            SqlCommand cmd = new SqlCommand(st_CATEGORIES_Insert, conn);
            cmd.CommandType = CommandType.StoredProcedure;

            try
            {
                cmd.Parameters.Add("@CatName", SqlDbType.NVarChar).Value = (object)CatName ?? DBNull.Value;

                cmd.Parameters.Add("@Hidden", SqlDbType.Bit).Value = Hidden;

                conn.Open();
                cmd.ExecuteNonQuery();

                return 1;
            }
            catch (SqlException err)
            {
                new MyLog.Log_DB().setLog(TABLE_NAME, err.Message);
                throw err;
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
        }//end method
        #endregion

        #region Các phương thức doUpdate..

        public int doUpdate()
        {
            SqlConnection conn = new AccessDB().Conn;
            // Changes only the name of the row whose key is Cat_ID_find. Hidden is not sent, so
            // changing the flag needs doUpdate_ALL or doUpdateHidden. Returns 1 unless an
            // exception is thrown.
            SqlCommand cmd = new SqlCommand(st_CATEGORIES_Update, conn);
            cmd.CommandType = CommandType.StoredProcedure;
            try
            {
                conn.Open();

                cmd.Parameters.Add("@Cat_ID_find", SqlDbType.Int).Value = Cat_ID_find;

                if (CatName != null)
                    cmd.Parameters.Add("@CatName", SqlDbType.NVarChar).Value = CatName;
                else
                    cmd.Parameters.Add("@CatName", SqlDbType.NVarChar).Value = System.DBNull.Value;

                cmd.ExecuteNonQuery();

                return 1;
            }
            catch (SqlException err)
            {
                new MyLog.Log_DB().setLog(TABLE_NAME, err.Message);
                throw err;
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
        }//end method

        public int doUpdate_ALL()
        {
            SqlConnection conn = new AccessDB().Conn;
            // Sends the key, name and flag together. A null CatName is written as DBNull.
            SqlCommand cmd = new SqlCommand(st_CATEGORIES_Update_ALL, conn);
            cmd.CommandType = CommandType.StoredProcedure;
            try
            {
                conn.Open();
                cmd.Parameters.Add("@Cat_ID_find", SqlDbType.Int).Value = Cat_ID_find;

                cmd.Parameters.Add("@CatName", SqlDbType.NVarChar).Value = (object)CatName ?? DBNull.Value;

                cmd.Parameters.Add("@Hidden", SqlDbType.Bit).Value = Hidden;

                cmd.ExecuteNonQuery();

                return 1;
            }
            catch (SqlException err)
            {
                new MyLog.Log_DB().setLog(TABLE_NAME, err.Message);
                throw err;
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
        }//end method

        public static int doUpdate_KEY(string Key_Cat_ID_Old, string Key_Cat_ID_New)
        {
            SqlConnection conn = new AccessDB().Conn;

            // Changes a row's key with inline parameterized SQL: doUpdate_KEY("3", "30") moves row
            // 3 to Cat_ID 30. The string arguments are bound to Int parameters and converted to
            // int when the command runs. If no row has the old key, nothing changes and 1 is still
            // returned.
            string stSQL ="Update tbCATEGORIES Set Cat_ID=@Cat_ID_New Where Cat_ID=@Cat_ID_old";

            SqlCommand cmd = new SqlCommand(stSQL, conn);
            cmd.CommandType = CommandType.Text;
            try
            {
                cmd.Parameters.Add("@Cat_ID_New", SqlDbType.Int).Value = Key_Cat_ID_New;
                cmd.Parameters.Add("@Cat_ID_old", SqlDbType.Int).Value = Key_Cat_ID_Old;

                conn.Open();

                cmd.ExecuteNonQuery();

                return 1;
            }
            catch (SqlException err)
            {
                new MyLog.Log_DB().setLog(TABLE_NAME, err.Message);
                throw err;
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
        }

        public int doUpdateHidden()
        {
            SqlConnection conn = new AccessDB().Conn;
            // Sends Cat_ID_find under the parameter name @Cat_ID. Unlike the other writers, an
            // SqlException is logged and reported as -1 rather than rethrown, so callers must
            // check the return value.
            SqlCommand cmd = new SqlCommand(st_CATEGORIES_Update_Hidden, conn);
            cmd.CommandType = CommandType.StoredProcedure;
            try
            {
                cmd.Parameters.Add("@Cat_ID", SqlDbType.Int).Value = Cat_ID_find;
                cmd.Parameters.Add("@Hidden", SqlDbType.Bit).Value = Hidden;

                conn.Open();
                cmd.ExecuteNonQuery();

                return 1;
            }
            catch (SqlException err)
            {
                new MyLog.Log_DB().setLog(TABLE_NAME, err.Message);
                return -1;
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
        }//end method
        #endregion

        #region Các phương thức doDelete..
        public int doDelete()
        {
            SqlConnection conn = new AccessDB().Conn;
            // Deletes by Cat_ID_find, sent as @Cat_ID. Returns 1 unless the procedure throws, even
            // when no row matched.
            SqlCommand cmd = new SqlCommand(st_CATEGORIES_Delete, conn);
            cmd.CommandType = CommandType.StoredProcedure;
            try
            {
                cmd.Parameters.Add("@Cat_ID", SqlDbType.Int).Value = Cat_ID_find;
                conn.Open();
                cmd.ExecuteNonQuery();
                return 1;
            }
            catch (SqlException err)
            {
                new MyLog.Log_DB().setLog(TABLE_NAME, err.Message);
                throw err;
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
        }//end method
        #endregion

        #region Other method.
        public static Cls_CATEGORIES converDataRow_To_Object(DataRow dr)
        {
            // Copies each column that exists and is not DBNull into a new object. A missing or
            // NULL column leaves 0, null or false. The casts require the columns to hold int,
            // string and bool, and other types throw InvalidCastException. Cat_ID_find stays 0.
            Cls_CATEGORIES tmp = new Cls_CATEGORIES();

            if (dr.Table.Columns.Contains(fn_Cat_ID))
                if (dr[fn_Cat_ID] != DBNull.Value)
                    tmp.Cat_ID = (int)dr[fn_Cat_ID];

            if (dr.Table.Columns.Contains(fn_CatName))
                if (dr[fn_CatName] != DBNull.Value)
                    tmp.CatName = (string)dr[fn_CatName];

            if (dr.Table.Columns.Contains(fn_Hidden))
                if (dr[fn_Hidden] != DBNull.Value)
                    tmp.Hidden = (bool)dr[fn_Hidden];

            return tmp;
        }

        public static Cls_CATEGORIES getOject_Key(int key_Cat_ID)
        {
            // Returns the first row from getDataTable_My(key) as an object, or null when the key
            // has no row.
            DataTable dt = getDataTable_My(key_Cat_ID);
            if (dt.Rows.Count > 0)
                return converDataRow_To_Object(dt.Rows[0]);
            else
                return null;
        }

        public static Cls_CATEGORIES[] getArrayObject(DataTable dt)
        {
            // An empty table gives null rather than an empty array, so callers must check for null
            // before iterating.
            if (dt.Rows.Count == 0) return null;

            Cls_CATEGORIES[] tmp = new Cls_CATEGORIES[dt.Rows.Count];
            int pointer = 0;

            foreach (DataRow dr in dt.Rows)
            {
                tmp[pointer] = converDataRow_To_Object(dr);

                pointer++;
            }

            return tmp;
        }

        public static Cls_CATEGORIES[] getArrayObject()
        {
            // Converts every row from st_CATEGORIES_SelectAll. The result is null when the table
            // has no rows.
            return getArrayObject(getDataTable_My());
        }

        #endregion
    }
}
