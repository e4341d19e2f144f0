/*
 * Runs Example.Program against a Python TDS server script started on a free loopback port,
 * captures its console output and checks the printed rows, count and error. It then checks that,
 * with a pool size of 1, two failing statements in a row each give SqlException.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace Tests
{
    public class DataServerTests
    {
        [Fact]
        public void ExampleWritesAndReadsThroughSqlServerAndTheStandIn()
        {
            // Binding port 0 lets the OS choose a free port, which is released so the script can
            // take it.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs/sqlserver/tds_server.py"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            ProcessStartInfo start = new ProcessStartInfo("python3", "stubs/sqlserver/tds_server.py " + port) { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = true };
            using (Process server = Process.Start(start))
            {
                try
                {
                    // Blocks until the server prints its first line, so the connection is
                    // attempted only after that.
                    server.StandardOutput.ReadLine();
                    StringWriter output = new StringWriter();
                    TextWriter console = Console.Out;
                    Console.SetOut(output);
                    try
                    {
                        Example.Program.Main(new[] { "Server=127.0.0.1," + port + ";User ID=sa;Password=x" });
                    }
                    finally
                    {
                        // Restores the real console even if Main throws.
                        Console.SetOut(console);
                    }
                    string[] lines = output.ToString().Split('\n');
                    // Rows 2 and 3 from @min = 2, then the count of all three inserted rows.
                    Assert.Equal(new[] { "2 李思涵", "3 张浩然", "total 3" }, new[] { lines[0], lines[1], lines[2] });
                    Assert.StartsWith("SqlException: no such table: no_such_table", lines[3]);

                    // A failed statement gives its connection back: with a pool of one, the second failure is the same error, not a pool timeout.
                    string one = "Server=127.0.0.1," + port + ";User ID=sa;Password=x;Max Pool Size=1;Connect Timeout=3";
                    for (int i = 0; i < 2; i++) Assert.Throws<System.Data.SqlClient.SqlException>(() => new DataServer.SqlServer().Execute("SELECT * FROM no_such_table", one, null));
                }
                finally
                {
                    // Kills the server in every case, including a failed assertion.
                    server.Kill();
                }
            }
        }
    }
}
