/*
 * Maps rows of the tbCONTESTS table to Cls_CONTESTS objects and back. Each query runs over a fresh
 * connection taken from AccessDB, opened inside try and closed in finally. Reads return
 * DataTables, either from named stored procedures or from SQL text passed to the st_processSQL
 * procedure; converDataRow_To_Object and getArrayObject then turn those rows into objects. Writes
 * read the instance properties: doInsert sends the field values, while doUpdate, doUpdate_ALL,
 * doUpdateHidden and doDelete find the row through Contest_ID_find, which must be set before the
 * call. Most SqlExceptions are logged to Log_DB under the table name and rethrown; doUpdateHidden
 * returns -1 instead, doSQL rethrows without logging, and the two where-clause readers return
 * null.
 */
using System.Data.SqlClient;
using System.Data;
using System;
using LibraryConnectDB;
using MyLog;


namespace Library.Business
{
    /// <summary>
    /// tbCONTESTS
    /// </summary>
    public class Cls_CONTESTS
    {

        #region Khai báo các thuộc tính
        /// <summary>
        /// Stored procedure names, run with CommandType.StoredProcedure. The count, hidden-list and
        /// st_processSQL procedures are named by string literals inside their methods instead.
        /// </summary>
        protected const string st_CONTESTS_Insert = "st_CONTESTS_Insert";
        protected const string st_CONTESTS_Update = "st_CONTESTS_Update";
        protected const string st_CONTESTS_Update_ALL = "st_CONTESTS_Update_ALL";
        protected const string st_CONTESTS_Update_Hidden = "st_CONTESTS_Update_Hidden";
        protected const string st_CONTESTS_Delete = "st_CONTESTS_Delete";
        protected const string st_CONTESTS_SelectAll = "st_CONTESTS_SelectAll";
        protected const string st_CONTESTS_SelectAll_Key = "st_CONTESTS_SelectAll_Key";
        protected const string st_CONTESTS_SelectByID = "st_CONTESTS_SelectByID";
        protected const string st_CONTESTS_SelectByID_Stand = "st_CONTESTS_SelectByID_Stand";
        /// <summary>
        /// Passed to Log_DB.setLog as the source label for each logged error. The SQL text in
        /// getMaxIdAuto, getDataTable_NULL, getDataTable_ByTop and doUpdate_KEY writes the table
        /// name directly rather than using this constant.
        /// </summary>
        protected const string TABLE_NAME = "tbCONTESTS";

        // Định nghĩa transact sql
        protected string sSQL = null;


        // Định nghĩa các hằng và thuộc tính (các biến thì đưa xuống khai báo bên dưới)
        public const string fn_Contest_ID = "Contest_ID"; public const int len_Contest_ID = 4;
        /// <summary>
        /// Column names read by converDataRow_To_Object, each paired with a length constant for the
        /// same column. A name must match a column returned by the query, or the matching property
        /// keeps its default value.
        /// </summary>
        public const string fn_ContestName = "ContestName"; public const int len_ContestName = 100;
        public const string fn_ContestContent = "ContestContent"; public const int len_ContestContent = 1073741823;
        public const string fn_DatePost = "DatePost"; public const int len_DatePost = 8;
        public const string fn_DateStart = "DateStart"; public const int len_DateStart = 8;
        public const string fn_DateEnd = "DateEnd"; public const int len_DateEnd = 8;
        public const string fn_Notes = "Notes"; public const int len_Notes = 1073741823;
        public const string fn_Hidden = "Hidden"; public const int len_Hidden = 1;

        // Giá trị khóa để tìm khóa cần thiết khi Update ở dạng có Where- Transact SQL
        private int _contest_ID_find;
        /// <summary>
        /// Key of the row to change or delete. doUpdate, doUpdate_ALL, doUpdateHidden and doDelete
        /// send this value, not Contest_ID. So after loading an object with
        /// converDataRow_To_Object, the caller copies Contest_ID here first; left at 0, it targets
        /// Contest_ID 0.
        /// </summary>
        public int Contest_ID_find
        {
            get { return _contest_ID_find; }
            set { _contest_ID_find = value; }
        }


        private int _contest_ID;
        /// <summary>
        /// Filled from the row by converDataRow_To_Object and checked by the instance Exits_Key;
        /// doInsert never sends it.
        /// </summary>
        public int Contest_ID
        {
            get { return _contest_ID; }
            set { _contest_ID = value; }
        }


        private string _contestName;
        /// <summary>
        /// A null name is sent as NULL by every write method that includes it.
        /// </summary>
        public string ContestName
        {
            get { return _contestName; }
            set { _contestName = value; }
        }


        private string _contestContent;
        public string ContestContent
        {
            get { return _contestContent; }
            set { _contestContent = value; }
        }


        private DateTime _datePost;
        /// <summary>
        /// A DateTime left at its default has Year 1, which the write methods send as DBNull. An
        /// unset date is therefore stored as NULL.
        /// </summary>
        public DateTime DatePost
        {
            get { return _datePost; }
            set { _datePost = value; }
        }


        private DateTime _dateStart;
        public DateTime DateStart
        {
            get { return _dateStart; }
            set { _dateStart = value; }
        }


        private DateTime _dateEnd;
        public DateTime DateEnd
        {
            get { return _dateEnd; }
            set { _dateEnd = value; }
        }


        private string _notes;
        public string Notes
        {
            get { return _notes; }
            set { _notes = value; }
        }


        private bool _hidden;
        /// <summary>
        /// Sent by doInsert, doUpdate_ALL and doUpdateHidden; doUpdate leaves it out.
        /// </summary>
        public bool Hidden
        {
            get { return _hidden; }
            set { _hidden = value; }
        }



        #endregion


        /// <summary> 
        /// Hàm khởi tạo không tham số
        /// </summary>
        public Cls_CONTESTS() { }



        #region Khởi tạo có tham số
        ///<summary>
        /// Hàm khởi tạo có tham số
        /// </summary>
        public Cls_CONTESTS(string contestname, string contestcontent, DateTime datepost, DateTime datestart, DateTime dateend, string notes, bool hidden)
        {
            // Sets every field except Contest_ID and Contest_ID_find, matching what doInsert
            // sends. Before an update or delete, Contest_ID_find still has to be set.
            _contestName = contestname;
            _contestContent = contestcontent;
            _datePost = datepost;
            _dateStart = datestart;
            _dateEnd = dateend;
            _notes = notes;
            _hidden = hidden;
        }
        #endregion



        /// <summary>
        /// Hàm trả về số dòng trong bảng
        /// </summary>
        /// <returns>int</returns>    
        public static int countRows(bool Hidden)
        {
            // Returns the scalar from st_CONTESTS_Count filtered by the Hidden flag. The cast to
            // int needs the procedure to return an int in the first column of the first row.
            LibraryConnectDB.AccessDB dbas = new AccessDB();
            SqlConnection sqlCon = dbas.Conn;
            SqlCommand sqlcmd = new SqlCommand("st_CONTESTS_Count", sqlCon);
            sqlcmd.CommandType = CommandType.StoredProcedure;
            sqlcmd.Parameters.Add("@Hidden", SqlDbType.Bit).Value = Hidden;


            try
            {
                sqlCon.Open();
                return (int)sqlcmd.ExecuteScalar();
            }
            catch (SqlException ex)
            {
                Log_DB log = new Log_DB();
                log.setLog(Cls_CONTESTS.TABLE_NAME, ex.Message);
                // Rethrows the same SqlException after logging it, so the caller sees the failure
                // and the log also holds the message.
                throw ex;
            }
            finally
            {
                // finally runs after the return value is computed and also after a throw, so the
                // command is disposed and the connection closed on both paths.
                if (sqlcmd != null) sqlcmd.Dispose();
                if (sqlCon != null) sqlCon.Close();
            }
        }
        /// <summary>
        /// Hàm quyết định Key có tồn tại không?
        /// </summary>
        /// <returns>true or false</returns>
        public bool Exits_Key()
        {
            // Checks the object's current Contest_ID, not Contest_ID_find.
            LibraryConnectDB.AccessDB dbas = new AccessDB();
            SqlConnection sqlCon = dbas.Conn;
            SqlCommand sqlcmd = new SqlCommand("st_CONTESTS_Count_Key", sqlCon);
            sqlcmd.CommandType = CommandType.StoredProcedure;


            try
            {
                sqlcmd.Parameters.Add("@Contest_ID", SqlDbType.Int).Value = Contest_ID;
                sqlCon.Open();


                // Only a count of exactly 1 means the key exists. A count of 0, or of 2 or more,
                // returns false.
                if ((int)sqlcmd.ExecuteScalar() == 1)
                    return true;
                return false;

            }
            catch (SqlException ex)
            {
                Log_DB log = new Log_DB();
                log.setLog(Cls_CONTESTS.TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (sqlcmd != null) sqlcmd.Dispose();
                if (sqlCon != null) sqlCon.Close();
            }
        }

        /// <summary>
        /// Hàm quyết định Key có tồn tại không?
        /// </summary>
        /// <returns>true or false</returns>
        public static bool Exits_Key(
                            int key_Contest_ID)
        {
            // Same check as the instance Exits_Key, but for a key passed in, so no object is
            // needed.
            LibraryConnectDB.AccessDB dbas = new AccessDB();
            SqlConnection sqlCon = dbas.Conn;
            SqlCommand sqlcmd = new SqlCommand("st_CONTESTS_Count_Key", sqlCon);
            sqlcmd.CommandType = CommandType.StoredProcedure;


            try
            {
                sqlcmd.Parameters.Add("@Contest_ID", SqlDbType.Int).Value = key_Contest_ID;
                sqlCon.Open();


                if ((int)sqlcmd.ExecuteScalar() == 1)
                    return true;
                return false;

            }
            catch (SqlException ex)
            {
                Log_DB log = new Log_DB();
                log.setLog(Cls_CONTESTS.TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (sqlcmd != null) sqlcmd.Dispose();
                if (sqlCon != null) sqlCon.Close();
            }
        }

        // Hàm lấy giá trị Max của key(thường sử dụng cho Bảng không khai báo tự tăng: AutoIncrement)
        /// <summary>
        /// Hàm lấy giá trị Max của ID
        /// </summary>
        /// <returns>đối tượng int lớn nhất</returns>
        public static int getMaxIdAuto()
        {
            // Returns the largest Contest_ID. ISNULL turns the NULL that MAX gives on an empty
            // table into 0. For example, with IDs 3, 7 and 12 it returns 12; with no rows it
            // returns 0.
            LibraryConnectDB.AccessDB dbas = new AccessDB();
            SqlConnection sqlCon = dbas.Conn;
            string sql = "SELECT ISNULL(MAX(Contest_ID), 0) FROM tbCONTESTS";
            SqlCommand cmd = new SqlCommand(sql, sqlCon);
            cmd.CommandType = CommandType.Text;

            try
            {
                sqlCon.Open();
                return (int)cmd.ExecuteScalar();
            }
            catch (SqlException ex)
            {
                Log_DB log = new Log_DB();
                log.setLog(Cls_CONTESTS.TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (sqlCon != null) sqlCon.Close();
            }
        }

        // Lấy table trống
        /// <summary>
        /// Hàm trả về 1 bảng trống
        /// </summary>
        /// <returns>DataTable</returns>
        public static DataTable getDataTable_NULL()
        {
            LibraryConnectDB.AccessDB dbas = new AccessDB();
            SqlConnection sqlCon = dbas.Conn;
            // TOP 0 returns no rows, but the adapter still builds the columns. The result has the
            // column layout of tbCONTESTS and can take new rows of that shape.
            string sql = "Select Top 0 * From tbCONTESTS";

            SqlCommand cmd = new SqlCommand(sql, sqlCon);
            cmd.CommandType = CommandType.Text;


            try
            {
                SqlDataAdapter dap = new SqlDataAdapter(cmd);
                DataTable dt = new DataTable();
                // Opening first means Fill uses this already open connection and leaves closing to
                // finally.
                sqlCon.Open();
                dap.Fill(dt);
                return dt;
            }
            catch (SqlException ex)
            {
                Log_DB log = new Log_DB();
                log.setLog(Cls_CONTESTS.TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (sqlCon != null) sqlCon.Close();
            }
        }
        // Lấy table theo Top
        /// <summary>
        /// Hàm trả về 1 bảng theo Top từ trên xuống
        /// </summary>
        /// <returns>DataTable</returns>
        public static DataTable getDataTable_ByTop(string top)
        {
            LibraryConnectDB.AccessDB dbas = new AccessDB();
            SqlConnection sqlCon = dbas.Conn;
            int topCount;
            // Text that is not a number, or a negative count, becomes 0. For example, "abc" and
            // "-5" both return an empty table, while "10" returns up to 10 rows.
            if (!int.TryParse(top, out topCount) || topCount < 0)
                topCount = 0;
            // The count goes in as the @Top parameter, which TOP accepts in parentheses, so the
            // number is never part of the SQL text.
            string sql = "Select Top (@Top) * From tbCONTESTS";

            SqlCommand cmd = new SqlCommand(sql, sqlCon);
            cmd.CommandType = CommandType.Text;
            cmd.Parameters.Add("@Top", SqlDbType.Int).Value = topCount;


            try
            {
                SqlDataAdapter dap = new SqlDataAdapter(cmd);
                DataTable dt = new DataTable();
                sqlCon.Open();
                dap.Fill(dt);
                return dt;
            }
            catch (SqlException ex)
            {
                Log_DB log = new Log_DB();
                log.setLog(Cls_CONTESTS.TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (sqlCon != null) sqlCon.Close();
            }
        }

        /// <summary>
        /// Returns whatever st_CONTESTS_SelectAll_Key selects; it takes no parameters.
        /// </summary>
        public static DataTable getDataTable_My_Key()
        {
            LibraryConnectDB.AccessDB dbas = new AccessDB();
            SqlConnection sqlCon = dbas.Conn;
            SqlCommand sqlcmd = new SqlCommand(st_CONTESTS_SelectAll_Key, sqlCon);
            sqlcmd.CommandType = CommandType.StoredProcedure;


            try
            {

                SqlDataAdapter dap = new SqlDataAdapter(sqlcmd);
                DataTable dt = new DataTable();
                sqlCon.Open();
                dap.Fill(dt);
                return dt;
            }
            catch (SqlException ex)
            {
                Log_DB log = new Log_DB();
                log.setLog(Cls_CONTESTS.TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (sqlcmd != null) sqlcmd.Dispose();
                if (sqlCon != null) sqlCon.Close();
            }
        }
        // hàm thực hiện select 1 bảng theo điều kiện where
        /// <summary>
        /// Hàm trả về 1 bảng được truy vấn từ mệnh đề where dạng Time
        /// Dành cho dữ liệu có thời gian: ngày, giờ...
        /// </summary>
        /// <returns>DataTable</returns>
        public static DataTable getDataTable_Time(string strWhere)
        {
            try
            {
                // strWhere is appended right after the table name with no space or keyword added,
                // so the caller passes the leading space and WHERE, for example " WHERE Hidden =
                // 0". ContestContent and Notes are not selected, so objects built from this table
                // leave both null.
                string sSQL = "SELECT [Contest_ID],[ContestName],[DatePost],[DateStart],[DateEnd],[Hidden] FROM tbCONTESTS" + strWhere;
                return getDataTable_SQL_pro(sSQL);
            }
            catch (SqlException)
            {
                // getDataTable_SQL_pro logs and rethrows SQL errors; here they end as a null
                // return, so callers check for null instead of catching.
                return null;
            }
        }

        // hàm thực hiện select 1 bảng theo điều kiện where
        /// <summary>
        /// Hàm trả về  1 bảng được truy vấn từ mệnh đề where
        /// </summary>
        /// <returns>DataTable</returns>
        public static DataTable getDataTable_Where(string strWhere, string FieldSort)
        {
            try
            {
                // Blank parts are dropped and non-blank parts get their keywords. For example,
                // strWhere "Hidden = 0" with FieldSort "DatePost DESC" gives "... FROM tbCONTESTS
                // WHERE Hidden = 0 Order By DatePost DESC". A null argument makes Trim throw
                // NullReferenceException, which the SqlException catch does not handle.
                if (FieldSort.Trim().Length == 0)
                    FieldSort = "";
                else
                    FieldSort = " Order By " + FieldSort;
                if (strWhere.Trim().Length == 0)
                    strWhere = "";
                else
                    strWhere = " WHERE " + strWhere;

                string sSQL = "SELECT [Contest_ID],[ContestName],[DatePost],[DateStart],[DateEnd],[Hidden] FROM tbCONTESTS" + strWhere + FieldSort;
                return getDataTable_SQL_pro(sSQL);
            }
            catch (SqlException)
            {
                // Reached after getDataTable_SQL_pro has already logged the failing SQL and
                // rethrown, so the error reaches the caller only as null.
                return null;
            }
        }
        /// <summary>
        /// Hàm trả về 1 bảng được truy vấn từ 1 câu lệnh SQL
        /// </summary>
        /// <returns>DataTable</returns>
        public static DataTable getDataTable_SQL_pro(string sSQL)
        {
            // Runs any SQL text by passing it as @sSQL to the st_processSQL procedure and fills a
            // table from the result. Both getDataTable_Time and getDataTable_Where end here.
            LibraryConnectDB.AccessDB dbas = new AccessDB();
            SqlConnection sqlCon = dbas.Conn;
            SqlCommand sqlcmd = new SqlCommand("st_processSQL", sqlCon);
            sqlcmd.CommandType = CommandType.StoredProcedure;
            DataTable dt = new DataTable();

            try
            {
                // The text is sent as an NVarChar parameter value; st_processSQL is what turns it
                // into a statement.
                sqlcmd.Parameters.Add("@sSQL", SqlDbType.NVarChar).Value = sSQL;
                SqlDataAdapter dap = new SqlDataAdapter(sqlcmd);
                sqlCon.Open();
                dap.Fill(dt);
                return dt;
            }
            catch (SqlException ex)
            {
                Log_DB log = new Log_DB();
                // The log entry puts the SQL text before the error message, so the failing
                // statement can be read from the log.
                log.setLog(Cls_CONTESTS.TABLE_NAME, sSQL + " - " + ex.Message);
                throw ex;
            }
            finally
            {
                if (dt != null) dt.Dispose();
                if (sqlcmd != null) sqlcmd.Dispose();
                if (sqlCon != null) sqlCon.Close();
            }
        }
        //Hàm trả về 1 bảng từ kho lưu trữ của tbCONTESTS
        /// <summary>
        /// Hàm trả về 1 bảng từ kho lưu trữ của tbCONTESTS
        /// </summary>
        /// <returns>DataTable</returns>
        public static DataTable getDataTable_My()
        {
            // Returns all rows selected by st_CONTESTS_SelectAll; getArrayObject() converts this
            // table into objects.
            LibraryConnectDB.AccessDB dbas = new AccessDB();
            SqlConnection sqlCon = dbas.Conn;
            SqlCommand sqlcmd = new SqlCommand(st_CONTESTS_SelectAll, sqlCon);
            sqlcmd.CommandType = CommandType.StoredProcedure;
            SqlDataAdapter dap = new SqlDataAdapter(sqlcmd);
            DataTable dt = new DataTable();

            try
            {
                sqlCon.Open();
                dap.Fill(dt);
                return dt;
            }
            catch (SqlException ex)
            {
                Log_DB log = new Log_DB();
                log.setLog(Cls_CONTESTS.TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (dt != null) dt.Dispose();
                if (sqlcmd != null) sqlcmd.Dispose();
                if (sqlCon != null) sqlCon.Close();
            }
        }


        /// <summary>
        /// Returns the rows that st_CONTESTS_SelectAll_Hidden selects for the given Hidden flag.
        /// </summary>
        public static DataTable getDataTable_Hidden(bool Hidden)
        {
            LibraryConnectDB.AccessDB dbas = new AccessDB();
            SqlConnection sqlCon = dbas.Conn;
            SqlCommand sqlcmd = new SqlCommand("st_CONTESTS_SelectAll_Hidden", sqlCon);
            sqlcmd.CommandType = CommandType.StoredProcedure;

            sqlcmd.Parameters.Add("@Hidden", SqlDbType.Bit).Value = Hidden;
            SqlDataAdapter dap = new SqlDataAdapter(sqlcmd);
            DataTable dt = new DataTable();


            try
            {

                sqlCon.Open();
                dap.Fill(dt);
                return dt;
            }
            catch (SqlException ex)
            {
                Log_DB log = new Log_DB();
                log.setLog(Cls_CONTESTS.TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (dap != null) dap.Dispose();
                if (dt != null) dt.Dispose();
                if (sqlcmd != null) sqlcmd.Dispose();
                if (sqlCon != null) sqlCon.Close();
            }
        }


        //Hàm trả về 1 bảng từ kho lưu trữ của tbCONTESTS
        /// <summary>
        /// Hàm trả về 1 bảng từ kho lưu trữ của tbCONTESTS theo key
        /// </summary>
        /// <param name="key_Contest_ID"></param>
        /// <returns>DataTable</returns>
        public static DataTable getDataTable_My(
                            int key_Contest_ID)
        {
            // Returns the rows that st_CONTESTS_SelectByID selects for one key; getOject_Key uses
            // the first row of this table.
            LibraryConnectDB.AccessDB dbas = new AccessDB();
            SqlConnection sqlCon = dbas.Conn;
            SqlCommand sqlcmd = new SqlCommand(st_CONTESTS_SelectByID, sqlCon);
            sqlcmd.CommandType = CommandType.StoredProcedure;


            try
            {
                sqlCon.Open();

                // Adding the parameter after Open works because parameters are read only when Fill
                // runs the command.
                sqlcmd.Parameters.Add("@Contest_ID", SqlDbType.Int).Value = key_Contest_ID;
                SqlDataAdapter dap = new SqlDataAdapter(sqlcmd);
                DataTable dt = new DataTable();
                dap.Fill(dt);
                return dt;
            }
            catch (SqlException ex)
            {
                Log_DB log = new Log_DB();
                log.setLog(Cls_CONTESTS.TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (sqlcmd != null) sqlcmd.Dispose();
                if (sqlCon != null) sqlCon.Close();
            }
        }
        // Hàm trả về 1 bảng sắp xếp theo stand
        /// <summary>
        /// Hàm trả về 1 bảng từ kho lưu trữ của tbCONTESTS sắp xếp lại theo tiêu chuẩn stand
        /// </summary>
        /// <param name="key_Contest_ID"></param>
        /// <returns>DataTable</returns>
        public static DataTable getDataTable_My_stand(
                            int key_Contest_ID)
        {
            // Same key lookup as getDataTable_My(int), but through st_CONTESTS_SelectByID_Stand.
            LibraryConnectDB.AccessDB dbas = new AccessDB();
            SqlConnection sqlCon = dbas.Conn;
            SqlCommand sqlcmd = new SqlCommand(st_CONTESTS_SelectByID_Stand, sqlCon);
            sqlcmd.CommandType = CommandType.StoredProcedure;


            try
            {
                sqlcmd.Parameters.Add("@Contest_ID", SqlDbType.Int).Value = key_Contest_ID;
                sqlCon.Open();

                SqlDataAdapter dap = new SqlDataAdapter(sqlcmd);
                DataTable dt = new DataTable();
                dap.Fill(dt);
                return dt;
            }
            catch (SqlException ex)
            {
                Log_DB log = new Log_DB();
                log.setLog(Cls_CONTESTS.TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (sqlcmd != null) sqlcmd.Dispose();
                if (sqlCon != null) sqlCon.Close();
            }
        }

        // Update, delete, insert
        /// <summary>
        /// Hàm thực hiện các câu sql dùng để Update, Modify, Insert, Delete
        /// </summary>
        /// <returns>true- Nếu thành công</returns>
        public static bool doSQL(string sSQL)
        {
            // Runs a statement through st_processSQL for its effect only. It returns true when
            // ExecuteNonQuery completes and rethrows SqlException without writing to Log_DB, so it
            // never returns false.
            LibraryConnectDB.AccessDB dbas = new AccessDB();
            SqlConnection sqlCon = dbas.Conn;
            SqlCommand sqlcmd = new SqlCommand("st_processSQL", sqlCon);
            sqlcmd.CommandType = CommandType.StoredProcedure;


            sqlcmd.Parameters.Add("@sSQL", SqlDbType.NVarChar).Value = sSQL;
            try
            {
                sqlCon.Open();
                sqlcmd.ExecuteNonQuery();
                return true;
            }
            catch (SqlException ex)
            {
                throw ex;
            }
            finally
            {
                if (sqlcmd != null) sqlcmd.Dispose();
                if (sqlCon != null) sqlCon.Close();
            }
        }

        // Hàm dùng để Insert
        /// <summary>
        /// Hàm thực hiện Insertvào tbCONTESTS
        /// </summary>
        /// <returns>Số bản ghi đã được thực hiện</returns>        
        public int doInsert()
        {
            // Inserts the current field values through st_CONTESTS_Insert. No ID is sent, so
            // Contest_ID and Contest_ID_find do not affect the new row.
            LibraryConnectDB.AccessDB dbas = new AccessDB();
            SqlConnection sqlCon = dbas.Conn;
            SqlCommand sqlcmd = new SqlCommand(st_CONTESTS_Insert, sqlCon);
            sqlcmd.CommandType = CommandType.StoredProcedure;


            try
            {
                // (object)ContestName ?? DBNull.Value sends NULL for a null string. The cast is
                // needed because string and DBNull share no type that ?? could use.
                sqlcmd.Parameters.Add("@ContestName", SqlDbType.NVarChar).Value = (object)ContestName ?? DBNull.Value;
                sqlcmd.Parameters.Add("@ContestContent", SqlDbType.NText).Value = (object)ContestContent ?? DBNull.Value;


                // A DatePost in year 1 is the DateTime default, so an unset date goes in as NULL.
                // A real date in year 1 would also be sent as NULL.
                if (DatePost.Year == 1)
                    sqlcmd.Parameters.Add("@DatePost", SqlDbType.DateTime).Value = DBNull.Value;
                else
                    sqlcmd.Parameters.Add("@DatePost", SqlDbType.DateTime).Value = DatePost;

                if (DateStart.Year == 1)
                    sqlcmd.Parameters.Add("@DateStart", SqlDbType.DateTime).Value = DBNull.Value;
                else
                    sqlcmd.Parameters.Add("@DateStart", SqlDbType.DateTime).Value = DateStart;

                if (DateEnd.Year == 1)
                    sqlcmd.Parameters.Add("@DateEnd", SqlDbType.DateTime).Value = DBNull.Value;
                else
                    sqlcmd.Parameters.Add("@DateEnd", SqlDbType.DateTime).Value = DateEnd;

                sqlcmd.Parameters.Add("@Notes", SqlDbType.NText).Value = (object)Notes ?? DBNull.Value;
                sqlcmd.Parameters.Add("@Hidden", SqlDbType.Bit).Value = Hidden;
                sqlCon.Open();
                sqlcmd.ExecuteNonQuery();
                // Returns 1 after ExecuteNonQuery, whatever row count it reports; failures arrive
                // as exceptions, not as other return values.
                return 1;
            }
            catch (SqlException ex)
            {
                Log_DB log = new Log_DB();
                log.setLog(Cls_CONTESTS.TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (sqlcmd != null) sqlcmd.Dispose();
                if (sqlCon != null) sqlCon.Close();
            }
        }

        // Hàm dùng để update
        /// <summary>
        /// Hàm thực hiện Update vào tbCONTESTS
        /// </summary>
        /// <returns>Số bản ghi đã được thực hiện</returns>
        public int doUpdate()
        {
            // Updates the row whose ID is Contest_ID_find with the name, content, dates and notes.
            // Hidden is not sent, so changing the hidden flag needs doUpdate_ALL or
            // doUpdateHidden.
            LibraryConnectDB.AccessDB dbas = new AccessDB();
            SqlConnection sqlCon = dbas.Conn;
            SqlCommand sqlcmd = new SqlCommand(st_CONTESTS_Update, sqlCon);
            sqlcmd.CommandType = CommandType.StoredProcedure;


            try
            {
                // Opening before the parameters are added works, because they are read only when
                // ExecuteNonQuery runs.
                sqlCon.Open();

                sqlcmd.Parameters.Add("@Contest_ID_find", SqlDbType.Int).Value = Contest_ID_find;
                // Same null-to-DBNull mapping as the ?? form used for the other strings.
                if (ContestName != null)
                    sqlcmd.Parameters.Add("@ContestName", SqlDbType.NVarChar).Value = ContestName;
                else
                    sqlcmd.Parameters.Add("@ContestName", SqlDbType.NVarChar).Value = DBNull.Value;

                sqlcmd.Parameters.Add("@ContestContent", SqlDbType.NText).Value = (object)ContestContent ?? DBNull.Value;
                if (DatePost.Year == 1)
                    sqlcmd.Parameters.Add("@DatePost", SqlDbType.DateTime).Value = DBNull.Value;
                else
                    sqlcmd.Parameters.Add("@DatePost", SqlDbType.DateTime).Value = DatePost;


                if (DateStart.Year == 1)
                    sqlcmd.Parameters.Add("@DateStart", SqlDbType.DateTime).Value = DBNull.Value;
                else
                    sqlcmd.Parameters.Add("@DateStart", SqlDbType.DateTime).Value = DateStart;


                if (DateEnd.Year == 1)
                    sqlcmd.Parameters.Add("@DateEnd", SqlDbType.DateTime).Value = DBNull.Value;
                else
                    sqlcmd.Parameters.Add("@DateEnd", SqlDbType.DateTime).Value = DateEnd;

                sqlcmd.Parameters.Add("@Notes", SqlDbType.NText).Value = (object)Notes ?? DBNull.Value;

                sqlcmd.ExecuteNonQuery();
                // Returns 1 even when no row has the key Contest_ID_find.
                return 1;
            }
            catch (SqlException ex)
            {
                Log_DB log = new Log_DB();
                log.setLog(Cls_CONTESTS.TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (sqlcmd != null) sqlcmd.Dispose();
                if (sqlCon != null) sqlCon.Close();
            }
        }
        // Hàm dùng để update
        /// <summary>
        /// Hàm thực hiện Update vào tbCONTESTS
        /// </summary>
        /// <returns>Số bản ghi đã được thực hiện</returns>
        public int doUpdate_ALL()
        {
            // Same as doUpdate, but it also sends Hidden, so every non-key column is written from
            // this object. Unset strings and Year-1 dates become NULL in the row.
            LibraryConnectDB.AccessDB dbas = new AccessDB();
            SqlConnection sqlCon = dbas.Conn;
            SqlCommand sqlcmd = new SqlCommand(st_CONTESTS_Update_ALL, sqlCon);
            sqlcmd.CommandType = CommandType.StoredProcedure;


            try
            {
                sqlCon.Open();

                sqlcmd.Parameters.Add("@Contest_ID_find", SqlDbType.Int).Value = Contest_ID_find;
                sqlcmd.Parameters.Add("@ContestName", SqlDbType.NVarChar).Value = (object)ContestName ?? DBNull.Value;
                sqlcmd.Parameters.Add("@ContestContent", SqlDbType.NText).Value = (object)ContestContent ?? DBNull.Value;


                if (DatePost.Year == 1)
                    sqlcmd.Parameters.Add("@DatePost", SqlDbType.DateTime).Value = DBNull.Value;
                else
                    sqlcmd.Parameters.Add("@DatePost", SqlDbType.DateTime).Value = DatePost;

                if (DateStart.Year == 1)
                    sqlcmd.Parameters.Add("@DateStart", SqlDbType.DateTime).Value = DBNull.Value;
                else
                    sqlcmd.Parameters.Add("@DateStart", SqlDbType.DateTime).Value = DateStart;

                if (DateEnd.Year == 1)
                    sqlcmd.Parameters.Add("@DateEnd", SqlDbType.DateTime).Value = DBNull.Value;
                else
                    sqlcmd.Parameters.Add("@DateEnd", SqlDbType.DateTime).Value = DateEnd;

                sqlcmd.Parameters.Add("@Notes", SqlDbType.NText).Value = (object)Notes ?? DBNull.Value;
                sqlcmd.Parameters.Add("@Hidden", SqlDbType.Bit).Value = Hidden;

                sqlcmd.ExecuteNonQuery();
                return 1;
            }
            catch (SqlException ex)
            {
                Log_DB log = new Log_DB();
                log.setLog(Cls_CONTESTS.TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (sqlcmd != null) sqlcmd.Dispose();
                if (sqlCon != null) sqlCon.Close();
            }
        }
        #region Update thay đổi primary key
        /// <summary>
        /// Hàm Update  thay đổi khóa(vì khóa là AutoIncrement)
        /// </summary>
        /// <returns>true- Nếu thành công</returns>
        public static int doUpdate_KEY(
                          string Key_Contest_ID_Old,
                            string Key_Contest_ID_New)
        {
            // Moves a row from one Contest_ID to another with a plain UPDATE that touches only
            // tbCONTESTS. The string arguments are bound to Int parameters and converted when the
            // command runs.
            LibraryConnectDB.AccessDB dbas = new AccessDB();
            SqlConnection sqlCon = dbas.Conn;
            string sql = "Update tbCONTESTS Set Contest_ID=@Contest_ID_New Where Contest_ID=@Contest_ID_old";
            SqlCommand sqlcmd = new SqlCommand(sql, sqlCon);
            sqlcmd.CommandType = CommandType.Text;

            try
            {
                sqlcmd.Parameters.Add("@Contest_ID_New", SqlDbType.Int).Value = Key_Contest_ID_New;
                sqlcmd.Parameters.Add("@Contest_ID_old", SqlDbType.Int).Value = Key_Contest_ID_Old;
                sqlCon.Open();
                sqlcmd.ExecuteNonQuery();
                return 1;
            }
            catch (SqlException ex)
            {
                Log_DB log = new Log_DB();
                log.setLog(Cls_CONTESTS.TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (sqlcmd != null) sqlcmd.Dispose();
                if (sqlCon != null) sqlCon.Close();
            }
        }
        #endregion

        // Hàm dùng để update
        /// <summary>
        /// Hàm thực hiện Update Hidden vào tbCONTESTS
        /// </summary>
        /// <returns>Số bản ghi đã được thực hiện</returns>
        public int doUpdateHidden()
        {
            // Sets only Hidden on the row whose ID is Contest_ID_find; the key is passed under the
            // parameter name @Contest_ID.
            LibraryConnectDB.AccessDB dbas = new AccessDB();
            SqlConnection sqlCon = dbas.Conn;
            SqlCommand sqlcmd = new SqlCommand(st_CONTESTS_Update_Hidden, sqlCon);
            sqlcmd.CommandType = CommandType.StoredProcedure;


            try
            {
                sqlcmd.Parameters.Add("@Contest_ID", SqlDbType.Int).Value = Contest_ID_find;
                sqlcmd.Parameters.Add("@Hidden", SqlDbType.Bit).Value = Hidden;
                sqlCon.Open();
                sqlcmd.ExecuteNonQuery();
                return 1;
            }
            catch (SqlException ex)
            {
                Log_DB log = new Log_DB();
                log.setLog(Cls_CONTESTS.TABLE_NAME, ex.Message);
                // Unlike the other writers, it logs an SQL failure and returns -1 instead of
                // throwing, so callers compare the result with 1.
                return -1;
            }
            finally
            {
                if (sqlcmd != null) sqlcmd.Dispose();
                if (sqlCon != null) sqlCon.Close();
            }
        }


        // Hàm dùng để delete
        /// <summary>
        /// Hàm thực hiện Delete vào tbCONTESTS
        /// </summary>
        /// <returns>Số bản ghi đã được thực hiện</returns>
        public int doDelete()
        {
            // Deletes the row whose ID is Contest_ID_find, passed as @Contest_ID. It returns 1
            // whether or not a row matched.
            LibraryConnectDB.AccessDB dbas = new AccessDB();
            SqlConnection sqlCon = dbas.Conn;
            SqlCommand sqlcmd = new SqlCommand(st_CONTESTS_Delete, sqlCon);
            sqlcmd.CommandType = CommandType.StoredProcedure;


            try
            {
                sqlcmd.Parameters.Add("@Contest_ID", SqlDbType.Int).Value = Contest_ID_find;

                sqlCon.Open();
                sqlcmd.ExecuteNonQuery();
                return 1;
            }
            catch (SqlException ex)
            {
                Log_DB log = new Log_DB();
                log.setLog(Cls_CONTESTS.TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (sqlcmd != null) sqlcmd.Dispose();
                if (sqlCon != null) sqlCon.Close();
            }
        }


        // Dua du lieu DataRow vào Object thuộc tính
        public static Cls_CONTESTS converDataRow_To_Object(DataRow dr)
        {
            // Builds an object from whichever columns the row's table has. Missing columns and
            // DBNull values keep the defaults: 0, null, a Year-1 date and false. This lets partial
            // selections such as getDataTable_Where still convert. Contest_ID_find is not set.
            Cls_CONTESTS ht = new Cls_CONTESTS();
            if (dr.Table.Columns.Contains(fn_Contest_ID))
                {
                    // The direct cast needs an int column; any other type throws
                    // InvalidCastException, which this block does not catch.
                    if (dr[fn_Contest_ID] != DBNull.Value)
                        ht.Contest_ID = (int)dr[fn_Contest_ID];
                }
  
            if (dr.Table.Columns.Contains(fn_ContestName))
                {
                    if (dr[fn_ContestName] != DBNull.Value)
                        ht.ContestName = (string)dr[fn_ContestName];
                }
  
          
            // Any exception while reading ContestContent is swallowed and the property stays null,
            // so a bad value here does not stop the rest of the row from loading.
            try
            {
              if (dr.Table.Columns.Contains(fn_ContestContent))
                {
                    if (dr[fn_ContestContent] != DBNull.Value)
                        ht.ContestContent = (string)dr[fn_ContestContent];
                }
     
            }
            catch
            { }
            // A NULL date is skipped and keeps the Year-1 default, which the write methods turn
            // back into NULL. Loading a row and saving it again therefore keeps the NULL.
            if (dr.Table.Columns.Contains(fn_DatePost))
                {
                    if (dr[fn_DatePost] != DBNull.Value)
                        ht.DatePost = (DateTime)dr[fn_DatePost];
                }
  
            if (dr.Table.Columns.Contains(fn_DateStart))
                {
                    if (dr[fn_DateStart] != DBNull.Value)
                        ht.DateStart = (DateTime)dr[fn_DateStart];
                }
  
            if (dr.Table.Columns.Contains(fn_DateEnd))
                {
                    if (dr[fn_DateEnd] != DBNull.Value)
                        ht.DateEnd = (DateTime)dr[fn_DateEnd];
                }
  
          
            // Same swallowing as for ContestContent: a failure here leaves Notes null and loading
            // continues.
            try
            {
              if (dr.Table.Columns.Contains(fn_Notes))
                {
                    if (dr[fn_Notes] != DBNull.Value)
                        ht.Notes = (string)dr[fn_Notes];
                }
     
            }
            catch
            { }
            if (dr.Table.Columns.Contains(fn_Hidden))
                {
                    // A NULL Hidden leaves false, so such a row reads as not hidden.
                    if (dr[fn_Hidden] != DBNull.Value)
                        ht.Hidden = (bool)dr[fn_Hidden];
                }
  
            return ht;
        }


        // Hàm lấy về Objects
        /// <summary>
        /// Hàm trả về đối tượng Cls_CONTESTS theo tham số đầu vào là key
        /// </summary>
        /// <param name="key_Contest_ID"></param>
        /// <returns>Đối tượng Cls_CONTESTS hoặc null</returns>
        public static Cls_CONTESTS getOject_Key(
                                      int key_Contest_ID)
        {
            // Converts only the first returned row; any further rows are ignored, and an empty
            // result gives null.
            DataTable dt = getDataTable_My(key_Contest_ID);
            if (dt.Rows.Count > 0)
                return converDataRow_To_Object(dt.Rows[0]);
            else
                return null;
        }

        /// <summary>
        /// Hàm trả về 1 mảng đối tượng Cls_CONTESTS
        /// </summary>
        /// <param name="dt"></param>
        /// <returns>Cls_CONTESTS[]</returns>
        public static Cls_CONTESTS[] getArrayObject(DataTable dt)
        {
            // An empty table gives null, not an empty array, so callers test for null before
            // reading Length.
            if (dt.Rows.Count == 0)
                return null;

            // The array is sized to the row count and filled in row order, with i advancing once
            // per row.
            Cls_CONTESTS[] arrObject = new Cls_CONTESTS[dt.Rows.Count];
            int i = 0;
            foreach (DataRow dr in dt.Rows)
            {
                arrObject[i] = converDataRow_To_Object(dr);
                i++;
            }
            return arrObject;
        }

        /// <summary>
        /// Hàm trả về 1 mảng đối tượng Cls_CONTESTS
        /// </summary>
        /// <param name="dt"></param>
        /// <returns>Cls_CONTESTS[]</returns>
        public static Cls_CONTESTS[] getArrayObject()
        {
            // Converts every row returned by getDataTable_My(); returns null when there are no
            // rows.
            return getArrayObject(getDataTable_My());
        }

    }
}
