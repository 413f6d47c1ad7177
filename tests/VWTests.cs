/*
 * Drives the VW.dll dialog for the VW08 module at address 4 of VWLine. The tests cover reading a
 * channel, storing settings, changing the baud rate, the event log, the about list, translated
 * captions and the commands kept for a slot module. The fixture file holds the readings under keys
 * 2 and 3. A test that rewrites it puts it back, because later tests in the class read the same
 * values. Open hands Dialogs the io, the offline flag and the work to run while the dialog is
 * shown.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace LANNOTRA.Tests
{
    public class VWLine : ModuleLine
    {
        public const string Modules = @"[
            {""address"": 4, ""id"": ""VW08"", ""protocol"": ""dcon"", ""baud"": 6, ""firmware"": ""A1.02"",
             ""vw"": {""2"": {""3"": {""freq"": 812.5, ""rtd"": 25.1, ""thermistor"": 24.9, ""resistance"": 350.0}}}}]";

        public VWLine() : base(Modules) { }
    }

    public class VWTests : IClassFixture<VWLine>
    {
        private readonly VWLine line;

        public VWTests(VWLine line)
        {
            this.line = line;
        }

        private static void Open(CIO io, bool offline, Action<Form> work)
        {
            Dialogs.Open("VW.dll", io, offline, work);
        }

        /// <summary>
        /// Clicks the read button, then pumps messages for four times the dialog's TimeOut plus 600
        /// ms so the answers can arrive. It returns the frequency, RTD, thermistor and register
        /// texts in that order.
        /// </summary>
        private static string[] ReadChannel3(Form form)
        {
            Dialogs.Click(form, "btnReadVW2");
            Dialogs.Pump(4 * ((Config_VW)Dialogs.Get<Config_VW>(form, "mIO")).TimeOut + 600);
            return new[] { "txtFreq2", "txtRTD2", "txtThermistor2", "txtRegister2" }.Select(name => Dialogs.Find(form, name).Text).ToArray();
        }

        [Fact]
        public void DialogReadsTheChosenBoardsChannel()
        {
            Open(Dialogs.Module("VW08", 4, 6), false, form =>
            {
                // Reading before cboVWAddress is chosen brings up a message box captioned
                // Warnning.
                Assert.Equal("Warnning", Dialogs.MessageBoxOf(() => Dialogs.Click(form, "btnReadVW2")));
                ((ComboBox)Dialogs.Find(form, "cboVWAddress")).SelectedIndex = 2;
                // Values are shown with four integer digits and three decimals, so 812.5 reads as
                // 0812.500.
                Assert.Equal(new[] { "0812.500", "0025.100", "0024.900", "0350.000" }, ReadChannel3(form));
                File.WriteAllText(line.ModulesFile, VWLine.Modules.Replace("812.5", "900.25"));
                Thread.Sleep(300);
                Assert.Equal("0900.250", ReadChannel3(form)[0]);
                // Writes the original list back for the tests that follow.
                File.WriteAllText(line.ModulesFile, VWLine.Modules);
            });
        }

        [Fact]
        public void SetStoresTimeoutFrequencyRangeAndTriggerTime()
        {
            CIO io = Dialogs.Module("VW08", 4, 6);
            Open(io, false, form =>
            {
                Dialogs.Find(form, "txtTimeout").Text = "150";
                ((ComboBox)Dialogs.Find(form, "cboVWFreq")).SelectedIndex = 3;
                ((ComboBox)Dialogs.Find(form, "cboVWTrigger")).SelectedIndex = 7;
                // The second Open below must show these three values again.
                Dialogs.Click(form, "btnSetting");
            });
            Open(io, false, form =>
            {
                Assert.Equal("150", Dialogs.Find(form, "txtTimeout").Text);
                Assert.Equal(3, ((ComboBox)Dialogs.Find(form, "cboVWFreq")).SelectedIndex);
                Assert.Equal(7, ((ComboBox)Dialogs.Find(form, "cboVWTrigger")).SelectedIndex);
                // a timeout that is no number is refused, and the rest is still set
                Dialogs.Find(form, "txtTimeout").Text = "abc";
                ((ComboBox)Dialogs.Find(form, "cboVWFreq")).SelectedIndex = 1;
                Dialogs.Click(form, "btnSetting");
                Assert.Equal("150", Dialogs.Find(form, "txtTimeout").Text);
                short freq = 0;
                Dialogs.Get<Config_VW>(form, "mIO").GetFreqIndex(ref freq);
                Assert.Equal(1, freq);
            });
        }

        [Fact]
        public void DialogWithoutTheModulesSettingsStillOpensAndCloses()
        {
            // baud code 0 names no baud rate, so the module's settings can't be read
            Assert.Null(Dialogs.Get<Config_VW>(Dialogs.OpenAndExit("VW.dll", Dialogs.Module("VW08", 4, 0)), "mIO"));
        }

        [Fact]
        public void SetWithANewBaudRateMovesTheModuleAndItIsStillRead()
        {
            CIO io = Dialogs.Module("VW08", 4, 6);
            Open(io, false, form =>
            {
                ComboBox baud = (ComboBox)Dialogs.Find(form, "cboBaudrate");
                baud.SelectedIndex = 3;
                Dialogs.Click(form, "btnSetting");
                // Index 3 of the baud list is 19200, and after Set the channel is still read at
                // that rate.
                Assert.Equal("19200", baud.Text);
                ((ComboBox)Dialogs.Find(form, "cboVWAddress")).SelectedIndex = 2;
                Assert.Equal("0812.500", ReadChannel3(form)[0]);
                baud.SelectedIndex = 4;
                Dialogs.Click(form, "btnSetting");
            });
            // The last Set leaves io on baud code 6, the rate at which the other tests in this
            // class open the module.
            Assert.Equal(6, io.useBaudrate);
        }

        [Fact]
        public void EventLogListsCommandsAndSavesAndClearsThem()
        {
            Open(Dialogs.Module("VW08", 4, 6), false, form =>
            {
                // The dialog's Activated handler is raised before the reads whose commands the log
                // must list.
                Dialogs.Activate(form, "UI_VW_Activated", 10);
                ((ComboBox)Dialogs.Find(form, "cboVWAddress")).SelectedIndex = 2;
                // Reading must log the commands it sent, among them the frequency and resistance
                // reads named here.
                Dialogs.EventLogListsSavesAndClears(form, "VW08", () => ReadChannel3(form),
                    "Read Frequency[ #04B23F ]", "Read Resistance[ #04B23O ]");
            });
        }

        [Fact]
        public void AboutListsTheVersionsOfDialogSupportAndProtocol()
        {
            // Offline is enough here. The list names the dialog, its support and Protocol.dll, and
            // the first two are both VW.dll.
            Open(Dialogs.Module("VW08", 4, 6), true, form =>
                Assert.Equal(new[] { "VW.dll Version :1.0.0.0", "VW.dll Version :1.0.0.0", "Protocol.dll Version :1.0.0.0" },
                    ((ListBox)Dialogs.Find(form, "lstAbout")).Items.Cast<string>()));
        }

        [Fact]
        public void CaptionsAreShownInTheChosenLanguage()
        {
            // InLanguage supplies captions as key=value pairs by control name, and these replace
            // the defaults while the dialog is open.
            Dialogs.InLanguage("btnExit=Beenden\nlbTimeout=Wartezeit\n", () => Open(Dialogs.Module("VW08", 4, 6), true, form =>
            {
                Assert.Equal("Beenden", Dialogs.Find(form, "btnExit").Text);
                Assert.Equal("Wartezeit", Dialogs.Find(form, "lbTimeout").Text);
            }));
        }

        [Fact]
        public void SlotModuleSavesItsConfigurationCommandsWhenTheDialogCloses()
        {
            CIO io = Dialogs.Module("VW08", 0, 6);
            // A slot location makes this a slot module. Its baud combo is disabled, and its
            // settings are saved as commands for slot 1 when the dialog closes.
            io.slotLocate = 1;
            Open(io, true, form =>
            {
                Assert.False(Dialogs.Find(form, "cboBaudrate").Enabled);
                ((ComboBox)Dialogs.Find(form, "cboVWTrigger")).SelectedIndex = 3;
                ((ComboBox)Dialogs.Find(form, "cboVWFreq")).SelectedIndex = 1;
                Dialogs.Click(form, "btnSetting");
            });
            Assert.Equal(new[] { "%0000400600", "~00F0", "~00VF1", "~00VT3" }, Dialogs.SlotCommands(1, "VW08"));
        }
    }
}
