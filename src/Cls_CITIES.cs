/*
 * Wraps the tbCITIES table: each instance holds one city row, and static and instance methods read
 * or change rows through stored procedures or SQL text. Every database method opens a fresh
 * connection from AccessDB, runs one command, and closes the connection in its finally block, so
 * no connection is held between calls. Most methods write SqlException messages to Log_DB under
 * the table name and then rethrow. Reads return DataTables, which converDataRow_To_Object and
 * getArrayObject turn into Cls_CITIES objects. Updates, deletes and the hidden-flag update locate
 * their row by City_ID_find, while inserts send only the name, region and hidden values.
 */
using System;
using System.Data.SqlClient;
using System.Data;

using MyLog;
using LibraryConnectDB;
namespace Library.Business
{
    public class Cls_CITIES
    {
        /// <summary>
        /// Names of the stored procedures the methods call. Some methods instead pass procedure
        /// names as literals, such as the count, hidden-select and processSQL procedures.
        /// </summary>
        protected const string st_CITIES_Insert = "st_CITIES_Insert";
        protected const string st_CITIES_Update = "st_CITIES_Update";
        protected const string st_CITIES_Update_ALL = "st_CITIES_Update_ALL";
        protected const string st_CITIES_Update_Hidden = "st_CITIES_Update_Hidden";
        protected const string st_CITIES_Delete = "st_CITIES_Delete";
        protected const string st_CITIES_SelectAll = "st_CITIES_SelectAll";
        protected const string st_CITIES_SelectAll_Key = "st_CITIES_SelectAll_Key";
        protected const string st_CITIES_SelectByID = "st_CITIES_SelectByID";
        protected const string st_CITIES_SelectByID_Stand = "st_CITIES_SelectByID_Stand";
        /// <summary>
        /// Table name used in SQL text and as the source tag in every log entry.
        /// </summary>
        protected const string TABLE_NAME = "tbCITIES";
        /// <summary>
        /// Column names used by converDataRow_To_Object to look up DataRow values, each paired with
        /// a public length value.
        /// </summary>
        public const string fn_City_ID = "City_ID";
        public const int len_City_ID =  4;
        public const string fn_CityName = "CityName";
        public const int len_CityName =  10;
        public const string fn_Region_ID = "Region_ID";
        public const int len_Region_ID =  4;
        public const string fn_Hidden = "Hidden";
        public const int len_Hidden =  1;
        protected string sSQL;
        /// <summary>
        /// Key of the row to act on. doUpdate, doUpdate_ALL, doUpdateHidden and doDelete send this
        /// value, not City_ID, so callers must set it before those calls.
        /// </summary>
        private int _city_ID_find;
        public int City_ID_find
        {
          get { return _city_ID_find; }
          set { _city_ID_find = value; }
        }

        private int _city_ID;
        /// <summary>
        /// Key as read back from a row. Only the instance Exits_Key sends it to the database.
        /// </summary>
        public int City_ID
        {
          get { return _city_ID; }
          set { _city_ID = value; }
        }

        private string _cityName;
        public string CityName
        {
          get { return _cityName; }
          set { _cityName = value; }
        }

        private int _region_ID;
        public int Region_ID
        {
          get { return _region_ID; }
          set { _region_ID = value; }
        }

        private bool _hidden;
        public bool Hidden
        {
          get { return _hidden; }
          set { _hidden = value; }
        }

        public Cls_CITIES()
        {
        }

        /// <summary>
        /// Sets only the name, region and hidden values; City_ID and City_ID_find stay 0, which is
        /// enough for doInsert but not for the key-based updates or delete.
        /// </summary>
        public Cls_CITIES(string cityname, int region_id, bool hidden)
        {
            this._cityName = cityname;
            this._region_ID = region_id;
            this._hidden = hidden;
        }

        #region countRows()
        /// <summary>
        /// Counts rows through st_CITIES_Count, filtered by the Hidden bit. The scalar result is
        /// cast directly to int.
        /// </summary>
        public static int countRows(bool Hidden)
        {
            SqlConnection Conn = new AccessDB().Conn;
            SqlCommand Cmd = new SqlCommand("st_CITIES_Count", Conn);
            Cmd.CommandType = CommandType.StoredProcedure;
            Cmd.Parameters.Add("@Hidden", SqlDbType.Bit).Value = Hidden;
            try
            {
                Conn.Open();
                int iResult = (int)(Cmd.ExecuteScalar());
                return iResult;
            }
            catch (SqlException ex)
            {
                new Log_DB().setLog(TABLE_NAME, ex.Message);
                // Rethrown after logging so callers still see the failure; the finally block below
                // runs either way and releases the command and connection.
                throw ex;
            }
            finally
            {
                if (Cmd != null) Cmd.Dispose();
                if (Conn != null) Conn.Close();
            }
        }
        #endregion


        #region existsKey()
        /// <summary>
        /// Checks whether the City_ID held by this instance exists. It returns true only when the
        /// count procedure yields exactly 1, so a count of 0 or of 2 both give false.
        /// </summary>
        public Boolean Exits_Key()
        {
            SqlConnection Conn = new AccessDB().Conn;
            SqlCommand Cmd = new SqlCommand("st_CITIES_Count_Key", Conn);
            Cmd.CommandType = CommandType.StoredProcedure;
            try
            {
              Cmd.Parameters.Add("@City_ID", SqlDbType.Int).Value = this.City_ID;
              Conn.Open();
              if ((int)(Cmd.ExecuteScalar()) == 1) return true;
              return false;
            }
            catch (SqlException ex)
            {
                new Log_DB().setLog(TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (Cmd != null) Cmd.Dispose();
                if (Conn != null) Conn.Close();
            }
        }

        /// <summary>
        /// Static form of the existence check for a key the caller supplies; it follows the same
        /// exactly-one rule as the instance version.
        /// </summary>
        public static Boolean Exits_Key(int key_City_ID)
        {
            SqlConnection Conn = new AccessDB().Conn;
            SqlCommand Cmd = new SqlCommand("st_CITIES_Count_Key", Conn);
            Cmd.CommandType = CommandType.StoredProcedure;
            try
            {
                Cmd.Parameters.Add("@City_ID", SqlDbType.Int).Value = key_City_ID;
                Conn.Open();
                if ((int)(Cmd.ExecuteScalar()) == 1) return true;
                return false;
            }
            catch (SqlException ex)
            {
                new Log_DB().setLog(TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (Cmd != null) Cmd.Dispose();
                if (Conn != null) Conn.Close();
            }
        }
        #endregion

        #region getMaxIdAuto
        /// <summary>
        /// Reads the highest City_ID in the table. ISNULL makes an empty table return 0 rather than
        /// a database NULL, so the int cast does not fail; for example, keys 3 and 7 give 7.
        /// </summary>
        public static int getMaxIdAuto()
        {
            SqlConnection Conn = new AccessDB().Conn;
            string sSQL = "SELECT ISNULL(MAX(City_ID), 0) FROM " + TABLE_NAME;
            SqlCommand Cmd = new SqlCommand(sSQL, Conn);
            Cmd.CommandType = CommandType.Text;
            try
            {
                Conn.Open();
                return (int)(Cmd.ExecuteScalar());
            }
            catch (SqlException ex)
            {
                new Log_DB().setLog(TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (Cmd != null) Cmd.Dispose();
                if (Conn != null) Conn.Close();
            }
        }
        #endregion


        /// <summary>
        /// TOP 0 returns no rows but still fills the DataTable with the table's columns, giving an
        /// empty table that has the tbCITIES layout.
        /// </summary>
        public static DataTable getDataTable_NULL()
        {
            SqlConnection Conn = new AccessDB().Conn;
            SqlCommand Cmd = new SqlCommand("Select Top 0 * From " + TABLE_NAME, Conn);
            Cmd.CommandType = CommandType.Text;
            try
            {
                SqlDataAdapter da = new SqlDataAdapter(Cmd);
                DataTable dt = new DataTable();
                Conn.Open();
                da.Fill(dt);
                return dt;
            }
            catch (SqlException ex)
            {
                new Log_DB().setLog(TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (Cmd != null) Cmd.Dispose();
                if (Conn != null) Conn.Close();
            }
        }

        /// <summary>
        /// Fetches the first N rows, where N is parsed from text. If parsing fails TryParse leaves
        /// iTop at 0, so for example "5" returns up to five rows while "abc" or an empty string
        /// returns an empty table.
        /// </summary>
        public static DataTable getDataTable_ByTop(string top)
        {
            SqlConnection Conn = new AccessDB().Conn;
            SqlCommand Cmd = new SqlCommand("Select Top (@Top) * From " + TABLE_NAME, Conn);
            Cmd.CommandType = CommandType.Text;
            int iTop;
            int.TryParse(top, out iTop);
            Cmd.Parameters.Add("@Top", SqlDbType.Int).Value = iTop;
            try
            {
                SqlDataAdapter da = new SqlDataAdapter(Cmd);
                DataTable dt = new DataTable();
                Conn.Open();
                da.Fill(dt);
                return dt;
            }
            catch (SqlException ex)
            {
                new Log_DB().setLog(TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (Cmd != null) Cmd.Dispose();
                if (Conn != null) Conn.Close();
            }
        }
        #region getDataTable_My_Key()
        /// <summary>
        /// Loads all rows through the key-select procedure. The adapter fills while the connection
        /// is already open, so the connection stays open until the finally block closes it.
        /// </summary>
        public static DataTable getDataTable_My_Key()
        {
         SqlConnection Conn = new AccessDB().Conn;
            SqlCommand Cmd = new SqlCommand(Cls_CITIES.st_CITIES_SelectAll_Key, Conn);
            Cmd.CommandType = CommandType.StoredProcedure;
            try
            {
                 SqlDataAdapter da = new SqlDataAdapter(Cmd);
                 DataTable dt = new DataTable();
                 Conn.Open();
                 da.Fill(dt);
                 return dt;
            }
            catch (SqlException ex)
            {
                new Log_DB().setLog(TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (Cmd != null) Cmd.Dispose();
                if (Conn != null) Conn.Close();
            }
        }
        #endregion

        #region getDataTable_Time()
        /// <summary>
        /// Appends strWhere directly after the table name with no space or keyword added, so the
        /// caller must supply both, for example " WHERE Hidden = 0".
        /// </summary>
        public static DataTable getDataTable_Time(string strWhere)
        {
            try
            {
                string sSQL = "SELECT * FROM " + TABLE_NAME + strWhere;
                return getDataTable_SQL_pro(sSQL);
            }
            catch (SqlException)
            {
                return null;
            }
        }
        #endregion

        #region getDataTable_Where()
        /// <summary>
        /// Builds SELECT text from an optional filter and sort. For example ("Region_ID = 3",
        /// "CityName") yields "SELECT * FROM tbCITIES WHERE Region_ID = 3 Order By CityName", and
        /// blank or whitespace-only arguments add nothing. A null argument throws
        /// NullReferenceException at Trim, which the SqlException catch does not handle.
        /// </summary>
        public static DataTable getDataTable_Where(string strWhere, string FieldSort)
        {
            try
            {
                string sSQL;
                if (FieldSort.Trim().Length == 0) FieldSort = "";
                else FieldSort = " Order By " + FieldSort;

                if (strWhere.Trim().Length == 0) strWhere = "";
                else strWhere = " WHERE " + strWhere;
                sSQL = "SELECT * FROM " + TABLE_NAME + strWhere + FieldSort;
                return getDataTable_SQL_pro(sSQL);
            }
            catch (SqlException)
            {
                return null;
            }
        }
        #endregion

        #region getDataTable_SQL_pro()
        /// <summary>
        /// Sends arbitrary SQL text to the st_processSQL procedure as an NVarChar parameter and
        /// fills a table with the result. Both getDataTable_Time and getDataTable_Where go through
        /// here.
        /// </summary>
        public static DataTable getDataTable_SQL_pro(string sSQL)
        {
            SqlConnection Conn = new AccessDB().Conn;
            SqlCommand Cmd = new SqlCommand("st_processSQL", Conn);
            Cmd.CommandType = CommandType.StoredProcedure;
            DataTable dt = new DataTable();
            try
            {
                Cmd.Parameters.Add("@sSQL", SqlDbType.NVarChar).Value = sSQL;
                SqlDataAdapter da = new SqlDataAdapter(Cmd);
                Conn.Open();
                da.Fill(dt);
                return dt;
            }
            catch (SqlException ex)
            {
                // The log entry includes the SQL text ahead of the message, so a failing statement
                // can be identified from the log alone.
                new Log_DB().setLog(TABLE_NAME, sSQL + " - " + ex.Message);
                throw ex;
            }
            finally
            {
                if (dt != null) dt.Dispose();
                if (Cmd != null) Cmd.Dispose();
                if (Conn != null) Conn.Close();
            }
        }
        #endregion

        #region getDataTable_My()
        /// <summary>
        /// Loads every row through st_CITIES_SelectAll; the parameterless getArrayObject uses this
        /// method as its source.
        /// </summary>
        public static DataTable getDataTable_My()
        {
            SqlConnection Conn = new AccessDB().Conn;
            SqlCommand Cmd = new SqlCommand(Cls_CITIES.st_CITIES_SelectAll, Conn);
            Cmd.CommandType = CommandType.StoredProcedure;
            SqlDataAdapter da = new SqlDataAdapter(Cmd);
            DataTable dt = new DataTable();
            try
            {
                Conn.Open();
                da.Fill(dt);
                return dt;
            }
            catch (SqlException ex)
            {
                new Log_DB().setLog(TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (dt != null) dt.Dispose();
                if (Cmd != null) Cmd.Dispose();
                if (Conn != null) Conn.Close();
            }
        }
        #endregion

        #region getDataTable_Hidden()
        /// <summary>
        /// Loads rows through st_CITIES_SelectAll_Hidden, filtered by the Hidden bit passed as a
        /// SqlDbType.Bit parameter.
        /// </summary>
        public static DataTable getDataTable_Hidden(bool Hidden)
        {
            SqlConnection Conn = new AccessDB().Conn;
            SqlCommand Cmd = new SqlCommand("st_CITIES_SelectAll_Hidden", Conn);
            Cmd.CommandType = CommandType.StoredProcedure;
            Cmd.Parameters.Add("@Hidden", SqlDbType.Bit).Value = Hidden;
            SqlDataAdapter da = new SqlDataAdapter(Cmd);
            DataTable dt = new DataTable();
            try
            {
                Conn.Open();
                da.Fill(dt);
                return dt;
            }
            catch (SqlException ex)
            {
                new Log_DB().setLog(TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (da != null) da.Dispose();
                if (dt != null) dt.Dispose();
                if (Cmd != null) Cmd.Dispose();
                if (Conn != null) Conn.Close();
            }
        }
        #endregion

        #region getDataTable_My(...) Theo Key
        /// <summary>
        /// Selects one row by key through st_CITIES_SelectByID. Adding the parameter after Open is
        /// fine because it only has to exist when Fill runs. getOject_Key builds on this method.
        /// </summary>
        public static DataTable getDataTable_My(int key_City_ID)
        {
            SqlConnection Conn = new AccessDB().Conn;
            SqlCommand Cmd = new SqlCommand(Cls_CITIES.st_CITIES_SelectByID, Conn);
            Cmd.CommandType = CommandType.StoredProcedure;
            try
            {
                Conn.Open();
                Cmd.Parameters.Add("@City_ID", SqlDbType.Int).Value = key_City_ID;
                SqlDataAdapter da = new SqlDataAdapter(Cmd);
                DataTable dt = new DataTable();
                da.Fill(dt);
                return dt;
            }
            catch (SqlException ex)
            {
                new Log_DB().setLog(TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (Cmd != null) Cmd.Dispose();
                if (Conn != null) Conn.Close();
            }
        }
        #endregion

        /// <summary>
        /// Runs SQL text through st_processSQL without reading any result. Unlike the other methods
        /// it rethrows SqlException without writing to Log_DB, and on success it returns true.
        /// </summary>
        public static bool doSQL(string sSQL)
        {
            SqlConnection Conn = new AccessDB().Conn;
            SqlCommand Cmd = new SqlCommand("st_processSQL", Conn);
            Cmd.CommandType = CommandType.StoredProcedure;
            Cmd.Parameters.Add("@sSQL", SqlDbType.NVarChar).Value = sSQL;
            try
            {
                Conn.Open();
                Cmd.ExecuteNonQuery();
                return true;
            }
            catch (SqlException ex)
            {
                throw ex;
            }
            finally
            {
                if (Cmd != null) Cmd.Dispose();
                if (Conn != null) Conn.Close();
            }
        }
        #region (doInsert)
        /// <summary>
        /// Inserts the instance's name, region and hidden values. City_ID is not passed. A null
        /// CityName becomes DBNull, since a parameter whose Value is null is not sent as SQL NULL.
        /// It returns 1 when the command completes, whatever the number of rows affected.
        /// </summary>
        public int doInsert()
        {

            SqlConnection Conn = new AccessDB().Conn;
            SqlCommand Cmd = new SqlCommand(st_CITIES_Insert, Conn);
            Cmd.CommandType = CommandType.StoredProcedure;
            try
            {
             Cmd.Parameters.Add("@CityName", SqlDbType.NVarChar).Value =(object)this.CityName ?? System.DBNull.Value;
                Cmd.Parameters.Add("@Region_ID", SqlDbType.Int).Value =this.Region_ID;
                Cmd.Parameters.Add("@Hidden", SqlDbType.Bit).Value =this.Hidden;
                Conn.Open();
                Cmd.ExecuteNonQuery();
                return 1;

            }
            catch (SqlException ex)
            {
                new Log_DB().setLog(TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (Cmd != null) Cmd.Dispose();
                if (Conn != null) Conn.Close();
            }
        }
        #endregion
        #region (doUpdate)
        /// <summary>
        /// Updates the name and region of the row whose key equals City_ID_find. Hidden is not sent
        /// here; doUpdate_ALL or doUpdateHidden carry that value.
        /// </summary>
        public int doUpdate()
        {

            SqlConnection Conn = new AccessDB().Conn;
            SqlCommand Cmd = new SqlCommand(st_CITIES_Update, Conn);
            Cmd.CommandType = CommandType.StoredProcedure;
            try
            {
                Conn.Open();
                Cmd.Parameters.Add("@City_ID_find", SqlDbType.Int).Value = this.City_ID_find;
                // A null name is sent as DBNull for the same reason as in doInsert.
                if (this.CityName != null) Cmd.Parameters.Add("@CityName", SqlDbType.NVarChar).Value =this.CityName;
                else Cmd.Parameters.Add("@CityName", SqlDbType.NVarChar).Value =System.DBNull.Value;
                Cmd.Parameters.Add("@Region_ID", SqlDbType.Int).Value =this.Region_ID;
                Cmd.ExecuteNonQuery();
                return 1;

            }
            catch (SqlException ex)
            {
                new Log_DB().setLog(TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (Cmd != null) Cmd.Dispose();
                if (Conn != null) Conn.Close();
            }
        }

        /// <summary>
        /// Same as doUpdate but also writes the Hidden flag, again locating the row by
        /// City_ID_find.
        /// </summary>
        public int doUpdate_ALL()
        {

            SqlConnection Conn = new AccessDB().Conn;
            SqlCommand Cmd = new SqlCommand(st_CITIES_Update_ALL, Conn);
            Cmd.CommandType = CommandType.StoredProcedure;
            try
            {
                Conn.Open();
                Cmd.Parameters.Add("@City_ID_find", SqlDbType.Int).Value = this.City_ID_find;
                Cmd.Parameters.Add("@CityName", SqlDbType.NVarChar).Value =(object)this.CityName ?? System.DBNull.Value;
                Cmd.Parameters.Add("@Region_ID", SqlDbType.Int).Value =this.Region_ID;
                Cmd.Parameters.Add("@Hidden", SqlDbType.Bit).Value =this.Hidden;
                Cmd.ExecuteNonQuery();
                return 1;

            }
            catch (SqlException ex)
            {
                new Log_DB().setLog(TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (Cmd != null) Cmd.Dispose();
                if (Conn != null) Conn.Close();
            }
        }

        /// <summary>
        /// Changes a row's key from one value to another with parameterized SQL text rather than a
        /// procedure. The string arguments are assigned to Int parameters and converted only when
        /// the command runs. A non-numeric string then fails with a non-SqlException, which this
        /// catch does not log.
        /// </summary>
        public static int doUpdate_KEY(string Key_City_ID_Old, string Key_City_ID_New)
        {

            SqlConnection Conn = new AccessDB().Conn;
            string sSQL = "Update tbCITIES Set City_ID=@City_ID_New Where City_ID=@City_ID_old";
            SqlCommand Cmd = new SqlCommand(sSQL, Conn);
            Cmd.CommandType = CommandType.Text;
            try
            {
              Cmd.Parameters.Add("@City_ID_New", SqlDbType.Int).Value =Key_City_ID_New;
              Cmd.Parameters.Add("@City_ID_old", SqlDbType.Int).Value =Key_City_ID_Old;
              Conn.Open();
              Cmd.ExecuteNonQuery();
              return 1;

            }
            catch (SqlException ex)
            {
                new Log_DB().setLog(TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
              if (Cmd != null) Cmd.Dispose();
              if (Conn != null) Conn.Close();
            }
        }

        public int doUpdateHidden()
        {

            SqlConnection Conn = new AccessDB().Conn;
            SqlCommand Cmd = new SqlCommand(st_CITIES_Update_Hidden, Conn);
            Cmd.CommandType = CommandType.StoredProcedure;
            try
            {
                Cmd.Parameters.Add("@City_ID", SqlDbType.Int).Value = this.City_ID_find;
                Cmd.Parameters.Add("@Hidden", SqlDbType.Bit).Value =this.Hidden;
                Conn.Open();
                Cmd.ExecuteNonQuery();
                return 1;

            }
            catch (SqlException ex)
            {
                new Log_DB().setLog(TABLE_NAME, ex.Message);
                // Unlike the other write methods, a database error here is logged and reported as
                // -1 instead of being rethrown, so callers must test the return value.
                return -1;
            }
            finally
            {
                if (Cmd != null) Cmd.Dispose();
                if (Conn != null) Conn.Close();
            }
        }
        #endregion
        #region doDelete()
        /// <summary>
        /// Deletes the row whose key equals City_ID_find; leaving that field at 0 targets key 0.
        /// </summary>
        public int doDelete()
        {

            SqlConnection Conn = new AccessDB().Conn;
            SqlCommand Cmd = new SqlCommand(Cls_CITIES.st_CITIES_Delete, Conn);
            Cmd.CommandType = CommandType.StoredProcedure;
            try
            {
                Cmd.Parameters.Add("@City_ID", SqlDbType.Int).Value = this.City_ID_find;
                Conn.Open();
                Cmd.ExecuteNonQuery();
                return 1;

            }
            catch (SqlException ex)
            {
                new Log_DB().setLog(TABLE_NAME, ex.Message);
                throw ex;
            }
            finally
            {
                if (Cmd != null) Cmd.Dispose();
                if (Conn != null) Conn.Close();
            }
        }
        #endregion
        #region converDataRow_To_Object()
        /// <summary>
        /// Copies a DataRow into a new object. A column that is missing from the row's table, or
        /// holds DBNull, is skipped and the property keeps its default (0, null or false). This
        /// lets partial SELECT results map without errors. The direct casts require the columns to
        /// hold int, string and bool values.
        /// </summary>
        public static Cls_CITIES converDataRow_To_Object(DataRow dr)
        {
            Cls_CITIES myobj=new Cls_CITIES();
            if (dr.Table.Columns.Contains(fn_City_ID))
              {
                  if(dr[fn_City_ID] != System.DBNull.Value) myobj.City_ID = (int)dr[fn_City_ID];
                }

            if (dr.Table.Columns.Contains(fn_CityName))
              {
                  if(dr[fn_CityName] != System.DBNull.Value) myobj.CityName = (string)dr[fn_CityName];
                }

            if (dr.Table.Columns.Contains(fn_Region_ID))
              {
                  if(dr[fn_Region_ID] != System.DBNull.Value) myobj.Region_ID = (int)dr[fn_Region_ID];
                }

            if (dr.Table.Columns.Contains(fn_Hidden))
              {
                  if(dr[fn_Hidden] != System.DBNull.Value) myobj.Hidden = (bool)dr[fn_Hidden];
                }

            return myobj;
        }

        #endregion
        #region getOject_Key()
        /// <summary>
        /// Returns the first row for the key as an object, or null when no row matches.
        /// </summary>
        public static Cls_CITIES getOject_Key(int key_City_ID)
        {
            DataTable dt = Cls_CITIES.getDataTable_My(key_City_ID);
            if (dt.Rows.Count > 0) return converDataRow_To_Object(dt.Rows[0]);
            else return null;
        }
        #endregion
        #region getArrayObject()
        /// <summary>
        /// Converts every row in order into an array of the same length. An empty table gives null
        /// rather than an empty array, so callers must check for null before indexing or looping.
        /// </summary>
        public static Cls_CITIES[] getArrayObject(DataTable dt)
        {
            if (dt.Rows.Count == 0) return null;
            Cls_CITIES[] objs = new Cls_CITIES[dt.Rows.Count];
            int i = 0;
            foreach (DataRow r in dt.Rows)
            {
                objs[i] = converDataRow_To_Object(r);
                i++;
            }
            return objs;
        }

        /// <summary>
        /// Loads all rows through getDataTable_My and converts them, so the null-on-empty rule
        /// above also applies here.
        /// </summary>
        public static Cls_CITIES[] getArrayObject()
        {
            return getArrayObject(getDataTable_My());
        }
        #endregion

    }
}
