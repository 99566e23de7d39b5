using System;
using System.Diagnostics;
using Xunit;

namespace zalraZo.Tests
{
    /// <summary>
    /// Base of the tests: points the configuration at this assembly's .config, as the test host
    /// under Mono does not, and runs SQL on the PostgreSQL side of the stand-in.
    /// </summary>
    public abstract class DbTest
    {
        static DbTest()
        {
            AppDomain.CurrentDomain.SetData("APP_CONFIG_FILE", typeof(DbTest).Assembly.Location + ".config");
        }

        /// <summary>
        /// Runs sql with psql on the database zalrazo and gives back its rows, a line a row and
        /// columns split by |. values come in as the psql variables :'v1', :'v2', ...
        /// </summary>
        protected static string Sql(string sql, params object[] values)
        {
            var args = "-d zalrazo -qtA -v ON_ERROR_STOP=1";
            for (int i = 0; i < values.Length; i++)
                args += " -v v" + (i + 1) + "=\"" + values[i] + "\"";
            var start = new ProcessStartInfo("psql", args)
            {
                UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true
            };
            using (var psql = Process.Start(start))
            {
                psql.StandardInput.Write(sql);
                psql.StandardInput.Close();
                string rows = psql.StandardOutput.ReadToEnd().Trim();
                psql.WaitForExit();
                Assert.Equal(0, psql.ExitCode);
                return rows;
            }
        }
    }
}
