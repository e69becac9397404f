/*
 * Runs the built executable as a separate process and checks it from outside: its exit, what it
 * writes to standard output, and whether its listening port is still open afterwards. Start
 * launches each run with redirected input and output and with an LD_PRELOAD library taken from
 * beside the executable. That lets the console mode be driven through stdin and read through
 * stdout. Most tests pair a Harness, which supplies free ports and an upstream server, with the
 * process, and dispose both on the way out.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using Xunit;

namespace DaltaNex.Tests
{
    /// <summary>DaltaNex.exe started as the README starts it: under Mono, with the AttachConsole stand-in.</summary>
    public class ProgramTests
    {
        /// <summary>
        /// The executable is looked up in the test run's own base directory, so it has to be copied
        /// next to the test assembly.
        /// </summary>
        private static readonly string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DaltaNex.exe");

        /// <summary>
        /// folder defaults to the temp directory, so a run only works inside another directory when
        /// one is passed, as the installer test does.
        /// </summary>
        private static Process Start(string fileName, string arguments, string folder = null)
        {
            ProcessStartInfo info = new ProcessStartInfo(fileName, arguments)
            {
                WorkingDirectory = folder ?? Path.GetTempPath(),
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            // LD_PRELOAD makes the dynamic loader load kernel32.so into the mono process ahead of
            // other libraries; the path assumes that library sits next to DaltaNex.exe.
            info.EnvironmentVariables["LD_PRELOAD"] = Path.Combine(Path.GetDirectoryName(exe), "kernel32.so");
            return Process.Start(info);
        }

        [Theory]
        [InlineData("/help")]
        [InlineData("/bogus")]
        [InlineData("/console /remoteport=abc")]
        [InlineData("/console /encoding=utf8")]
        [InlineData("/console /remotehost=")]
        [InlineData("/service /console")]
        public void BadOrHelpOptionsShowTheOptionList(string arguments)
        {
            // The path is quoted so that a base directory containing spaces stays one argument.
            using (Process program = Start("mono", "\"" + exe + "\" " + arguments))
            {
                // Reading to the end before WaitForExit keeps a full stdout pipe from blocking the
                // child; ReadToEnd returns only once the process closes its output.
                string output = program.StandardOutput.ReadToEnd();
                Assert.True(program.WaitForExit(10000));
                Assert.Contains("Command Line Options:", output);
            }
        }

        [Fact]
        public void ConsoleProxyTakesItsOptionsAndStopsOnEnter()
        {
            using (Harness harness = new Harness())
            using (Process program = Start("mono", "\"" + exe + "\" /console /remotehost=127.0.0.1 /remoteport=" + harness.ServerPort +
                                                   " /localport=" + harness.LocalPort + " /encoding=UTF8"))
            {
                // The prompt must be the first line, which shows that console mode is running
                // before the test connects.
                Assert.Equal("Press \"Enter\" to terminate", program.StandardOutput.ReadLine());
                using (Link link = harness.Connect())
                {
                    // The identity line reaches the server unchanged, and the proxy answers the
                    // client with a text message naming the server address.
                    link.ClientSends("$IDN1:SERVER:ab:X");
                    Assert.Equal("$IDN1:SERVER:ab:X", link.ServerReads());
                    Assert.StartsWith("#TMserver:N1:Successfully connected to FSD server at 127.0.0.1:" + harness.ServerPort, link.ClientReads());
                }
                // An empty line on stdin is the Enter the prompt asks for.
                program.StandardInput.WriteLine();
                Assert.True(program.WaitForExit(10000));
                // After the process exits nothing listens on the local port, so dialing it throws
                // SocketException.
                Assert.Throws<SocketException>(() => harness.Dial());
            }
        }

        [Fact]
        public void ConsoleReportsATakenPort()
        {
            using (Harness harness = new Harness())
            {
                // Holding the local port on every address first makes the program's own listen
                // fail.
                TcpListener taken = new TcpListener(System.Net.IPAddress.Any, harness.LocalPort);
                taken.Start();
                try
                {
                    using (Process program = Start("mono", "\"" + exe + "\" /console /localport=" + harness.LocalPort))
                    {
                        Assert.Equal("Unable to attach to port " + harness.LocalPort + " for listening.", program.StandardOutput.ReadLine());
                        Assert.True(program.WaitForExit(10000));
                    }
                }
                finally
                {
                    // The listener is stopped in finally so that a failed assertion does not leave
                    // the port taken for later tests.
                    taken.Stop();
                }
            }
        }

        [Fact]
        public void ServiceRunsTheProxyUntilSigterm()
        {
            // GetTempFileName creates the file, and deleting it leaves a unique path for
            // mono-service to use as its lock file.
            string lockFile = Path.GetTempFileName();
            File.Delete(lockFile);
            using (Harness harness = new Harness())
            using (Process service = Start("mono-service", "--debug -l:" + lockFile + " \"" + exe + "\" /service /remotehost=127.0.0.1 /remoteport=" +
                                                           harness.ServerPort + " /localport=" + harness.LocalPort))
            {
                TcpClient client = null;
                // Dialing is retried for up to ten seconds because the service opens its port some
                // time after the process starts.
                Assert.True(Harness.Until(() => { try { client = harness.Dial(); return true; } catch (SocketException) { return false; } }, 10000));
                // The upstream side is accepted only once the proxy's connection to the server is
                // pending.
                Assert.True(Harness.Until(() => harness.Server.Pending()));
                using (Link link = new Link(client, harness.Server.AcceptTcpClient()))
                {
                    link.ClientSends("PING");
                    Assert.Equal("PING", link.ServerReads());
                }

                // SIGTERM is sent through the kill command, and the service process must then exit
                // within ten seconds.
                Process.Start("kill", "-TERM " + service.Id).WaitForExit();
                Assert.True(service.WaitForExit(10000));
                Assert.Throws<SocketException>(() => harness.Dial());
            }
        }

        [Fact]
        public void InstallerClassRuns()
        {
            // A random folder keeps the copied executable and whatever installutil writes apart
            // from other runs.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            File.Copy(exe, Path.Combine(folder, "DaltaNex.exe"));
            // installutil takes any argument that starts with '/' for an option, so the path is relative.
            using (Process installer = Start("mono", "/usr/lib/mono/4.5/installutil.exe DaltaNex.exe", folder))
            {
                string output = installer.StandardOutput.ReadToEnd();
                // Installation is given a longer limit than the other process runs.
                Assert.True(installer.WaitForExit(30000));
                Assert.Equal(0, installer.ExitCode);
                Assert.Contains("OnAfterInstall", output);
            }
            // The folder is deleted only when every assertion passed; a failure leaves it in the
            // temp directory.
            Directory.Delete(folder, true);
        }
    }
}
