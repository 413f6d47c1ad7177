/*
 * On load the dialog opens the module's serial port with its stored settings, sends a single query
 * and keeps the signed numbers from the reply.
 */
namespace LANNOTRA
{
	using System;
	using System.Globalization;
	using System.Text.RegularExpressions;
	using System.Windows.Forms;

	/// <summary>
	/// The thermocouple module's dialog: titled with the module's ID, it reads the temperatures of the
	/// module's AI channels (DCON #AA) when it loads, online, and lists one line per channel.
	/// </summary>
	public class UI_Thermo : System.Windows.Forms.Form
	{
		private CIO mIO;
		private bool OfflineFlag = false;
		private System.Windows.Forms.ListBox lstTemperature;
		private System.Windows.Forms.Button btnExit;

		public UI_Thermo(CIO io, bool ifOffline)
		{
			mIO = io;
			OfflineFlag = ifOffline;
			InitializeComponent();
			this.Text = io.module.ID;
		}

		private void UI_Thermo_Load(object sender, System.EventArgs e)
		{
			if (OfflineFlag)
				return;
			string rec = string.Empty;
			short readCnt = 0, wT = 0;
			// The stored baud code goes through Var.BaudRateSelection, so code 6 opens the port at
			// 9600.
			IOAPI.uart_Open(mIO.usePort, Var.BaudRateSelection[mIO.useBaudrate], mIO.useDataBit, mIO.useParity, mIO.useStopBit);
			short error = IOAPI.doDCONCmd(mIO, new CmdDebug(0, "Read Temperatures"), ref readCnt, "#" + mIO.netAddress.ToString("X2"), ref rec, ref wT);
			// Every number that starts with a sign is taken: >+025.31-010.00 gives +025.31 and
			// -010.00.
			MatchCollection values = Regex.Matches(rec, @"[+-][0-9.]+");
			// Fewer values than the module's aiCh channels counts as a format error; any values
			// beyond aiCh are ignored.
			if (error != 0 || !rec.StartsWith(">") || values.Count < mIO.module.aiCh)
			{
				// A failed call reports its own error text; a call that succeeded but gave a bad
				// reply reports "Response format error".
				EventCenter.Raise("Read temperatures of " + mIO.module.ID + " failed (" + Var.ErrorCodeStr[error != 0 ? error : (int)Var.ErrorCode.ERR_ResponseFormat] + ")", "UI_Thermo");
				return;
			}
			for (int ch = 0; ch < mIO.module.aiCh; ch++)
			{
				float value = float.Parse(values[ch].Value, CultureInfo.InvariantCulture);
				lstTemperature.Items.Add("CH" + ch + ": " + value.ToString("0.00", CultureInfo.InvariantCulture) + " °C");
			}
		}

		private void btnExit_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void InitializeComponent()
		{
			this.lstTemperature = new System.Windows.Forms.ListBox();
			this.btnExit = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lstTemperature
			// 
			this.lstTemperature.Location = new System.Drawing.Point(12, 12);
			this.lstTemperature.Name = "lstTemperature";
			this.lstTemperature.Size = new System.Drawing.Size(260, 160);
			// 
			// btnExit
			// 
			this.btnExit.Location = new System.Drawing.Point(12, 180);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(74, 24);
			this.btnExit.Text = "Exit";
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// UI_Thermo
			// 
			this.ClientSize = new System.Drawing.Size(284, 214);
			this.Controls.Add(this.lstTemperature);
			this.Controls.Add(this.btnExit);
			this.Name = "UI_Thermo";
			this.Load += new System.EventHandler(this.UI_Thermo_Load);
			this.ResumeLayout(false);
		}
	}
}
