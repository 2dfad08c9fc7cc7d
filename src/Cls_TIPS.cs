/*
 * Maps rows of the tbTIPS table to Cls_TIPS objects and runs its reads and writes on SQL Server,
 * mostly through stored procedures. Instance methods such as doInsert, doUpdate and doDelete send
 * the object's own properties as parameters. Static methods return DataTables, counts or objects
 * for a key or a filter. Most database methods open a fresh connection from AccessDB, log a
 * SqlException through MyLog.Log_DB with the table name as source, and close the connection in
 * finally. Rows come back as DataTables and become objects through converDataRow_To_Object, and a
 * DatePost it leaves at its default year 1 is written back as NULL.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using LibraryConnectDB;

namespace Library.Business
{
    /// <summary>
    /// Holds one tip record in its properties. Tip_ID is what a read fills in, while Tip_ID_find is
    /// the key that the update, hide and delete methods send, so it must be set before calling
    /// them.
    /// </summary>
    public class Cls_TIPS
    {
        /// <summary>
        /// Stored procedure names for the insert, update and delete calls; each must exist in the
        /// database. The count, hidden-list and st_processSQL procedures are named inline where
        /// they are used.
        /// </summary>
        protected const string st_TIPS_Insert = "st_TIPS_Insert";
        protected const string st_TIPS_Update = "st_TIPS_Update";
        protected const string st_TIPS_Update_ALL = "st_TIPS_Update_ALL";
        protected const string st_TIPS_Update_Hidden = "st_TIPS_Update_Hidden";
        protected const string st_TIPS_Delete = "st_TIPS_Delete";

        /// <summary>
        /// Read procedures used by getDataTable_My, getDataTable_My_Key, getDataTable_My(int) and
        /// getDataTable_My_stand.
        /// </summary>
        protected const string st_TIPS_SelectAll = "st_TIPS_SelectAll";
        protected const string st_TIPS_SelectAll_Key = "st_TIPS_SelectAll_Key";
        protected const string st_TIPS_SelectByID = "st_TIPS_SelectByID";
        protected const string st_TIPS_SelectByID_Stand = "st_TIPS_SelectByID_Stand";

        /// <summary>
        /// Used only as the log source in MyLog calls. The inline SQL strings write tbTIPS
        /// literally, so renaming this constant does not redirect any query.
        /// </summary>
        protected const string TABLE_NAME = "tbTIPS";

        /// <summary>
        /// Column names, each paired with a len_ size. converDataRow_To_Object looks columns up by
        /// these names, so they must match the column names the queries return.
        /// </summary>
        public const string fn_Tip_ID = "Tip_ID";
        public const Int32 len_Tip_ID = 4;
        public const string fn_TipName = "TipName";
        public const Int32 len_TipName = 100;
        public const string fn_IntroImage = "IntroImage";
        public const Int32 len_IntroImage = 120;
        public const string fn_ContentTip = "ContentTip";
        public const Int32 len_ContentTip = 1073741823;
        public const string fn_DatePost = "DatePost";
        public const Int32 len_DatePost = 8;
        public const string fn_Hidden = "Hidden";
        public const Int32 len_Hidden = 1;

        protected String sSQL;

        /// <summary>
        /// _tip_ID_find starts at 0, so an update, hide or delete issued without setting
        /// Tip_ID_find targets key 0.
        /// </summary>
        private int _tip_ID_find = 0;
        private int _tip_ID;
        public int Tip_ID_find
        {
            get { return _tip_ID_find; }
            set { _tip_ID_find = value; }
        }
        public int Tip_ID
        {
            get { return _tip_ID; }
            set { _tip_ID = value; }
        }
        private string _tipName;
        public string TipName
        {
            get { return _tipName; }
            set { _tipName = value; }
        }
        private String _introImage;
        public String IntroImage
        {
            get { return _introImage; }
            set { _introImage = value; }
        }
        private String _contentTip;
        public String ContentTip
        {
            get { return _contentTip; }
            set { _contentTip = value; }
        }
        private DateTime _datePost;
        public DateTime DatePost
        {
            get { return _datePost; }
            set { _datePost = value; }
        }
        private bool _hidden;
        public bool Hidden
        {
            get { return _hidden; }
            set { _hidden = value; }
        }

        public Cls_TIPS()
        {
        }
        /// <summary>
        /// Sets every data field except the two keys, which stay 0; set Tip_ID_find before updating
        /// or deleting, and Tip_ID before calling the instance Exits_Key.
        /// </summary>
        public Cls_TIPS( 
			string tipname, 
			String introimage, 
			String contenttip, 
			DateTime datepost, 
			bool hidden)
        {
            this._tipName = tipname;
            this._introImage = introimage;
            this._contentTip = contenttip;
            this._datePost = datepost;
            this._hidden = hidden;
        }

        /// <summary>
        /// Returns the scalar from st_TIPS_Count for the given Hidden flag. The cast to int needs
        /// the procedure to return an int; a NULL or bigint result throws InvalidCastException.
        /// </summary>
        public static int countRows(bool Hidden)
        {
            // Each call builds its own connection from AccessDB, so no connection is shared
            // between calls or between objects.
            SqlConnection oConn = new AccessDB().Conn;
            SqlCommand oComm = new SqlCommand("st_TIPS_Count", oConn);
            oComm.CommandType = CommandType.StoredProcedure;
            oComm.Parameters.Add("@Hidden", SqlDbType.Bit).Value = Hidden;
            try
            {
                oConn.Open();
                int recordCount = (int)oComm.ExecuteScalar();
                return recordCount;
            }
            catch (SqlException ex)
            {
                // Logs the SQL error under the table name, then rethrows it so the caller still
                // sees the failure.
                new MyLog.Log_DB().setLog(Cls_TIPS.TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (oComm != null) { oComm.Dispose(); }
                // Closing in finally releases the connection whether the query returned normally
                // or threw.
                if (oConn != null) { oConn.Close(); }
            }
        }

        /// <summary>
        /// Checks the instance's Tip_ID, not Tip_ID_find, through st_TIPS_Count_Key. The result is
        /// true only when the count is exactly 1, so a count of 0 or of 2 both give false.
        /// </summary>
        public bool Exits_Key()
        {
            SqlConnection oConn = new AccessDB().Conn;
            SqlCommand oComm = new SqlCommand("st_TIPS_Count_Key", oConn);
            oComm.CommandType = CommandType.StoredProcedure;
            try
            {
                oComm.Parameters.Add("@Tip_ID", SqlDbType.Int).Value = this.Tip_ID;
                oConn.Open();
                if ((int)oComm.ExecuteScalar() == 1)
                {
                    return true;
                }
                return false;
            }
            catch (SqlException ex)
            {
                new MyLog.Log_DB().setLog(Cls_TIPS.TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (oComm != null) { oComm.Dispose(); }
                if (oConn != null) { oConn.Close(); }
            }

        }
        /// <summary>
        /// Static form of Exits_Key for a key that no object holds. Same rule: only a count of
        /// exactly 1 gives true.
        /// </summary>
        public static bool Exits_Key(int key_Tip_ID)
        {
            SqlConnection oConn = new AccessDB().Conn;
            SqlCommand oComm = new SqlCommand("st_TIPS_Count_Key", oConn);
            oComm.CommandType = CommandType.StoredProcedure;
            try
            {
                oComm.Parameters.Add("@Tip_ID", SqlDbType.Int).Value = key_Tip_ID;
                oConn.Open();
                if ((int)oComm.ExecuteScalar() == 1)
                {
                    return true;
                }
                return false;
            }
            catch (SqlException ex)
            {
                new MyLog.Log_DB().setLog(Cls_TIPS.TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (oComm != null) { oComm.Dispose(); }
                if (oConn != null) { oConn.Close(); }
            }

        }

        /// <summary>
        /// Returns the largest Tip_ID. An empty table gives 0 through ISNULL, and keys 3 and 7 give
        /// 7.
        /// </summary>
        public static int getMaxIdAuto()
        {
            SqlConnection oConn = new AccessDB().Conn;
            String iSQL = "SELECT ISNULL(MAX(Tip_ID), 0) FROM tbTIPS";
            SqlCommand oComm = new SqlCommand(iSQL, oConn);
            oComm.CommandType = CommandType.Text;
            try
            {
                oConn.Open();
                return (int)oComm.ExecuteScalar();
            }
            catch (SqlException ex)
            {
                new MyLog.Log_DB().setLog(Cls_TIPS.TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (oComm != null) { oComm.Dispose(); }
                if (oConn != null) { oConn.Close(); }
            }
        }
        /// <summary>
        /// Top 0 returns no rows but the full column schema, giving an empty DataTable shaped like
        /// tbTIPS.
        /// </summary>
        public static DataTable getDataTable_NULL()
        {
            SqlConnection oConn = new AccessDB().Conn;
            SqlCommand oComm = new SqlCommand("Select Top 0 * From tbTIPS", oConn);
            oComm.CommandType = CommandType.Text;
            try
            {
                SqlDataAdapter oAdap = new SqlDataAdapter(oComm);
                DataTable data = new DataTable();
                oConn.Open();
                oAdap.Fill(data);
                return data;
            }
            catch (SqlException ex)
            {
                new MyLog.Log_DB().setLog(Cls_TIPS.TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (oComm != null) { oComm.Dispose(); }
                if (oConn != null) { oConn.Close(); }
            }
        }
        /// <summary>
        /// The string top is bound to an Int parameter, so it must hold a whole number such as
        /// "10". The query has no ORDER BY, so which rows come back is not fixed.
        /// </summary>
        public static DataTable getDataTable_ByTop(String top)
        {
            SqlConnection oConn = new AccessDB().Conn;
            SqlCommand oComm = new SqlCommand("Select Top (@top) * From tbTIPS", oConn);
            oComm.CommandType = CommandType.Text;
            oComm.Parameters.Add("@top", SqlDbType.Int).Value = top;
            try
            {
                SqlDataAdapter oAdap = new SqlDataAdapter(oComm);
                DataTable data = new DataTable();
                oConn.Open();
                oAdap.Fill(data);
                return data;
            }
            catch (SqlException ex)
            {
                new MyLog.Log_DB().setLog(Cls_TIPS.TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (oComm != null) { oComm.Dispose(); }
                if (oConn != null) { oConn.Close(); }
            }
        }

        /// <summary>
        /// Fills a table from st_TIPS_SelectAll_Key; its columns are whatever that procedure
        /// returns.
        /// </summary>
        public static DataTable getDataTable_My_Key()
        {
            SqlConnection oConn = new AccessDB().Conn;
            SqlCommand oComm = new SqlCommand(Cls_TIPS.st_TIPS_SelectAll_Key, oConn);
            oComm.CommandType = CommandType.StoredProcedure;
            try
            {
                SqlDataAdapter oAdap = new SqlDataAdapter(oComm);
                DataTable data = new DataTable();
                oConn.Open();
                oAdap.Fill(data);
                return data;
            }
            catch (SqlException ex)
            {
                new MyLog.Log_DB().setLog(Cls_TIPS.TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (oComm != null) { oComm.Dispose(); }
                if (oConn != null) { oConn.Close(); }
            }
        }

        /// <summary>
        /// strWhere is appended right after tbTIPS with no keyword or space added, so the caller
        /// passes the whole clause, e.g. " WHERE Hidden = 0". ContentTip is not selected. A
        /// SqlException, already logged by getDataTable_SQL_pro, becomes a null result here.
        /// </summary>
        public static DataTable getDataTable_Time(String strWhere)
        {
            try
            {
                String strSQL = "SELECT [Tip_ID],[TipName],[IntroImage],[DatePost],[Hidden] FROM tbTIPS" + strWhere;
                return getDataTable_SQL_pro(strSQL);
            }
            catch (SqlException) { return null; };
        }
        /// <summary>
        /// Adds the keywords itself: strWhere "Hidden = 0" and FieldSort "DatePost DESC" give "...
        /// FROM tbTIPS WHERE Hidden = 0 Order By DatePost DESC". Blank or whitespace-only strings
        /// add nothing. A null argument throws from Trim before any query runs, and a SqlException
        /// yields null.
        /// </summary>
        public static DataTable getDataTable_Where(String strWhere, String FieldSort)
        {
            try
            {
                String strSQL;
                if (FieldSort.Trim().Length == 0) FieldSort = ""; else FieldSort = " Order By " + FieldSort;
                if (strWhere.Trim().Length == 0) strWhere = ""; else strWhere = " WHERE " + strWhere;
                strSQL = "SELECT [Tip_ID],[TipName],[IntroImage],[DatePost],[Hidden] FROM tbTIPS" + strWhere + FieldSort;
                return getDataTable_SQL_pro(strSQL);
            }
            catch (SqlException) { return null; };
        }

        public static DataTable getDataTable_SQL_pro(String sSQL)
        {
            SqlConnection oConn = new AccessDB().Conn;
            SqlCommand oComm = new SqlCommand("st_processSQL", oConn);
            oComm.CommandType = CommandType.StoredProcedure;
            DataTable dt = new DataTable();
            try
            {
                oComm.Parameters.Add("@sSQL", SqlDbType.NVarChar).Value = sSQL;
                SqlDataAdapter oAdap = new SqlDataAdapter(oComm);
                oConn.Open();
                oAdap.Fill(dt);
                return dt;
            }
            catch (SqlException ex)
            {
                new MyLog.Log_DB().setLog(Cls_TIPS.TABLE_NAME, sSQL + " - " + ex.Message);
                throw ex;
            }
            finally
            {
                if (dt != null) { dt.Dispose(); }
                if (oComm != null) { oComm.Dispose(); }
                if (oConn != null) { oConn.Close(); }
            }
        }
        /// <summary>
        /// Returns every row that st_TIPS_SelectAll yields; getArrayObject() builds on this method.
        /// </summary>
        public static DataTable getDataTable_My()
        {
            SqlConnection oConn = new AccessDB().Conn;
            SqlCommand oComm = new SqlCommand(Cls_TIPS.st_TIPS_SelectAll, oConn);
            oComm.CommandType = CommandType.StoredProcedure;
            SqlDataAdapter oAdap = new SqlDataAdapter(oComm);
            DataTable data = new DataTable();
            try
            {
                oConn.Open();
                oAdap.Fill(data);
                return data;
            }
            catch (SqlException ex)
            {
                new MyLog.Log_DB().setLog(Cls_TIPS.TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (data != null) { data.Dispose(); }
                if (oComm != null) { oComm.Dispose(); }
                if (oConn != null) { oConn.Close(); }
            }
        }
        /// <summary>
        /// Rows from st_TIPS_SelectAll_Hidden, filtered by the Hidden flag passed as a bit.
        /// </summary>
        public static DataTable getDataTable_Hidden(bool Hidden)
        {
            SqlConnection oConn = new AccessDB().Conn;
            SqlCommand oComm = new SqlCommand("st_TIPS_SelectAll_Hidden", oConn);
            oComm.CommandType = CommandType.StoredProcedure;
            oComm.Parameters.Add("@Hidden", SqlDbType.Bit).Value = Hidden;
            SqlDataAdapter oAdap = new SqlDataAdapter(oComm);
            DataTable data = new DataTable();
            try
            {
                oConn.Open();
                oAdap.Fill(data);
                return data;
            }
            catch (SqlException ex)
            {
                new MyLog.Log_DB().setLog(Cls_TIPS.TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (oAdap != null) { oAdap.Dispose(); }
                if (data != null) { data.Dispose(); }
                if (oComm != null) { oComm.Dispose(); }
                if (oConn != null) { oConn.Close(); }
            }
        }
        /// <summary>
        /// Looks up one tip by key with st_TIPS_SelectByID; getOject_Key reads only the first row
        /// of this result.
        /// </summary>
        public static DataTable getDataTable_My(int key_Tip_ID)
        {
            SqlConnection oConn = new AccessDB().Conn;
            SqlCommand oComm = new SqlCommand(Cls_TIPS.st_TIPS_SelectByID, oConn);
            oComm.CommandType = CommandType.StoredProcedure;
            try
            {
                oConn.Open();
                oComm.Parameters.Add("@Tip_ID", SqlDbType.Int).Value = key_Tip_ID;
                SqlDataAdapter oAdap = new SqlDataAdapter(oComm);
                DataTable data = new DataTable();
                oAdap.Fill(data);
                return data;
            }
            catch (SqlException ex)
            {
                new MyLog.Log_DB().setLog(Cls_TIPS.TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (oComm != null) { oComm.Dispose(); }
                if (oConn != null) { oConn.Close(); }
            }
        }
        /// <summary>
        /// Takes the same key parameter as getDataTable_My(int), but reads through the
        /// st_TIPS_SelectByID_Stand procedure.
        /// </summary>
        public static DataTable getDataTable_My_stand(int key_Tip_ID)
        {
            SqlConnection oConn = new AccessDB().Conn;
            SqlCommand oComm = new SqlCommand(Cls_TIPS.st_TIPS_SelectByID_Stand, oConn);
            oComm.CommandType = CommandType.StoredProcedure;
            try
            {
                oComm.Parameters.Add("@Tip_ID", SqlDbType.Int).Value = key_Tip_ID;
                oConn.Open();
                SqlDataAdapter oAdap = new SqlDataAdapter(oComm);
                DataTable data = new DataTable();
                oAdap.Fill(data);
                return data;
            }
            catch (SqlException ex)
            {
                new MyLog.Log_DB().setLog(Cls_TIPS.TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (oComm != null) { oComm.Dispose(); }
                if (oConn != null) { oConn.Close(); }
            }
        }

        /// <summary>
        /// Runs any SQL text through st_processSQL without reading results, and returns true on
        /// success. Unlike the other methods, it rethrows a SqlException without logging it.
        /// </summary>
        public static bool doSQL(String sSQL)
        {
            SqlConnection oConn = new AccessDB().Conn;
            SqlCommand oComm = new SqlCommand("st_processSQL", oConn);
            oComm.CommandType = CommandType.StoredProcedure;
            oComm.Parameters.Add("@sSQL", SqlDbType.NVarChar).Value = sSQL;
            try
            {
                oConn.Open();
                oComm.ExecuteNonQuery();
                return true;
            }
            catch (SqlException ex)
            {
                throw ex;
            }
            finally
            {
                if (oComm != null) { oComm.Dispose(); }
                if (oConn != null) { oConn.Close(); }
            }
        }
        /// <summary>
        /// Inserts the current properties through st_TIPS_Insert. Null strings go as DBNull, and
        /// Tip_ID is not sent. Returns 1 on success; failures are logged and rethrown, so no other
        /// value comes back.
        /// </summary>
        public int doInsert()
        {
            SqlConnection oConn = new AccessDB().Conn;
            SqlCommand oComm = new SqlCommand(Cls_TIPS.st_TIPS_Insert, oConn);
            oComm.CommandType = CommandType.StoredProcedure;
            try
            {
                oComm.Parameters.Add("@TipName", SqlDbType.NVarChar).Value = (object)this.TipName ?? System.DBNull.Value;
                oComm.Parameters.Add("@IntroImage", SqlDbType.NVarChar).Value = (object)this.IntroImage ?? System.DBNull.Value;
                oComm.Parameters.Add("@ContentTip", SqlDbType.NText).Value = (object)this.ContentTip ?? System.DBNull.Value;
                // A DatePost that was never assigned is DateTime.MinValue, year 1, which SQL
                // DateTime cannot store because its range starts in 1753. That case is sent as
                // NULL instead.
                if (DatePost.Year == 1)
                    oComm.Parameters.Add("@DatePost", SqlDbType.DateTime).Value = System.DBNull.Value;
                else oComm.Parameters.Add("@DatePost", SqlDbType.DateTime).Value = this.DatePost;
                oComm.Parameters.Add("@Hidden", SqlDbType.Bit).Value = this.Hidden;
                oConn.Open();
                oComm.ExecuteNonQuery();
                return 1;
            }
            catch (SqlException ex)
            {
                new MyLog.Log_DB().setLog(Cls_TIPS.TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (oComm != null) { oComm.Dispose(); }
                if (oConn != null) { oConn.Close(); }
            }
        }
        public int doUpdate()
        {
            SqlConnection oConn = new AccessDB().Conn;
            SqlCommand oComm = new SqlCommand(Cls_TIPS.st_TIPS_Update, oConn);
            oComm.CommandType = CommandType.StoredProcedure;
            try
            {
                oConn.Open();
                oComm.Parameters.Add("@Tip_ID_find", SqlDbType.Int).Value = this.Tip_ID_find;
                // Maps null to DBNull, the same as the ?? form used for ContentTip below.
                if (TipName != null)
                    oComm.Parameters.Add("@TipName", SqlDbType.NVarChar).Value = this.TipName;
                else
                    oComm.Parameters.Add("@TipName", SqlDbType.NVarChar).Value = System.DBNull.Value;
                if (IntroImage != null)
                    oComm.Parameters.Add("@IntroImage", SqlDbType.NVarChar).Value = this.IntroImage;
                else
                    oComm.Parameters.Add("@IntroImage", SqlDbType.NVarChar).Value = System.DBNull.Value;
                oComm.Parameters.Add("@ContentTip", SqlDbType.NText).Value = (object)this.ContentTip ?? System.DBNull.Value;
                if (DatePost.Year == 1)
                    oComm.Parameters.Add("@DatePost", SqlDbType.DateTime).Value = System.DBNull.Value;
                else oComm.Parameters.Add("@DatePost", SqlDbType.DateTime).Value = this.DatePost;
                oComm.ExecuteNonQuery();
                return 1;
            }
            catch (SqlException ex)
            {
                new MyLog.Log_DB().setLog(Cls_TIPS.TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (oComm != null) { oComm.Dispose(); }
                if (oConn != null) { oConn.Close(); }
            }
        }
        /// <summary>
        /// Full update by Tip_ID_find, including Hidden. All strings map null to DBNull, and an
        /// unset DatePost is sent as NULL.
        /// </summary>
        public int doUpdate_ALL()
        {
            SqlConnection oConn = new AccessDB().Conn;
            SqlCommand oComm = new SqlCommand(Cls_TIPS.st_TIPS_Update_ALL, oConn);
            oComm.CommandType = CommandType.StoredProcedure;
            try
            {
                oConn.Open();
                oComm.Parameters.Add("@Tip_ID_find", SqlDbType.Int).Value = this.Tip_ID_find;
                oComm.Parameters.Add("@TipName", SqlDbType.NVarChar).Value = (object)this.TipName ?? System.DBNull.Value;
                oComm.Parameters.Add("@IntroImage", SqlDbType.NVarChar).Value = (object)this.IntroImage ?? System.DBNull.Value;
                oComm.Parameters.Add("@ContentTip", SqlDbType.NText).Value = (object)this.ContentTip ?? System.DBNull.Value;
                if (DatePost.Year == 1)
                    oComm.Parameters.Add("@DatePost", SqlDbType.DateTime).Value = System.DBNull.Value;
                else oComm.Parameters.Add("@DatePost", SqlDbType.DateTime).Value = this.DatePost;
                oComm.Parameters.Add("@Hidden", SqlDbType.Bit).Value = this.Hidden;
                oComm.ExecuteNonQuery();
                return 1;
            }
            catch (SqlException ex)
            {
                new MyLog.Log_DB().setLog(Cls_TIPS.TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (oComm != null) { oComm.Dispose(); }
                if (oConn != null) { oConn.Close(); }
            }
        }
        /// <summary>
        /// Changes a row's key from Key_Tip_ID_Old to Key_Tip_ID_New with inline SQL. Both strings
        /// are bound as Int parameters, so they must hold whole numbers. Returns 1 even when no row
        /// matched, since the affected-row count is not read.
        /// </summary>
        public static int doUpdate_KEY(String Key_Tip_ID_Old, String Key_Tip_ID_New)
        {
            SqlConnection oConn = new AccessDB().Conn;
            String iSQL = "Update tbTIPS Set Tip_ID=@Tip_ID_New Where Tip_ID=@Tip_ID_old";
            SqlCommand oComm = new SqlCommand(iSQL, oConn);
            oComm.CommandType = CommandType.Text;
            try
            {
                oComm.Parameters.Add("@Tip_ID_New", SqlDbType.Int).Value = Key_Tip_ID_New;
                oComm.Parameters.Add("@Tip_ID_old", SqlDbType.Int).Value = Key_Tip_ID_Old;
                oConn.Open();
                oComm.ExecuteNonQuery();
                return 1;
            }
            catch (SqlException ex)
            {
                new MyLog.Log_DB().setLog(Cls_TIPS.TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (oComm != null) { oComm.Dispose(); }
                if (oConn != null) { oConn.Close(); }
            }
        }
        public int doUpdateHidden()
        {
            SqlConnection oConn = new AccessDB().Conn;
            SqlCommand oComm = new SqlCommand(Cls_TIPS.st_TIPS_Update_Hidden, oConn);
            oComm.CommandType = CommandType.StoredProcedure;
            try
            {
                oComm.Parameters.Add("@Tip_ID", SqlDbType.Int).Value = this.Tip_ID_find;
                oComm.Parameters.Add("@Hidden", SqlDbType.Bit).Value = this.Hidden;
                oConn.Open();
                oComm.ExecuteNonQuery();
                return 1;
            }
            catch (SqlException ex)
            {
                new MyLog.Log_DB().setLog(Cls_TIPS.TABLE_NAME, ex.Message);
                return -1;
            }
            finally
            {
                if (oComm != null) { oComm.Dispose(); }
                if (oConn != null) { oConn.Close(); }
            }
        }
        /// <summary>
        /// Deletes the row keyed by Tip_ID_find. It returns 1 whether or not such a row existed,
        /// because the affected-row count is ignored.
        /// </summary>
        public int doDelete()
        {
            SqlConnection oConn = new AccessDB().Conn;
            SqlCommand oComm = new SqlCommand(Cls_TIPS.st_TIPS_Delete, oConn);
            oComm.CommandType = CommandType.StoredProcedure;
            try
            {
                oComm.Parameters.Add("@Tip_ID", SqlDbType.Int).Value = this.Tip_ID_find;
                oConn.Open();
                oComm.ExecuteNonQuery();
                return 1;
            }
            catch (SqlException ex)
            {
                new MyLog.Log_DB().setLog(Cls_TIPS.TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (oComm != null) { oComm.Dispose(); }
                if (oConn != null) { oConn.Close(); }
            }
        }

        /// <summary>
        /// Builds an object from any row, copying each known column only when it is present and
        /// non-NULL. Absent or NULL columns keep the defaults 0, null, DateTime.MinValue and false.
        /// So a row with a NULL DatePost yields year 1, which the write methods send back as NULL.
        /// </summary>
        public static Cls_TIPS converDataRow_To_Object(DataRow dr)
        {
            Cls_TIPS result = new Cls_TIPS();

            if (dr.Table.Columns.Contains(Cls_TIPS.fn_Tip_ID))
            {
                if (dr[Cls_TIPS.fn_Tip_ID] != System.DBNull.Value)
                    result.Tip_ID = (int)dr[Cls_TIPS.fn_Tip_ID];
            }
            if (dr.Table.Columns.Contains(Cls_TIPS.fn_TipName))
            {
                if (dr[Cls_TIPS.fn_TipName] != System.DBNull.Value)
                    result.TipName = (String)dr[Cls_TIPS.fn_TipName];
            }
            if (dr.Table.Columns.Contains(Cls_TIPS.fn_IntroImage))
            {
                if (dr[Cls_TIPS.fn_IntroImage] != System.DBNull.Value)
                    result.IntroImage = (String)dr[Cls_TIPS.fn_IntroImage];
            }
            // Any exception while reading ContentTip is swallowed and leaves it null. The other
            // casts are unguarded and throw InvalidCastException on a wrong column type.
            try
            {
                if (dr.Table.Columns.Contains(Cls_TIPS.fn_ContentTip))
                {
                    if (dr[Cls_TIPS.fn_ContentTip] != System.DBNull.Value)
                        result.ContentTip = (String)dr[Cls_TIPS.fn_ContentTip];
                }
            }
            catch { }
            if (dr.Table.Columns.Contains(Cls_TIPS.fn_DatePost))
            {
                if (dr[Cls_TIPS.fn_DatePost] != System.DBNull.Value)
                    result.DatePost = (DateTime)dr[Cls_TIPS.fn_DatePost];
            }
            if (dr.Table.Columns.Contains(Cls_TIPS.fn_Hidden))
            {
                if (dr[Cls_TIPS.fn_Hidden] != System.DBNull.Value)
                    result.Hidden = (bool)dr[Cls_TIPS.fn_Hidden];
            }
            return result;
        }
        /// <summary>
        /// Returns the first row for the key as an object, or null when no row is found.
        /// </summary>
        public static Cls_TIPS getOject_Key(int key_Tip_ID)
        {
            // getDataTable_My(int) rethrows SQL errors, so a failed lookup throws rather than
            // returning null.
            DataTable dt = getDataTable_My(key_Tip_ID);
            if (dt.Rows.Count > 0)
                return converDataRow_To_Object(dt.Rows[0]);
            else
                return null;
        }

        /// <summary>
        /// Converts every row in order. An empty table gives null rather than an empty array, so
        /// callers must check for null.
        /// </summary>
        public static Cls_TIPS[] getArrayObject(DataTable dt)
        {
            if (dt.Rows.Count == 0) return null;

            Cls_TIPS[] arr = new Cls_TIPS[dt.Rows.Count];
            int index = 0;
            foreach (DataRow dr in dt.Rows)
            {
                // index tracks the array slot because foreach gives no position. The array length
                // equals Rows.Count, so every row gets a slot.
                arr[index] = converDataRow_To_Object(dr); index++;
            }
            return arr;
        }
        /// <summary>
        /// Returns all rows from getDataTable_My as objects, with the same null result for an empty
        /// table.
        /// </summary>
        public static Cls_TIPS[] getArrayObject()
        {
            return getArrayObject(getDataTable_My());
        }
	}
}
