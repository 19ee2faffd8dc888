using System;
using System.IO;
using System.Windows.Forms;

namespace AMP1_8_M.Tests
{
    /// <summary>
    /// Points the program's install folders at a folder of this machine (as the start command
    /// does) and gives the static loggers a log, once per test run.
    /// </summary>
    internal static class TestEnv
    {
        private static LogFile Log;

        public static LogFile Init()
        {
            if (Log == null)
            {
                if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("AMP1_8_M_ROOT")))
                {
                    Environment.SetEnvironmentVariable("AMP1_8_M_ROOT", Path.Combine(Path.GetTempPath(), "amp1-8-m-tests"));
                }
                Directory.CreateDirectory(cProgrammingFiles.UserPath);
                Directory.CreateDirectory(cProgrammingFiles.ResourcePath);
                Directory.CreateDirectory(cProgrammingFiles.ProgrammingPath);
                Log = new LogFile(new TextBox());
                cProgrammingFiles.SetLogFile(Log);
            }
            return Log;
        }

        public static string TempFile(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), "amp1-8-m-tests-files");
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name);
        }
    }
}
