/*
 * Runs a stored procedure by name on a new connection from AccessDB and returns the rows of its
 * first result set in a new DataTable; the command is disposed and the connection closed on
 * success and failure alike.
 */
using System.Data;
using System.Data.SqlClient;
using MyLog;

namespace LibraryConnectDB
{
    /// <summary>
    /// Các hàm dùng chung cho mọi bảng.
    /// </summary>
    public static class DBcommon
    {
        #region Lấy dữ liệu từ stored procedure ra Datatable
        public static DataTable getDataTable_produce(string procName, params SqlParameter[] parameters)
        {
            SqlConnection conn = new AccessDB().Conn;
            SqlCommand Cmd = new SqlCommand(procName, conn);
            Cmd.CommandType = CommandType.StoredProcedure;
            try
            {
                Cmd.Parameters.AddRange(parameters);
                SqlDataAdapter Adapter = new SqlDataAdapter(Cmd);
                DataTable Dtb = new DataTable();
                conn.Open();
                Adapter.Fill(Dtb);
                return Dtb;
            }
            catch (SqlException sqlEx)
            {
                // Only SqlException is logged, with the procedure name as the table name; errors
                // raised before the try, such as building the connection, are not.
                new Log_DB().setLog(procName, sqlEx.Message);
                throw;
            }
            finally
            {
                if (Cmd != null) Cmd.Dispose();
                if (conn != null) conn.Close();
            }
        }
        #endregion
    }
}
