/*
 * Checks that DBcommon.getDataTable_produce rethrows a SqlException for an unknown procedure,
 * number 2812, after logging a line with the procedure name and the error message.
 */
using System.Data.SqlClient;
using LibraryConnectDB;
using Xunit;

namespace Library.Business.Tests
{
    [Collection("db")]
    public class CommonTests
    {
        [Fact]
        public void UnknownProcedureIsLoggedAndRethrown()
        {
            SqlException error = Assert.Throws<SqlException>(() => DBcommon.getDataTable_produce("st_NoSuchProcedure", new SqlParameter("@Article_ID", 1)));
            Assert.Equal(2812, error.Number);
            Assert.Contains(StandInServer.LogLines(), l => l.Contains("st_NoSuchProcedure") && l.Contains(error.Message));
        }
    }
}
