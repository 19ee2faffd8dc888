using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using Xunit;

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
                Log = new LogFile();
                cProgrammingFiles.SetLogFile(Log);
            }
            return Log;
        }

        /// <summary>
        /// The checkout: the folder above the test binaries that holds stubs/.
        /// </summary>
        public static readonly string Root = FindRoot();

        private static string FindRoot()
        {
            DirectoryInfo Dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(Dir.FullName, "stubs", "lab")))
            {
                Dir = Dir.Parent;
            }
            return Dir.FullName;
        }

        /// <summary>
        /// Runs File with Args in the checkout (Input, if any, on its standard input); fails the
        /// test when it fails. Returns what it printed.
        /// </summary>
        public static string Run(string File1, string Args, string Input = null)
        {
            ProcessStartInfo Info = new ProcessStartInfo(File1, Args) { WorkingDirectory = Root, UseShellExecute = false,
                RedirectStandardOutput = true, RedirectStandardInput = Input != null };
            using (Process P = Process.Start(Info))
            {
                if (Input != null)
                {
                    P.StandardInput.WriteLine(Input);
                    P.StandardInput.Close();
                }
                Task<string> Out = P.StandardOutput.ReadToEndAsync();
                Assert.True(P.WaitForExit(60000), File1 + " " + Args + " did not finish");
                Assert.True(P.ExitCode == 0, File1 + " " + Args + " failed");
                return Out.Result;
            }
        }

        /// <summary>
        /// stubs/lab: "unit N [options]" (re)starts unit N, "stop N" removes it.
        /// </summary>
        public static void Lab(string Args)
        {
            Run("bash", "stubs/lab " + Args);
        }

        /// <summary>
        /// Writes the programming files (stubs/ftpfiles.py --prog-only, with its Options) into
        /// the program's ProgrammingFiles folder, and has the program read their versions.
        /// </summary>
        public static void MakeProgrammingFiles(string Options = "")
        {
            Init();
            Run("/usr/bin/python3", "stubs/ftpfiles.py --prog-only '" + cProgrammingFiles.ProgrammingPath + "' " + Options);
            App.Run(() => App.Get<cProgrammingFiles>("ProgrammingFiles").Initialize());
        }

        public static string TempFile(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), "amp1-8-m-tests-files");
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name);
        }
    }
}
