/*
 * Maps the roles table to objects and runs its reads and writes. An instance holds one row's
 * values in Role_ID, RoleName and Hidden, plus a separate search key, Role_ID_find. The instance
 * insert, update, delete and key-check methods copy those properties into stored procedure
 * parameters. Static methods return counts, DataTables or arrays of Cls_ROLES, and some accept SQL
 * text that they run through st_processSQL. Each method opens its own connection from a new
 * AccessDB, runs one command and closes the connection in finally. Most methods log a SqlException
 * with Log_DB under TABLE_NAME and then rethrow it.
 */
using System;


using System.Data.SqlClient;
using LibraryConnectDB;
using System.Data;


namespace Library.Business
{
	/// <summary>
	/// Business Object for Table : ROLES
	/// </summary>
    public class Cls_ROLES
    {

        #region ##-Tên các store procedure dùng trong class
        //*****************************************************

        protected const string st_ROLES_Insert               = "st_ROLES_Insert";
        /// <summary>
        /// Stored procedure names, each passed as CommandText with CommandType.StoredProcedure by
        /// the method that performs that operation.
        /// </summary>
        protected const string st_ROLES_Update               = "st_ROLES_Update";
        protected const string st_ROLES_Update_ALL           = "st_ROLES_Update_ALL";
        protected const string st_ROLES_Update_Hidden        = "st_ROLES_Update_Hidden";
        protected const string st_ROLES_Delete               = "st_ROLES_Delete";
        protected const string st_ROLES_SelectAll            = "st_ROLES_SelectAll";
        protected const string st_ROLES_SelectAll_Key        = "st_ROLES_SelectAll_Key";
        protected const string st_ROLES_SelectByID           = "st_ROLES_SelectByID";
        protected const string st_ROLES_SelectByID_Stand     = "st_ROLES_SelectByID_Stand";

        /// <summary>
        /// Used both as the table name in SQL text built in this class and as the first argument to
        /// Log_DB.setLog, so log entries from every logging method here are grouped under it.
        /// </summary>
        protected const string TABLE_NAME = "tbROLES";

        //*****************************************************
        #endregion


        #region /*-** Các khai báo Fields trong table **-*/
        //*****************************************************

        public const string fn_Role_ID = "Role_ID";
        /// <summary>
        /// The fn_ constants are the exact column names. converDataRow_To_Object uses them to look
        /// up DataRow columns, and getMaxIdAuto and doUpdate_KEY concatenate them into SQL. Each
        /// len_ constant is a width value paired with its column name.
        /// </summary>
        public const int len_Role_ID = 4; 

 
        public const string fn_RoleName = "RoleName";
        public const int len_RoleName = 50; 

 
        public const string fn_Hidden = "Hidden";
        public const int len_Hidden = 1; 

        
        //*****************************************************
        #endregion


        #region /*-** Các khai báo Fields Data trong class **-*/

        protected string sSQL;

        //*****************************************************

        private int _role_ID_find=0;
        /// <summary>
        /// _role_ID_find starts at 0 and is the key that the update and delete methods target.
        /// _role_ID holds the row's own id; it is what Exits_Key() checks and what
        /// converDataRow_To_Object fills.
        /// </summary>
        private int _role_ID;	
		private string _roleName;	
		private bool _hidden;	

        //*****************************************************

        public static System.Data.DataTable st_UC_GetTenDVT_By_ID_HangHoa(string iD_HangHoa)
        {
            // Sends iD_HangHoa as an NVarChar parameter to the named stored procedure through
            // DBcommon instead of AccessDB, and returns the table it produces. The catch hands any
            // exception on to the caller.
            System.Data.DataTable dt = null;
            try
            {
                System.Data.SqlClient.SqlParameter pr_ID_HangHoa = new System.Data.SqlClient.SqlParameter("ID_HangHoa", System.Data.SqlDbType.NVarChar); pr_ID_HangHoa.Value = iD_HangHoa;
                string str_sql = "st_UC_GetTenDVT_By_ID_HangHoa";
                dt = DBcommon.getDataTable_produce(str_sql, new System.Data.SqlClient.SqlParameter[] { pr_ID_HangHoa });

                return dt;
            }
            catch (Exception e) { throw e; }
        }
        #endregion


        #region /*-** Khai bao cac Property thuoc tinh**-*/
        //*****************************************************

        /// <summary>
        /// Khóa tìm kiếm (Primary key)
        /// </summary>
        public int Role_ID_find
        {
            // Must be set before calling doUpdate, doUpdate_ALL, doUpdateHidden or doDelete.
            // converDataRow_To_Object never sets it, so an object loaded by getOject_Key still has
            // 0 here until Role_ID is copied in.
            get { return _role_ID_find; }
            set { _role_ID_find = value; }
        }

        public int Role_ID
        {
            // Filled from a DataRow and read by the instance Exits_Key(). doInsert does not send
            // it, so after an insert it keeps whatever value it had.
            get { return _role_ID; }
            set { _role_ID = value; }
        }

        public string RoleName
        {
            // A null value is sent to the database as DBNull by doInsert, doUpdate and
            // doUpdate_ALL.
            get { return _roleName; }
            set { _roleName = value; }
        }

        public bool Hidden
        {
            // Sent as a SQL Bit parameter by doInsert, doUpdate_ALL and doUpdateHidden.
            get { return _hidden; }
            set { _hidden = value; }
        }



        //*****************************************************
        #endregion




        #region *-Khởi tạo đối tượng (Constructors)-*
        //*****************************************************

        public Cls_ROLES()
        {


        }

        /// <summary>
        /// Khởi tạo đối tượng với các giá trị ban đầu.
        /// </summary>
        public Cls_ROLES(string rolename, bool hidden)
        {
            // Leaves Role_ID and Role_ID_find at 0. That matches doInsert, which sends only
            // RoleName and Hidden.
            this._roleName = rolename;
            this._hidden = hidden;
        }

        //*****************************************************
        #endregion


        #region *-Các thao tác truy vấn đặc biệt-*
        //*****************************************************

        public static int countRows(bool Hidden)
        {
            // Counts rows through st_ROLES_Count, filtered by the Hidden flag.
            AccessDB accessdb = new AccessDB();
            SqlConnection conn = accessdb.Conn;

            SqlCommand sqlComm = new SqlCommand("st_ROLES_Count", conn);
            sqlComm.CommandType = CommandType.StoredProcedure;

            #region /*-*** Khai báo các tham số trong store **-*/
            // A true value is sent as bit 1 and false as bit 0.
            sqlComm.Parameters.Add("@Hidden", SqlDbType.Bit).Value = Hidden;
            //*********************************************
            #endregion

            //////////////////////////////////////////////
            // Dùng trong trường hợp truy vấn 1 giá trị //
            //////////////////////////////////////////////


            try
            {
                // Open sits inside try, so a failed open is also logged. The finally block runs
                // after both the return and the rethrow, which disposes the command and closes the
                // connection either way.
                conn.Open();
                // The (int) unboxing requires the procedure to return an Int value. A null or
                // differently typed scalar raises a non-SqlException that the catch below does not
                // handle.
                int count = (int)sqlComm.ExecuteScalar();


                //***********************************************
                //***********************************************
                return count;
            }
            catch (SqlException sqlexception)
            {
                // Logs only the message text, then rethrows the same exception object so the
                // caller still sees the failure.
                MyLog.Log_DB LogDB = new MyLog.Log_DB();
                LogDB.setLog(TABLE_NAME, sqlexception.Message);

                //***********************************************
                //***********************************************
                throw sqlexception; //---- Gửi lên Exception


            }
            finally
            {
                if (sqlComm != null) sqlComm.Dispose();
                if (conn != null) conn.Close();
            }

        }

       


        /// <summary>
        /// Kiểm tra xem Khóa đang có giá trị trong thuộc tính
        /// dùng cho Cls_ROLES này đã tồn tại hay chưa?
        /// </summary>
        /// <returns>true: nếu đã tồn tại, false: nếu khóa trống hoặc khóa chưa tồn tại</returns>
        public bool Exits_Key()
        {
            // Checks the key held in Role_ID, not Role_ID_find, so load or assign Role_ID before
            // calling.
            AccessDB accessdb = new AccessDB();
            SqlConnection conn = accessdb.Conn;

            SqlCommand sqlComm = new SqlCommand("st_ROLES_Count_Key", conn);
            sqlComm.CommandType = CommandType.StoredProcedure;

            #region /*-*** Khai báo các tham số trong store **-*/
            sqlComm.Parameters.Add("@Role_ID", SqlDbType.Int).Value = Role_ID;
            //*********************************************
            #endregion

            //////////////////////////////////////////////
            // Dùng trong trường hợp truy vấn 1 giá trị //
            //////////////////////////////////////////////

            try
            {
                conn.Open();
                // Returns true only for a count of exactly 1. For example, a count of 0 gives
                // false, and a count of 2 would also give false.
                if ((int)sqlComm.ExecuteScalar() == 1)
                    return true;
                else
                    return false;
            }
            catch (SqlException sqlexception)
            {
                MyLog.Log_DB LogDB = new MyLog.Log_DB();
                LogDB.setLog(TABLE_NAME, sqlexception.Message);

                //***********************************************
                //***********************************************
                throw sqlexception; //---- Gửi lên Exception


            }
            finally
            {
                if (sqlComm != null) sqlComm.Dispose();
                if (conn != null) conn.Close();
            }

        }

        /// <summary>
        /// Kiểm tra xem Khóa key_Role_ID này
        /// dùng cho Cls_ROLES này đã tồn tại hay chưa?
        /// </summary>
        /// <returns>true: nếu đã tồn tại, false: nếu khóa trống hoặc khóa chưa tồn tại</returns>
        public static bool Exits_Key(int key_Role_ID)
        {
            // Same check as the instance overload, but with the key supplied by the caller instead
            // of read from a property.
            AccessDB accessdb = new AccessDB();
            SqlConnection conn = accessdb.Conn;

            SqlCommand sqlComm = new SqlCommand("st_ROLES_Count_Key", conn);
            sqlComm.CommandType = CommandType.StoredProcedure;

            #region /*-*** Khai báo các tham số trong store **-*/
            sqlComm.Parameters.Add("@Role_ID", SqlDbType.Int).Value             = key_Role_ID           ;
            //*********************************************
            #endregion

            //////////////////////////////////////////////
            // Dùng trong trường hợp truy vấn 1 giá trị //
            //////////////////////////////////////////////

            try
            {
                conn.Open();
                if ((int)sqlComm.ExecuteScalar() == 1)
                    return true;
                else
                    return false;
            }
            catch (SqlException sqlexception)
            {
                MyLog.Log_DB LogDB = new MyLog.Log_DB();
                LogDB.setLog(TABLE_NAME, sqlexception.Message);

                //***********************************************
                //***********************************************
                throw sqlexception; //---- Gửi lên Exception


            }
            finally
            {
                if (sqlComm != null) sqlComm.Dispose();
                if (conn != null) conn.Close();
            }

        }

        /// <summary>
        /// Returns the highest Role_ID currently stored. For example, ids 1, 4 and 7 give 7.
        /// </summary>
        public static int getMaxIdAuto()
        {
            AccessDB accessdb = new AccessDB();
            SqlConnection conn = accessdb.Conn;

            // ISNULL(..., 0) makes an empty table return 0 instead of DBNull, so the (int) cast
            // receives a value. The SQL is built only from class constants.
            string sql = "SELECT ISNULL(MAX(" + fn_Role_ID + "), 0) FROM " + TABLE_NAME;
            SqlCommand sqlComm = new SqlCommand(sql, conn);
            sqlComm.CommandType = CommandType.Text;

            try
            {
                conn.Open();

                //***********************************************
                //***********************************************
                return (int)sqlComm.ExecuteScalar();

            }
            catch (SqlException sqlexception)
            {
                MyLog.Log_DB LogDB = new MyLog.Log_DB();
                LogDB.setLog(TABLE_NAME, sqlexception.Message);

                //***********************************************
                //***********************************************
                throw sqlexception; //---- Gửi lên Exception

            }
            finally
            {
                if (sqlComm != null) sqlComm.Dispose();
                if (conn != null) conn.Close();
            }


        }

        /// <summary>
        /// Returns a table with the columns of tbROLES and no rows. Callers can use it to add rows
        /// or bind a layout without loading data.
        /// </summary>
        public static System.Data.DataTable getDataTable_NULL()
        {
            AccessDB accessdb = new AccessDB();

            SqlConnection conn = accessdb.Conn;

            // "Top 0" makes the server return the column schema while selecting zero rows.
            string str = "Top 0";

            string sSQL = "Select " + str + " * From " + TABLE_NAME;
            SqlCommand sqlComm = new SqlCommand(sSQL, conn);
            sqlComm.CommandType = CommandType.Text;

            try
            {

                SqlDataAdapter daItems = new SqlDataAdapter(sqlComm);
                DataTable dtItems = new DataTable();

                conn.Open();

                daItems.Fill(dtItems);

                //***********************************************
                //***********************************************
                return dtItems;
            }
            catch (SqlException sqlexception)
            {
                MyLog.Log_DB LogDB = new MyLog.Log_DB();
                LogDB.setLog(TABLE_NAME, sqlexception.Message);

                //***********************************************
                //***********************************************
                throw sqlexception;

            }
            finally
            {
                if (sqlComm != null) sqlComm.Dispose();
                if (conn != null) conn.Close();
            }
        }

        /// <summary>
        /// Returns the first rows of the table, with the count given as text.
        /// </summary>
        public static System.Data.DataTable getDataTable_ByTop(string top)
        {
            AccessDB accessdb = new AccessDB();

            SqlConnection conn = accessdb.Conn;

            
            string sSQL = "Select Top (@top) * From " + TABLE_NAME;
            SqlCommand sqlComm = new SqlCommand(sSQL, conn);
            sqlComm.CommandType = CommandType.Text;
            // The string is assigned to an Int parameter, so top must hold an integer value such
            // as "10". Any other text fails when the command executes.
            sqlComm.Parameters.Add("@top", SqlDbType.Int).Value = top;

            try
            {

                SqlDataAdapter daItems = new SqlDataAdapter(sqlComm);
                DataTable dtItems = new DataTable();

                conn.Open();

                daItems.Fill(dtItems);

                //***********************************************
                //***********************************************
                return dtItems;
            }
            catch (SqlException sqlexception)
            {
                MyLog.Log_DB LogDB = new MyLog.Log_DB();
                LogDB.setLog(TABLE_NAME, sqlexception.Message);

                //***********************************************
                //***********************************************
                throw sqlexception;

            }
            finally
            {
                if (sqlComm != null) sqlComm.Dispose();
                if (conn != null) conn.Close();
            }
        }


        /// <summary>
        /// Lấy Datatable cho Cls_ROLES dựa vào key.
        /// </summary>
        public static System.Data.DataTable getDataTable_My_Key()
        {
            // Runs st_ROLES_SelectAll_Key with no parameters and returns whatever rows and columns
            // that procedure selects.
            AccessDB accessdb = new AccessDB();

            SqlConnection conn = accessdb.Conn;

            SqlCommand sqlComm = new SqlCommand(st_ROLES_SelectAll_Key, conn);

            sqlComm.CommandType = CommandType.StoredProcedure;

            try
            {

                SqlDataAdapter daItems = new SqlDataAdapter(sqlComm);
                DataTable dtItems = new DataTable();

                conn.Open();

                daItems.Fill(dtItems);


                //***********************************************
                //***********************************************
                return dtItems;
            }
            catch (SqlException sqlexception)
            {
                MyLog.Log_DB LogDB = new MyLog.Log_DB();
                LogDB.setLog(TABLE_NAME, sqlexception.Message);

                //***********************************************
                //***********************************************
                throw sqlexception;

            }
            finally
            {
                if (sqlComm != null) sqlComm.Dispose();
                if (conn != null) conn.Close();
            }
        }

        /// <summary>
        /// strWhere is appended directly after the table name with no space or keyword, so the
        /// caller must supply the leading part. For example, " WHERE Hidden = 0" produces "SELECT *
        /// FROM tbROLES WHERE Hidden = 0".
        /// </summary>
        public static System.Data.DataTable getDataTable_Time(string strWhere)
        {
            try
            {
                string sSQL="SELECT * FROM "+TABLE_NAME+strWhere;
                return getDataTable_SQL_pro(sSQL);
            }
            catch (SqlException)
            {
                // A SqlException is first logged with the SQL text by getDataTable_SQL_pro. Here
                // it is turned into a null return, so callers must check for null.
                return null;

            }
        }
        /// <summary>
        /// Builds a SELECT from a bare condition and a bare sort list. For example, strWhere
        /// "Hidden = 0" with FieldSort "RoleName" gives "SELECT * FROM tbROLES WHERE Hidden = 0
        /// Order By RoleName". Two blank strings give "SELECT * FROM tbROLES".
        /// </summary>
        public static System.Data.DataTable getDataTable_Where(string strWhere, string FieldSort)
        {
            try
            {
                string sSQL;
                // Trim is called on each argument, so a null argument throws
                // NullReferenceException before the try can return null. Only SqlException is
                // caught.
                if (FieldSort.Trim().Length == 0)
                    FieldSort = "";
                else
                    FieldSort = " Order By " + FieldSort;

                if (strWhere.Trim().Length == 0)
                    strWhere = "";
                else
                    strWhere = " WHERE " + strWhere;

                sSQL = "SELECT * FROM " + TABLE_NAME + strWhere + FieldSort;
                return getDataTable_SQL_pro(sSQL);
            }
            catch (SqlException)
            {
                // As with getDataTable_Time, a database error becomes a null return after
                // getDataTable_SQL_pro has logged it.
                return null;

            }
        }
        public static System.Data.DataTable getDataTable_SQL_pro(string sSQL)
        {
            AccessDB accessdb = new AccessDB();

            SqlConnection conn = accessdb.Conn;

            SqlCommand sqlComm = new SqlCommand("st_processSQL", conn);
            sqlComm.CommandType = CommandType.StoredProcedure;
            DataTable dtItems = new DataTable();
            
            try
            {
                sqlComm.Parameters.Add("@sSQL", System.Data.SqlDbType.NVarChar).Value = sSQL;
                SqlDataAdapter daItems = new SqlDataAdapter(sqlComm);

                conn.Open();

                daItems.Fill(dtItems);

                //***********************************************
                //***********************************************
                return dtItems;
            }
            catch (SqlException sqlexception)
            {
                MyLog.Log_DB LogDB = new MyLog.Log_DB();
                // Unlike the other methods, the log entry includes the SQL text, so the failing
                // statement can be identified.
                LogDB.setLog(TABLE_NAME, sSQL + " - " + sqlexception.Message);
                throw sqlexception;

            }
            finally
            {
                if (dtItems != null) dtItems.Dispose();
                if (sqlComm != null) sqlComm.Dispose();
                if (conn != null) conn.Close();
            }
        }

        /// <summary>
        /// Lấy Datatable cho Cls_ROLES.
        /// </summary>
        public static System.Data.DataTable getDataTable_My()
        {
            // Loads every row returned by st_ROLES_SelectAll. getArrayObject() with no arguments
            // builds its array from this table.
            AccessDB accessdb = new AccessDB();

            SqlConnection conn = accessdb.Conn;

            SqlCommand sqlComm = new SqlCommand(st_ROLES_SelectAll, conn);

            sqlComm.CommandType = CommandType.StoredProcedure;

            SqlDataAdapter daItems = new SqlDataAdapter(sqlComm);
            DataTable dtItems = new DataTable();

            try
            {

                conn.Open();

                daItems.Fill(dtItems);


                //***********************************************
                //***********************************************
                return dtItems;
            }
            catch (SqlException sqlexception)
            {
                MyLog.Log_DB LogDB = new MyLog.Log_DB();
                LogDB.setLog(TABLE_NAME, sqlexception.Message);

                //***********************************************
                //***********************************************
                throw sqlexception;

            }
            finally
            {
                if (dtItems != null) dtItems.Dispose();
                if (sqlComm != null) sqlComm.Dispose();
                if (conn != null) conn.Close();
            }

        }
        /// <summary>
        /// Lấy ra danh sách những bản ghi có gía trị hidden là giá trị đưa vào.
        /// </summary>
        public static System.Data.DataTable getDataTable_Hidden(bool Hidden)
        {
            // Returns the rows whose Hidden value matches the argument, using
            // st_ROLES_SelectAll_Hidden.
            AccessDB accessdb = new AccessDB();

            SqlConnection conn = accessdb.Conn;

            SqlCommand sqlComm = new SqlCommand("st_ROLES_SelectAll_Hidden", conn);

            sqlComm.CommandType = CommandType.StoredProcedure;
            sqlComm.Parameters.Add("@Hidden", System.Data.SqlDbType.Bit).Value = Hidden;

            SqlDataAdapter daItems = new SqlDataAdapter(sqlComm);
            DataTable dtItems = new DataTable();

            try
            {

                conn.Open();

                daItems.Fill(dtItems);


                //***********************************************
                //***********************************************
                return dtItems;
            }
            catch (SqlException sqlexception)
            {
                MyLog.Log_DB LogDB = new MyLog.Log_DB();
                LogDB.setLog(TABLE_NAME, sqlexception.Message);

                //***********************************************
                //***********************************************
                throw sqlexception;

            }
            finally
            {
                if (daItems != null) daItems.Dispose();
                if (dtItems != null) dtItems.Dispose();
                if (sqlComm != null) sqlComm.Dispose();
                if (conn != null) conn.Close();
            }

        }



        /// <summary>
        /// Lấy Datatable cho Cls_ROLES.
        /// Lấy ra khi biết khóa chính trong DB.
        /// </summary>
        public static System.Data.DataTable getDataTable_My(int key_Role_ID)
        {
            // Loads by primary key through st_ROLES_SelectByID. The result may have zero rows when
            // the key is absent, and getOject_Key turns that into null.
            AccessDB accessdb = new AccessDB();

            SqlConnection conn = accessdb.Conn;

            SqlCommand sqlComm = new SqlCommand(st_ROLES_SelectByID, conn);
            sqlComm.CommandType = CommandType.StoredProcedure;

            try
            {

                conn.Open();

                // The parameter is added after Open. That works because parameters only need to
                // exist before Fill runs the command.
                sqlComm.Parameters.Add("@Role_ID", System.Data.SqlDbType.Int).Value = key_Role_ID;

                SqlDataAdapter daItems = new SqlDataAdapter(sqlComm);
                DataTable dtItems = new DataTable();


                daItems.Fill(dtItems);

                //***********************************************
                //***********************************************
                return dtItems;
            }
            catch (SqlException sqlexception)
            {
                MyLog.Log_DB LogDB = new MyLog.Log_DB();
                LogDB.setLog(TABLE_NAME, sqlexception.Message);

                //***********************************************
                //***********************************************
                throw sqlexception; //---- Gửi lên Exception


            }
            finally
            {
                if (sqlComm != null) sqlComm.Dispose();
                if (conn != null) conn.Close();
            }

        }


        /// <summary>
        /// Runs any statement text through st_processSQL without reading results. It returns true
        /// on success; on failure the exception propagates, so false is never returned. This method
        /// writes nothing to Log_DB.
        /// </summary>
        public static bool doSQL(string sSQL)
        {
            AccessDB accessdb = new AccessDB();
            
            SqlConnection conn = accessdb.Conn;
            SqlCommand sqlComm = new SqlCommand("st_processSQL", conn);
            sqlComm.CommandType = CommandType.StoredProcedure;
            sqlComm.Parameters.Add("@sSQL", SqlDbType.NVarChar).Value = sSQL;
            try
            {

                conn.Open();
                sqlComm.ExecuteNonQuery();

                return true;
            }
            catch (SqlException sqlexception)
            {
                throw sqlexception;
            }
            finally
            {
                if (sqlComm != null) sqlComm.Dispose();
                if (conn != null) conn.Close();
            }
        }



        /// <summary>
        /// Thêm 1 bản ghi mới
        /// </summary>
        public int doInsert()
        {
            // Inserts a row from RoleName and Hidden only. The new row's id is not read back, so
            // Role_ID and Role_ID_find on this object are left unchanged.
            AccessDB accessdb = new AccessDB();
            
            SqlConnection conn = accessdb.Conn;
            SqlCommand sqlComm = new SqlCommand(st_ROLES_Insert, conn);
            sqlComm.CommandType = CommandType.StoredProcedure;
         

            #region /*-*** Khai báo các tham số trong store **-*/
                //*****************************************
                sqlComm.Parameters.Add("@RoleName", SqlDbType.NVarChar).Value = (object)RoleName ?? System.DBNull.Value;
                sqlComm.Parameters.Add("@Hidden", SqlDbType.Bit).Value = Hidden;

                //*****************************************
            #endregion
            /////////////////////////////////////////////
            // Dùng trong trường hợp ko trả về dữ liệu */
            /////////////////////////////////////////////

            try
            {

                conn.Open();
                sqlComm.ExecuteNonQuery();

                // Returns the constant 1 whatever row count the procedure affected. Failures
                // arrive as exceptions, not as other return values.
                return 1;
            }
            catch (SqlException sqlexception)
            {
                MyLog.Log_DB LogDB = new MyLog.Log_DB();
                LogDB.setLog(TABLE_NAME, sqlexception.Message);

                //***********************************************
                //***********************************************
                throw sqlexception; //---- Gửi lên Exception


            }
            finally
            {
                if (sqlComm != null) sqlComm.Dispose();
                if (conn != null) conn.Close();
            }
        }

        /// <summary>
        /// Dùng khi có thay đổi RoleName của Cls_ROLES;
        /// 
        /// Ngoại trừ trường primarykey
        /// </summary>
        public int doUpdate()
        {
            AccessDB accessdb = new AccessDB();
            
            SqlConnection conn = accessdb.Conn;
            
            // Only Role_ID_find and RoleName are sent to st_ROLES_Update. Hidden is not passed, so
            // use doUpdate_ALL or doUpdateHidden to change it.
            SqlCommand sqlComm = new SqlCommand(st_ROLES_Update, conn);
            sqlComm.CommandType = CommandType.StoredProcedure;
            
            //////////////////////////////////////////////////
            // Dùng trong trường hợp ko trả về bất kỳ dữ liệu

            #region /*-*** Khai báo các tham số trong store **-*/

            //*********************************************
            sqlComm.Parameters.Add("@Role_ID_find", System.Data.SqlDbType.Int).Value = Role_ID_find;
            
            // A null RoleName is sent as DBNull, the same rule the ?? form applies in doInsert and
            // doUpdate_ALL.
            if (RoleName != null) sqlComm.Parameters.Add("@RoleName", System.Data.SqlDbType.NVarChar).Value = RoleName; else sqlComm.Parameters.Add("@RoleName", System.Data.SqlDbType.NVarChar).Value = System.DBNull.Value; 

 

            //*********************************************
            #endregion

            try
            {

                conn.Open();
                sqlComm.ExecuteNonQuery();

                return 1;
            }
            catch (SqlException sqlexception)
            {
                MyLog.Log_DB LogDB = new MyLog.Log_DB();
                LogDB.setLog(TABLE_NAME, sqlexception.Message);

                //***********************************************
                //***********************************************
                throw sqlexception; //---- Gửi lên Exception


            }
            finally
            {
                if (sqlComm != null) sqlComm.Dispose();
                if (conn != null) conn.Close();
            }

        }

        /// <summary>
        /// Dùng khi có thay đổi bất kỳ trong các Field của Cls_ROLES;
        /// 
        /// Ngoại trừ trường primarykey
        /// </summary>
        public int doUpdate_ALL()
        {
            AccessDB accessdb = new AccessDB();

            SqlConnection conn = accessdb.Conn;

            // Sends the search key plus both non-key fields. This is the update to use when Hidden
            // and RoleName both need writing.
            SqlCommand sqlComm = new SqlCommand(st_ROLES_Update_ALL, conn);
            sqlComm.CommandType = CommandType.StoredProcedure;

            //////////////////////////////////////////////////
            // Dùng trong trường hợp ko trả về bất kỳ dữ liệu

            #region /*-*** Khai báo các tham số trong store **-*/

            //*********************************************
            sqlComm.Parameters.Add("@Role_ID_find", System.Data.SqlDbType.Int).Value = Role_ID_find;
            sqlComm.Parameters.Add("@RoleName", System.Data.SqlDbType.NVarChar).Value = (object)RoleName ?? System.DBNull.Value;
            sqlComm.Parameters.Add("@Hidden", System.Data.SqlDbType.Bit).Value = Hidden;
            //*********************************************
            #endregion

            try
            {

                conn.Open();
                sqlComm.ExecuteNonQuery();

                return 1;
            }
            catch (SqlException sqlexception)
            {
                MyLog.Log_DB LogDB = new MyLog.Log_DB();
                LogDB.setLog(TABLE_NAME, sqlexception.Message);

                //***********************************************
                //***********************************************
                throw sqlexception; //---- Gửi lên Exception


            }
            finally
            {
                if (sqlComm != null) sqlComm.Dispose();
                if (conn != null) conn.Close();
            }

        }

        public static int doUpdate_KEY(string Key_Role_ID_Old, string Key_Role_ID_New)
        {
            AccessDB accessdb = new AccessDB();

            SqlConnection conn = accessdb.Conn;
            
            string sql = "Update " + TABLE_NAME + " Set " + fn_Role_ID + "=@Role_ID_New Where " + fn_Role_ID + "=@Role_ID_old";
            SqlCommand sqlComm = new SqlCommand(sql, conn);
            sqlComm.CommandType = CommandType.Text;

            //////////////////////////////////////////////////////
            // Dùng trong trường hợp update 1 Khóa bất kì
            // Ngoại trừ trường hợp update giá trị cho khóa tự tăng

            #region /*-*** Khai báo các tham số trong store **-*/
            //*****************************************
            sqlComm.Parameters.Add("@Role_ID_New", System.Data.SqlDbType.Int).Value = Key_Role_ID_New;
            // Both strings go into Int parameters, so each must hold an integer. The affected-row
            // count is ignored, so the method returns 1 even when no row had the old key.
            sqlComm.Parameters.Add("@Role_ID_old", System.Data.SqlDbType.Int).Value = Key_Role_ID_Old;
            //*********************************************
            #endregion

            try
            {

                conn.Open();
                sqlComm.ExecuteNonQuery();

                return 1;
            }
            catch (SqlException sqlexception)
            {
                MyLog.Log_DB LogDB = new MyLog.Log_DB();
                LogDB.setLog(TABLE_NAME, sqlexception.Message);

                //***********************************************
                //***********************************************
                throw sqlexception; //---- Gửi lên Exception


            }
            finally
            {
                if (sqlComm != null) sqlComm.Dispose();
                if (conn != null) conn.Close();
            }


        }

        /// <summary>
        /// Dùng khi có thay đổi field Hidden của Cls_ROLES;
        /// </summary>
        public int doUpdateHidden()
        {
            AccessDB accessdb = new AccessDB();
            
            SqlConnection conn = accessdb.Conn;
            
            // Writes Hidden for the row whose key is in Role_ID_find. That property is sent under
            // the parameter name @Role_ID.
            SqlCommand sqlComm = new SqlCommand(st_ROLES_Update_Hidden, conn);
            sqlComm.CommandType = CommandType.StoredProcedure;

            //////////////////////////////////////////////////
            // Dùng trong trường hợp ko trả về bất kỳ dữ liệu

            #region /*-*** Khai báo các tham số trong store **-*/

            //*********************************************
            sqlComm.Parameters.Add("@Role_ID", System.Data.SqlDbType.Int).Value = Role_ID_find; 
            sqlComm.Parameters.Add("@Hidden", System.Data.SqlDbType.Bit).Value = Hidden;

            //*********************************************
            #endregion

            try
            {


                conn.Open();
                sqlComm.ExecuteNonQuery();

                return 1;
            }
            catch (SqlException sqlexception)
            {
                // Unlike the other write methods, a SqlException is logged and then reported as -1
                // instead of being thrown. Callers must compare the result with 1 to detect
                // failure.
                MyLog.Log_DB LogDB = new MyLog.Log_DB();
                LogDB.setLog(TABLE_NAME, sqlexception.Message);

                //***********************************************
                //***********************************************
                return -1;


            }
            finally
            {
                if (sqlComm != null) sqlComm.Dispose();
                if (conn != null) conn.Close();
            }

        }

        /// <summary>
        /// Xóa bản ghi có khóa = Role_ID_find;
        /// </summary>
        public int doDelete()
        {
            AccessDB accessdb = new AccessDB();
            
            SqlConnection conn = accessdb.Conn;
            
            // Deletes the row whose key is in Role_ID_find. If that property was never set, the
            // key sent is its initial value 0.
            SqlCommand sqlComm = new SqlCommand(st_ROLES_Delete, conn);
            sqlComm.CommandType = CommandType.StoredProcedure;

            //////////////////////////////////////////////////
            // Dùng trong trường hợp ko trả về bất kỳ dữ liệu

            #region /*-*** Khai báo các tham số trong store **-*/

            //*********************************************
            sqlComm.Parameters.Add("@Role_ID", System.Data.SqlDbType.Int).Value = Role_ID_find;

            //*********************************************
            #endregion

            try
            {

                conn.Open();
                sqlComm.ExecuteNonQuery();

                return 1;
            }
            catch (SqlException sqlexception)
            {

                MyLog.Log_DB LogDB = new MyLog.Log_DB();
                LogDB.setLog(TABLE_NAME, sqlexception.Message);

                //***********************************************
                //***********************************************
                throw sqlexception; //---- Gửi lên Exception

            }
            finally
            {
                if (sqlComm != null) sqlComm.Dispose();
                if (conn != null) conn.Close();
            }


        }

        #region *-Phần chuyển đổi DataRow thành Object-*
        //*****************************************************
         

        
        /// <summary>
        /// Chuyển đổi dòng DataRow sang Object Cls_ROLES.
        /// </summary>
        public static Cls_ROLES converDataRow_To_Object(System.Data.DataRow dr)
        {
            // Builds an object from a row, copying each column only when the table has that column
            // and the value is not DBNull. A missing or null column leaves the default: 0, null or
            // false.
            Cls_ROLES vi = new Cls_ROLES();

            // The direct casts require the column types to be int, string and bool. Role_ID_find
            // is not set, so it stays 0 on the returned object.
            if (dr.Table.Columns.Contains(Cls_ROLES.fn_Role_ID)) if (dr[Cls_ROLES.fn_Role_ID] != System.DBNull.Value) vi.Role_ID = (int)dr[Cls_ROLES.fn_Role_ID];

            if (dr.Table.Columns.Contains(Cls_ROLES.fn_RoleName)) if (dr[Cls_ROLES.fn_RoleName] != System.DBNull.Value) vi.RoleName = (string)dr[Cls_ROLES.fn_RoleName];

            if (dr.Table.Columns.Contains(Cls_ROLES.fn_Hidden)) if (dr[Cls_ROLES.fn_Hidden] != System.DBNull.Value) vi.Hidden = (bool)dr[Cls_ROLES.fn_Hidden];


            return vi;

        }

        /// <summary>
        /// Lấy đối tượng Cls_ROLES khi biết khóa chính.
        /// Chuyển đổi từ Datatable tới Object
        /// </summary>
        public static Cls_ROLES getOject_Key(int key_Role_ID)
        {

            // Returns the first row converted to an object, or null when the key is not found.
            System.Data.DataTable dt = getDataTable_My(key_Role_ID);

            if (dt.Rows.Count > 0) return converDataRow_To_Object(dt.Rows[0]); else return null;


        }

		/// <summary>
        /// Chuyển đổi DataRow sang Object Cls_ROLES.
        /// Chuyển đổi từ Datatable tới Object
        /// </summary>
        public static Cls_ROLES[] getArrayObject(System.Data.DataTable dt)
        {

            // An empty table yields null rather than an empty array, so callers must check for
            // null. For example, a table with 3 rows yields an array of 3 objects in row order.
            if (dt.Rows.Count == 0) return null;

            Cls_ROLES[] array = new Cls_ROLES[dt.Rows.Count];

            int i = 0;
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                array[i++] = converDataRow_To_Object(dr);

            }
            
            return array;

        }

        /// <summary>
        /// Loads all rows with getDataTable_My and converts them. A table with no rows gives null.
        /// </summary>
        public static Cls_ROLES[] getArrayObject() { return getArrayObject(getDataTable_My()); }
        
        //*****************************************************
        #endregion
        #endregion
    }
}
