/*
 * Provides a Windows Forms panel for configuring and monitoring one digital I/O module through a
 * Config_DIO wrapper built from the supplied CIO. The constructor fits the form to the module: it
 * drops tabs for absent DO or DI channels, creates per-channel check boxes, labels and buttons in
 * an eight-per-row grid, and enables options by module ID and firmware. On load it reads the
 * communication settings, the power-on and safe DO values and the watchdog settings. On first
 * activation RunMonitor polls DO, DI, latches, counters and watchdog status on the UI thread until
 * runFlag is cleared by Exit, closing or a CONFIG event. Configuration and exception messages
 * arrive through static EventCenter events and are shown only while activated is set.
 */
namespace LANNOTRA
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
		
	public partial class UI_DIO : System.Windows.Forms.Form
	{
		/// <summary>
		/// Wrapper that every read, write and configuration call goes through; it stays null if its
		/// construction throws, which frmDIO_Load checks before setting the title.
		/// </summary>
		private Config_DIO mIO;
		/// <summary>
		/// One check box per DO channel, named "DO" plus the index; DOButtonHandler parses the
		/// index back out of that name.
		/// </summary>
		private System.Windows.Forms.CheckBox[] btnDO;
		private System.Windows.Forms.Label[] lbDI;
		private System.Windows.Forms.Label[] lbHiLatch;
		private System.Windows.Forms.Label[] lbLoLatch;
		private System.Windows.Forms.Label[] lbDICnt;
		/// <summary>
		/// One Clear button per DI counter, named "Clr" plus the index so ClrCntButtonHandler can
		/// recover the channel.
		/// </summary>
		private System.Windows.Forms.Button[] btnClr;
        /// <summary>
        /// Latest live DO bit states (1 means on), filled by ReadDO in RunMonitor. DOButtonHandler
        /// toggles from these values, so frmDIO_Load must allocate the array before any click.
        /// </summary>
        private byte[] doBit;
		private System.Windows.Forms.Label lbWDTStatus;
        private System.Windows.Forms.TabPage tbDI;
        private System.Windows.Forms.Label lbBaudrate;
        private System.Windows.Forms.Label lbProtocol;
        private System.Windows.Forms.Label lbAddress;
        private System.Windows.Forms.ComboBox cboChecksum;
        private System.Windows.Forms.ComboBox cboParity;
        private System.Windows.Forms.ComboBox cboProtocol;
        private System.Windows.Forms.ComboBox cboBaudrate;
        private System.Windows.Forms.Label lbChecksum;
        private System.Windows.Forms.TabControl tabDIO;
        private System.Windows.Forms.TabPage tbConfiguration;
        private System.Windows.Forms.Button btnSetting;
        private System.Windows.Forms.Label lbHex;
        private System.Windows.Forms.Label lbDelayTime;
        private System.Windows.Forms.TextBox txtDelayTime;
        private System.Windows.Forms.Label lbParity;
        private System.Windows.Forms.TabPage tbDO;
        private System.Windows.Forms.Button btnSetSafeValue;
        private System.Windows.Forms.Button btnSetPowerOn;
        private System.Windows.Forms.TabPage tbWDT;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.TabPage tbDILatch;
        private System.Windows.Forms.TabPage tbDICnt;
        private System.Windows.Forms.TabPage tbEvent;
        private System.Windows.Forms.Button btnClrLatch;
        private System.Windows.Forms.ListBox lstEvent;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnResetWDT;
        private System.Windows.Forms.Button btnSetWDT;
        private System.Windows.Forms.CheckBox ckHostOK;
        private System.Windows.Forms.CheckBox ckWDTEnable;
        private System.Windows.Forms.TextBox txtWDTTime;
        private System.Windows.Forms.Label lbWDTSec;
        private System.Windows.Forms.Label lbWDT;
        private System.Windows.Forms.Label lbLo;
        private System.Windows.Forms.Label lbHi;
        private System.Windows.Forms.Label lbReadDO;
        private System.Windows.Forms.Label lbDOValue;
        private System.Windows.Forms.Label lbReadDI;
        private System.Windows.Forms.Label lbDIValue;
        private System.Windows.Forms.Label lbLoLatchValue;
        private System.Windows.Forms.Label lbHiLatchValue;
        private System.Windows.Forms.RadioButton rdoSA;
        private System.Windows.Forms.RadioButton rdoPO;
        private System.Windows.Forms.RadioButton rdoDO;
        private System.Windows.Forms.CheckBox ckLogOption;
        private System.Windows.Forms.Button btnSaveEvent;
        private System.Windows.Forms.NumericUpDown txtAddress;
        private System.Windows.Forms.StatusBar statusBar;
        private System.Windows.Forms.TabPage tbAbout;
        private System.Windows.Forms.ListBox lstAbout;
        /// <summary>
        /// Set on the first Activated event; it gates both EventCenter handlers and keeps
        /// RunMonitor from being started a second time.
        /// </summary>
        private bool activated = false;
        /// <summary>
        /// Loop condition of RunMonitor; clearing it ends polling.
        /// </summary>
        private bool runFlag = false;
        /// <summary>
        /// Offline mode skips the response-delay read at load and every HostOK send.
        /// </summary>
        private bool OfflineFlag = false;
        /// <summary>
        /// Watchdog timeout in seconds as typed when RunMonitor starts; HostOK is sent every tenth
        /// of it.
        /// </summary>
        private float reflashWDT = 0;
        /// <summary>
        /// Set by ConfigID when the module ID and firmware allow the response delay to be read and
        /// written.
        /// </summary>
        private bool supportDelayTime = false;
        /// <summary>
        /// Cleared by ConfigID for protocols above 0 unless the ID qualifies; when false, the
        /// safe-value controls and the watchdog tab are removed.
        /// </summary>
        private bool hasWDTConfig = true;
        public string assemName = string.Empty;
        public string assemVer = string.Empty;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Builds the form for one module. Any exception after InitializeComponent is reported
		/// through EventCenter and leaves the form only partly set up instead of failing
		/// construction.
		/// </summary>
		public UI_DIO(CIO io, bool ifOffline)
		{
			// Name and version of this assembly, listed on the About tab by LoadVer.
			System.Reflection.Assembly executingAssembly = System.Reflection.Assembly.GetExecutingAssembly(); 
			System.Reflection.AssemblyName an = executingAssembly.GetName();
			assemName = an.Name;
			assemVer = an.Version.ToString();

			InitializeComponent();

            // These static subscriptions are removed again in Dispose.
            EventCenter.doConfigEvent += new EventCenter.ConfigEventHandler(this.OnConfigEvent);
			EventCenter.ExceptionEvent += new EventCenter.ExceptionHandler(this.OnExceptionMessage);
	
			try
			{
				mIO = new Config_DIO(io,ifOffline);
				OfflineFlag = ifOffline;
				// Tabs for missing channel types are removed before the controls are built.
				// Because the DO tab is removed only when DOCh is 0, InitDO's TabPages[1] is still
				// the DO tab whenever InitDO runs.
				if(mIO.DOCh == 0)
				{
					tabDIO.Controls.Remove(tbDO);
					tabDIO.Controls.Remove(tbWDT);
				}
				if(mIO.DICh == 0)
				{
					tabDIO.Controls.Remove(tbDI);
					tabDIO.Controls.Remove(tbDILatch); 
					tabDIO.Controls.Remove(tbDICnt); 
				}
     
				if(mIO.DOCh >0)
					InitDO(mIO.DOCh);
				if(mIO.DICh >0)
					InitDI(mIO.DICh);
		
				ConfigID();
				LoadUI();
				// CProtocol 0 allows addresses 0..255; any other protocol uses 1..247, the Modbus
				// slave address range, and disables the checksum option.
				if(mIO.CProtocol < 1)
				{
					txtAddress.Maximum = 255;
					txtAddress.Minimum = 0;
				}
				else
				{
					txtAddress.Maximum = 247;
					txtAddress.Minimum = 1;
					cboChecksum.Enabled = false;
				}
			}
			catch(Exception ex)
			{
				EventCenter.Raise(ex.Message,"Init UI failed ");
			}
		}


        /// <summary>
        /// Shows EventCenter exception messages only after the first activation, so earlier
        /// messages are not shown; exceptionSource becomes the box text and msg its caption.
        /// </summary>
        private void OnExceptionMessage(string exceptionSource, string msg)
        {
            if (activated)
            {
                MessageBox.Show(exceptionSource, msg);
            }
		}
		
		/// <summary>
		/// Decides which options the module supports from the first four characters of mIO.ID and a
		/// minimum firmware value per model, with separate tables for CProtocol above 0 and for
		/// CProtocol 0. Example: with CProtocol above 0, an ID starting "7052" at Firmware 336
		/// enables the delay time, but parity needs 368. An ID shorter than four characters makes
		/// Substring throw; that exception is reported and the remaining steps are skipped.
		/// </summary>
		private void ConfigID()
		{
			try
			{
				// Protocols above 0 start without watchdog configuration; only the two checks
				// below turn it back on.
				if(mIO.CProtocol > 0)
				{
					hasWDTConfig = false;
					if(mIO.ID.Substring(0,4) == "7052" && mIO.Firmware >= 336 )
						supportDelayTime = true;
					else if (mIO.ID.Substring(0,4) == "7065" && mIO.Firmware >= 544)
						supportDelayTime = true;   
					else if (mIO.ID.Substring(0,4) == "7050" && mIO.Firmware >= 336)
						supportDelayTime = true;   
					else if (mIO.ID.Substring(0,4) == "7051" && mIO.Firmware >= 273)
						supportDelayTime = true;   
					else if (mIO.ID.Substring(0,4) == "7058" && mIO.Firmware >= 256)
						supportDelayTime = true;   
					else if (mIO.ID.Substring(0,4) == "7060" && mIO.Firmware >= 368)
						supportDelayTime = true;   
					else if (mIO.ID.Substring(0,4) == "7067" && mIO.Firmware >= 368)
						supportDelayTime = true;   
					else if (mIO.ID.Substring(0,4) == "7045" && mIO.Firmware >= 272)
						supportDelayTime = true;   
					else
						supportDelayTime = false;
					
					if(mIO.ID.Substring(0,4) == "7041" && mIO.Firmware >= 275 )  //parity
						cboParity.Enabled = true;
					else if (mIO.ID.Substring(0,4) == "7045" && mIO.Firmware >= 272)
						cboParity.Enabled = true;   
					else if (mIO.ID.Substring(0,4) == "7050" && mIO.Firmware >= 368)
						cboParity.Enabled = true;   
					else if (mIO.ID.Substring(0,4) == "7051" && mIO.Firmware >= 272)
						cboParity.Enabled = true;   
					else if (mIO.ID.Substring(0,4) == "7052" && mIO.Firmware >= 368)
						cboParity.Enabled = true;   
					else if (mIO.ID.Substring(0,4) == "7055" && mIO.Firmware >= 308)
						cboParity.Enabled = true;
					else if (mIO.ID.Substring(0,4) == "7060" && mIO.Firmware >= 368)
						cboParity.Enabled = true;   
					else if (mIO.ID.Substring(0,4) == "7065" && mIO.Firmware >= 544)
						cboParity.Enabled = true;   
					else if (mIO.ID.Substring(0,4) == "7067" && mIO.Firmware >= 368)
						cboParity.Enabled = true;   
					else
						cboParity.Enabled = false;
					

					if(mIO.ID.IndexOf("7055") >= 0 && mIO.Firmware >= 309)
						hasWDTConfig = true;
					// IndexOf matches these strings anywhere in the ID, not only in the
					// four-character prefix.
					if(mIO.ID.IndexOf("ZB") >= 0 || mIO.ID.IndexOf("T") >= 0)
						hasWDTConfig = true;	// ZB & T module contains hardware watchdog, so keep check box
				    
				}
				else
				{
					// The same two decisions for CProtocol 0, with their own per-model firmware
					// minimums; models not listed get false.
					if(mIO.ID.Substring(0,4) == "7041" && mIO.Firmware >= 45568 )
						supportDelayTime = true;
					else if (mIO.ID.Substring(0,4) == "7042" && mIO.Firmware >= 45319)
						supportDelayTime = true;   
					else if (mIO.ID.Substring(0,4) == "7043" && mIO.Firmware >= 45319)
						supportDelayTime = true;   
					else if (mIO.ID.Substring(0,4) == "7044" && mIO.Firmware >= 45568)
						supportDelayTime = true;  
					else if (mIO.ID.Substring(0,4) == "7045" && mIO.Firmware >= 45319)
						supportDelayTime = true;   
					else if (mIO.ID.Substring(0,4) == "7050" && mIO.Firmware >= 45568)
						supportDelayTime = true;   
					else if (mIO.ID.Substring(0,4) == "7051" && mIO.Firmware >= 45568)
						supportDelayTime = true;   
					else if (mIO.ID.Substring(0,4) == "7053" && mIO.Firmware >= 45568)
						supportDelayTime = true;   
					else if (mIO.ID.Substring(0,4) == "7055" && mIO.Firmware >= 45568)
						supportDelayTime = true;   
                    else if (mIO.ID.Substring(0, 4) == "7058" && mIO.Firmware >= 41219)
						supportDelayTime = true;   
                    else if (mIO.ID.Substring(0, 4) == "7059" && mIO.Firmware >= 41264)
						supportDelayTime = true;  
					else if (mIO.ID.Substring(0,4) == "7060" && mIO.Firmware >= 45568)
						supportDelayTime = true;   
					else if (mIO.ID.Substring(0,4) == "7063" && mIO.Firmware >= 45568)
						supportDelayTime = true;   
					else if (mIO.ID.Substring(0,4) == "7065" && mIO.Firmware >= 45568)
						supportDelayTime = true;   
					else if (mIO.ID.Substring(0,4) == "7061" && mIO.Firmware >= 45318)
						supportDelayTime = true;   
					else
						supportDelayTime = false;
					
					if(mIO.ID.Substring(0,4) == "7041" && mIO.Firmware >= 45321 )
						cboParity.Enabled = true;
					else if (mIO.ID.Substring(0,4) == "7042" && mIO.Firmware >= 45318)
						cboParity.Enabled = true;   
					else if (mIO.ID.Substring(0,4) == "7043" && mIO.Firmware >= 45318)
						cboParity.Enabled = true;   
					else if (mIO.ID.Substring(0,4) == "7044" && mIO.Firmware >= 45321)
						cboParity.Enabled = true;   
					else if (mIO.ID.Substring(0,4) == "7045" && mIO.Firmware >= 45318)
						cboParity.Enabled = true;   
					else if (mIO.ID.Substring(0,4) == "7050" && mIO.Firmware >= 45321)
						cboParity.Enabled = true;   
					else if (mIO.ID.Substring(0,4) == "7051" && mIO.Firmware >= 45321)
						cboParity.Enabled = true;
					else if (mIO.ID.Substring(0,4) == "7052" && mIO.Firmware >= 45317)
						cboParity.Enabled = true;   
					else if (mIO.ID.Substring(0,4) == "7053" && mIO.Firmware >= 45321)
						cboParity.Enabled = true;
					else if (mIO.ID.Substring(0,4) == "7055" && mIO.Firmware >= 45321)
						cboParity.Enabled = true;   
					else if (mIO.ID.Substring(0,4) == "7058" && mIO.Firmware >= 41218)
						cboParity.Enabled = true;   
					else if (mIO.ID.Substring(0,4) == "7059" && mIO.Firmware >= 41218)
						cboParity.Enabled = true;   
					else if (mIO.ID.Substring(0,4) == "7060" && mIO.Firmware >= 45321)
						cboParity.Enabled = true;   
					else if (mIO.ID.Substring(0,4) == "7063" && mIO.Firmware >= 45321)
						cboParity.Enabled = true;   
					else if (mIO.ID.Substring(0,4) == "7065" && mIO.Firmware >= 45321)
						cboParity.Enabled = true;
					else if (mIO.ID.Substring(0,4) == "7061" && mIO.Firmware >= 45318)
						cboParity.Enabled = true;   
					else if (mIO.ID.Substring(0,4) == "7066" && mIO.Firmware >= 45316)
						cboParity.Enabled = true;   
					else if (mIO.ID.Substring(0,4) == "7067" && mIO.Firmware >= 45316)
						cboParity.Enabled = true;   
					else
						cboParity.Enabled = false;
				}
                // Without watchdog configuration, the safe-value button and radio are disabled and
                // the watchdog tab is removed. The DOCh check is needed because with no DO
                // channels the constructor already removed both tabs.
                if (!hasWDTConfig && mIO.DOCh > 0)
                {
                    btnSetSafeValue.Enabled = false;
                    rdoSA.Enabled = false;
                    tabDIO.Controls.Remove(tbWDT);
                }
			}
			catch(Exception ex)
			{
				EventCenter.Raise(ex.Message,"ConfigID failed ");
			}
		}

		/// <summary>
		/// Fills the option lists; the order of their items is what ShowCommunicationUI and
		/// btnSetting_Click treat as indices.
		/// </summary>
		private void LoadUI()
		{
			try
			{
				
				// SupportProtocol -1 or 0 offers DCON only, 1 adds Modbus RTU, and 3 adds Modbus
				// ASCII as well; any other value leaves the list empty.
				short protocol = mIO.SupportProtocol;
				if(protocol == -1 || protocol == 0)
					cboProtocol.Items.Add(Var.protocolStr[(int)(Var.protocol.DCON)]);
				else if(protocol == 1)
				{
					cboProtocol.Items.Add(Var.protocolStr[(int)(Var.protocol.DCON)]);
					cboProtocol.Items.Add(Var.protocolStr[(int)(Var.protocol.MODBUS_RTU)]);
				}
				else if(protocol == 3)
				{
					cboProtocol.Items.Add(Var.protocolStr[(int)(Var.protocol.DCON)]);
					cboProtocol.Items.Add(Var.protocolStr[(int)(Var.protocol.MODBUS_RTU)]);
					cboProtocol.Items.Add(Var.protocolStr[(int)(Var.protocol.MODBUS_ASCII)]);
				}
            
                // Baud rates are added from Var index 10 down to 3, so combo index k holds rate
                // code 10 - k; for example, code 6 sits at index 4.
                for (int i = 10; i >= 3; i--)
					cboBaudrate.Items.Add(Var.BaudRateSelection[i].ToString());

				cboChecksum.Items.Add(Var.checksumStr[(int)Var.checksum.CHECKSUM_DISABLED]);
				cboChecksum.Items.Add(Var.checksumStr[(int)Var.checksum.CHECKSUM_ENABLED]);

				// Four parity choices; ShowCommunicationUI and btnSetting_Click map indices 0..3
				// to parity and stop-bit pairs.
				for(int i=0;i<4;i++)			
					cboParity.Items.Add(Var.parityS[i]+"-"+Var.parityString[i]);		
			}
			catch(Exception ex)
			{
				EventCenter.Raise(ex.Message,"LoadUI failed ");
			}
		}

		/// <summary>
		/// Copies mIO's communication settings into the configuration controls. btnSetting_Click
		/// calls it again after writing, so the controls then show what mIO holds.
		/// </summary>
		public void ShowCommunicationUI()
		{
			try
			{
				// CProtocol 3 shows as index 2, the third entry LoadUI adds; any other value is
				// used as the index itself.
				if(mIO.CProtocol == 3)
					cboProtocol.SelectedIndex = 2;
				else
					cboProtocol.SelectedIndex = mIO.CProtocol;
                txtAddress.Text = mIO.Address.ToString();
                cboBaudrate.SelectedIndex = 10 - mIO.BaudRate;
				if(mIO.Checksum)
					cboChecksum.SelectedIndex = 1;
				else
					cboChecksum.SelectedIndex = 0;

                // Parity 0 maps to index 0 with one stop bit and to index 1 otherwise; parity 1
                // maps to index 3 and parity 2 to index 2. Any other value falls back to index 0.
                if (mIO.Parity == 0)
                {
                    if (mIO.StopBit == 1)
                        cboParity.SelectedIndex = 0;
                    else
                        cboParity.SelectedIndex = 1;
                }
                else if (mIO.Parity == 1)
                {
                    cboParity.SelectedIndex = 3;
                }
                else if (mIO.Parity == 2)
                {
                    cboParity.SelectedIndex = 2;
                }
                else
                {
                    cboParity.SelectedIndex = 0;
                }


				// Any SlotLocate other than -1 locks every communication control, Set included;
				// frmDIO_Closing then calls UpdateAutoConfigCmd for values 0 and above.
				if(mIO.SlotLocate != -1)
				{
					btnSetting.Enabled = false;
					cboProtocol.Enabled = false;
					cboBaudrate.Enabled = false;
					cboParity.Enabled = false;
					cboChecksum.Enabled = false;
					txtAddress.Text = "0";
					txtAddress.Enabled = false;                    
				}
			}
			catch(Exception ex)
			{
				EventCenter.Raise(ex.Message,"ShowCommunicationUI failed ");
			}
		}

		/// <summary>
		/// Builds the DI, latch and counter controls for diCh channels, eight per row. Example for
		/// j = 9: column 9 % 8 = 1 and row 9 / 8 = 1, so the DI label lands at x = 20 + 1 * (40 +
		/// 15) = 75, y = 40 + 1 * 25 = 65.
		/// </summary>
		private void InitDI(int diCh)
		{
			try
			{
				int w= 40, g =15,h=18,v=25,vv=50;
				lbDI = new Label[diCh];
				lbHiLatch = new Label[diCh];
				lbLoLatch = new Label[diCh];
				lbDICnt = new Label[diCh];
				btnClr = new Button[diCh];
				for(int j=0;j<diCh;j++)
				{
					lbDI[j] = new Label();
					lbDI[j].Width = w;
					lbDI[j].Height = h;
					lbDI[j].Name = "DI"+j.ToString();
					lbDI[j].Text = "CH:"+j.ToString();
					lbDI[j].ForeColor = Color.White;
					lbDI[j].BackColor = Color.DarkGreen;
					lbDI[j].Location =  new Point(20+((j%8)*(lbDI[j].Width+g)),40+((j/8)*v));
					tbDI.Controls.Add(lbDI[j]);


					// On the same tab, high-latch labels start at y 30 and low-latch labels at y
					// 140, with rows 20 pixels apart.
					lbHiLatch[j] = new Label();
					lbHiLatch[j].Width = w;
					lbHiLatch[j].Height = h-3;
					lbHiLatch[j].Name = "HILatch"+j.ToString();
					lbHiLatch[j].Text = "CH:"+j.ToString();
					lbHiLatch[j].ForeColor = Color.White;
					lbHiLatch[j].BackColor = Color.DarkGreen;
					lbHiLatch[j].Location =  new Point(20+((j%8)*(lbHiLatch[j].Width+g)),30+((j/8)*(v-5)));
					tbDILatch.Controls.Add(lbHiLatch[j]);

					lbLoLatch[j] = new Label();
					lbLoLatch[j].Width = w;
					lbLoLatch[j].Height = h-3;
					lbLoLatch[j].Name = "LOLatch"+j.ToString();
					lbLoLatch[j].Text = "CH:"+j.ToString();
					lbLoLatch[j].ForeColor = Color.White;
					lbLoLatch[j].BackColor = Color.DarkGreen;
					lbLoLatch[j].Location =  new Point(20+((j%8)*(lbLoLatch[j].Width+g)),140+((j/8)*(v-5)));
					tbDILatch.Controls.Add(lbLoLatch[j]); 	


					// Each counter label and its Clear button share a column; rows are 50 pixels
					// apart so the button fits 20 pixels under its label.
					lbDICnt[j] = new Label();
					lbDICnt[j].Width = w;
					lbDICnt[j].Height = h;
					lbDICnt[j].BackColor=Color.Aqua;
					lbDICnt[j].Name = "DICnt"+j.ToString();
					lbDICnt[j].Text = "0";
					lbDICnt[j].ForeColor = Color.White;
					lbDICnt[j].BackColor = Color.DimGray;
					lbDICnt[j].Location =  new Point(20+((j%8)*(lbDICnt[j].Width+g)),20+((j/8)*vv));
					tbDICnt.Controls.Add(lbDICnt[j]);

					btnClr[j] = new Button();
					btnClr[j].Width = w;			
					btnClr[j].Height = h+3;			
					// The name carries the channel index after the three-character prefix, which
					// ClrCntButtonHandler reads back.
					btnClr[j].Name = "Clr"+j.ToString();
					btnClr[j].Text = "Clear";					
					btnClr[j].Location =  new Point(20+((j%8)*(btnClr[j].Width+g)),40+((j/8)*vv));
					tbDICnt.Controls.Add(btnClr[j]);
					btnClr[j].Click +=new EventHandler(ClrCntButtonHandler); 
				}
			}
			catch(Exception ex)
			{
				EventCenter.Raise(ex.Message,"InitDI failed ");
			}
		}

		/// <summary>
		/// Creates one check box per DO channel in an eight-per-row grid on the second tab, at x =
		/// 20 + (i % 8) * 60 and y = 30 + (i / 8) * 28.
		/// </summary>
		private void InitDO(int doCh)
		{
			try
			{
				int w= 45, g =15,h=22,v=28;
				
				btnDO = new CheckBox[doCh];			
			
				for(int i=0;i<doCh;i++)
				{
					btnDO[i] = new CheckBox();
					btnDO[i].Width = w;
					btnDO[i].Height = h;
					btnDO[i].Name = "DO"+i.ToString();
					btnDO[i].Text = i.ToString();
                    btnDO[i].ForeColor = System.Drawing.Color.Black;
					btnDO[i].Location =  new Point(20+((i%8)*(btnDO[i].Width+g)),30+((i/8)*v));
					// Clicks go to DOButtonHandler, which writes the new state to the module; the
					// box's checked state is then overwritten by the next live DO read.
					btnDO[i].Click +=new EventHandler(DOButtonHandler);
					tabDIO.TabPages[1].Controls.Add(btnDO[i]);
				}
			}
			catch(Exception ex)
			{
				EventCenter.Raise(ex.Message,"InitDO failed ");
			}
		}

		/// <summary>
		/// Toggles one output. The channel is parsed from the name after "DO", and the written
		/// value is 1 minus the last read bit; for example, bit 1 on channel 3 writes 0 to channel
		/// 3.
		/// </summary>
		private void DOButtonHandler(object sender, System.EventArgs e)
		{
			short status= 0,ch=0;
			
            ch = System.Convert.ToInt16(((CheckBox)sender).Name.Substring(2));	
            status = (short)(1 - doBit[ch]);
			
			mIO.WriteDO(ch,status);
		}

		/// <summary>
		/// Clears the counter of the channel parsed from the button name after "Clr"; for example,
		/// "Clr12" gives channel 12.
		/// </summary>
		private void ClrCntButtonHandler(object sender, System.EventArgs e)
		{
			short ch=0;
			
			ch = System.Convert.ToInt16(((Button)sender).Name.Substring(3));			
					
			mIO.ClearDICnt(ch);
		}

		/// <summary>
		/// Routes EventCenter messages by trace grade once the form is activated. Information and
		/// verbose messages go to the status bar, and to the event list only if Log All Commands is
		/// checked. Errors, config errors and possible address errors are always listed and shown
		/// in a box. A CONFIG message stops monitoring and closes the form, and unknown grades do
		/// nothing.
		/// </summary>
		private void OnConfigEvent(int grade, string title, string message)
		{
			if(activated)
			{
				switch(grade)
				{
					case (int)Var.trace_grade.TRACE_LEVEL_INFORMATION:
					case (int)Var.trace_grade.TRACE_LEVEL_VERBOSE:
						if(ckLogOption.Checked)
							lstEvent.Items.Add(title+"==>"+message);
						statusBar.Text = title+"==>"+message;
						break;
					case (int)Var.trace_grade.TRACE_LEVEL_ERROR:						
						MessageBox.Show(message,title);
						lstEvent.Items.Add(title+"==>"+message);
						break;
					case (int)Var.trace_grade.TRACE_LEVEL_CONFIG:
						if(ckLogOption.Checked)
							lstEvent.Items.Add(title+"==>"+message);
						MessageBox.Show(Var.communicationConfigInfo, message);					
						runFlag = false;
						this.Close();					
						break;
					case (int)Var.trace_grade.TRACE_LEVEL_CONFIGERROR:
						lstEvent.Items.Add(title+"==>"+message);
						MessageBox.Show(Var.communicationConfigError, message);					
						break;
					case (int)Var.trace_grade.TRACE_LEVEL_POSSIBLEADDRESSERROR:					
						MessageBox.Show(Var.possibleInitConfigInfo, title);
						lstEvent.Items.Add(title+"==>"+message);					
						break;					
				}
				// Pumps pending window messages so the status text and list update at once.
				Application.DoEvents();
			}
		}

        /// <summary>
        /// Collects the name and text of the form's controls, going one tab page deep, and passes
        /// them to Document.SaveUILanguage as the English set for this module ID. Combo, text and
        /// list boxes are skipped, as are controls with empty text, while tab pages are recorded
        /// even if their text is empty. Because InitDI and InitDO ran in the constructor, the
        /// per-channel controls are included.
        /// </summary>
        private void SaveUILanguage()
        {
            string name = string.Empty;
            string label = string.Empty;
            System.Collections.ArrayList nameArr = new System.Collections.ArrayList();
            System.Collections.ArrayList labelArr = new System.Collections.ArrayList();

            try
            {
                foreach (Control c in this.Controls)
                {
                    if (c is ComboBox) continue;
                    if (c is TextBox) continue;

                    if (c is TabControl)
                    {
                        TabControl tabControl = (TabControl)c;
                        for (int i = 0; i < tabControl.TabPages.Count; i++)
                        {
                            name = tabControl.TabPages[i].Name;
                            label = tabControl.TabPages[i].Text;
                            nameArr.Add(name);
                            labelArr.Add(label);
                            foreach (Control itemC in tabControl.TabPages[i].Controls)
                            {
                                if (itemC is ComboBox) continue;
                                if (itemC is TextBox) continue;
                                if (itemC is ListBox) continue;

                                name = itemC.Name;
                                label = itemC.Text;
                                if ((label != "") && (label != null))
                                {
                                    nameArr.Add(name);
                                    labelArr.Add(label);
                                }
                            }
                        }
                    }
                    else if (c is ListBox)
                    {
                        continue;
                    }
                    else
                    {
                        name = c.Name;
                        label = c.Text;
                        if ((label != "") && (label != null))
                        {
                            nameArr.Add(name);
                            labelArr.Add(label);
                        }
                    }
                }
                Document.SaveUILanguage(mIO.ID, "English", nameArr, labelArr, false);
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at SaveUILanguage");
            }
        }

		/// <summary>
		/// Reads the module state into the form in a fixed order: version list, language save and
		/// load, DO buffer, then communication, power-on, safe and watchdog values; the response
		/// delay is read only when online. An exception skips the remaining steps, but the title
		/// and ActivatedEvent still follow unless mIO is null.
		/// </summary>
		private void frmDIO_Load(object sender, System.EventArgs e)
		{
			try
			{
				LoadVer();
                SaveUILanguage();
                LoadUILanguage();

                // Allocated before the first Activated event starts RunMonitor, which fills it.
                doBit = new byte[mIO.DOCh];
				if(OfflineFlag)
				{
					ShowCommunicationUI();
                    ReadPowerON();
                    ReadSafeValue();
                    UpdateWDT();
				}
				else
				{
					ShowCommunicationUI();
                    ReadPowerON();
                    ReadSafeValue();
                    UpdateWDT();
                    GetResponseTime();
				}
			}
			catch(Exception ex)
			{
				EventCenter.Raise(ex.Message,"Exception at FormLoad");
			}
			if (mIO == null)
				return;
			// Firmware is shown as four hex digits; for example, 336 becomes 0150.
			this.Text = mIO.ID+"Firmware["+String.Format("{0:X4}",mIO.Firmware)+"]";
			EventCenter.ActivatedEvent(mIO.ID);
		}

        /// <summary>
        /// WDTTimeout is held in tenths of a second, so 25 is shown as 2.5.
        /// </summary>
        private void UpdateWDT()
        {
            mIO.GetWDTConfig();
            txtWDTTime.Text = (mIO.WDTTimeout / 10.0f).ToString();
            ckWDTEnable.Checked = mIO.WDTEnabled;
        }

		private void btnExit_Click(object sender, System.EventArgs e)
		{
			runFlag = false;
			Close();
		}

		/// <summary>
		/// Stops the monitor loop and silences both event handlers before the form closes; modules
		/// with SlotLocate 0 or above also get UpdateAutoConfigCmd.
		/// </summary>
		private void frmDIO_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			runFlag= false;
			activated = false;
            if (mIO != null && mIO.SlotLocate >= 0)
                mIO.UpdateAutoConfigCmd();
		}

		private void btnClrLatch_Click(object sender, System.EventArgs e)
		{
			mIO.ClearDILatch();
		}


        /// <summary>
        /// Converts the typed seconds to tenths (2.5 becomes 25) and writes them with the enable
        /// flag. Text that is not a number is reported, and nothing is written.
        /// </summary>
        private void btnSetWDT_Click(object sender, System.EventArgs e)
        {
            try
            {
                mIO.WDTTimeout = (short)(System.Convert.ToSingle(txtWDTTime.Text) * 10);
                mIO.WDTEnabled = ckWDTEnable.Checked;
                mIO.UpdateWDTTimeoutStatus();
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Set WDT failed ");
            }
        }

		/// <summary>
		/// Re-reads the watchdog settings after the reset so the controls match the module.
		/// </summary>
		private void btnResetWDT_Click(object sender, System.EventArgs e)
		{
			mIO.ResetWDT();
            UpdateWDT();
		}
		

		/// <summary>
		/// Polls the module on the UI thread until runFlag is cleared, calling Application.DoEvents
		/// on each pass so clicks and closing are handled in between. Each pass may send HostOK,
		/// refreshes DO according to the selected radio, reads DI, both latches and every counter,
		/// and updates the watchdog status line. A read with nonzero status leaves that part of the
		/// display unchanged.
		/// </summary>
		private void RunMonitor()
		{
			short status = 0;
			uint clHw=0;	
			uint diValue = 0;
			uint hiLatch = 0;
			uint loLatch = 0;
			long prevTick = 0;
			bool first = false;
			
			// The interval is fixed when monitoring starts; later edits to the timeout text do not
			// change it.
			reflashWDT = System.Convert.ToSingle(txtWDTTime.Text);
			while(runFlag)
			{
				//Host WD
				if(ckHostOK.Checked)
				{
					// The first pass after Send Host OK is checked starts the timer, and
					// unchecking resets it. Example: a 2.5 second timeout gives (2.5 / 10) *
					// TicksPerSecond, so HostOK is sent every 0.25 seconds.
					if(!first)
					{
						prevTick = System.DateTime.Now.Ticks;
						first = true;
					}					
					if((System.DateTime.Now.Ticks - prevTick) > (reflashWDT/10) * TimeSpan.TicksPerSecond)
					{										
						prevTick = System.DateTime.Now.Ticks;
                        if (!OfflineFlag)
                            mIO.HostOK();
					}				
				}
				else
					first = false;

					
				if(mIO.DOCh >0)
				{
					// Only the live DO view leaves the channel boxes enabled; the power-on and
					// safe views show stored values with the boxes disabled.
					if(rdoDO.Checked)
					{
						EnableDO(true);
						status = mIO.ReadDO(ref clHw, doBit);
						if(status == 0)
						{
							lbDOValue.Text = string.Format("{0:X8}h",clHw);
							for(int i=0;i<mIO.DOCh;i++)
							{
                                if(doBit[i] == 1)
									btnDO[i].Checked= true;
								else
									btnDO[i].Checked = false;
							}
						}
					}
					else if(rdoPO.Checked)
					{
						EnableDO(false);
						ReadPowerON();
					}
					else if(rdoSA.Checked)
					{
						EnableDO(false);
						ReadSafeValue();
					}
				}
			
				if(mIO.DICh >0)
				{   
                    // New bit buffers on each pass, one byte per channel, with 1 meaning set.
                    byte[] diVal = new byte[mIO.DICh];
                    byte[] hiLatchBit = new byte[mIO.DICh];
                    byte[] loLatchBit = new byte[mIO.DICh];

					status = mIO.ReadDI(ref diValue,diVal);
					if(status == 0)
					{
						lbDIValue.Text = string.Format("{0:X8}",diValue);
						for(int i=0;i<mIO.DICh;i++)
						{
                            if (diVal[i] == 1)
                            {
                                lbDI[i].ForeColor = Color.Black;
                                lbDI[i].BackColor = Color.FromArgb(128, 255, 128);
                            }
							else
							{
								lbDI[i].ForeColor = Color.White;
								lbDI[i].BackColor = Color.Black;
							}
						}
					}

					status = mIO.ReadDIHiLatch(ref hiLatch, hiLatchBit);
					if(status == 0)
					{
						lbHiLatchValue.Text = string.Format("{0:X8}h",hiLatch);
						for(int i=0;i<mIO.DICh;i++)
						{
							if(hiLatchBit[i] == 1)
								lbHiLatch[i].BackColor = Color.Red;
							else
								lbHiLatch[i].BackColor = Color.Black;
						}
					}

					status = mIO.ReadDILoLatch(ref loLatch, loLatchBit);
					if(status == 0)
					{
						lbLoLatchValue.Text = string.Format("{0:X8}h",loLatch);
						for(int i=0;i<mIO.DICh;i++)
						{
							if(loLatchBit[i] == 1)
								lbLoLatch[i].BackColor = Color.Red;
							else
								lbLoLatch[i].BackColor = Color.Black;
						}
					}

					// Counters are read with one call per channel; a failed read keeps the
					// previous text.
					for(int i=0;i<mIO.DICh;i++)
					{
						uint DICnt = 0;				
						status = mIO.ReadDICnt(i,ref DICnt);
						if(status == 0)
						{
							lbDICnt[i].Text = DICnt.ToString();
						}
					}
				}

				if(mIO.WDTStatus())
				{
					lbWDTStatus.Text ="Host watchdog timeout, module enter safe Value. Reset WDT to clear Watchdog status!";
				}
				else
				{
					lbWDTStatus.Text ="WDT Status OK";
				}
				// Without the DoEvents call the form would not respond while this loop runs.
				System.Threading.Thread.Sleep(1);
				Application.DoEvents();
			}
		}

		/// <summary>
		/// Starts RunMonitor on the first activation only, and the call does not return until
		/// monitoring stops. An exception ends monitoring with runFlag cleared, and because
		/// activated stays true the loop is not restarted.
		/// </summary>
		private void frmDIO_Activated(object sender, System.EventArgs e)
		{
			if(activated == false)
			{
				runFlag = true;
				activated = true;
				try
				{
					RunMonitor();
				}
				catch(Exception ex)
				{
					runFlag = false;
					EventCenter.Raise(ex.Message,"Run Monitor Error");
				}
			}
		}

		/// <summary>
		/// The parameter is the Enabled value; true lets the user click the DO boxes.
		/// </summary>
		private void EnableDO(bool locked)
		{
			for(int i=0;i<mIO.DOCh;i++)
				btnDO[i].Enabled = locked;
		}


		/// <summary>
		/// Calls SetPowerOnValue, then reads the stored power-on value back into the DO boxes.
		/// </summary>
		private void btnSetPowerOn_Click(object sender, System.EventArgs e)
		{
			mIO.SetPowerOnValue();
			ReadPowerON();
		}

		private void btnSetSafeValue_Click(object sender, System.EventArgs e)
		{
			mIO.SetSafeValue();
            ReadSafeValue();
		}

		/// <summary>
		/// Reads the power-on DO value into a local buffer, leaving the doBit field untouched. The
		/// hex label is updated even when the read fails, but the boxes only on success.
		/// </summary>
		private void ReadPowerON()
		{
			uint hwDO=0;
            byte[] doBit = new byte[mIO.DOCh];
			short ret = mIO.GetPowerOnValue(ref hwDO,doBit);
			lbDOValue.Text = string.Format("{0:X8}h",hwDO);
			if(ret == 0)
			{
				for (int i=0;i<mIO.DOCh;i++)
				{
                    if (doBit[i] == 1)
						btnDO[i].Checked = true;
					else
						btnDO[i].Checked = false;
				}
			}
		}

		/// <summary>
		/// Works like ReadPowerON, but for the safe value.
		/// </summary>
		private void ReadSafeValue()
		{
			uint hwDO = 0;
            byte[] doBit = new byte[mIO.DOCh];
			short ret = mIO.GetSafeValue(ref hwDO, doBit);
			lbDOValue.Text = string.Format("{0:X8}h",hwDO);
			if(ret == 0)
			{
				for (int i=0;i<mIO.DOCh;i++)
				{
                    if (doBit[i] == 1)
						btnDO[i].Checked = true;
					else
						btnDO[i].Checked = false;
				}
			}
		}

		/// <summary>
		/// When supportDelayTime is set, enables the delay box and shows the module's response
		/// delay if the read succeeds; otherwise disables the box.
		/// </summary>
		private void GetResponseTime()
		{
			short delayTime = 0;
			if(supportDelayTime)
			{
				txtDelayTime.Enabled = true;
				if(mIO.GetDelayTime(ref delayTime) == 0)
				{                   
					txtDelayTime.Text = delayTime.ToString();
				}
			}
			else
				txtDelayTime.Enabled =false;
		}

		/// <summary>
		/// Parses the delay box first, so bad text is reported and nothing is written. The value is
		/// sent only when supported and is re-read after a successful write.
		/// </summary>
		private void SetResponseTime()
		{
			short delayTime = 0;
			try
			{
				delayTime = System.Convert.ToInt16(txtDelayTime.Text);
			}
			catch(Exception ex)
			{
				EventCenter.Raise(ex.Message,"SetResponseTime failed ");
				return;
			}
			if(supportDelayTime)
			{
				txtDelayTime.Enabled = true;
				if(mIO.SetDelayTime(delayTime)==0)
					GetResponseTime();                   
			}               
		}

		/// <summary>
		/// Copies the controls into mIO and writes the response delay right away through
		/// SetResponseTime, then UpdateModuleConfig sends the rest. ShowCommunicationUI afterwards
		/// reloads the controls from mIO.
		/// </summary>
		private void btnSetting_Click(object sender, System.EventArgs e)
		{	
			mIO.Address = (byte)(txtAddress.Value);
            // Reverses the baud-rate mapping in ShowCommunicationUI: index 4 gives code 6.
            mIO.BaudRate =(byte) (10 - cboBaudrate.SelectedIndex);
            if (cboChecksum.SelectedIndex > 0)
                mIO.Checksum = true;
            else
                mIO.Checksum = false;
            SetResponseTime();
			// Maps the index back to a parity and stop-bit pair, the reverse of
			// ShowCommunicationUI; with no selection (-1), the previous values are kept.
			switch(cboParity.SelectedIndex)
			{
				case 0:
					mIO.Parity = 0;
					mIO.StopBit = 1;
					break;
				case 1:
					mIO.Parity = 0;
					mIO.StopBit = 2;
					break;
				case 2:
					mIO.Parity = 2;
					mIO.StopBit = 1;
					break;
				case 3:
					mIO.Parity = 1;
					mIO.StopBit = 1;
					break;
			}
			mIO.CProtocol = (byte)cboProtocol.SelectedIndex;
			
			try
			{				
				mIO.UpdateModuleConfig();
			}
			catch(Exception ex)
			{
				EventCenter.Raise(ex.Message,"DIO DLL update module configure error");
			}
		
			ShowCommunicationUI();
		}
		/// <summary>
		/// Shows the address in hex; for example, 16 appears as 10h.
		/// </summary>
		private void txtAddress_ValueChanged(object sender, System.EventArgs e)
		{
			byte hex = (byte)(txtAddress.Value);
			lbHex.Text = string.Format("{0:X2}",hex)+"h";
		}

		/// <summary>
		/// Writes each event line separately through Document.TLog under the module ID; an
		/// exception stops at the failing line.
		/// </summary>
		private void btnSaveEvent_Click(object sender, System.EventArgs e)
		{
			try
			{
				for(int i=0;i<lstEvent.Items.Count;i++)
				{
					Document.TLog(mIO.ID,lstEvent.Items[i].ToString());
				}
			}
			catch(Exception ex)
			{
				EventCenter.Raise(ex.Message,"Exception at SaveEventMessage");
			}

			
		}

		private void btnClear_Click(object sender, System.EventArgs e)
		{
			lstEvent.Items.Clear();
		}

		/// <summary>
		/// Fills the About tab with the versions of the wrapper assembly, this assembly and the
		/// protocol library.
		/// </summary>
		private void LoadVer()
		{
			lstAbout.Items.Add(mIO.assemName+".dll Version :"+mIO.assemVer);
			lstAbout.Items.Add(assemName+".dll Version :"+assemVer);
			lstAbout.Items.Add("Protocol.dll Version :"+mIO.protoVer);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Removing a newly built delegate for the same method and target detaches the
			// handlers, so the static EventCenter no longer calls into this disposed form.
			if( disposing )
			{
				EventCenter.doConfigEvent -= new EventCenter.ConfigEventHandler(this.OnConfigEvent);
				EventCenter.ExceptionEvent -= new EventCenter.ExceptionHandler(this.OnExceptionMessage);
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Builds the fixed controls. The tab order added here (Configuration, DO, Host WDT, DI, DI
		/// Latch, DI Counter, Event Log, About) is what InitDO relies on for TabPages[1].
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UI_DIO));
            this.lbWDTStatus = new System.Windows.Forms.Label();
            this.tbDI = new System.Windows.Forms.TabPage();
            this.lbReadDI = new System.Windows.Forms.Label();
            this.lbDIValue = new System.Windows.Forms.Label();
            this.lbBaudrate = new System.Windows.Forms.Label();
            this.lbProtocol = new System.Windows.Forms.Label();
            this.lbAddress = new System.Windows.Forms.Label();
            this.cboChecksum = new System.Windows.Forms.ComboBox();
            this.cboParity = new System.Windows.Forms.ComboBox();
            this.cboProtocol = new System.Windows.Forms.ComboBox();
            this.cboBaudrate = new System.Windows.Forms.ComboBox();
            this.lbChecksum = new System.Windows.Forms.Label();
            this.tabDIO = new System.Windows.Forms.TabControl();
            this.tbConfiguration = new System.Windows.Forms.TabPage();
            this.txtAddress = new System.Windows.Forms.NumericUpDown();
            this.btnSetting = new System.Windows.Forms.Button();
            this.lbHex = new System.Windows.Forms.Label();
            this.lbDelayTime = new System.Windows.Forms.Label();
            this.txtDelayTime = new System.Windows.Forms.TextBox();
            this.lbParity = new System.Windows.Forms.Label();
            this.tbDO = new System.Windows.Forms.TabPage();
            this.rdoSA = new System.Windows.Forms.RadioButton();
            this.rdoPO = new System.Windows.Forms.RadioButton();
            this.rdoDO = new System.Windows.Forms.RadioButton();
            this.lbReadDO = new System.Windows.Forms.Label();
            this.lbDOValue = new System.Windows.Forms.Label();
            this.btnSetSafeValue = new System.Windows.Forms.Button();
            this.btnSetPowerOn = new System.Windows.Forms.Button();
            this.tbWDT = new System.Windows.Forms.TabPage();
            this.btnResetWDT = new System.Windows.Forms.Button();
            this.btnSetWDT = new System.Windows.Forms.Button();
            this.ckHostOK = new System.Windows.Forms.CheckBox();
            this.ckWDTEnable = new System.Windows.Forms.CheckBox();
            this.txtWDTTime = new System.Windows.Forms.TextBox();
            this.lbWDTSec = new System.Windows.Forms.Label();
            this.lbWDT = new System.Windows.Forms.Label();
            this.tbDILatch = new System.Windows.Forms.TabPage();
            this.lbLoLatchValue = new System.Windows.Forms.Label();
            this.lbHiLatchValue = new System.Windows.Forms.Label();
            this.lbLo = new System.Windows.Forms.Label();
            this.lbHi = new System.Windows.Forms.Label();
            this.btnClrLatch = new System.Windows.Forms.Button();
            this.tbDICnt = new System.Windows.Forms.TabPage();
            this.tbEvent = new System.Windows.Forms.TabPage();
            this.ckLogOption = new System.Windows.Forms.CheckBox();
            this.btnSaveEvent = new System.Windows.Forms.Button();
            this.lstEvent = new System.Windows.Forms.ListBox();
            this.btnClear = new System.Windows.Forms.Button();
            this.tbAbout = new System.Windows.Forms.TabPage();
            this.lstAbout = new System.Windows.Forms.ListBox();
            this.btnExit = new System.Windows.Forms.Button();
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.tbDI.SuspendLayout();
            this.tabDIO.SuspendLayout();
            this.tbConfiguration.SuspendLayout();
            this.tbDO.SuspendLayout();
            this.tbWDT.SuspendLayout();
            this.tbDILatch.SuspendLayout();
            this.tbEvent.SuspendLayout();
            this.tbAbout.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbWDTStatus
            // 
            this.lbWDTStatus.Location = new System.Drawing.Point(87, 315);
            this.lbWDTStatus.Name = "lbWDTStatus";
            this.lbWDTStatus.Size = new System.Drawing.Size(442, 24);
            this.lbWDTStatus.Text = "label1";
            // 
            // tbDI
            // 
            this.tbDI.Controls.Add(this.lbReadDI);
            this.tbDI.Controls.Add(this.lbDIValue);
            this.tbDI.Location = new System.Drawing.Point(4, 25);
            this.tbDI.Name = "tbDI";
            this.tbDI.Size = new System.Drawing.Size(518, 277);
            this.tbDI.Text = "DI";
            // 
            // lbReadDI
            // 
            this.lbReadDI.Location = new System.Drawing.Point(3, 2);
            this.lbReadDI.Name = "lbReadDI";
            this.lbReadDI.Size = new System.Drawing.Size(67, 20);
            this.lbReadDI.Text = "DI Value";
            // 
            // lbDIValue
            // 
            this.lbDIValue.BackColor = System.Drawing.Color.DimGray;
            this.lbDIValue.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbDIValue.ForeColor = System.Drawing.Color.White;
            this.lbDIValue.Location = new System.Drawing.Point(76, 2);
            this.lbDIValue.Name = "lbDIValue";
            this.lbDIValue.Size = new System.Drawing.Size(112, 20);
            this.lbDIValue.Text = "0";
            this.lbDIValue.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbBaudrate
            // 
            this.lbBaudrate.Location = new System.Drawing.Point(9, 67);
            this.lbBaudrate.Name = "lbBaudrate";
            this.lbBaudrate.Size = new System.Drawing.Size(67, 21);
            this.lbBaudrate.Text = "Baud Rate";
            // 
            // lbProtocol
            // 
            this.lbProtocol.Location = new System.Drawing.Point(9, 12);
            this.lbProtocol.Name = "lbProtocol";
            this.lbProtocol.Size = new System.Drawing.Size(66, 22);
            this.lbProtocol.Text = "Protocol";
            // 
            // lbAddress
            // 
            this.lbAddress.Location = new System.Drawing.Point(8, 43);
            this.lbAddress.Name = "lbAddress";
            this.lbAddress.Size = new System.Drawing.Size(65, 17);
            this.lbAddress.Text = "Address";
            // 
            // cboChecksum
            // 
            this.cboChecksum.Location = new System.Drawing.Point(116, 114);
            this.cboChecksum.Name = "cboChecksum";
            this.cboChecksum.Size = new System.Drawing.Size(124, 23);
            this.cboChecksum.TabIndex = 43;
            // 
            // cboParity
            // 
            this.cboParity.Location = new System.Drawing.Point(116, 89);
            this.cboParity.Name = "cboParity";
            this.cboParity.Size = new System.Drawing.Size(124, 23);
            this.cboParity.TabIndex = 42;
            // 
            // cboProtocol
            // 
            this.cboProtocol.Location = new System.Drawing.Point(116, 11);
            this.cboProtocol.Name = "cboProtocol";
            this.cboProtocol.Size = new System.Drawing.Size(124, 23);
            this.cboProtocol.TabIndex = 41;
            // 
            // cboBaudrate
            // 
            this.cboBaudrate.Location = new System.Drawing.Point(116, 63);
            this.cboBaudrate.Name = "cboBaudrate";
            this.cboBaudrate.Size = new System.Drawing.Size(124, 23);
            this.cboBaudrate.TabIndex = 39;
            // 
            // lbChecksum
            // 
            this.lbChecksum.Location = new System.Drawing.Point(7, 119);
            this.lbChecksum.Name = "lbChecksum";
            this.lbChecksum.Size = new System.Drawing.Size(67, 16);
            this.lbChecksum.Text = "Checksum";
            // 
            // tabDIO
            // 
            this.tabDIO.Controls.Add(this.tbConfiguration);
            this.tabDIO.Controls.Add(this.tbDO);
            this.tabDIO.Controls.Add(this.tbWDT);
            this.tabDIO.Controls.Add(this.tbDI);
            this.tabDIO.Controls.Add(this.tbDILatch);
            this.tabDIO.Controls.Add(this.tbDICnt);
            this.tabDIO.Controls.Add(this.tbEvent);
            this.tabDIO.Controls.Add(this.tbAbout);
            this.tabDIO.Location = new System.Drawing.Point(3, 6);
            this.tabDIO.Name = "tabDIO";
            this.tabDIO.SelectedIndex = 0;
            this.tabDIO.Size = new System.Drawing.Size(530, 306);
            this.tabDIO.TabIndex = 48;
            // 
            // tbConfiguration
            // 
            this.tbConfiguration.Controls.Add(this.txtAddress);
            this.tbConfiguration.Controls.Add(this.btnSetting);
            this.tbConfiguration.Controls.Add(this.lbHex);
            this.tbConfiguration.Controls.Add(this.lbDelayTime);
            this.tbConfiguration.Controls.Add(this.txtDelayTime);
            this.tbConfiguration.Controls.Add(this.lbParity);
            this.tbConfiguration.Controls.Add(this.lbChecksum);
            this.tbConfiguration.Controls.Add(this.lbBaudrate);
            this.tbConfiguration.Controls.Add(this.lbProtocol);
            this.tbConfiguration.Controls.Add(this.lbAddress);
            this.tbConfiguration.Controls.Add(this.cboChecksum);
            this.tbConfiguration.Controls.Add(this.cboParity);
            this.tbConfiguration.Controls.Add(this.cboProtocol);
            this.tbConfiguration.Controls.Add(this.cboBaudrate);
            this.tbConfiguration.Location = new System.Drawing.Point(4, 25);
            this.tbConfiguration.Name = "tbConfiguration";
            this.tbConfiguration.Size = new System.Drawing.Size(518, 277);
            this.tbConfiguration.Text = "Configuration";
            // 
            // txtAddress
            // 
            this.txtAddress.Location = new System.Drawing.Point(116, 38);
            this.txtAddress.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(79, 24);
            this.txtAddress.TabIndex = 95;
            this.txtAddress.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtAddress.ValueChanged += new System.EventHandler(this.txtAddress_ValueChanged);
            // 
            // btnSetting
            // 
            this.btnSetting.Location = new System.Drawing.Point(260, 136);
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Size = new System.Drawing.Size(111, 24);
            this.btnSetting.TabIndex = 60;
            this.btnSetting.Text = "Set";
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            // 
            // lbHex
            // 
            this.lbHex.Location = new System.Drawing.Point(190, 39);
            this.lbHex.Name = "lbHex";
            this.lbHex.Size = new System.Drawing.Size(48, 17);
            this.lbHex.Text = "01H";
            this.lbHex.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbDelayTime
            // 
            this.lbDelayTime.Location = new System.Drawing.Point(8, 142);
            this.lbDelayTime.Name = "lbDelayTime";
            this.lbDelayTime.Size = new System.Drawing.Size(102, 20);
            this.lbDelayTime.Text = "Response Delay";
            // 
            // txtDelayTime
            // 
            this.txtDelayTime.Location = new System.Drawing.Point(117, 140);
            this.txtDelayTime.Name = "txtDelayTime";
            this.txtDelayTime.Size = new System.Drawing.Size(53, 23);
            this.txtDelayTime.TabIndex = 57;
            this.txtDelayTime.Text = "0";
            // 
            // lbParity
            // 
            this.lbParity.Location = new System.Drawing.Point(9, 93);
            this.lbParity.Name = "lbParity";
            this.lbParity.Size = new System.Drawing.Size(42, 19);
            this.lbParity.Text = "Parity";
            // 
            // tbDO
            // 
            this.tbDO.Controls.Add(this.rdoSA);
            this.tbDO.Controls.Add(this.rdoPO);
            this.tbDO.Controls.Add(this.rdoDO);
            this.tbDO.Controls.Add(this.lbReadDO);
            this.tbDO.Controls.Add(this.lbDOValue);
            this.tbDO.Controls.Add(this.btnSetSafeValue);
            this.tbDO.Controls.Add(this.btnSetPowerOn);
            this.tbDO.Location = new System.Drawing.Point(4, 25);
            this.tbDO.Name = "tbDO";
            this.tbDO.Size = new System.Drawing.Size(522, 277);
            this.tbDO.Text = "DO";
            // 
            // rdoSA
            // 
            this.rdoSA.Location = new System.Drawing.Point(119, 241);
            this.rdoSA.Name = "rdoSA";
            this.rdoSA.Size = new System.Drawing.Size(165, 23);
            this.rdoSA.TabIndex = 44;
            this.rdoSA.Text = "Read Safe Value";
            // 
            // rdoPO
            // 
            this.rdoPO.Location = new System.Drawing.Point(121, 223);
            this.rdoPO.Name = "rdoPO";
            this.rdoPO.Size = new System.Drawing.Size(165, 19);
            this.rdoPO.TabIndex = 43;
            this.rdoPO.Text = "Read Power ON Value";
            // 
            // rdoDO
            // 
            this.rdoDO.Checked = true;
            this.rdoDO.Location = new System.Drawing.Point(121, 202);
            this.rdoDO.Name = "rdoDO";
            this.rdoDO.Size = new System.Drawing.Size(84, 20);
            this.rdoDO.TabIndex = 42;
            this.rdoDO.Text = "Read DO";
            // 
            // lbReadDO
            // 
            this.lbReadDO.Location = new System.Drawing.Point(4, 3);
            this.lbReadDO.Name = "lbReadDO";
            this.lbReadDO.Size = new System.Drawing.Size(72, 20);
            this.lbReadDO.Text = "DO Value";
            // 
            // lbDOValue
            // 
            this.lbDOValue.BackColor = System.Drawing.Color.DimGray;
            this.lbDOValue.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbDOValue.ForeColor = System.Drawing.Color.White;
            this.lbDOValue.Location = new System.Drawing.Point(76, 3);
            this.lbDOValue.Name = "lbDOValue";
            this.lbDOValue.Size = new System.Drawing.Size(112, 20);
            this.lbDOValue.Text = "0";
            this.lbDOValue.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnSetSafeValue
            // 
            this.btnSetSafeValue.Location = new System.Drawing.Point(4, 239);
            this.btnSetSafeValue.Name = "btnSetSafeValue";
            this.btnSetSafeValue.Size = new System.Drawing.Size(102, 26);
            this.btnSetSafeValue.TabIndex = 35;
            this.btnSetSafeValue.Text = "Set Safe Value";
            this.btnSetSafeValue.Click += new System.EventHandler(this.btnSetSafeValue_Click);
            // 
            // btnSetPowerOn
            // 
            this.btnSetPowerOn.Location = new System.Drawing.Point(3, 207);
            this.btnSetPowerOn.Name = "btnSetPowerOn";
            this.btnSetPowerOn.Size = new System.Drawing.Size(103, 26);
            this.btnSetPowerOn.TabIndex = 33;
            this.btnSetPowerOn.Text = "Set Power On";
            this.btnSetPowerOn.Click += new System.EventHandler(this.btnSetPowerOn_Click);
            // 
            // tbWDT
            // 
            this.tbWDT.Controls.Add(this.btnResetWDT);
            this.tbWDT.Controls.Add(this.btnSetWDT);
            this.tbWDT.Controls.Add(this.ckHostOK);
            this.tbWDT.Controls.Add(this.ckWDTEnable);
            this.tbWDT.Controls.Add(this.txtWDTTime);
            this.tbWDT.Controls.Add(this.lbWDTSec);
            this.tbWDT.Controls.Add(this.lbWDT);
            this.tbWDT.Location = new System.Drawing.Point(4, 25);
            this.tbWDT.Name = "tbWDT";
            this.tbWDT.Size = new System.Drawing.Size(518, 277);
            this.tbWDT.Text = "Host WDT";
            // 
            // btnResetWDT
            // 
            this.btnResetWDT.Location = new System.Drawing.Point(92, 158);
            this.btnResetWDT.Name = "btnResetWDT";
            this.btnResetWDT.Size = new System.Drawing.Size(97, 23);
            this.btnResetWDT.TabIndex = 119;
            this.btnResetWDT.Text = "Reset WDT";
            this.btnResetWDT.Click += new System.EventHandler(this.btnResetWDT_Click);
            // 
            // btnSetWDT
            // 
            this.btnSetWDT.Location = new System.Drawing.Point(270, 79);
            this.btnSetWDT.Name = "btnSetWDT";
            this.btnSetWDT.Size = new System.Drawing.Size(74, 20);
            this.btnSetWDT.TabIndex = 118;
            this.btnSetWDT.Text = "Set WDT";
            this.btnSetWDT.Click += new System.EventHandler(this.btnSetWDT_Click);
            // 
            // ckHostOK
            // 
            this.ckHostOK.Location = new System.Drawing.Point(92, 117);
            this.ckHostOK.Name = "ckHostOK";
            this.ckHostOK.Size = new System.Drawing.Size(119, 18);
            this.ckHostOK.TabIndex = 117;
            this.ckHostOK.Text = "Send Host OK";
            // 
            // ckWDTEnable
            // 
            this.ckWDTEnable.Location = new System.Drawing.Point(92, 83);
            this.ckWDTEnable.Name = "ckWDTEnable";
            this.ckWDTEnable.Size = new System.Drawing.Size(111, 16);
            this.ckWDTEnable.TabIndex = 116;
            this.ckWDTEnable.Text = "Enable WDT";
            // 
            // txtWDTTime
            // 
            this.txtWDTTime.Location = new System.Drawing.Point(211, 45);
            this.txtWDTTime.Name = "txtWDTTime";
            this.txtWDTTime.Size = new System.Drawing.Size(53, 23);
            this.txtWDTTime.TabIndex = 115;
            this.txtWDTTime.Text = "0";
            // 
            // lbWDTSec
            // 
            this.lbWDTSec.Location = new System.Drawing.Point(270, 48);
            this.lbWDTSec.Name = "lbWDTSec";
            this.lbWDTSec.Size = new System.Drawing.Size(108, 20);
            this.lbWDTSec.Text = "(0.1 ~ 25.5 sec)";
            // 
            // lbWDT
            // 
            this.lbWDT.Location = new System.Drawing.Point(92, 48);
            this.lbWDT.Name = "lbWDT";
            this.lbWDT.Size = new System.Drawing.Size(103, 20);
            this.lbWDT.Text = "WDT Timeout";
            // 
            // tbDILatch
            // 
            this.tbDILatch.Controls.Add(this.lbLoLatchValue);
            this.tbDILatch.Controls.Add(this.lbHiLatchValue);
            this.tbDILatch.Controls.Add(this.lbLo);
            this.tbDILatch.Controls.Add(this.lbHi);
            this.tbDILatch.Controls.Add(this.btnClrLatch);
            this.tbDILatch.Location = new System.Drawing.Point(4, 25);
            this.tbDILatch.Name = "tbDILatch";
            this.tbDILatch.Size = new System.Drawing.Size(518, 277);
            this.tbDILatch.Text = "DI Latch";
            // 
            // lbLoLatchValue
            // 
            this.lbLoLatchValue.BackColor = System.Drawing.Color.DimGray;
            this.lbLoLatchValue.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbLoLatchValue.ForeColor = System.Drawing.Color.White;
            this.lbLoLatchValue.Location = new System.Drawing.Point(75, 114);
            this.lbLoLatchValue.Name = "lbLoLatchValue";
            this.lbLoLatchValue.Size = new System.Drawing.Size(112, 20);
            this.lbLoLatchValue.Text = "0";
            this.lbLoLatchValue.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbHiLatchValue
            // 
            this.lbHiLatchValue.BackColor = System.Drawing.Color.DimGray;
            this.lbHiLatchValue.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbHiLatchValue.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lbHiLatchValue.Location = new System.Drawing.Point(75, 3);
            this.lbHiLatchValue.Name = "lbHiLatchValue";
            this.lbHiLatchValue.Size = new System.Drawing.Size(112, 20);
            this.lbHiLatchValue.Text = "0";
            this.lbHiLatchValue.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbLo
            // 
            this.lbLo.Location = new System.Drawing.Point(3, 114);
            this.lbLo.Name = "lbLo";
            this.lbLo.Size = new System.Drawing.Size(73, 19);
            this.lbLo.Text = "Low Latch";
            // 
            // lbHi
            // 
            this.lbHi.Location = new System.Drawing.Point(3, 4);
            this.lbHi.Name = "lbHi";
            this.lbHi.Size = new System.Drawing.Size(73, 19);
            this.lbHi.Text = "High Latch";
            // 
            // btnClrLatch
            // 
            this.btnClrLatch.Location = new System.Drawing.Point(14, 240);
            this.btnClrLatch.Name = "btnClrLatch";
            this.btnClrLatch.Size = new System.Drawing.Size(414, 28);
            this.btnClrLatch.TabIndex = 96;
            this.btnClrLatch.Text = "Clear Latch";
            this.btnClrLatch.Click += new System.EventHandler(this.btnClrLatch_Click);
            // 
            // tbDICnt
            // 
            this.tbDICnt.Location = new System.Drawing.Point(4, 25);
            this.tbDICnt.Name = "tbDICnt";
            this.tbDICnt.Size = new System.Drawing.Size(518, 277);
            this.tbDICnt.Text = "DI Counter";
            // 
            // tbEvent
            // 
            this.tbEvent.Controls.Add(this.ckLogOption);
            this.tbEvent.Controls.Add(this.btnSaveEvent);
            this.tbEvent.Controls.Add(this.lstEvent);
            this.tbEvent.Controls.Add(this.btnClear);
            this.tbEvent.Location = new System.Drawing.Point(4, 25);
            this.tbEvent.Name = "tbEvent";
            this.tbEvent.Size = new System.Drawing.Size(518, 277);
            this.tbEvent.Text = "Event Log";
            // 
            // ckLogOption
            // 
            this.ckLogOption.Location = new System.Drawing.Point(323, 251);
            this.ckLogOption.Name = "ckLogOption";
            this.ckLogOption.Size = new System.Drawing.Size(147, 15);
            this.ckLogOption.TabIndex = 112;
            this.ckLogOption.Text = "Log All Commands";
            // 
            // btnSaveEvent
            // 
            this.btnSaveEvent.Location = new System.Drawing.Point(11, 248);
            this.btnSaveEvent.Name = "btnSaveEvent";
            this.btnSaveEvent.Size = new System.Drawing.Size(177, 23);
            this.btnSaveEvent.TabIndex = 111;
            this.btnSaveEvent.Text = "Save To path\\Log\\";
            this.btnSaveEvent.Click += new System.EventHandler(this.btnSaveEvent_Click);
            // 
            // lstEvent
            // 
            this.lstEvent.Location = new System.Drawing.Point(3, 3);
            this.lstEvent.Name = "lstEvent";
            this.lstEvent.Size = new System.Drawing.Size(512, 242);
            this.lstEvent.TabIndex = 109;
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(215, 248);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(102, 23);
            this.btnClear.TabIndex = 107;
            this.btnClear.Text = "Clear";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // tbAbout
            // 
            this.tbAbout.Controls.Add(this.lstAbout);
            this.tbAbout.Location = new System.Drawing.Point(4, 25);
            this.tbAbout.Name = "tbAbout";
            this.tbAbout.Size = new System.Drawing.Size(518, 277);
            this.tbAbout.Text = "About";
            // 
            // lstAbout
            // 
            this.lstAbout.Location = new System.Drawing.Point(15, 11);
            this.lstAbout.Name = "lstAbout";
            this.lstAbout.Size = new System.Drawing.Size(488, 242);
            this.lstAbout.TabIndex = 0;
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(7, 315);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(74, 24);
            this.btnExit.TabIndex = 47;
            this.btnExit.Text = "Exit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // statusBar
            // 
            this.statusBar.Location = new System.Drawing.Point(0, 347);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(536, 24);
            // 
            // UI_DIO
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(536, 371);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.lbWDTStatus);
            this.Controls.Add(this.tabDIO);
            this.Controls.Add(this.btnExit);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "UI_DIO";
            this.Text = "frmDIO";
            this.Load += new System.EventHandler(this.frmDIO_Load);
            this.Activated += new System.EventHandler(this.frmDIO_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmDIO_Closing);
            this.tbDI.ResumeLayout(false);
            this.tabDIO.ResumeLayout(false);
            this.tbConfiguration.ResumeLayout(false);
            this.tbDO.ResumeLayout(false);
            this.tbWDT.ResumeLayout(false);
            this.tbDILatch.ResumeLayout(false);
            this.tbEvent.ResumeLayout(false);
            this.tbAbout.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		
    }
	
}
