/*
 * Starts three separate dotnet processes, each listening on its own loopback address and some with
 * extra options, and stops them again on Dispose. The constructor reads the first line of each
 * process's standard output and fails if the expected ready text does not arrive. Tests in the
 * "IpuDevice" collection share one instance of this fixture. No process is started for NoDevice,
 * so that address can be used where nothing should answer.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Xunit;

namespace SettingTool.Tests
{
    /// <summary>
    /// Starts the stand-in devices of stubs/IpuDevice on loopback addresses of the tests' own, and
    /// stops them after. The solution's build builds the stand-in before the tests run.
    /// </summary>
    public sealed class IpuDeviceFixture : IDisposable
    {
        public static readonly IPAddress Device = IPAddress.Parse("127.0.0.51");
        public static readonly IPAddress MeasuringDevice = IPAddress.Parse("127.0.0.52");
        public static readonly IPAddress UpdateDevice = IPAddress.Parse("127.0.0.53");
        public static readonly IPAddress NoDevice = IPAddress.Parse("127.0.0.54");

        private readonly Process[] processes;

        public IpuDeviceFixture()
        {
            processes = new[]
            {
                Start(Device),
                Start(MeasuringDevice, "--measuring", "--password", "another"),
                Start(UpdateDevice),
            };
            foreach (Process process in processes)
            {
                // Reads the first output line and waits for it up to 60000 ms. If the stream
                // closes first, the result is null, and the ?. comparison then gives null, which
                // is not true, so the check fails.
                Task<string> ready = process.StandardOutput.ReadLineAsync();
                if (!ready.Wait(60000) || ready.Result?.StartsWith("IPU stand-in listening") != true)
                {
                    // If the constructor throws, no caller gets the fixture and so none can
                    // dispose it, so processes that already started are stopped here.
                    Dispose();
                    throw new InvalidOperationException("The IPU stand-in did not start.");
                }
            }
        }

        public void Dispose()
        {
            foreach (Process process in processes.Where((x) => !x.HasExited))
            {
                process.Kill();
                // Waiting means each killed process has ended by the time Dispose returns.
                process.WaitForExit();
            }
        }

        private static Process Start(IPAddress address, params string[] options)
        {
            string directory = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binaries, one folder at a time, until it finds the folder
            // that holds SettingTool.sln.
            while (!File.Exists(Path.Combine(directory, "SettingTool.sln")))
            {
                directory = Path.GetDirectoryName(directory.TrimEnd(Path.DirectorySeparatorChar));
            }

            string program = Path.Combine(directory, "stubs", "IpuDevice", "bin", "Debug", "net10.0", "IpuDevice.dll");
            ProcessStartInfo startInfo = new ProcessStartInfo("dotnet", string.Join(" ", new[] { program, "--address", address.ToString() }.Concat(options)))
            {
                // Standard output can only be redirected when UseShellExecute is false.
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            return Process.Start(startInfo);
        }
    }

    [CollectionDefinition("IpuDevice")]
    public class IpuDeviceCollection : ICollectionFixture<IpuDeviceFixture>
    {
    }
}
