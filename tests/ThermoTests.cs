/*
 * Opens the Thermo.dll dialog for the 7018 module at address 5 and checks its temperature list
 * against the values in the fixture's JSON, including after that file is rewritten.
 */
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace LANNOTRA.Tests
{
    public class ThermoLine : ModuleLine
    {
        public const string Modules = @"[
            {""address"": 5, ""id"": ""7018"", ""protocol"": ""dcon"", ""baud"": 6, ""temps"": [25.12, 30.0, 18.5, 0, 0, 0, 0, -4.25]}]";

        public ThermoLine() : base(Modules) { }
    }

    public class ThermoTests : IClassFixture<ThermoLine>
    {
        private readonly ThermoLine line;

        public ThermoTests(ThermoLine line)
        {
            this.line = line;
        }

        private static string[] Temperatures()
        {
            string[] shown = null;
            Dialogs.Open("Thermo.dll", Dialogs.Module("7018", 5, 6), false, form =>
            {
                Assert.Equal("7018", form.Text);
                shown = ((ListBox)Dialogs.Find(form, "lstTemperature")).Items.Cast<string>().ToArray();
            });
            return shown;
        }

        [Fact]
        public void DialogListsEachChannelsTemperatureAsTheModuleHoldsIt()
        {
            string[] shown = Temperatures();
            Assert.Equal(8, shown.Length);
            // Each value is shown with two decimals, so -4.25 stays as written and 26.5 later
            // shows as 26.50.
            Assert.Equal(new[] { "CH0: 25.12 °C", "CH7: -4.25 °C" }, new[] { shown[0], shown[7] });
            File.WriteAllText(line.ModulesFile, ThermoLine.Modules.Replace("25.12", "26.5"));
            // Gives the script time to pick up the rewritten file before the dialog reads again.
            Thread.Sleep(300);
            Assert.Equal("CH0: 26.50 °C", Temperatures()[0]);
        }
    }
}
