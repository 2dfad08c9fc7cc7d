using System;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using SqlServer;
using Xunit;

namespace Library.Business.Tests
{
    /// <summary>Starts the stand-in SQL Server with db/schema.sql on the port of the tests' connection string.</summary>
    public sealed class StandInServer : IDisposable
    {
        readonly TdsServer _server;

        public StandInServer()
        {
            var builder = new SqlConnectionStringBuilder(ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString);
            // The port is whatever follows the first comma of Data Source, e.g. "localhost,14330"
            // gives 14330. With no comma the whole Data Source is parsed and must itself be a
            // number.
            int port = int.Parse(builder.DataSource.Substring(builder.DataSource.IndexOf(',') + 1));
            _server = new TdsServer(port, Path.Combine(AppContext.BaseDirectory, "schema.sql"));
            _server.Start();
        }

        public void Dispose()
        {
            // Pooled connections are dropped before the server stops, so none is left pointing at
            // a closed port.
            SqlConnection.ClearAllPools();
            _server.Dispose();
        }

        /// <summary>The lines that MyLog.Log_DB has written so far.</summary>
        public static string[] LogLines()
        {
            string path = Path.Combine(AppContext.BaseDirectory, MyLog.Log_DB.FILE_NAME);
            // Before the first logged statement the file does not exist, and that reads as no
            // lines.
            return File.Exists(path) ? File.ReadAllLines(path) : new string[0];
        }
    }

    /// <summary>All tests share one database, so they run one at a time in this collection.</summary>
    [CollectionDefinition("db")]
    public class DatabaseCollection : ICollectionFixture<StandInServer> { }
}
