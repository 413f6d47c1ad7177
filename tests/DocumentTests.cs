/*
 * Checks how the program's INI files under the system folder beside the test binaries are read and
 * written: search options in config.ini, found modules in io.ini, and module descriptors with
 * their list in the module folder. Most tests write or delete the file they then read.
 * module_list.ini is copied as text first and written back afterwards. The found-module tests
 * clear the static IOAPI interface container with ModuleLine.Reset before and after, because
 * Document loads into the same state that the other tests use.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace LANNOTRA.Tests
{
    /// <summary>
    /// The INI files of the program: search options, found modules, module descriptors
    /// </summary>
    public class DocumentTests
    {
        private static readonly string SystemPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "system");

        [Fact]
        public void MissingSearchOptionsAreWrittenWithTheDefaults()
        {
            // With config.ini gone, Init has to write the defaults. The second Init reads that
            // file back, and the two set baud keys cc6 and ccA come out as the list {10, 6}.
            File.Delete(Path.Combine(SystemPath, "config.ini"));
            Document.Init();
            string config = File.ReadAllText(Path.Combine(SystemPath, "config.ini"));
            Assert.Contains("port=1", config);
            Assert.Contains("end=255", config);
            Assert.Contains("cc6=1", config);
            Assert.Contains("cc7=0", config);
            Assert.Contains("ccA=1", config);
            Document.Init();
            Assert.Equal(new object[] { 10, 6 }, Utility.sOption.baudrate.ToArray());
        }

        [Fact]
        public void SearchOptionsAreLoaded()
        {
            File.WriteAllText(Path.Combine(SystemPath, "config.ini"), "[COM]\nport=3\nstart=9\nend=2\ntimeout=150\ncc3=0\ncc4=0\ncc5=0\n"
                + "cc6=0\ncc7=1\ncc8=0\ncc9=0\nccA=0\ncheck0=False\ncheck1=False\ndcon=False\nrtu=False\nascii=True\nn81=False\nn82=False\neven=False\nodd=True\n");
            Document.Init();
            SearchComportOption option = Utility.sOption;
            // The pair start=9, end=2 reads back as 0 and 255, the full address range, while the
            // port and the timeout are kept as written.
            Assert.Equal(new object[] { 3, 0, 255, 150 }, new object[] { (int)option.portNumber, (int)option.startAddress, (int)option.endAddress, (int)option.useTimeout });
            // Only cc7 is 1, so the baud list holds just index 7.
            Assert.Equal(new object[] { 7 }, option.baudrate.ToArray());
            // no checksum choice searches without checksum
            Assert.True(option.noChecksum && !option.needChecksum);
            Assert.True(option.useASCII && !option.useDCON && !option.useRTU);
            Assert.True(option.useOdd && !option.useN81);
        }

        [Fact]
        public void FoundModulesAreSavedAndReadBackUnderTheirID()
        {
            ModuleLine.Reset();
            // The interface is made at 19200 baud with parity code 2. After the save and reload,
            // the device carries these as baud index 7 and parity 2.
            IOAPI.uart_Create(ModuleLine.Port, 19200, 8, 2, 1);
            ClientInterface client = IOAPI.GetClient(0, ModuleLine.Port);
            client.Add(new CIO { usePort = ModuleLine.Port, netAddress = 5, useProtocol = 1 });
            client[0].module.ID = "7050";
            client[0].module.configList.Add(new IOModule.CmdPattern("DataFormat") { cmd = "~05F2" });
            client.useProtocol = 1;
            Utility.OSPlatform = 0;
            Assert.True(Document.SaveSearchIOInfo());
            // Clearing the container between the save and the load means GetClient below sees only
            // what LoadSearchIOInfo read from the file.
            ModuleLine.Reset();
            Assert.True(Document.LoadSearchIOInfo());
            CIO io = IOAPI.GetClient(0, ModuleLine.Port)[0];
            Assert.Equal("7050", io.module.ID);
            Assert.Equal(new object[] { 5, 1, 7, 2 }, new object[] { (int)io.netAddress, (int)io.useProtocol, io.useBaudrate, (int)io.useParity });
            Assert.Equal(new[] { "DataFormat ~05F2" }, io.module.configList.Select(c => c.name + " " + c.cmd));
            ModuleLine.Reset();
        }

        [Fact]
        public void FoundModulesOfANetworkInterfaceStayWithIt()
        {
            ModuleLine.Reset();
            // Interface 00 is a network one found by IP, and interface 01 is serial on port 7.
            // Each device name loses its text up to the dash, so I-7050 is read as ID 7050.
            File.WriteAllText(Path.Combine(SystemPath, "io.ini"), "[Driver]\nInterfaceCount=2\n"
                + "[Interface_00]\nInterfaceType=1\nIP=127.0.0.1\nDeviceCount=1\n[Interface_00_Device_000]\nDeviceName=I-7050\nNetID=1\n"
                + "[Interface_01]\nInterfaceType=0\nPort=7\nBaudrate=9600\nDeviceCount=1\n[Interface_01_Device_000]\nDeviceName=I-7018\nNetID=5\n");
            Assert.True(Document.LoadSearchIOInfo());
            ClientInterface network = IOAPI.InterfaceContainer[0];
            Assert.Equal(new object[] { 1, "127.0.0.1", "7050" }, new object[] { (int)network.interfaceType, network.IP, network.Single().module.ID });
            Assert.Equal("7018", IOAPI.GetClient(0, ModuleLine.Port).Single().module.ID);
            ModuleLine.Reset();
        }

        [Fact]
        public void ModuleDescriptorsAreReadWrittenAndListed()
        {
            CIO io = new CIO();
            Assert.True(Document.LoadModuleINI("7050", ref io));
            Assert.Equal(new object[] { 7, 8, "DIO.dll", "LANNOTRA", "DIO" },
                new object[] { (int)io.module.diCh, (int)io.module.doCh, io.module.moduleDLL, io.module.moduleNameSpace, io.module.moduleClass });
            // No descriptor exists for NONE, so loading and saving it both fail. Saving TEST below
            // succeeds once its empty file exists.
            Assert.False(Document.LoadModuleINI("NONE", ref io));
            Assert.False(Document.SaveModuleINI("NONE", io));

            string test = Path.Combine(SystemPath, "module", "TEST.ini");
            string list = Path.Combine(SystemPath, "module", "module_list.ini");
            // The list text is kept here and written back after LoadModuleList, since
            // SaveModuleINI adds the saved ID to the list.
            string listed = File.ReadAllText(list);
            File.WriteAllText(test, "");
            io.module.doCh = 4;
            Assert.True(Document.SaveModuleINI("TEST", io));
            Assert.True(Document.SaveModuleINI("TEST", io));
            CIO read = new CIO();
            // Reading into a fresh CIO shows that the changed doCh of 4 reached the file.
            Assert.True(Document.LoadModuleINI("TEST", ref read));
            Assert.Equal(4, read.module.doCh);
            File.Delete(test);

            string[] ids = new string[8];
            int count = 0;
            Assert.True(Document.LoadModuleList(ids, ref count));
            File.WriteAllText(list, listed);
            // the saved module joins the list once
            Assert.Equal(new[] { "7050", "VW08", "7018", "TEST" }, ids.Take(count));
        }
    }
}
