/*
 * Starts stubs/modules.py under python3 as a separate process, passing it a COM7 link path in the
 * working directory and a JSON file that describes the modules it answers for. Each fixture
 * subclass passes its own list, written to a temp file that tests may rewrite to change what the
 * modules report. Test parallelization is off for the assembly because all tests share the port,
 * the static IOAPI container and the system files.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LANNOTRA.Tests
{
    /// <summary>
    /// The module stand-in (stubs/modules.py) on COM7, playing the modules of a JSON list.
    /// </summary>
    public class ModuleLine : IDisposable
    {
        public const short Port = 7;
        public readonly string ModulesFile = Path.Combine(Path.GetTempPath(), "modules_" + Guid.NewGuid().ToString("N") + ".json");
        private readonly Process stub;

        public ModuleLine(string modules)
        {
            File.WriteAllText(ModulesFile, modules);
            string link = Path.Combine(Directory.GetCurrentDirectory(), "COM" + Port);
            stub = Process.Start(new ProcessStartInfo("python3", "\"" + Repo("stubs/modules.py") + "\" \"" + link + "\" \"" + ModulesFile + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            // Blocks until the script prints its first line, so no test talks to the link before
            // the script is ready.
            stub.StandardOutput.ReadLine();
        }

        public static string Repo(string path)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs parent folders from the binaries until one holds stubs. TrimEnd drops a
            // trailing slash so that GetDirectoryName steps up one level instead of only removing
            // the slash.
            while (!Directory.Exists(Path.Combine(dir, "stubs")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return Path.Combine(dir, path);
        }

        /// <summary>
        /// Closes the ports and forgets them
        /// </summary>
        public static void Reset()
        {
            IOAPI.uart_Close(Port);
            IOAPI.InterfaceContainer.Clear();
        }

        public static CIO Module(short address, int baudIndex, short protocol = 0, short checksum = 0)
        {
            return new CIO { usePort = Port, netAddress = address, useBaudrate = baudIndex, useProtocol = protocol, useChecksum = checksum, useTimeout = 200 };
        }

        /// <summary>
        /// Opens COM7 at the module's baud rate and format
        /// </summary>
        public static CIO Open(CIO io)
        {
            IOAPI.uart_Open(Port, Var.BaudRateSelection[io.useBaudrate], io.useDataBit, io.useParity, io.useStopBit);
            return io;
        }

        public void Dispose()
        {
            Reset();
            stub.Kill();
            stub.WaitForExit();
            File.Delete(ModulesFile);
        }
    }
}
