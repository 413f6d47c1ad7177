/*
 * Tests the 7050 digital I/O plug-in against the modules that DIOLine describes, either through
 * Config_DIO directly or by opening the DIO.dll dialog with Dialogs and working its controls. All
 * tests in the class share one DIOLine, so the module state one test leaves is what the next one
 * finds. For this reason, tests that change outputs, inputs or settings turn them back before they
 * end. Values are checked both as a packed number, with one bit per channel, and as a byte array
 * with one entry per channel.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace LANNOTRA.Tests
{
    public class DIOLine : ModuleLine
    {
        /// <summary>
        /// Describes a DCON 7050 at address 1 and a Modbus RTU 7050 at address 3, both with baud
        /// code 6 and seven inputs; of the two, only the RTU module starts with input 1 high.
        /// </summary>
        public const string Modules = @"[
            {""address"": 1, ""id"": ""7050"", ""protocol"": ""dcon"", ""baud"": 6, ""firmware"": ""B2.00"", ""di"": [0, 0, 0, 0, 0, 0, 0]},
            {""address"": 3, ""id"": ""7050"", ""protocol"": ""rtu"", ""baud"": 6, ""di"": [0, 1, 0, 0, 0, 0, 0]}]";

        public DIOLine() : base(Modules) { }
    }

    /// <summary>
    /// xUnit creates one DIOLine for the whole class and passes it to each test's constructor.
    /// </summary>
    public class DIOTests : IClassFixture<DIOLine>
    {
        private readonly DIOLine line;

        public DIOTests(DIOLine line)
        {
            this.line = line;
        }

        /// <summary>
        /// The defaults reach the DCON module at address 1; Online(3, 1) reaches the RTU module at
        /// address 3.
        /// </summary>
        private static Config_DIO Online(short address = 1, short protocol = 0)
        {
            return new Config_DIO(Dialogs.Module("7050", address, 6, protocol), false);
        }

        /// <summary>
        /// Reads the outputs, fails the test unless the read returns 0, and returns the packed
        /// value; the bit array is sized from DOCh.
        /// </summary>
        private static uint DO(Config_DIO dio)
        {
            uint value = 0;
            Assert.Equal(0, dio.ReadDO(ref value, new byte[dio.DOCh]));
            return value;
        }

        private static void Open(CIO io, bool offline, Action<Form> work)
        {
            Dialogs.Open("DIO.dll", io, offline, work);
        }

        [Fact]
        public void DialogWritesADOChannelAndReadsItBack()
        {
            Open(Dialogs.Module("7050", 1, 6), false, form =>
            {
                // DIOLine's firmware B2.00 appears in the title as B200.
                Assert.Equal("7050Firmware[B200]", form.Text);
                Assert.Equal("9600", Dialogs.Find(form, "cboBaudrate").Text);
                CheckBox[] btnDO = Dialogs.Get<CheckBox[]>(form, "btnDO");
                // Lets the dialog's monitor run for 300 ms before and after the click, which
                // toggles DO3.
                Dialogs.Activate(form, "frmDIO_Activated", 300);
                Dialogs.Call(form, "DOButtonHandler", btnDO[3], EventArgs.Empty);
                Dialogs.Activate(form, "frmDIO_Activated", 300);
                // DO3 alone gives 1 << 3 = 8, shown as eight hex digits followed by h.
                Assert.Equal("00000008h", Dialogs.Find(form, "lbDOValue").Text);
                Assert.True(btnDO[3].Checked);
                // The second click turns DO3 off again, and after the dialog closes a fresh
                // Config_DIO must read all outputs as 0.
                Dialogs.Call(form, "DOButtonHandler", btnDO[3], EventArgs.Empty);
            });
            Assert.Equal(0u, DO(Online()));
        }

        [Fact]
        public void EventLogListsCommandsAndSavesAndClearsThem()
        {
            Open(Dialogs.Module("7050", 1, 6), false, form =>
            {
                Dialogs.Activate(form, "frmDIO_Activated", 100);
                // Clear Latch sends $01C to the module at address 01, and the same text must
                // appear both in the list and in the saved log.
                Dialogs.EventLogListsSavesAndClears(form, "7050", () => Dialogs.Click(form, "btnClrLatch"),
                    "Clear DI Latch[ $01C ]", "Clear DI Latch[ $01C ]");
            });
        }

        [Fact]
        public void AboutListsTheVersionsOfDialogSupportAndProtocol()
        {
            Open(Dialogs.Module("7050", 1, 6), false, form =>
            {
                string[] about = ((ListBox)Dialogs.Find(form, "lstAbout")).Items.Cast<string>().ToArray();
                // DIO.dll's version is listed twice, followed by Protocol.dll's.
                Assert.Equal(new[] { "DIO.dll Version :1.0.0.0", "DIO.dll Version :1.0.0.0", "Protocol.dll Version :1.0.0.0" }, about);
            });
        }

        [Fact]
        public void CaptionsAreShownInTheChosenLanguage()
        {
            Dialogs.InLanguage("btnExit=Beenden\ntbDI=Eingänge\n", () => Open(Dialogs.Module("7050", 1, 6), true, form =>
            {
                Assert.Equal("Beenden", Dialogs.Find(form, "btnExit").Text);
                Assert.Equal("Eingänge", Dialogs.Find(form, "tbDI").Text);
                // btnSetting has no line in the German file, so it keeps its English caption.
                Assert.Equal("Set", Dialogs.Find(form, "btnSetting").Text);
            }));
            // the English captions were saved from the dialog
            Assert.Contains("btnExit=Exit", File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "language", "UI_English.ini")));
        }

        [Fact]
        public void SlotModuleSavesItsConfigurationCommandsWhenTheDialogCloses()
        {
            CIO io = Dialogs.Module("7050", 0, 6);
            io.slotLocate = 0;
            // Offline, at address 0 in slot 0, the dialog's Set button is disabled.
            Open(io, true, form => Assert.False(Dialogs.Find(form, "btnSetting").Enabled));
            // Closing the dialog saved three commands, in this order, for slot 0 under the
            // module's ID, and Document loads the same three back for the first slot.
            Assert.Equal(new[] { "%0000400600", "~00F0", "~003000" }, Dialogs.SlotCommands(0, "7050"));
            Assert.True(Document.LoadAutoConfigCmd(string.Empty));
            Assert.Equal(3, Document.configArr[0].ConfigCmd.Count);
        }

        [Fact]
        public void ValuesComeAsANumberAndOneBytePerChannel()
        {
            Config_DIO dio = Online();
            dio.WriteDO(0, 1);
            dio.WriteDO(5, 1);
            uint value = 0;
            byte[] bits = new byte[8];
            Assert.Equal(0, dio.ReadDO(ref value, bits));
            // Channels 0 and 5 give 1 + 32 = 0x21, and bits holds a 1 at positions 0 and 5.
            Assert.Equal(0x21u, value);
            Assert.Equal(new byte[] { 1, 0, 0, 0, 0, 1, 0, 0 }, bits);
            dio.WriteDO(0, 0);
            dio.WriteDO(5, 0);
            Assert.Equal(0u, DO(dio));
        }

        [Fact]
        public void EdgesOfTheInputsSetTheLatchesAndCount()
        {
            Config_DIO dio = Online();
            // The latches and channel 2's counter are cleared first, so only the changes below are
            // seen.
            dio.ClearDILatch();
            dio.ClearDICnt(2);
            // Input 2 goes high, then low, then high again.
            SetInputs("[0, 0, 1, 0, 0, 0, 0]");
            SetInputs("[0, 0, 0, 0, 0, 0, 0]");
            SetInputs("[0, 0, 1, 0, 0, 0, 0]");
            uint di = 0, hi = 0, lo = 0, count = 0;
            byte[] bits = new byte[7];
            Assert.Equal(0, dio.ReadDI(ref di, bits));
            Assert.Equal(new byte[] { 0, 0, 1, 0, 0, 0, 0 }, bits);
            dio.ReadDIHiLatch(ref hi, bits);
            dio.ReadDILoLatch(ref lo, bits);
            dio.ReadDICnt(2, ref count);
            // Input 2 is bit value 4 in the current inputs and in both latches, and its counter
            // reads 2 after the two high pulses.
            Assert.Equal(new uint[] { 4, 4, 4, 2 }, new[] { di, hi, lo, count });
            Assert.Equal(0, dio.ClearDILatch());
            Assert.Equal(0, dio.ClearDICnt(2));
            dio.ReadDIHiLatch(ref hi, bits);
            dio.ReadDICnt(2, ref count);
            Assert.Equal(new uint[] { 0, 0 }, new[] { hi, count });
            // Sets the inputs back to all zero for the tests that follow.
            SetInputs("[0, 0, 0, 0, 0, 0, 0]");
        }

        private void SetInputs(string di)
        {
            // Only the first module's di matches the replaced text, because the RTU module's
            // starts with [0, 1; so only address 1 gets the new inputs, and the test then waits
            // 300 ms before reading.
            File.WriteAllText(line.ModulesFile, DIOLine.Modules.Replace("\"di\": [0, 0, 0, 0, 0, 0, 0]", "\"di\": " + di));
            Thread.Sleep(300);
        }

        [Fact]
        public void HostWatchdogTimeoutPutsTheSafeValueUntilReset()
        {
            Config_DIO dio = Online();
            dio.WriteDO(1, 1);
            // With DO1 on, SetSafeValue stores output value 2 as the safe value; DO1 is then
            // turned off, so a later reading of 2 can only come from the watchdog.
            Assert.Equal(0, dio.SetSafeValue());
            dio.WriteDO(1, 0);
            dio.WDTEnabled = true;
            dio.WDTTimeout = 3;
            Assert.Equal(0, dio.UpdateWDTTimeoutStatus());
            // Clearing WDTEnabled locally before GetWDTConfig shows that true and 3 are read back
            // from the module.
            dio.WDTEnabled = false;
            Assert.Equal(0, dio.GetWDTConfig());
            Assert.True(dio.WDTEnabled);
            Assert.Equal(3, dio.WDTTimeout);
            // Calling HostOK every 100 ms for six rounds keeps the watchdog from timing out. The
            // 600 ms without it lets it time out, and the outputs then read the safe value 2.
            for (int i = 0; i < 6; i++)
            {
                Thread.Sleep(100);
                dio.HostOK();
            }
            Assert.False(dio.WDTStatus());
            Thread.Sleep(600);
            Assert.True(dio.WDTStatus());
            Assert.Equal(2u, DO(dio));
            // The watchdog is disabled and reset, and DO1 is turned off, so later tests find no
            // timeout.
            dio.WDTEnabled = false;
            dio.UpdateWDTTimeoutStatus();
            Assert.Equal(0, dio.ResetWDT());
            Assert.False(dio.WDTStatus());
            dio.WriteDO(1, 0);
        }

        [Fact]
        public void DialogSetsTheWatchdogTimeAndKeepsItForATimeThatIsNoNumber()
        {
            Open(Dialogs.Module("7050", 1, 6), false, form =>
            {
                Config_DIO dio = Dialogs.Get<Config_DIO>(form, "mIO");
                TextBox time = (TextBox)Dialogs.Find(form, "txtWDTTime");
                foreach (string text in new[] { "3", "abc" })
                {
                    time.Text = text;
                    Dialogs.Click(form, "btnSetWDT");
                    Assert.Equal(0, dio.GetWDTConfig());
                    // Text 3 is read back as 30, and text abc leaves the 30 unchanged.
                    Assert.Equal(30, dio.WDTTimeout);
                }
                time.Text = "0";
                Dialogs.Click(form, "btnSetWDT");
            });
        }

        [Fact]
        public void DialogWithoutTheModulesSettingsStillOpensAndCloses()
        {
            // baud code 0 names no baud rate, so the module's settings can't be read
            Assert.Null(Dialogs.Get<Config_DIO>(Dialogs.OpenAndExit("DIO.dll", Dialogs.Module("7050", 1, 0)), "mIO"));
        }

        [Fact]
        public void PowerOnValueAndResponseDelayAreStoredAndReadBack()
        {
            Config_DIO dio = Online();
            // DO6, stored as the power-on value, reads back as 0x40 with bits[6] set, even though
            // DO6 was turned off in the meantime.
            dio.WriteDO(6, 1);
            Assert.Equal(0, dio.SetPowerOnValue());
            dio.WriteDO(6, 0);
            uint value = 0;
            byte[] bits = new byte[8];
            Assert.Equal(0, dio.GetPowerOnValue(ref value, bits));
            Assert.Equal(0x40u, value);
            Assert.Equal(1, bits[6]);
            short delay = 0;
            // The response delay of 12 is set and read back from the module unchanged.
            Assert.Equal(0, dio.SetDelayTime(12));
            Assert.Equal(0, dio.GetDelayTime(ref delay));
            Assert.Equal(12, delay);
        }

        [Fact]
        public void NewSettingsMoveTheModuleAndItIsStillReached()
        {
            Open(Dialogs.Module("7050", 1, 6), false, form =>
            {
                Config_DIO dio = Dialogs.Get<Config_DIO>(form, "mIO");
                NumericUpDown address = (NumericUpDown)Dialogs.Find(form, "txtAddress");
                ComboBox baud = (ComboBox)Dialogs.Find(form, "cboBaudrate");
                ComboBox parity = (ComboBox)Dialogs.Find(form, "cboParity");
                // Address 9 and baud list position 0 are read back later as address 9 and baud
                // code 10, which is 115200 in Var.BaudRateSelection.
                address.Value = 9;
                baud.SelectedIndex = 0;
                // E,8,1 and then O,8,1: the dialog shows what was set, and the module is reached with it
                foreach (int position in new[] { 2, 3 })
                {
                    parity.SelectedIndex = position;
                    Dialogs.Click(form, "btnSetting");
                    // After each Set, the dialog keeps the chosen parity and the outputs can still
                    // be read with the new settings.
                    Assert.Equal(position, parity.SelectedIndex);
                    Assert.Equal(0u, DO(dio));
                }
                Assert.Equal(0, dio.GetConfig());
                // Parity list position 3 (O,8,1 in Var.parityS) is read back as parity code 1.
                Assert.Equal(new object[] { 9, 10, 1 }, new object[] { (int)dio.Address, (int)dio.BaudRate, (int)dio.Parity });
                // Address 1, baud position 4 and parity position 0 are set so the module is
                // reached again at address 1 by the tests that follow.
                address.Value = 1;
                baud.SelectedIndex = 4;
                parity.SelectedIndex = 0;
                // an empty response delay is refused, and the rest is still set
                Dialogs.Find(form, "txtDelayTime").Text = "";
                Dialogs.Click(form, "btnSetting");
                Assert.Equal(0u, DO(dio));
            });
        }

        [Fact]
        public void ModbusModuleHasDIAndDOAndNoDCONOperations()
        {
            Config_DIO dio = Online(3, 1);
            // Writing DO2 gives 4, and the RTU module's inputs read 2 because its input 1 starts
            // high.
            Assert.Equal(0, dio.WriteDO(2, 1));
            Assert.Equal(4u, DO(dio));
            uint di = 0;
            byte[] bits = new byte[7];
            Assert.Equal(0, dio.ReadDI(ref di, bits));
            Assert.Equal(2u, di);
            Assert.Equal(1, bits[1]);
            // A power-on value read over Modbus returns ERR_MODBUS_FORMAT, whose text is "Not
            // supported in this protocol".
            Assert.Equal((short)Var.ErrorCode.ERR_MODBUS_FORMAT, dio.GetPowerOnValue(ref di, bits));
            dio.WriteDO(2, 0);
        }

        [Fact]
        public void OfflineNothingIsReadAndSetChangesTheCIO()
        {
            CIO io = Dialogs.Module("7050", 4, 6);
            Config_DIO dio = new Config_DIO(io, true);
            uint value = 0;
            // Offline, the read fails with a non-zero code.
            Assert.NotEqual(0, dio.ReadDO(ref value, new byte[8]));
            dio.Address = 5;
            dio.Checksum = true;
            // UpdateModuleConfig, offline, writes Address and Checksum into the CIO as netAddress
            // 5 and useChecksum 1.
            Assert.Equal(0, dio.UpdateModuleConfig());
            Assert.Equal(new object[] { 5, 1 }, new object[] { (int)io.netAddress, (int)io.useChecksum });
        }
    }
}
