using System;
using System.Diagnostics;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NClay.Tests
{
    /// <summary>
    /// Paths of the checkout, fresh folders, and sqlite3 / mono runs for the tests.
    /// </summary>
    internal static class TestData
    {
        public static string Root
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                while (!File.Exists(Path.Combine(dir, "Directory.Build.props")))
                    dir = Path.GetDirectoryName(dir);
                return dir;
            }
        }

        public static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "nclay-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Runs a program to its end and returns what it printed; fails the test on a non-zero exit.
        /// </summary>
        public static string Run(string program, string arguments, string workdir, string input)
        {
            ProcessStartInfo info = new ProcessStartInfo(program, arguments)
            {
                WorkingDirectory = workdir,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                StandardOutputEncoding = System.Text.Encoding.UTF8
            };
            using (Process p = Process.Start(info))
            {
                StreamWriter stdin = new StreamWriter(p.StandardInput.BaseStream, new System.Text.UTF8Encoding(false));
                stdin.Write(input);
                stdin.Close();
                System.Threading.Tasks.Task<string> error = p.StandardError.ReadToEndAsync();
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                Assert.True(p.ExitCode == 0, program + " " + arguments + ": " + error.Result);
                return output;
            }
        }

        /// <summary>
        /// Runs SQL on a SQLite file with the sqlite3 shell.
        /// </summary>
        public static string Sqlite(string file, string sql)
        {
            return Run("sqlite3", "\"" + file + "\"", Path.GetDirectoryName(file), sql);
        }
    }
}
