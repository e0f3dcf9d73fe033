using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;

namespace DRALEVIA.Tests
{
    /// <summary>
    /// The backend stand-in, started once per test run as a child process on the port the app's
    /// settings name (5080), and ended with the run. A child process keeps the web framework's
    /// libraries out of the test process, where they would replace the app's own versions.
    /// </summary>
    public static class BackendProcess
    {
        public const string Url = "http://127.0.0.1:5080/";
        private static Process process;
        private static readonly object gate = new object();

        public static void EnsureStarted([CallerFilePath] string source = "")
        {
            lock (gate)
            {
                if (process != null)
                    return;
                var root = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(source), "..", ".."));
                var start = new ProcessStartInfo("dotnet", $"run --project \"{Path.Combine(root, "stubs", "Backend")}\" --no-launch-profile -- --Port=5080")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                };
                process = Process.Start(start);
                process.OutputDataReceived += (s, e) => { };
                process.ErrorDataReceived += (s, e) => { if (e.Data != null) Console.Error.WriteLine("[backend] " + e.Data); };
                process.BeginOutputReadLine();
                process.BeginErrorReadLine();
                AppDomain.CurrentDomain.ProcessExit += (s, e) => { try { process.Kill(true); } catch (InvalidOperationException) { } };

                var end = DateTime.UtcNow.AddMinutes(3);
                while (true)
                {
                    try
                    {
                        using (var client = new TcpClient())
                        {
                            client.Connect("127.0.0.1", 5080);
                            return;
                        }
                    }
                    catch (SocketException) when (DateTime.UtcNow < end && !process.HasExited)
                    {
                        Thread.Sleep(200);
                    }
                }
            }
        }
    }
}
