/*
 * Runs the COM7 search and the program's start against the five modules of SearchLine, which
 * differ in protocol, checksum, baud index and data format. Search resets the interfaces, installs
 * the options, opens the port and searches. It then renders each found device as address, ID,
 * protocol, checksum, baud index and parity. Option limits the search to addresses 1 to 4 at baud
 * indexes 6 and 10, and each test changes only the choices it probes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace LANNOTRA.Tests
{
    public class SearchLine : ModuleLine
    {
        public SearchLine() : base(@"[
            {""address"": 1, ""id"": ""7090"", ""protocol"": ""dcon"", ""baud"": 6},
            {""address"": 2, ""id"": ""7091"", ""protocol"": ""dcon"", ""baud"": 10, ""checksum"": true},
            {""address"": 3, ""id"": ""7092"", ""protocol"": ""rtu"", ""baud"": 6},
            {""address"": 4, ""id"": ""7093"", ""protocol"": ""dcon"", ""baud"": 6, ""format"": 2},
            {""address"": 5, ""id"": ""7094"", ""protocol"": ""ascii"", ""baud"": 6, ""format"": 2}]") { }
    }

    /// <summary>
    /// The start and the search against the module stand-in
    /// </summary>
    public class SearchTests : IClassFixture<SearchLine>
    {
        private static readonly string ConfigPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "system", "config.ini");

        private static List<string> Search(SearchComportOption option)
        {
            ModuleLine.Reset();
            Utility.sOption = option;
            Assert.True(Utility.OpenCom(ModuleLine.Port));
            Utility.SearchComport();
            return IOAPI.GetClient(0, ModuleLine.Port).Select(io => io.netAddress + " " + io.module.ID + " " + io.useProtocol
                + " " + io.useChecksum + " " + io.useBaudrate + " " + io.useParity).ToList();
        }

        private static SearchComportOption Option()
        {
            SearchComportOption option = new SearchComportOption { portNumber = ModuleLine.Port, startAddress = 1, endAddress = 4, useTimeout = 100 };
            option.baudrate.Clear();
            option.baudrate.Add(6);
            option.baudrate.Add(10);
            return option;
        }

        [Fact]
        public void SearchFindsEachModuleOnceInItsProtocolChecksumAndBaud()
        {
            SearchComportOption option = Option();
            option.needChecksum = true;
            option.useRTU = true;
            option.useASCII = true;
            // Module 4, in format 2, is not found under these options, and module 5 lies above the
            // end address. That leaves three modules, each found once with the settings it
            // answered to.
            Assert.Equal(new[] { "1 7090 0 0 6 0", "2 7091 0 1 10 0", "3 7092 1 0 6 0" }, Search(option).OrderBy(s => s));
            Assert.False(Utility.SearchRun);
        }

        [Fact]
        public void SearchAsksInTheDataFormatOfTheOptions()
        {
            SearchComportOption option = Option();
            // With N,8,1 off and even on, only the format 2 module at address 4 is found, with
            // parity 2.
            option.useN81 = false;
            option.useEven = true;
            Assert.Equal(new[] { "4 7093 0 0 6 2" }, Search(option));
            // Modbus ASCII alone: the port leaves N,8,1 for the format asked
            option.useDCON = false;
            option.useASCII = true;
            option.endAddress = 5;
            Assert.Equal(new[] { "5 7094 3 0 6 2" }, Search(option));
        }

        [Fact]
        public void CloseComEndsTheSearchAndClosesThePort()
        {
            Search(Option());
            Utility.ServicePort = ModuleLine.Port;
            Utility.CloseCom(ModuleLine.Port);
            Assert.False(IOAPI.GetClient(0, ModuleLine.Port)._IOPort.IsOpen);
        }

        [Fact]
        public void StartListsAndSavesTheFoundModulesAndTheOfflineStartReadsThemBack()
        {
            // The config asks for addresses 1 to 3, baud keys cc6 and ccA, both checksum choices,
            // DCON and RTU, and N,8,1 only. The three modules found are printed as lines starting
            // with COM.
            File.WriteAllText(ConfigPath, "[COM]\nport=7\nstart=1\nend=3\ntimeout=100\ncc3=0\ncc4=0\ncc5=0\ncc6=1\ncc7=0\ncc8=0\ncc9=0\nccA=1\n"
                + "check0=True\ncheck1=True\ndcon=True\nrtu=True\nascii=False\nn81=True\nn82=False\neven=False\nodd=False\n");
            string[] modules = { "COM7 address 1 7090 DCON 9600 baud", "COM7 address 2 7091 DCON checksum 115200 baud", "COM7 address 3 7092 Modbus RTU 9600 baud" };
            ModuleLine.Reset();
            Assert.Equal(modules, Start());
            ModuleLine.Reset();
            // The offline start reads back the modules that the first start saved. The third and
            // fourth words of each line are the address and the ID.
            string[] offline = Start("offline");
            Assert.Equal(new[] { "1 7090", "2 7091", "3 7092" }, offline.Select(line => line.Split(' ')[2] + " " + line.Split(' ')[3]));
        }

        private static string[] Start(params string[] args)
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            // Main prints to Console. The writer is swapped in here and restored in finally, even
            // if Main throws.
            Console.SetOut(output);
            try
            {
                Program.Main(args);
            }
            finally
            {
                Console.SetOut(console);
            }
            // Trimming after splitting on newline removes any carriage return, and only lines
            // starting with COM are kept.
            return output.ToString().Split('\n').Where(line => line.StartsWith("COM")).Select(line => line.Trim()).ToArray();
        }
    }
}
