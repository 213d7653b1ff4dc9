using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace DapConfigurator.Tests
{
    /// <summary>
    /// Dapconf started through its own Main (by tests/StartupRunner, in a process of its own) from
    /// a prepared copy of the program's folder, with a registry and user settings of its own.
    /// </summary>
    public class StartupTests : IDisposable
    {
        private readonly string root = Path.Combine(Path.GetTempPath(), "dapconf-start-" + Guid.NewGuid().ToString("N"));
        private readonly string program;

        /// <summary>The prepared copy of the program's folder.</summary>
        internal string Program { get { return program; } }

        /// <summary>The run's own folder: registry, user settings, temp files and the program's copy.</summary>
        internal string Root { get { return root; } }

        public StartupTests()
        {
            string built = AppDomain.CurrentDomain.BaseDirectory.Replace(Path.Combine("tests", "DapConfigurator.Tests"), Path.Combine("src", "DapConfigurator"));
            string runner = AppDomain.CurrentDomain.BaseDirectory.Replace("DapConfigurator.Tests", "StartupRunner");

            program = Path.Combine(root, "program");
            Copy(built, program);
            File.Copy(Path.Combine(runner, "StartupRunner.exe"), Path.Combine(program, "StartupRunner.exe"), true);
        }

        public void Dispose()
        {
            Directory.Delete(root, true);
        }

        [Fact]
        public void FirstAndNextStartReachHomeAndChangedMultibandKeyEndsStart()
        {
            List<string> first = Run("start");
            Assert.Contains("HOME", first);
            Assert.Equal("ENDED", first.Last());

            // The next start goes straight to Home, with no question.
            List<string> next = Run("start");
            Assert.Equal(new[] { "HOME", "ENDED" }, next);

            // The registry holds other carriers than the area stored for the user at the first start.
            Assert.Equal(new[] { "00,00,FF,03,0A" }, Run("multiband"));
            Run("multiband", "00,00,7F,03,0A");
            List<string> changed = Run("start");
            Assert.DoesNotContain("HOME", changed);
            Assert.Equal(new[] { @"MSG:Registry key modified!\n\nProgram aborted.", "ENDED" }, changed);
        }

        [Fact]
        public void MissingSettingsFileEndsStart()
        {
            File.Delete(Path.Combine(program, "dc_config.ini"));
            List<string> lines = Run("start");
            Assert.StartsWith(@"MSG:The file dc_config.ini is missing!\nPlease copy dc_config.ini to folder ", lines.First());
            Assert.DoesNotContain("HOME", lines);
            Assert.Equal("ENDED", lines.Last());
        }

        [Fact]
        public void WrongPasswordEndsStart()
        {
            string ini = Path.Combine(program, "dc_config.ini");
            File.WriteAllText(ini, File.ReadAllText(ini).Replace("USER_MUST_LOGIN=0", "USER_MUST_LOGIN=1"));
            Run("password", "secret");
            List<string> lines = Run("start", "wrong");
            Assert.Equal(new[] { @"MSG:Invalid password!\n\nProgram aborted.", "ENDED" }, lines);
        }

        private static void Copy(string from, string to)
        {
            // Systems made by a hand run in the build folder are left behind.
            foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories).Where(f => !f.Substring(from.Length).Contains("Systems")))
            {
                string target = Path.Combine(to, file.Substring(from.Length).TrimStart(Path.DirectorySeparatorChar));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
        }

        internal List<string> Run(params string[] args)
        {
            return Run(new string[0], 90000, args);
        }

        /// <summary>Runs StartupRunner with the arguments, and the extra "NAME=value" environment; killed after killAfter ms.</summary>
        internal List<string> Run(IEnumerable<string> environment, int killAfter, params string[] args)
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", "StartupRunner.exe " + string.Join(" ", args))
            {
                WorkingDirectory = program,
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            start.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(root, "registry");
            start.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(root, "config");
            start.EnvironmentVariables["TMPDIR"] = root;
            foreach (string variable in environment)
            {
                start.EnvironmentVariables[variable.Split('=')[0]] = variable.Substring(variable.IndexOf('=') + 1);
            }
            using (Process process = Process.Start(start))
            using (new System.Threading.Timer(_ => process.Kill(), null, killAfter, -1))
            {
                List<string> lines = new List<string>();
                string line;
                while ((line = process.StandardOutput.ReadLine()) != null)
                {
                    lines.Add(line);
                }
                Assert.True(process.WaitForExit(60000));
                return lines;
            }
        }
    }
}
