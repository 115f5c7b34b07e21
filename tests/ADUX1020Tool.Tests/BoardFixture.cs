using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace ADUX1020Tool.Tests
{
    /// <summary>
    /// Starts and stops the evaluation-board stand-in (stubs/board/board.py) behind a pseudo-terminal
    /// that socat links at PortName (env BOARD_TTY, default /dev/ttyUSB0). socat runs in its own
    /// process group (setsid), which Stop kills as a whole. Both calls are idempotent.
    /// </summary>
    public static class BoardFixture
    {
        private static Process m_socat;

        public static string PortName
        {
            get
            {
                var tty = Environment.GetEnvironmentVariable("BOARD_TTY");
                return string.IsNullOrEmpty(tty) ? "/dev/ttyUSB0" : tty;
            }
        }

        public static string RepoRoot
        {
            get
            {
                var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                while (dir != null && !File.Exists(Path.Combine(dir.FullName, "ADUX1020Tool.csproj")))
                    dir = dir.Parent;
                if (dir == null)
                    throw new DirectoryNotFoundException("ADUX1020Tool.csproj not found above " + AppDomain.CurrentDomain.BaseDirectory);
                return dir.FullName;
            }
        }

        /// <summary>(Re)starts the board with the given options and waits until the link exists.</summary>
        public static void Start(params string[] boardArgs)
        {
            Stop();
            try { File.Delete(PortName); } catch (Exception) { } // socat would replace a foreign link anyway
            var board = Path.Combine(RepoRoot, "stubs", "board", "board.py");
            var exec = "EXEC:python3 -u " + board + (boardArgs.Length > 0 ? " " + string.Join(" ", boardArgs) : "");
            var psi = new ProcessStartInfo("setsid",
                "socat PTY,link=" + PortName + ",raw,echo=0 \"" + exec + "\"")
            {
                UseShellExecute = false,
                WorkingDirectory = RepoRoot,
            };
            m_socat = Process.Start(psi);
            var deadline = DateTime.Now.AddSeconds(10);
            while (!File.Exists(PortName))
            {
                if (DateTime.Now > deadline || m_socat.HasExited)
                    throw new InvalidOperationException("board stand-in did not come up at " + PortName);
                Thread.Sleep(20);
            }
            Thread.Sleep(300); // let python start reading
        }

        /// <summary>Stops the board (kills socat's process group) and waits until the link is gone.</summary>
        public static void Stop()
        {
            if (m_socat != null)
            {
                try
                {
                    if (!m_socat.HasExited)
                    {
                        Process.Start(new ProcessStartInfo("kill", "-TERM -- -" + m_socat.Id) { UseShellExecute = false }).WaitForExit();
                        if (!m_socat.WaitForExit(3000))
                            Process.Start(new ProcessStartInfo("kill", "-KILL -- -" + m_socat.Id) { UseShellExecute = false }).WaitForExit();
                        m_socat.WaitForExit(3000);
                    }
                }
                catch (Exception) { }
                m_socat = null;
            }
            var deadline = DateTime.Now.AddSeconds(3);
            while (File.Exists(PortName) && DateTime.Now < deadline)
                Thread.Sleep(20);
            try
            {
                if (IsDanglingLink(PortName)) // left by a killed socat
                    File.Delete(PortName);
            }
            catch (Exception) { }
        }

        private static bool IsDanglingLink(string path)
        {
            return !File.Exists(path) && Directory.GetFiles(Path.GetDirectoryName(path), Path.GetFileName(path)).Length > 0;
        }
    }
}
