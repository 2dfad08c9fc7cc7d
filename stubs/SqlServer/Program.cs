// Stand-in for Microsoft SQL Server: starts the TDS listener on 127.0.0.1.
// Usage: dotnet run --project stubs/SqlServer -- PORT db/schema.sql
using System;
using System.Threading;

namespace SqlServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 2 || !int.TryParse(args[0], out int port))
            {
                Console.Error.WriteLine("usage: SqlServer PORT SCRIPT.sql");
                return 2;
            }
            using (var server = new TdsServer(port, args[1]))
            {
                server.Start();
                Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + port + " with " + args[1]);
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
