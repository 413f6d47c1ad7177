/*
 * Wraps a Config_VW object built from the given CIO in a window that shows the module's serial
 * settings, writes edited settings back and polls readings for one channel at a time. The
 * constructor creates mIO and LoadUI fills the choice lists. The Load event then shows the stored
 * communication values and, when online, the frequency and trigger indexes. The Set button writes
 * the controls into mIO, calls UpdateModuleConfig and redisplays the result. A Read button records
 * the channel and starts timer1, whose ticks run four reads in a fixed order (frequency, RTD,
 * thermistor, resistance), one per tick, and then stop. Events raised through EventCenter go to
 * the status bar, the event list or message boxes, but only while the form is activated.
 */
using System;

using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
namespace LANNOTRA
{
	/// <summary>
	/// This class is a User Interface class for VW module
	/// </summary>
	public partial class UI_VW : System.Windows.Forms.Form
	{
		/// <summary>
		/// Created in the constructor; every read and write to the module goes through this object.
		/// </summary>
		private Config_VW mIO;
		/// <summary>
		/// Gate for both EventCenter handlers. It is set on the first Activated event and cleared
		/// at the start of Closing, so events raised before the window is shown or while it closes
		/// are ignored.
		/// </summary>
		private bool activated = false;
		private bool runFlag = false;
		/// <summary>
		/// Keeps the constructor's offline argument so the Load handler can choose its branch.
		/// </summary>
		private bool OfflineFlag = false;
		/// <summary>
		/// Step of the timer read sequence, 0 to 3. Each Read click resets it to 0, and the timer
		/// stops once it passes 3.
		/// </summary>
		private int functionIndex = 0;
		/// <summary>
		/// Name and version of the executing assembly, set in the constructor and listed on the
		/// About tab.
		/// </summary>
		public string assemName = string.Empty;
		public string assemVer = string.Empty;
		/// <summary>
		/// Selected position in cboVWAddress, 0 to 8 for the items "0" to "8". It stays -1 until a
		/// board is chosen, and Read clicks are refused while it is -1.
		/// </summary>
		private short boardIndex = -1;
		/// <summary>
		/// Channel number 1 to 8, parsed from the clicked button's Tag. The tick handler subtracts
		/// one to index the text-box arrays.
		/// </summary>
		private short selectChIndex = -1;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lbRR0;
		private System.Windows.Forms.ListBox lstAbout;
		private System.Windows.Forms.TabPage tbVW;
		private System.Windows.Forms.Label lbTT0;
		private System.Windows.Forms.Label lbRT0;
		private System.Windows.Forms.Label lbHz0;
		private System.Windows.Forms.Button btnReadVW0;
		private System.Windows.Forms.TabPage tbEvent;
		private System.Windows.Forms.CheckBox ckLogOption;
		private System.Windows.Forms.Button btnSaveEvent;
		private System.Windows.Forms.ListBox lstEvent;
		private System.Windows.Forms.Button btnClear;
		private System.Windows.Forms.TabPage tbAbout;
		private System.Windows.Forms.Button btnExit;
		private System.Windows.Forms.ComboBox cboBaudrate;
		private System.Windows.Forms.ComboBox cboProtocol;
		private System.Windows.Forms.Label lbHex;
		private System.Windows.Forms.Label lbParity;
		private System.Windows.Forms.ComboBox cboParity;
		private System.Windows.Forms.Button btnSetting;
		private System.Windows.Forms.TabControl tabVW;
		private System.Windows.Forms.TabPage tbConfiguration;
		private System.Windows.Forms.NumericUpDown txtAddress;
		private System.Windows.Forms.Label lbChecksum;
		private System.Windows.Forms.Label lbBaudrate;
		private System.Windows.Forms.Label lbProtocol;
		private System.Windows.Forms.Label lbAddress;
		private System.Windows.Forms.ComboBox cboChecksum;
		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.Label lbBoard;
		private System.Windows.Forms.ComboBox cboVWTrigger;
		private System.Windows.Forms.Label lbVWTrigger;
		private System.Windows.Forms.ComboBox cboVWFreq;
		private System.Windows.Forms.Label lbFreqSelection;
		private System.Windows.Forms.Label lbRegistor;
		private System.Windows.Forms.Label lbThermistor;
		private System.Windows.Forms.Label lbRTD;
		private System.Windows.Forms.Label lbVWSampleFreq;
		private System.Windows.Forms.ComboBox cboVWAddress;
		private System.Windows.Forms.Button btnReadVW7;
		private System.Windows.Forms.Button btnReadVW5;
		private System.Windows.Forms.Button btnReadVW6;
		private System.Windows.Forms.Button btnReadVW3;
		private System.Windows.Forms.Button btnReadVW4;
		private System.Windows.Forms.Button btnReadVW2;
		private System.Windows.Forms.Button btnReadVW1;
		private System.Windows.Forms.TextBox txtRTD0;
		private System.Windows.Forms.TextBox txtFreq0;
		private System.Windows.Forms.TextBox txtRegister0;
		private System.Windows.Forms.TextBox txtThermistor0;
		private System.Windows.Forms.TextBox txtFreq6;
		private System.Windows.Forms.TextBox txtFreq5;
		private System.Windows.Forms.TextBox txtFreq4;
		private System.Windows.Forms.TextBox txtFreq3;
		private System.Windows.Forms.TextBox txtFreq2;
		private System.Windows.Forms.TextBox txtFreq1;
		private System.Windows.Forms.TextBox txtFreq7;
		private System.Windows.Forms.TextBox txtRTD7;
		private System.Windows.Forms.Label lbRT7;
		private System.Windows.Forms.TextBox txtRTD6;
		private System.Windows.Forms.Label lbRT6;
		private System.Windows.Forms.TextBox txtRTD5;
		private System.Windows.Forms.Label lbRT5;
		private System.Windows.Forms.TextBox txtRTD4;
		private System.Windows.Forms.Label lbRT4;
		private System.Windows.Forms.TextBox txtRTD3;
		private System.Windows.Forms.Label lbRT3;
		private System.Windows.Forms.TextBox txtRTD2;
		private System.Windows.Forms.Label lbRT2;
		private System.Windows.Forms.TextBox txtRTD1;
		private System.Windows.Forms.Label lbRT1;
		private System.Windows.Forms.Label lbHz7;
		private System.Windows.Forms.Label lbHz6;
		private System.Windows.Forms.Label lbHz5;
		private System.Windows.Forms.Label lbHz4;
		private System.Windows.Forms.Label lbHz3;
		private System.Windows.Forms.Label lbHz2;
		private System.Windows.Forms.Label lbHz1;
		private System.Windows.Forms.TextBox txtRegister7;
		private System.Windows.Forms.Label lbRR7;
		private System.Windows.Forms.TextBox txtRegister6;
		private System.Windows.Forms.Label lbRR6;
		private System.Windows.Forms.TextBox txtRegister5;
		private System.Windows.Forms.Label lbRR5;
		private System.Windows.Forms.TextBox txtRegister4;
		private System.Windows.Forms.Label lbRR4;
		private System.Windows.Forms.TextBox txtRegister3;
		private System.Windows.Forms.Label lbRR3;
		private System.Windows.Forms.TextBox txtRegister2;
		private System.Windows.Forms.Label lbRR2;
		private System.Windows.Forms.TextBox txtRegister1;
		private System.Windows.Forms.Label lbRR1;
		private System.Windows.Forms.TextBox txtThermistor7;
		private System.Windows.Forms.Label lbTT7;
		private System.Windows.Forms.TextBox txtThermistor6;
		private System.Windows.Forms.Label lbTT6;
		private System.Windows.Forms.TextBox txtThermistor5;
		private System.Windows.Forms.Label lbTT5;
		private System.Windows.Forms.TextBox txtThermistor4;
		private System.Windows.Forms.Label lbTT4;
		private System.Windows.Forms.TextBox txtThermistor3;
		private System.Windows.Forms.Label lbTT3;
		private System.Windows.Forms.TextBox txtThermistor2;
		private System.Windows.Forms.Label lbTT2;
		private System.Windows.Forms.TextBox txtThermistor1;
		private System.Windows.Forms.Label lbTT1;
		/// <summary>
		/// Drives the read sequence one step per tick. Its interval is set on every Read click.
		/// </summary>
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.Label lbms;
		private System.Windows.Forms.TextBox txtTimeout;
		private System.Windows.Forms.Label lbTimeout;

    public UI_VW(CIO io, bool ifOffline)
		{
//Attribute
			System.Reflection.Assembly myAssembly = System.Reflection.Assembly.GetExecutingAssembly();
			// The local assemName hides the field of the same name, which is why the next two
			// lines assign through this.
			System.Reflection.AssemblyName assemName = myAssembly.GetName();
			this.assemName	= assemName.Name;
			this.assemVer	= assemName.Version.ToString();

			InitializeComponent();
			// These subscriptions come before mIO exists. Events that arrive this early are
			// dropped because activated is still false.
			EventCenter.doConfigEvent	+= new EventCenter.ConfigEventHandler(OnConfigEvent);
			EventCenter.ExceptionEvent	+= new EventCenter.ExceptionHandler(OnExceptionMessage);
			
			try
			{
				mIO = new Config_VW(io, ifOffline);
				OfflineFlag	= ifOffline;
				LoadUI();
				// A CProtocol below 1 is the ASCII case, with addresses 0 to 255. Any other
				// protocol restricts addresses to 1 to 247 and turns off the checksum choice.
				if(mIO.CProtocol < 1) 
				{//ascii
					txtAddress.Maximum	= 255;
					txtAddress.Minimum	= 0;
				}
				else 
				{//modbus rtu,modbus ascii
					txtAddress.Maximum	= 247;
					txtAddress.Minimum	= 1;
					cboChecksum.Enabled	= false;
				}
			}
			catch(Exception e)
			{
				// Any failure, including one thrown while building Config_VW, is reported through
				// EventCenter instead of escaping, so the form is still created.
				EventCenter.Raise(e.Message, "Init UI failed ");
			}
		}

		private void UI_VW_Load(object sender, System.EventArgs e)
		{
			//------------------------------------------------------------
			/*	Show EXE version on UI */
			try
			{
				// The version lines are added first so the About tab is filled even if a later
				// step throws.
				LoadVer();
				// Records the current captions as the English set before LoadUILanguage changes
				// any text.
				SaveUILanguage();
				LoadUILanguage();
				if(OfflineFlag)
				{/* Offline mode, 不讀取read cfg.ini的path來設定module parameter */
					// ShowCommunicationUI runs before GetConfig in both branches, so the controls
					// show the values mIO already held at this point.
					ShowCommunicationUI();
					mIO.GetConfig();
				}
				else
				{	/* Online mode, 將ＵＩ設定為cfg.ini預設的參數 */
					ShowCommunicationUI();
					mIO.GetConfig();
					// Only the online branch reads the frequency and trigger indexes back into
					// their choice lists.
					GetVWConfig();
				}
			}
			catch(Exception m)
			{
			    EventCenter.Raise(m.Message, "Exception at FormLoad");
			}
			// Runs outside the try, after any load failure; without mIO (its constructor failed)
			// there is no module to name. The firmware is shown as four hex digits; for example,
			// 258 appears as "Firmware[0102]".
			if(mIO == null) { return; }
			this.Text = (mIO.ID + "Firmware[" + string.Format("{0:X4}",mIO.Firmware) + "]");
			EventCenter.ActivatedEvent(mIO.ID); 
		}

		//===============   EVENT HANDLER   ==============================
		//------------------------------------------------
		private void OnExceptionMessage(string exceptionSource, string msg)
		{
			if(activated) 
			{ 
				// The exception source is passed as the message text and msg as the caption.
				MessageBox.Show(exceptionSource, msg); 
			}    
		}
		//------------------------------------------------
		private void OnConfigEvent(int grade, string title, string message)
		{
			if(activated)
			{
				// Grades 0 and 4 go to the status bar and are logged only when "Log All Commands"
				// is checked. Grade 1 shows a box and is always logged. Grade 2 may be logged,
				// shows a box, then closes the form. Grade 3 is always logged and shows an error
				// box. Grade 5 shows an init box with the title as caption. Other grades are
				// ignored.
				switch(grade)
				{
					case (int)Var.trace_grade.TRACE_LEVEL_INFORMATION:
					case (int)Var.trace_grade.TRACE_LEVEL_VERBOSE: 
						if (this.ckLogOption.Checked == true)
						{
							lstEvent.Items.Add(title + "==>" + message);
						}
						statusBar.Text = (title + "==>" + message);
						break;
					case (int)Var.trace_grade.TRACE_LEVEL_ERROR:
						MessageBox.Show(message, title);
						lstEvent.Items.Add(title + "==>" + message);
						break;
					case (int)Var.trace_grade.TRACE_LEVEL_CONFIG:		
						if (this.ckLogOption.Checked == true)
						{
							lstEvent.Items.Add(title + "==>" + message);
						}
						MessageBox.Show(Var.communicationConfigInfo, message);
						runFlag = false;
						this.Close();
						break;
					case (int)Var.trace_grade.TRACE_LEVEL_CONFIGERROR:
						lstEvent.Items.Add(title + "==>" + message);
						MessageBox.Show(Var.communicationConfigError, message);
						break;
					case (int)Var.trace_grade.TRACE_LEVEL_POSSIBLEADDRESSERROR:
						MessageBox.Show(Var.possibleInitConfigInfo, title);
						lstEvent.Items.Add(title + "==>" + message);
						break;
				}
				// Pumps pending messages so the status bar and list repaint before control returns
				// to whoever raised the event.
				Application.DoEvents();
			}
		}
		//--------------------------------------------
		private void SetVWConfig()
		{
			  short freqIndex = 0;
			  short triggerIndex = 0;
			freqIndex		= mIO.SetFreqIndex((short)cboVWFreq.SelectedIndex);
			triggerIndex	= mIO.SetTriggerTime((short)cboVWTrigger.SelectedIndex);
			// If either setter returns 0, both indexes are read back from the module so the choice
			// lists match what it holds.
			if(freqIndex == 0 || triggerIndex == 0) { GetVWConfig(); }
		}
		//--------------------------------------------
		private void GetVWConfig()
		{
			short freqIndex = 0;
			  short triggerIndex = 0;
			  mIO.GetFreqIndex(ref freqIndex);
			// The index must lie within the list, which holds 5 frequency items and 16 trigger
			// items; otherwise SelectedIndex throws ArgumentOutOfRangeException.
			cboVWFreq.SelectedIndex = freqIndex;
			mIO.GetTriggerTime(ref triggerIndex);
			cboVWTrigger.SelectedIndex = triggerIndex;
		}
		//--------------------------------------------
		private void LoadVer()
		{
			// 顯示SUPPORT檔本身程式的VERSION
			lstAbout.Items.Add(mIO.assemName + ".dll Version :" + mIO.assemVer);
			// 顯示GUI檔本身程式的VERSION
			lstAbout.Items.Add(assemName + ".dll Version :" + assemVer);
			// 顯示support module所呼叫dll檔的版本號
			lstAbout.Items.Add("Protocol.dll Version :" + mIO.protoVer);	
		}
		//--------------------------------------------
		private void LoadUI()
		{
			try
			{
				// -1 or 0 offers one protocol, 1 offers two and 3 offers three. Any other value,
				// such as 2, leaves the list empty.
				short protocol = mIO.SupportProtocol;

				// Protocol type.
				if(protocol == -1 || protocol == 0) 
				{ 
					cboProtocol.Items.Add(Var.protocolStr[(int)Var.protocol.DCON]);
				}
				else if(protocol == 1) 
				{
					cboProtocol.Items.Add(Var.protocolStr[(int)Var.protocol.DCON]);
					cboProtocol.Items.Add(Var.protocolStr[(int)Var.protocol.MODBUS_RTU]);
				}
				else if(protocol == 3) 
				{
					cboProtocol.Items.Add(Var.protocolStr[(int)Var.protocol.DCON]);
					cboProtocol.Items.Add(Var.protocolStr[(int)Var.protocol.MODBUS_RTU]);
					cboProtocol.Items.Add(Var.protocolStr[(int)Var.protocol.MODBUS_ASCII]);
				}

				// Adds baud entries from table index 10 down to 3, giving eight items. List
				// position p stands for table index 10 - p, so position 0 is index 10 and position
				// 7 is index 3. ShowCommunicationUI and btnSetting_Click both depend on this
				// order.
				for(int i = 10; i >= 3; i--)
				{
					cboBaudrate.Items.Add(Var.BaudRateSelection[i].ToString());
				}
				cboChecksum.Items.Add(Var.checksumStr[(int)Var.checksum.CHECKSUM_DISABLED]);
				cboChecksum.Items.Add(Var.checksumStr[(int)Var.checksum.CHECKSUM_ENABLED]);

				// Parity
				for (int i = 0; i < 4; i++)
				{
					// Positions 0 to 3 here are the same positions that ShowCommunicationUI and
					// btnSetting_Click treat as N,8,1; N,8,2; Odd; and Even.
					cboParity.Items.Add(Var.parityS[i] + "-" + Var.parityString[i]);
				}

				// if this board is AUTO board, it need disable some setting.
				if(mIO.SlotLocate != -1)
				{
					// A SlotLocate other than -1 locks all communication controls and forces the
					// address to 0.
					cboProtocol.Enabled	= false;
					cboBaudrate.Enabled	= false;
					cboParity.Enabled	= false;
					cboChecksum.Enabled	= false;

					txtAddress.Value		= 0;
					txtAddress.Enabled	= false;
				}
			}
			catch (Exception exp)
			{
				EventCenter.Raise(exp.Message, "LoadUI failed ");
			}
		}
		//--------------------------------------------
		/*
		*	繪制User Interface (Function - 1)
		*/
		public void ShowCommunicationUI()
		{
			try
			{
				txtTimeout.Text = mIO.TimeOut.ToString();
				// The list has at most three items, so protocol 3 is shown at position 2. Values 0
				// and 1 map directly.
				if( mIO.CProtocol == 3 ) { cboProtocol.SelectedIndex	= 2;}
				else					{ cboProtocol.SelectedIndex	= mIO.CProtocol;}
				// NumericUpDown throws if the value is outside the Minimum and Maximum set in the
				// constructor. That exception is caught below.
				txtAddress.Value		= mIO.Address;
				// The inverse of the LoadUI order: BaudRate 10 gives position 0 and BaudRate 3
				// gives position 7. A value outside 3 to 10 gives an invalid position and ends up
				// in the catch.
				cboBaudrate.SelectedIndex	= 10-mIO.BaudRate;
				if(mIO.Checksum == false)
				{
					cboChecksum.SelectedIndex	= 0;		// 不使用Checksum
				}
				else
				{
					cboChecksum.SelectedIndex	= 1;		// 使用Checksum
				}
				// Parity 0 is split by stop bit, with 1 giving position 0 and any other value
				// giving position 1. Parity 2 and parity 1 take positions 2 and 3, and any other
				// value falls back to 0.
				if(mIO.Parity == 0)
				{
					if(mIO.StopBit == 1)
					{
						cboParity.SelectedIndex	= 0;		// 指定 N,8,1
					}
					else
					{
						cboParity.SelectedIndex	= 1;		// 指定 N,8,2
					}
				}
				else if(mIO.Parity == 0x2)
				{
					cboParity.SelectedIndex	= 2;		// 指定 Odd
				}
				else if(mIO.Parity == 0x1)
				{
					cboParity.SelectedIndex	= 3;		// 指定 Even
				}
				else
				{
					cboParity.SelectedIndex	= 0;
				}
			}
			catch(Exception e)
			{
				EventCenter.Raise(e.Message, "ShowCommunicationUI failed ");
			}
		}
		//------------------------------------------
		private void SaveUILanguage()
		{
			string theName	= string.Empty;
			string theText	= string.Empty;
			// The two lists are filled in step, so entry i of each belongs to the same control.
			ArrayList an	= new ArrayList();
			ArrayList at	= new ArrayList();
			try
			{
				foreach(Control cls in this.Controls)	//走訪表單上的所有控制項
				{
					// Inputs are skipped because their text is user data, not a caption.
					if(cls is System.Windows.Forms.ComboBox || cls is System.Windows.Forms.TextBox) 
					{
					}
					else if(cls is System.Windows.Forms.TabControl)
					{
						TabControl theTB	= (TabControl)cls;
						// Every tab page is saved even if its text is empty. Only controls placed
						// directly on a page are visited; deeper nesting is not walked.
						for(int i=0; i<theTB.TabPages.Count ; i++)
						{
							theName	= theTB.TabPages[i].Name;
							theText	= theTB.TabPages[i].Text;
							an.Add(theName);
							at.Add(theText);
							foreach(Control o in theTB.TabPages[i].Controls)
							{
								if(o is System.Windows.Forms.ComboBox || o is System.Windows.Forms.TextBox || 
									o is System.Windows.Forms.NumericUpDown || o is System.Windows.Forms.ListBox) 
								{
								}
								else
								{
									theName = o.Name;
									theText	= o.Text;
									if((theText!="")&&(theText!=null))
									{
										an.Add(theName);
										at.Add(theText);
									}
								}
							}
						}
					}
					else if(cls is System.Windows.Forms.ListBox) 
					{
					}
					else
					{
						theName = cls.Name;
						theText	= cls.Text;
						if((theText!="")&&(theText!=null))
						{
							an.Add(theName);
							at.Add(theText);
						}
					}
				}
				
				// The collected pairs are stored under the module ID as the English caption set.
				Document.SaveUILanguage(mIO.ID,"English", an, at, false); 
			}
			catch(Exception m)
			{
				EventCenter.Raise(m.Message, "Exception at SaveUILanguage");
			}
		}
		//(Function - 1)=========================================================
		/*	Function - 2, 讀取VW SENSOR API的FREQUENCY	*/
		private void ReadVWSensor(object sender, System.EventArgs e)
		{
			// The board must be chosen before any read is started.
			if (boardIndex == -1)
			{
				MessageBox.Show("Please Slect Address For VW Sensor Board", "Warnning");
				return;
			}
			//--------------------
			functionIndex = 0;
			// Each Read button's Tag holds "1" to "8", one higher than the digit in its name.
			selectChIndex	= short.Parse(((Button)sender).Tag.ToString());
			// Each step gets the module timeout plus 50 ms. With TimeOut 200, each tick is 250 ms
			// and the four reads take about one second. A second click mid-sequence restarts at
			// step 0 on the new channel.
			timer1.Interval = mIO.TimeOut + 50;
			timer1.Enabled = true;
		}
		//(Function - 2)=====================================================
		/*	Function - 3, ReadBoard_Ch_Freq, RTD      */
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			/* variables */
			float  ret_Freq = 0;
			float  ret_RTD = 0;
			float  ret_Thermistor = 0;
			float  ret_Register = 0;

			// Position 0 of each array is channel 1, matching selectChIndex - 1.
			TextBox[] txtFreq = new TextBox[]{	txtFreq0, txtFreq1, txtFreq2, txtFreq3, 
												txtFreq4, txtFreq5, txtFreq6, txtFreq7};
			TextBox[] txtRTD = new TextBox[]{	txtRTD0, txtRTD1, txtRTD2, txtRTD3, 
												txtRTD4, txtRTD5, txtRTD6, txtRTD7};
			TextBox[] txtThermistor = new TextBox[]{	txtThermistor0, txtThermistor1, txtThermistor2, txtThermistor3, 
														txtThermistor4, txtThermistor5, txtThermistor6, txtThermistor7};
			TextBox[] txtRegister = new TextBox[]{	txtRegister0, txtRegister1, txtRegister2, txtRegister3, 
													txtRegister4, txtRegister5, txtRegister6, txtRegister7};
			/* calling Command */
			switch(functionIndex)
			{
				case 0:
						mIO.ReadBoard_Ch_Freq(boardIndex, selectChIndex, ref ret_Freq);
						// The format pads to four whole digits and three decimals; 812.5 is shown
						// as "0812.500".
						txtFreq[selectChIndex - 1].Text	= string.Format("{0:0000.000}",ret_Freq);
						break;
				case 1:
						mIO.ReadBoard_Ch_RTD(boardIndex, selectChIndex, ref ret_RTD);
						txtRTD[selectChIndex - 1].Text	= string.Format("{0:0000.000}",ret_RTD);
						break;
				case 2:
						mIO.ReadBoard_Ch_Thermistor(boardIndex, selectChIndex, ref ret_Thermistor);
						txtThermistor[selectChIndex - 1].Text	= string.Format("{0:0000.000}",ret_Thermistor);
						break;
				case 3:	
						mIO.ReadBoard_Ch_Registor(boardIndex, selectChIndex, ref ret_Register);
						txtRegister[selectChIndex - 1].Text		= string.Format("{0:0000.000}",ret_Register);
						break;
			}
			functionIndex++;
			// After the resistance read, functionIndex becomes 4 and the timer stops until the
			// next click.
			if(functionIndex > 3) { timer1.Enabled = false; }
		}
		//(Function - 3)=========================================================================
		private void cboVWAddress_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The position equals the board number, because the items run "0" to "8" in order.
			boardIndex	= (short)cboVWAddress.SelectedIndex;
		}
		//-------------------------------------------------------
		private void btnSetting_Click(object sender, System.EventArgs e)
		{
			// Convert.ToInt16 throws on text that is not a number or lies outside the short range.
			// That is reported, the timeout is kept and the rest of the settings are still applied.
			try
			{
				mIO.TimeOut	= Convert.ToInt16( txtTimeout.Text );
			}
			catch(Exception m)
			{
				EventCenter.Raise(m.Message, "Timeout error");
			}
			// The frequency and trigger are written before any communication change.
			SetVWConfig();
			// The edited communication settings apply on the serial line; a slot module's are locked.
			if(mIO.SlotLocate == -1)
			{
				mIO.Address	= (byte)txtAddress.Value;
				// The inverse of the baud list order: position 2 stores 8.
				mIO.BaudRate	= (byte)(10 - cboBaudrate.SelectedIndex);
				if(cboChecksum.SelectedIndex > 0)	{ mIO.Checksum = true;}
				else								{ mIO.Checksum = false;}
				try
				{
					// Kept in its own try so a failure here is reported and the remaining settings
					// are still applied.
					mIO.TypeCode = 0x40;
				}
				catch(Exception m)
				{
					EventCenter.Raise(m.Message, "Show type code error");
				}
				// This reads CProtocol before it is reassigned below, so the test uses the
				// protocol held before this click.
				if(mIO.CProtocol > 0)
					mIO.DataFormat = 0;	// 只能放置0

				// Maps list positions back to parity and stop bit, the reverse of
				// ShowCommunicationUI.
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
						mIO.Parity   = 2;
						mIO.StopBit = 1;
						break;
					case 3:
						mIO.Parity   = 1;
						mIO.StopBit = 1;
						break;
				}
				// The list position 0, 1 or 2 is stored as the protocol value.
				mIO.CProtocol = (byte)cboProtocol.SelectedIndex;
			}
			//put configration to module
			mIO.UpdateModuleConfig();
			ShowCommunicationUI(); 
		}
		//-------------------------------------------------------
		private void UI_VW_Closing(object sender, CancelEventArgs e)
		{
			// Cleared first so events raised during the update below no longer reach this form.
			activated	= false;
			if(mIO != null && mIO.SlotLocate >= 0)
			{
				// Runs only when the module has a slot, per the comment on informing other users.
				mIO.UpdateAutoConfigCmd(); // 通知其他使用者更新consume
			}
		}
		//---------------------------------------------
		private void UI_VW_Activated(object sender, EventArgs e)
		{
			// Only the first activation changes anything; later activations leave the flag set.
			if(!activated){
				activated	= true;
			}
		}
		//-------------------------  CLICK EVENT -------------------------//
		private void btnClear_Click(object sender, System.EventArgs e)
		{
			lstEvent.Items.Clear();
		}
		//-------------------------------------------------------
		private void btnSaveEvent_Click(object sender, System.EventArgs e)
		{
			try
			{
				for(int i  = 0 ; i < lstEvent.Items.Count; i++)
				{
					// Each line is written to the log under the module ID; the list itself is
					// kept.
					Document.TLog(mIO.ID, lstEvent.Items[i].ToString());
				}
			}
			catch(Exception m)
			{
			    EventCenter.Raise(m.Message, "Exception at SaveEventMessage");
			}
		}
		//----------------------
		private void btnExit_Click(object sender, System.EventArgs e)
		{
			// Close raises Closing, so the slot update above still runs.
			Close(); 
		}
		//-------------------------  END CLICK -------------------------//
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer components are released only on an explicit Dispose, not during
			// finalization.
			if( disposing )
			{
				// The form no longer listens to EventCenter.
				EventCenter.doConfigEvent	-= new EventCenter.ConfigEventHandler(OnConfigEvent);
				EventCenter.ExceptionEvent	-= new EventCenter.ExceptionHandler(OnExceptionMessage);
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lbRR0 = new System.Windows.Forms.Label();
			this.lstAbout = new System.Windows.Forms.ListBox();
			this.tbVW = new System.Windows.Forms.TabPage();
			this.txtRegister7 = new System.Windows.Forms.TextBox();
			this.lbRR7 = new System.Windows.Forms.Label();
			this.txtRegister6 = new System.Windows.Forms.TextBox();
			this.lbRR6 = new System.Windows.Forms.Label();
			this.txtRegister5 = new System.Windows.Forms.TextBox();
			this.lbRR5 = new System.Windows.Forms.Label();
			this.txtRegister4 = new System.Windows.Forms.TextBox();
			this.lbRR4 = new System.Windows.Forms.Label();
			this.txtRegister3 = new System.Windows.Forms.TextBox();
			this.lbRR3 = new System.Windows.Forms.Label();
			this.txtRegister2 = new System.Windows.Forms.TextBox();
			this.lbRR2 = new System.Windows.Forms.Label();
			this.txtRegister1 = new System.Windows.Forms.TextBox();
			this.lbRR1 = new System.Windows.Forms.Label();
			this.txtThermistor7 = new System.Windows.Forms.TextBox();
			this.lbTT7 = new System.Windows.Forms.Label();
			this.txtThermistor6 = new System.Windows.Forms.TextBox();
			this.lbTT6 = new System.Windows.Forms.Label();
			this.txtThermistor5 = new System.Windows.Forms.TextBox();
			this.lbTT5 = new System.Windows.Forms.Label();
			this.txtThermistor4 = new System.Windows.Forms.TextBox();
			this.lbTT4 = new System.Windows.Forms.Label();
			this.txtThermistor3 = new System.Windows.Forms.TextBox();
			this.lbTT3 = new System.Windows.Forms.Label();
			this.txtThermistor2 = new System.Windows.Forms.TextBox();
			this.lbTT2 = new System.Windows.Forms.Label();
			this.txtThermistor1 = new System.Windows.Forms.TextBox();
			this.lbTT1 = new System.Windows.Forms.Label();
			this.txtRTD7 = new System.Windows.Forms.TextBox();
			this.lbRT7 = new System.Windows.Forms.Label();
			this.txtRTD6 = new System.Windows.Forms.TextBox();
			this.lbRT6 = new System.Windows.Forms.Label();
			this.txtRTD5 = new System.Windows.Forms.TextBox();
			this.lbRT5 = new System.Windows.Forms.Label();
			this.txtRTD4 = new System.Windows.Forms.TextBox();
			this.lbRT4 = new System.Windows.Forms.Label();
			this.txtRTD3 = new System.Windows.Forms.TextBox();
			this.lbRT3 = new System.Windows.Forms.Label();
			this.txtRTD2 = new System.Windows.Forms.TextBox();
			this.lbRT2 = new System.Windows.Forms.Label();
			this.txtRTD1 = new System.Windows.Forms.TextBox();
			this.lbRT1 = new System.Windows.Forms.Label();
			this.txtFreq7 = new System.Windows.Forms.TextBox();
			this.lbHz7 = new System.Windows.Forms.Label();
			this.txtFreq6 = new System.Windows.Forms.TextBox();
			this.lbHz6 = new System.Windows.Forms.Label();
			this.txtFreq5 = new System.Windows.Forms.TextBox();
			this.lbHz5 = new System.Windows.Forms.Label();
			this.txtFreq4 = new System.Windows.Forms.TextBox();
			this.lbHz4 = new System.Windows.Forms.Label();
			this.txtFreq3 = new System.Windows.Forms.TextBox();
			this.lbHz3 = new System.Windows.Forms.Label();
			this.txtFreq2 = new System.Windows.Forms.TextBox();
			this.lbHz2 = new System.Windows.Forms.Label();
			this.txtFreq1 = new System.Windows.Forms.TextBox();
			this.lbHz1 = new System.Windows.Forms.Label();
			this.txtRegister0 = new System.Windows.Forms.TextBox();
			this.txtThermistor0 = new System.Windows.Forms.TextBox();
			this.txtRTD0 = new System.Windows.Forms.TextBox();
			this.txtFreq0 = new System.Windows.Forms.TextBox();
			this.cboVWAddress = new System.Windows.Forms.ComboBox();
			this.btnReadVW7 = new System.Windows.Forms.Button();
			this.btnReadVW5 = new System.Windows.Forms.Button();
			this.btnReadVW6 = new System.Windows.Forms.Button();
			this.btnReadVW3 = new System.Windows.Forms.Button();
			this.btnReadVW4 = new System.Windows.Forms.Button();
			this.btnReadVW2 = new System.Windows.Forms.Button();
			this.btnReadVW1 = new System.Windows.Forms.Button();
			this.lbRegistor = new System.Windows.Forms.Label();
			this.lbThermistor = new System.Windows.Forms.Label();
			this.lbRTD = new System.Windows.Forms.Label();
			this.lbVWSampleFreq = new System.Windows.Forms.Label();
			this.lbBoard = new System.Windows.Forms.Label();
			this.lbTT0 = new System.Windows.Forms.Label();
			this.lbRT0 = new System.Windows.Forms.Label();
			this.lbHz0 = new System.Windows.Forms.Label();
			this.btnReadVW0 = new System.Windows.Forms.Button();
			this.tbEvent = new System.Windows.Forms.TabPage();
			this.ckLogOption = new System.Windows.Forms.CheckBox();
			this.btnSaveEvent = new System.Windows.Forms.Button();
			this.lstEvent = new System.Windows.Forms.ListBox();
			this.btnClear = new System.Windows.Forms.Button();
			this.tbAbout = new System.Windows.Forms.TabPage();
			this.btnExit = new System.Windows.Forms.Button();
			this.cboBaudrate = new System.Windows.Forms.ComboBox();
			this.cboProtocol = new System.Windows.Forms.ComboBox();
			this.lbHex = new System.Windows.Forms.Label();
			this.lbParity = new System.Windows.Forms.Label();
			this.cboParity = new System.Windows.Forms.ComboBox();
			this.btnSetting = new System.Windows.Forms.Button();
			this.tabVW = new System.Windows.Forms.TabControl();
			this.tbConfiguration = new System.Windows.Forms.TabPage();
			this.cboVWTrigger = new System.Windows.Forms.ComboBox();
			this.lbVWTrigger = new System.Windows.Forms.Label();
			this.cboVWFreq = new System.Windows.Forms.ComboBox();
			this.lbFreqSelection = new System.Windows.Forms.Label();
			this.txtAddress = new System.Windows.Forms.NumericUpDown();
			this.lbChecksum = new System.Windows.Forms.Label();
			this.lbBaudrate = new System.Windows.Forms.Label();
			this.lbProtocol = new System.Windows.Forms.Label();
			this.lbAddress = new System.Windows.Forms.Label();
			this.cboChecksum = new System.Windows.Forms.ComboBox();
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.timer1 = new System.Windows.Forms.Timer();
			this.lbTimeout = new System.Windows.Forms.Label();
			this.txtTimeout = new System.Windows.Forms.TextBox();
			this.lbms = new System.Windows.Forms.Label();
			tbVW.SuspendLayout();
			tbEvent.SuspendLayout();
			tbAbout.SuspendLayout();
			tabVW.SuspendLayout();
			tbConfiguration.SuspendLayout();
			this.SuspendLayout();
			// 
			// lbRR0
			// 
			this.lbRR0.BackColor = System.Drawing.Color.White;
			this.lbRR0.Location = new System.Drawing.Point(434, 46);
			this.lbRR0.Name = "lbRR0";
			this.lbRR0.Size = new System.Drawing.Size(35, 20);
			this.lbRR0.Text = "ohm";
			// 
			// lstAbout
			// 
			this.lstAbout.Location = new System.Drawing.Point(11, 8);
			this.lstAbout.Name = "lstAbout";
			this.lstAbout.Size = new System.Drawing.Size(486, 242);
			this.lstAbout.TabIndex = 0;
			// 
			// tbVW
			// 
			this.tbVW.Controls.Add(this.txtRegister7);
			this.tbVW.Controls.Add(this.lbRR7);
			this.tbVW.Controls.Add(this.txtRegister6);
			this.tbVW.Controls.Add(this.lbRR6);
			this.tbVW.Controls.Add(this.txtRegister5);
			this.tbVW.Controls.Add(this.lbRR5);
			this.tbVW.Controls.Add(this.txtRegister4);
			this.tbVW.Controls.Add(this.lbRR4);
			this.tbVW.Controls.Add(this.txtRegister3);
			this.tbVW.Controls.Add(this.lbRR3);
			this.tbVW.Controls.Add(this.txtRegister2);
			this.tbVW.Controls.Add(this.lbRR2);
			this.tbVW.Controls.Add(this.txtRegister1);
			this.tbVW.Controls.Add(this.lbRR1);
			this.tbVW.Controls.Add(this.txtThermistor7);
			this.tbVW.Controls.Add(this.lbTT7);
			this.tbVW.Controls.Add(this.txtThermistor6);
			this.tbVW.Controls.Add(this.lbTT6);
			this.tbVW.Controls.Add(this.txtThermistor5);
			this.tbVW.Controls.Add(this.lbTT5);
			this.tbVW.Controls.Add(this.txtThermistor4);
			this.tbVW.Controls.Add(this.lbTT4);
			this.tbVW.Controls.Add(this.txtThermistor3);
			this.tbVW.Controls.Add(this.lbTT3);
			this.tbVW.Controls.Add(this.txtThermistor2);
			this.tbVW.Controls.Add(this.lbTT2);
			this.tbVW.Controls.Add(this.txtThermistor1);
			this.tbVW.Controls.Add(this.lbTT1);
			this.tbVW.Controls.Add(this.txtRTD7);
			this.tbVW.Controls.Add(this.lbRT7);
			this.tbVW.Controls.Add(this.txtRTD6);
			this.tbVW.Controls.Add(this.lbRT6);
			this.tbVW.Controls.Add(this.txtRTD5);
			this.tbVW.Controls.Add(this.lbRT5);
			this.tbVW.Controls.Add(this.txtRTD4);
			this.tbVW.Controls.Add(this.lbRT4);
			this.tbVW.Controls.Add(this.txtRTD3);
			this.tbVW.Controls.Add(this.lbRT3);
			this.tbVW.Controls.Add(this.txtRTD2);
			this.tbVW.Controls.Add(this.lbRT2);
			this.tbVW.Controls.Add(this.txtRTD1);
			this.tbVW.Controls.Add(this.lbRT1);
			this.tbVW.Controls.Add(this.txtFreq7);
			this.tbVW.Controls.Add(this.lbHz7);
			this.tbVW.Controls.Add(this.txtFreq6);
			this.tbVW.Controls.Add(this.lbHz6);
			this.tbVW.Controls.Add(this.txtFreq5);
			this.tbVW.Controls.Add(this.lbHz5);
			this.tbVW.Controls.Add(this.txtFreq4);
			this.tbVW.Controls.Add(this.lbHz4);
			this.tbVW.Controls.Add(this.txtFreq3);
			this.tbVW.Controls.Add(this.lbHz3);
			this.tbVW.Controls.Add(this.txtFreq2);
			this.tbVW.Controls.Add(this.lbHz2);
			this.tbVW.Controls.Add(this.txtFreq1);
			this.tbVW.Controls.Add(this.lbHz1);
			this.tbVW.Controls.Add(this.txtRegister0);
			this.tbVW.Controls.Add(this.txtThermistor0);
			this.tbVW.Controls.Add(this.txtRTD0);
			this.tbVW.Controls.Add(this.txtFreq0);
			this.tbVW.Controls.Add(this.cboVWAddress);
			this.tbVW.Controls.Add(this.btnReadVW7);
			this.tbVW.Controls.Add(this.btnReadVW5);
			this.tbVW.Controls.Add(this.btnReadVW6);
			this.tbVW.Controls.Add(this.btnReadVW3);
			this.tbVW.Controls.Add(this.btnReadVW4);
			this.tbVW.Controls.Add(this.btnReadVW2);
			this.tbVW.Controls.Add(this.btnReadVW1);
			this.tbVW.Controls.Add(this.lbRegistor);
			this.tbVW.Controls.Add(this.lbThermistor);
			this.tbVW.Controls.Add(this.lbRTD);
			this.tbVW.Controls.Add(this.lbVWSampleFreq);
			this.tbVW.Controls.Add(this.lbBoard);
			this.tbVW.Controls.Add(this.lbRR0);
			this.tbVW.Controls.Add(this.lbTT0);
			this.tbVW.Controls.Add(this.lbRT0);
			this.tbVW.Controls.Add(this.lbHz0);
			this.tbVW.Controls.Add(this.btnReadVW0);
			this.tbVW.Location = new System.Drawing.Point(4, 25);
			this.tbVW.Name = "tbVW";
			this.tbVW.Size = new System.Drawing.Size(516, 262);
			this.tbVW.Text = "VW Sensor Test";
			// 
			// txtRegister7
			// 
			this.txtRegister7.Location = new System.Drawing.Point(365, 231);
			this.txtRegister7.Name = "txtRegister7";
			this.txtRegister7.Size = new System.Drawing.Size(68, 23);
			this.txtRegister7.TabIndex = 223;
			// 
			// lbRR7
			// 
			this.lbRR7.BackColor = System.Drawing.Color.White;
			this.lbRR7.Location = new System.Drawing.Point(434, 231);
			this.lbRR7.Name = "lbRR7";
			this.lbRR7.Size = new System.Drawing.Size(35, 20);
			this.lbRR7.Text = "ohm";
			// 
			// txtRegister6
			// 
			this.txtRegister6.Location = new System.Drawing.Point(365, 204);
			this.txtRegister6.Name = "txtRegister6";
			this.txtRegister6.Size = new System.Drawing.Size(68, 23);
			this.txtRegister6.TabIndex = 220;
			// 
			// lbRR6
			// 
			this.lbRR6.BackColor = System.Drawing.Color.White;
			this.lbRR6.Location = new System.Drawing.Point(434, 204);
			this.lbRR6.Name = "lbRR6";
			this.lbRR6.Size = new System.Drawing.Size(35, 20);
			this.lbRR6.Text = "ohm";
			// 
			// txtRegister5
			// 
			this.txtRegister5.Location = new System.Drawing.Point(365, 178);
			this.txtRegister5.Name = "txtRegister5";
			this.txtRegister5.Size = new System.Drawing.Size(68, 23);
			this.txtRegister5.TabIndex = 217;
			// 
			// lbRR5
			// 
			this.lbRR5.BackColor = System.Drawing.Color.White;
			this.lbRR5.Location = new System.Drawing.Point(434, 178);
			this.lbRR5.Name = "lbRR5";
			this.lbRR5.Size = new System.Drawing.Size(35, 20);
			this.lbRR5.Text = "ohm";
			// 
			// txtRegister4
			// 
			this.txtRegister4.Location = new System.Drawing.Point(365, 151);
			this.txtRegister4.Name = "txtRegister4";
			this.txtRegister4.Size = new System.Drawing.Size(68, 23);
			this.txtRegister4.TabIndex = 214;
			// 
			// lbRR4
			// 
			this.lbRR4.BackColor = System.Drawing.Color.White;
			this.lbRR4.Location = new System.Drawing.Point(434, 151);
			this.lbRR4.Name = "lbRR4";
			this.lbRR4.Size = new System.Drawing.Size(35, 20);
			this.lbRR4.Text = "ohm";
			// 
			// txtRegister3
			// 
			this.txtRegister3.Location = new System.Drawing.Point(365, 124);
			this.txtRegister3.Name = "txtRegister3";
			this.txtRegister3.Size = new System.Drawing.Size(68, 23);
			this.txtRegister3.TabIndex = 211;
			// 
			// lbRR3
			// 
			this.lbRR3.BackColor = System.Drawing.Color.White;
			this.lbRR3.Location = new System.Drawing.Point(434, 124);
			this.lbRR3.Name = "lbRR3";
			this.lbRR3.Size = new System.Drawing.Size(35, 20);
			this.lbRR3.Text = "ohm";
			// 
			// txtRegister2
			// 
			this.txtRegister2.Location = new System.Drawing.Point(365, 98);
			this.txtRegister2.Name = "txtRegister2";
			this.txtRegister2.Size = new System.Drawing.Size(68, 23);
			this.txtRegister2.TabIndex = 208;
			// 
			// lbRR2
			// 
			this.lbRR2.BackColor = System.Drawing.Color.White;
			this.lbRR2.Location = new System.Drawing.Point(434, 98);
			this.lbRR2.Name = "lbRR2";
			this.lbRR2.Size = new System.Drawing.Size(35, 20);
			this.lbRR2.Text = "ohm";
			// 
			// txtRegister1
			// 
			this.txtRegister1.Location = new System.Drawing.Point(365, 72);
			this.txtRegister1.Name = "txtRegister1";
			this.txtRegister1.Size = new System.Drawing.Size(68, 23);
			this.txtRegister1.TabIndex = 205;
			// 
			// lbRR1
			// 
			this.lbRR1.BackColor = System.Drawing.Color.White;
			this.lbRR1.Location = new System.Drawing.Point(434, 72);
			this.lbRR1.Name = "lbRR1";
			this.lbRR1.Size = new System.Drawing.Size(35, 20);
			this.lbRR1.Text = "ohm";
			// 
			// txtThermistor7
			// 
			this.txtThermistor7.Location = new System.Drawing.Point(282, 231);
			this.txtThermistor7.Name = "txtThermistor7";
			this.txtThermistor7.Size = new System.Drawing.Size(54, 23);
			this.txtThermistor7.TabIndex = 202;
			// 
			// lbTT7
			// 
			this.lbTT7.BackColor = System.Drawing.Color.White;
			this.lbTT7.Location = new System.Drawing.Point(339, 231);
			this.lbTT7.Name = "lbTT7";
			this.lbTT7.Size = new System.Drawing.Size(20, 20);
			this.lbTT7.Text = "C";
			// 
			// txtThermistor6
			// 
			this.txtThermistor6.Location = new System.Drawing.Point(282, 204);
			this.txtThermistor6.Name = "txtThermistor6";
			this.txtThermistor6.Size = new System.Drawing.Size(54, 23);
			this.txtThermistor6.TabIndex = 199;
			// 
			// lbTT6
			// 
			this.lbTT6.BackColor = System.Drawing.Color.White;
			this.lbTT6.Location = new System.Drawing.Point(339, 204);
			this.lbTT6.Name = "lbTT6";
			this.lbTT6.Size = new System.Drawing.Size(20, 20);
			this.lbTT6.Text = "C";
			// 
			// txtThermistor5
			// 
			this.txtThermistor5.Location = new System.Drawing.Point(282, 178);
			this.txtThermistor5.Name = "txtThermistor5";
			this.txtThermistor5.Size = new System.Drawing.Size(54, 23);
			this.txtThermistor5.TabIndex = 196;
			// 
			// lbTT5
			// 
			this.lbTT5.BackColor = System.Drawing.Color.White;
			this.lbTT5.Location = new System.Drawing.Point(339, 178);
			this.lbTT5.Name = "lbTT5";
			this.lbTT5.Size = new System.Drawing.Size(20, 20);
			this.lbTT5.Text = "C";
			// 
			// txtThermistor4
			// 
			this.txtThermistor4.Location = new System.Drawing.Point(282, 151);
			this.txtThermistor4.Name = "txtThermistor4";
			this.txtThermistor4.Size = new System.Drawing.Size(54, 23);
			this.txtThermistor4.TabIndex = 193;
			// 
			// lbTT4
			// 
			this.lbTT4.BackColor = System.Drawing.Color.White;
			this.lbTT4.Location = new System.Drawing.Point(339, 151);
			this.lbTT4.Name = "lbTT4";
			this.lbTT4.Size = new System.Drawing.Size(20, 20);
			this.lbTT4.Text = "C";
			// 
			// txtThermistor3
			// 
			this.txtThermistor3.Location = new System.Drawing.Point(282, 124);
			this.txtThermistor3.Name = "txtThermistor3";
			this.txtThermistor3.Size = new System.Drawing.Size(54, 23);
			this.txtThermistor3.TabIndex = 190;
			// 
			// lbTT3
			// 
			this.lbTT3.BackColor = System.Drawing.Color.White;
			this.lbTT3.Location = new System.Drawing.Point(339, 124);
			this.lbTT3.Name = "lbTT3";
			this.lbTT3.Size = new System.Drawing.Size(20, 20);
			this.lbTT3.Text = "C";
			// 
			// txtThermistor2
			// 
			this.txtThermistor2.Location = new System.Drawing.Point(282, 98);
			this.txtThermistor2.Name = "txtThermistor2";
			this.txtThermistor2.Size = new System.Drawing.Size(54, 23);
			this.txtThermistor2.TabIndex = 187;
			// 
			// lbTT2
			// 
			this.lbTT2.BackColor = System.Drawing.Color.White;
			this.lbTT2.Location = new System.Drawing.Point(339, 98);
			this.lbTT2.Name = "lbTT2";
			this.lbTT2.Size = new System.Drawing.Size(20, 20);
			this.lbTT2.Text = "C";
			// 
			// txtThermistor1
			// 
			this.txtThermistor1.Location = new System.Drawing.Point(282, 72);
			this.txtThermistor1.Name = "txtThermistor1";
			this.txtThermistor1.Size = new System.Drawing.Size(54, 23);
			this.txtThermistor1.TabIndex = 184;
			// 
			// lbTT1
			// 
			this.lbTT1.BackColor = System.Drawing.Color.White;
			this.lbTT1.Location = new System.Drawing.Point(339, 72);
			this.lbTT1.Name = "lbTT1";
			this.lbTT1.Size = new System.Drawing.Size(20, 20);
			this.lbTT1.Text = "C";
			// 
			// txtRTD7
			// 
			this.txtRTD7.Location = new System.Drawing.Point(196, 231);
			this.txtRTD7.Name = "txtRTD7";
			this.txtRTD7.Size = new System.Drawing.Size(54, 23);
			this.txtRTD7.TabIndex = 181;
			// 
			// lbRT7
			// 
			this.lbRT7.BackColor = System.Drawing.Color.White;
			this.lbRT7.Location = new System.Drawing.Point(252, 231);
			this.lbRT7.Name = "lbRT7";
			this.lbRT7.Size = new System.Drawing.Size(24, 20);
			this.lbRT7.Text = "C";
			// 
			// txtRTD6
			// 
			this.txtRTD6.Location = new System.Drawing.Point(196, 204);
			this.txtRTD6.Name = "txtRTD6";
			this.txtRTD6.Size = new System.Drawing.Size(54, 23);
			this.txtRTD6.TabIndex = 178;
			// 
			// lbRT6
			// 
			this.lbRT6.BackColor = System.Drawing.Color.White;
			this.lbRT6.Location = new System.Drawing.Point(252, 204);
			this.lbRT6.Name = "lbRT6";
			this.lbRT6.Size = new System.Drawing.Size(24, 20);
			this.lbRT6.Text = "C";
			// 
			// txtRTD5
			// 
			this.txtRTD5.Location = new System.Drawing.Point(196, 178);
			this.txtRTD5.Name = "txtRTD5";
			this.txtRTD5.Size = new System.Drawing.Size(54, 23);
			this.txtRTD5.TabIndex = 175;
			// 
			// lbRT5
			// 
			this.lbRT5.BackColor = System.Drawing.Color.White;
			this.lbRT5.Location = new System.Drawing.Point(252, 178);
			this.lbRT5.Name = "lbRT5";
			this.lbRT5.Size = new System.Drawing.Size(24, 20);
			this.lbRT5.Text = "C";
			// 
			// txtRTD4
			// 
			this.txtRTD4.Location = new System.Drawing.Point(196, 151);
			this.txtRTD4.Name = "txtRTD4";
			this.txtRTD4.Size = new System.Drawing.Size(54, 23);
			this.txtRTD4.TabIndex = 172;
			// 
			// lbRT4
			// 
			this.lbRT4.BackColor = System.Drawing.Color.White;
			this.lbRT4.Location = new System.Drawing.Point(252, 151);
			this.lbRT4.Name = "lbRT4";
			this.lbRT4.Size = new System.Drawing.Size(24, 20);
			this.lbRT4.Text = "C";
			// 
			// txtRTD3
			// 
			this.txtRTD3.Location = new System.Drawing.Point(196, 124);
			this.txtRTD3.Name = "txtRTD3";
			this.txtRTD3.Size = new System.Drawing.Size(54, 23);
			this.txtRTD3.TabIndex = 169;
			// 
			// lbRT3
			// 
			this.lbRT3.BackColor = System.Drawing.Color.White;
			this.lbRT3.Location = new System.Drawing.Point(252, 124);
			this.lbRT3.Name = "lbRT3";
			this.lbRT3.Size = new System.Drawing.Size(24, 20);
			this.lbRT3.Text = "C";
			// 
			// txtRTD2
			// 
			this.txtRTD2.Location = new System.Drawing.Point(196, 98);
			this.txtRTD2.Name = "txtRTD2";
			this.txtRTD2.Size = new System.Drawing.Size(54, 23);
			this.txtRTD2.TabIndex = 166;
			// 
			// lbRT2
			// 
			this.lbRT2.BackColor = System.Drawing.Color.White;
			this.lbRT2.Location = new System.Drawing.Point(252, 98);
			this.lbRT2.Name = "lbRT2";
			this.lbRT2.Size = new System.Drawing.Size(24, 20);
			this.lbRT2.Text = "C";
			// 
			// txtRTD1
			// 
			this.txtRTD1.Location = new System.Drawing.Point(196, 72);
			this.txtRTD1.Name = "txtRTD1";
			this.txtRTD1.Size = new System.Drawing.Size(54, 23);
			this.txtRTD1.TabIndex = 163;
			// 
			// lbRT1
			// 
			this.lbRT1.BackColor = System.Drawing.Color.White;
			this.lbRT1.Location = new System.Drawing.Point(252, 72);
			this.lbRT1.Name = "lbRT1";
			this.lbRT1.Size = new System.Drawing.Size(24, 20);
			this.lbRT1.Text = "C";
			// 
			// txtFreq7
			// 
			this.txtFreq7.Location = new System.Drawing.Point(96, 231);
			this.txtFreq7.Name = "txtFreq7";
			this.txtFreq7.Size = new System.Drawing.Size(65, 23);
			this.txtFreq7.TabIndex = 154;
			// 
			// lbHz7
			// 
			this.lbHz7.BackColor = System.Drawing.Color.WhiteSmoke;
			this.lbHz7.Location = new System.Drawing.Point(164, 231);
			this.lbHz7.Name = "lbHz7";
			this.lbHz7.Size = new System.Drawing.Size(26, 20);
			this.lbHz7.Text = "Hz";
			// 
			// txtFreq6
			// 
			this.txtFreq6.Location = new System.Drawing.Point(96, 204);
			this.txtFreq6.Name = "txtFreq6";
			this.txtFreq6.Size = new System.Drawing.Size(65, 23);
			this.txtFreq6.TabIndex = 151;
			// 
			// lbHz6
			// 
			this.lbHz6.BackColor = System.Drawing.Color.WhiteSmoke;
			this.lbHz6.Location = new System.Drawing.Point(164, 204);
			this.lbHz6.Name = "lbHz6";
			this.lbHz6.Size = new System.Drawing.Size(26, 20);
			this.lbHz6.Text = "Hz";
			// 
			// txtFreq5
			// 
			this.txtFreq5.Location = new System.Drawing.Point(96, 178);
			this.txtFreq5.Name = "txtFreq5";
			this.txtFreq5.Size = new System.Drawing.Size(65, 23);
			this.txtFreq5.TabIndex = 148;
			// 
			// lbHz5
			// 
			this.lbHz5.BackColor = System.Drawing.Color.WhiteSmoke;
			this.lbHz5.Location = new System.Drawing.Point(164, 178);
			this.lbHz5.Name = "lbHz5";
			this.lbHz5.Size = new System.Drawing.Size(26, 20);
			this.lbHz5.Text = "Hz";
			// 
			// txtFreq4
			// 
			this.txtFreq4.Location = new System.Drawing.Point(96, 151);
			this.txtFreq4.Name = "txtFreq4";
			this.txtFreq4.Size = new System.Drawing.Size(65, 23);
			this.txtFreq4.TabIndex = 145;
			// 
			// lbHz4
			// 
			this.lbHz4.BackColor = System.Drawing.Color.WhiteSmoke;
			this.lbHz4.Location = new System.Drawing.Point(164, 151);
			this.lbHz4.Name = "lbHz4";
			this.lbHz4.Size = new System.Drawing.Size(26, 20);
			this.lbHz4.Text = "Hz";
			// 
			// txtFreq3
			// 
			this.txtFreq3.Location = new System.Drawing.Point(96, 124);
			this.txtFreq3.Name = "txtFreq3";
			this.txtFreq3.Size = new System.Drawing.Size(65, 23);
			this.txtFreq3.TabIndex = 142;
			// 
			// lbHz3
			// 
			this.lbHz3.BackColor = System.Drawing.Color.WhiteSmoke;
			this.lbHz3.Location = new System.Drawing.Point(164, 124);
			this.lbHz3.Name = "lbHz3";
			this.lbHz3.Size = new System.Drawing.Size(26, 20);
			this.lbHz3.Text = "Hz";
			// 
			// txtFreq2
			// 
			this.txtFreq2.Location = new System.Drawing.Point(96, 98);
			this.txtFreq2.Name = "txtFreq2";
			this.txtFreq2.Size = new System.Drawing.Size(65, 23);
			this.txtFreq2.TabIndex = 139;
			// 
			// lbHz2
			// 
			this.lbHz2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.lbHz2.Location = new System.Drawing.Point(164, 98);
			this.lbHz2.Name = "lbHz2";
			this.lbHz2.Size = new System.Drawing.Size(26, 20);
			this.lbHz2.Text = "Hz";
			// 
			// txtFreq1
			// 
			this.txtFreq1.Location = new System.Drawing.Point(96, 72);
			this.txtFreq1.Name = "txtFreq1";
			this.txtFreq1.Size = new System.Drawing.Size(65, 23);
			this.txtFreq1.TabIndex = 136;
			// 
			// lbHz1
			// 
			this.lbHz1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.lbHz1.Location = new System.Drawing.Point(164, 72);
			this.lbHz1.Name = "lbHz1";
			this.lbHz1.Size = new System.Drawing.Size(26, 20);
			this.lbHz1.Text = "Hz";
			// 
			// txtRegister0
			// 
			this.txtRegister0.Location = new System.Drawing.Point(365, 46);
			this.txtRegister0.Name = "txtRegister0";
			this.txtRegister0.Size = new System.Drawing.Size(68, 23);
			this.txtRegister0.TabIndex = 125;
			// 
			// txtThermistor0
			// 
			this.txtThermistor0.Location = new System.Drawing.Point(282, 46);
			this.txtThermistor0.Name = "txtThermistor0";
			this.txtThermistor0.Size = new System.Drawing.Size(54, 23);
			this.txtThermistor0.TabIndex = 124;
			// 
			// txtRTD0
			// 
			this.txtRTD0.Location = new System.Drawing.Point(196, 46);
			this.txtRTD0.Name = "txtRTD0";
			this.txtRTD0.Size = new System.Drawing.Size(54, 23);
			this.txtRTD0.TabIndex = 123;
			// 
			// txtFreq0
			// 
			this.txtFreq0.Location = new System.Drawing.Point(96, 46);
			this.txtFreq0.Name = "txtFreq0";
			this.txtFreq0.Size = new System.Drawing.Size(65, 23);
			this.txtFreq0.TabIndex = 122;
			// 
			// cboVWAddress
			// 
			this.cboVWAddress.Items.Add("0");
			this.cboVWAddress.Items.Add("1");
			this.cboVWAddress.Items.Add("2");
			this.cboVWAddress.Items.Add("3");
			this.cboVWAddress.Items.Add("4");
			this.cboVWAddress.Items.Add("5");
			this.cboVWAddress.Items.Add("6");
			this.cboVWAddress.Items.Add("7");
			this.cboVWAddress.Items.Add("8");
			this.cboVWAddress.Location = new System.Drawing.Point(103, 2);
			this.cboVWAddress.Name = "cboVWAddress";
			this.cboVWAddress.Size = new System.Drawing.Size(88, 23);
			this.cboVWAddress.TabIndex = 84;
			this.cboVWAddress.SelectedIndexChanged += new System.EventHandler(this.cboVWAddress_SelectedIndexChanged);
			// 
			// btnReadVW7
			// 
			this.btnReadVW7.Location = new System.Drawing.Point(9, 231);
			this.btnReadVW7.Name = "btnReadVW7";
			this.btnReadVW7.Size = new System.Drawing.Size(81, 25);
			this.btnReadVW7.TabIndex = 79;
			this.btnReadVW7.Tag = "8";
			this.btnReadVW7.Text = "Read CH8";
			this.btnReadVW7.Click += new System.EventHandler(this.ReadVWSensor);
			// 
			// btnReadVW5
			// 
			this.btnReadVW5.Location = new System.Drawing.Point(9, 178);
			this.btnReadVW5.Name = "btnReadVW5";
			this.btnReadVW5.Size = new System.Drawing.Size(81, 25);
			this.btnReadVW5.TabIndex = 66;
			this.btnReadVW5.Tag = "6";
			this.btnReadVW5.Text = "Read CH6";
			this.btnReadVW5.Click += new System.EventHandler(this.ReadVWSensor);
			// 
			// btnReadVW6
			// 
			this.btnReadVW6.Location = new System.Drawing.Point(9, 204);
			this.btnReadVW6.Name = "btnReadVW6";
			this.btnReadVW6.Size = new System.Drawing.Size(81, 25);
			this.btnReadVW6.TabIndex = 65;
			this.btnReadVW6.Tag = "7";
			this.btnReadVW6.Text = "Read CH7";
			this.btnReadVW6.Click += new System.EventHandler(this.ReadVWSensor);
			// 
			// btnReadVW3
			// 
			this.btnReadVW3.Location = new System.Drawing.Point(9, 124);
			this.btnReadVW3.Name = "btnReadVW3";
			this.btnReadVW3.Size = new System.Drawing.Size(81, 25);
			this.btnReadVW3.TabIndex = 48;
			this.btnReadVW3.Tag = "4";
			this.btnReadVW3.Text = "Read CH4";
			this.btnReadVW3.Click += new System.EventHandler(this.ReadVWSensor);
			// 
			// btnReadVW4
			// 
			this.btnReadVW4.Location = new System.Drawing.Point(9, 151);
			this.btnReadVW4.Name = "btnReadVW4";
			this.btnReadVW4.Size = new System.Drawing.Size(81, 25);
			this.btnReadVW4.TabIndex = 47;
			this.btnReadVW4.Tag = "5";
			this.btnReadVW4.Text = "Read CH5";
			this.btnReadVW4.Click += new System.EventHandler(this.ReadVWSensor);
			// 
			// btnReadVW2
			// 
			this.btnReadVW2.Location = new System.Drawing.Point(9, 98);
			this.btnReadVW2.Name = "btnReadVW2";
			this.btnReadVW2.Size = new System.Drawing.Size(81, 25);
			this.btnReadVW2.TabIndex = 38;
			this.btnReadVW2.Tag = "3";
			this.btnReadVW2.Text = "Read CH3";
			this.btnReadVW2.Click += new System.EventHandler(this.ReadVWSensor);
			// 
			// btnReadVW1
			// 
			this.btnReadVW1.Location = new System.Drawing.Point(9, 72);
			this.btnReadVW1.Name = "btnReadVW1";
			this.btnReadVW1.Size = new System.Drawing.Size(81, 25);
			this.btnReadVW1.TabIndex = 37;
			this.btnReadVW1.Tag = "2";
			this.btnReadVW1.Text = "Read CH2";
			this.btnReadVW1.Click += new System.EventHandler(this.ReadVWSensor);
			// 
			// lbRegistor
			// 
			this.lbRegistor.Location = new System.Drawing.Point(365, 26);
			this.lbRegistor.Name = "lbRegistor";
			this.lbRegistor.Size = new System.Drawing.Size(63, 20);
			this.lbRegistor.Text = "Register";
			// 
			// lbThermistor
			// 
			this.lbThermistor.Location = new System.Drawing.Point(278, 26);
			this.lbThermistor.Name = "lbThermistor";
			this.lbThermistor.Size = new System.Drawing.Size(78, 20);
			this.lbThermistor.Text = "Thermistor";
			// 
			// lbRTD
			// 
			this.lbRTD.Location = new System.Drawing.Point(206, 26);
			this.lbRTD.Name = "lbRTD";
			this.lbRTD.Size = new System.Drawing.Size(44, 20);
			this.lbRTD.Text = "RTD ";
			// 
			// lbVWSampleFreq
			// 
			this.lbVWSampleFreq.Location = new System.Drawing.Point(96, 26);
			this.lbVWSampleFreq.Name = "lbVWSampleFreq";
			this.lbVWSampleFreq.Size = new System.Drawing.Size(68, 20);
			this.lbVWSampleFreq.Text = "Frequency";
			// 
			// lbBoard
			// 
			this.lbBoard.Location = new System.Drawing.Point(8, 5);
			this.lbBoard.Name = "lbBoard";
			this.lbBoard.Size = new System.Drawing.Size(95, 19);
			this.lbBoard.Text = "Board Address";
			// 
			// lbTT0
			// 
			this.lbTT0.BackColor = System.Drawing.Color.White;
			this.lbTT0.Location = new System.Drawing.Point(339, 46);
			this.lbTT0.Name = "lbTT0";
			this.lbTT0.Size = new System.Drawing.Size(20, 20);
			this.lbTT0.Text = "C";
			// 
			// lbRT0
			// 
			this.lbRT0.BackColor = System.Drawing.Color.White;
			this.lbRT0.Location = new System.Drawing.Point(252, 46);
			this.lbRT0.Name = "lbRT0";
			this.lbRT0.Size = new System.Drawing.Size(24, 20);
			this.lbRT0.Text = "C";
			// 
			// lbHz0
			// 
			this.lbHz0.BackColor = System.Drawing.Color.WhiteSmoke;
			this.lbHz0.Location = new System.Drawing.Point(164, 46);
			this.lbHz0.Name = "lbHz0";
			this.lbHz0.Size = new System.Drawing.Size(26, 20);
			this.lbHz0.Text = "Hz";
			// 
			// btnReadVW0
			// 
			this.btnReadVW0.Location = new System.Drawing.Point(9, 46);
			this.btnReadVW0.Name = "btnReadVW0";
			this.btnReadVW0.Size = new System.Drawing.Size(81, 25);
			this.btnReadVW0.TabIndex = 8;
			this.btnReadVW0.Tag = "1";
			this.btnReadVW0.Text = "Read CH1";
			this.btnReadVW0.Click += new System.EventHandler(this.ReadVWSensor);
			// 
			// tbEvent
			// 
			this.tbEvent.Controls.Add(this.ckLogOption);
			this.tbEvent.Controls.Add(this.btnSaveEvent);
			this.tbEvent.Controls.Add(this.lstEvent);
			this.tbEvent.Controls.Add(this.btnClear);
			this.tbEvent.Location = new System.Drawing.Point(4, 25);
			this.tbEvent.Name = "tbEvent";
			this.tbEvent.Size = new System.Drawing.Size(516, 262);
			this.tbEvent.Text = "Event Log";
			// 
			// ckLogOption
			// 
			this.ckLogOption.Location = new System.Drawing.Point(315, 236);
			this.ckLogOption.Name = "ckLogOption";
			this.ckLogOption.Size = new System.Drawing.Size(147, 15);
			this.ckLogOption.TabIndex = 114;
			this.ckLogOption.Text = "Log All Commands";
			// 
			// btnSaveEvent
			// 
			this.btnSaveEvent.Location = new System.Drawing.Point(3, 234);
			this.btnSaveEvent.Name = "btnSaveEvent";
			this.btnSaveEvent.Size = new System.Drawing.Size(177, 23);
			this.btnSaveEvent.TabIndex = 113;
			this.btnSaveEvent.Text = "Save To path\\Log\\";
			this.btnSaveEvent.Click += new System.EventHandler(this.btnSaveEvent_Click);
			// 
			// lstEvent
			// 
			this.lstEvent.Location = new System.Drawing.Point(3, 3);
			this.lstEvent.Name = "lstEvent";
			this.lstEvent.Size = new System.Drawing.Size(512, 226);
			this.lstEvent.TabIndex = 109;
			// 
			// btnClear
			// 
			this.btnClear.Location = new System.Drawing.Point(186, 233);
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
			this.tbAbout.Size = new System.Drawing.Size(516, 262);
			this.tbAbout.Text = "About";
			// 
			// btnExit
			// 
			this.btnExit.Location = new System.Drawing.Point(3, 299);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(74, 24);
			this.btnExit.TabIndex = 61;
			this.btnExit.Text = "Exit";
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// cboBaudrate
			// 
			this.cboBaudrate.Location = new System.Drawing.Point(92, 60);
			this.cboBaudrate.Name = "cboBaudrate";
			this.cboBaudrate.Size = new System.Drawing.Size(124, 23);
			this.cboBaudrate.TabIndex = 39;
			// 
			// cboProtocol
			// 
			this.cboProtocol.Enabled = false;
			this.cboProtocol.Location = new System.Drawing.Point(92, 8);
			this.cboProtocol.Name = "cboProtocol";
			this.cboProtocol.Size = new System.Drawing.Size(124, 23);
			this.cboProtocol.TabIndex = 41;
			// 
			// lbHex
			// 
			this.lbHex.Location = new System.Drawing.Point(177, 37);
			this.lbHex.Name = "lbHex";
			this.lbHex.Size = new System.Drawing.Size(50, 17);
			this.lbHex.Text = "01H";
			this.lbHex.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lbParity
			// 
			this.lbParity.Enabled = false;
			this.lbParity.Location = new System.Drawing.Point(10, 90);
			this.lbParity.Name = "lbParity";
			this.lbParity.Size = new System.Drawing.Size(42, 19);
			this.lbParity.Text = "Parity";
			// 
			// cboParity
			// 
			this.cboParity.Enabled = false;
			this.cboParity.Location = new System.Drawing.Point(92, 86);
			this.cboParity.Name = "cboParity";
			this.cboParity.Size = new System.Drawing.Size(124, 23);
			this.cboParity.TabIndex = 42;
			// 
			// btnSetting
			// 
			this.btnSetting.Location = new System.Drawing.Point(92, 220);
			this.btnSetting.Name = "btnSetting";
			this.btnSetting.Size = new System.Drawing.Size(111, 24);
			this.btnSetting.TabIndex = 60;
			this.btnSetting.Text = "Set";
			this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
			// 
			// tabVW
			// 
			this.tabVW.Controls.Add(this.tbConfiguration);
			this.tabVW.Controls.Add(this.tbVW);
			this.tabVW.Controls.Add(this.tbEvent);
			this.tabVW.Controls.Add(this.tbAbout);
			this.tabVW.Location = new System.Drawing.Point(4, 2);
			this.tabVW.Name = "tabVW";
			this.tabVW.SelectedIndex = 0;
			this.tabVW.Size = new System.Drawing.Size(524, 291);
			this.tabVW.TabIndex = 62;
			// 
			// tbConfiguration
			// 
			this.tbConfiguration.Controls.Add(this.lbms);
			this.tbConfiguration.Controls.Add(this.txtTimeout);
			this.tbConfiguration.Controls.Add(this.lbTimeout);
			this.tbConfiguration.Controls.Add(this.cboVWTrigger);
			this.tbConfiguration.Controls.Add(this.lbVWTrigger);
			this.tbConfiguration.Controls.Add(this.cboVWFreq);
			this.tbConfiguration.Controls.Add(this.lbFreqSelection);
			this.tbConfiguration.Controls.Add(this.txtAddress);
			this.tbConfiguration.Controls.Add(this.btnSetting);
			this.tbConfiguration.Controls.Add(this.lbHex);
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
			this.tbConfiguration.Size = new System.Drawing.Size(516, 262);
			this.tbConfiguration.Text = "Configuration";
			// 
			// cboVWTrigger
			// 
			this.cboVWTrigger.Items.Add("0 (default)");
			this.cboVWTrigger.Items.Add("1");
			this.cboVWTrigger.Items.Add("2");
			this.cboVWTrigger.Items.Add("3");
			this.cboVWTrigger.Items.Add("4");
			this.cboVWTrigger.Items.Add("5");
			this.cboVWTrigger.Items.Add("6");
			this.cboVWTrigger.Items.Add("7");
			this.cboVWTrigger.Items.Add("8");
			this.cboVWTrigger.Items.Add("9");
			this.cboVWTrigger.Items.Add("10");
			this.cboVWTrigger.Items.Add("11");
			this.cboVWTrigger.Items.Add("12");
			this.cboVWTrigger.Items.Add("13");
			this.cboVWTrigger.Items.Add("14");
			this.cboVWTrigger.Items.Add("15");
			this.cboVWTrigger.Location = new System.Drawing.Point(92, 137);
			this.cboVWTrigger.Name = "cboVWTrigger";
			this.cboVWTrigger.Size = new System.Drawing.Size(124, 23);
			this.cboVWTrigger.TabIndex = 98;
			// 
			// lbVWTrigger
			// 
			this.lbVWTrigger.Location = new System.Drawing.Point(10, 141);
			this.lbVWTrigger.Name = "lbVWTrigger";
			this.lbVWTrigger.Size = new System.Drawing.Size(86, 22);
			this.lbVWTrigger.Text = "Trigger Time";
			// 
			// cboVWFreq
			// 
			this.cboVWFreq.Items.Add("0.400Hz~3KHz (default)");
			this.cboVWFreq.Items.Add("0.45KHz~1.2KHz");
			this.cboVWFreq.Items.Add("0.8KHz~2KHz");
			this.cboVWFreq.Items.Add("1.4KHz~3.5KHz");
			this.cboVWFreq.Items.Add("2.4KHz~6KHz");
			this.cboVWFreq.Location = new System.Drawing.Point(92, 163);
			this.cboVWFreq.Name = "cboVWFreq";
			this.cboVWFreq.Size = new System.Drawing.Size(124, 23);
			this.cboVWFreq.TabIndex = 97;
			// 
			// lbFreqSelection
			// 
			this.lbFreqSelection.Location = new System.Drawing.Point(10, 168);
			this.lbFreqSelection.Name = "lbFreqSelection";
			this.lbFreqSelection.Size = new System.Drawing.Size(70, 20);
			this.lbFreqSelection.Text = "Frequency";
			// 
			// txtAddress
			// 
			this.txtAddress.Location = new System.Drawing.Point(92, 34);
			this.txtAddress.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.txtAddress.Name = "txtAddress";
			this.txtAddress.Size = new System.Drawing.Size(79, 24);
			this.txtAddress.TabIndex = 88;
			this.txtAddress.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// lbChecksum
			// 
			this.lbChecksum.Location = new System.Drawing.Point(10, 115);
			this.lbChecksum.Name = "lbChecksum";
			this.lbChecksum.Size = new System.Drawing.Size(67, 16);
			this.lbChecksum.Text = "Checksum";
			// 
			// lbBaudrate
			// 
			this.lbBaudrate.Location = new System.Drawing.Point(10, 66);
			this.lbBaudrate.Name = "lbBaudrate";
			this.lbBaudrate.Size = new System.Drawing.Size(67, 21);
			this.lbBaudrate.Text = "Baud Rate";
			// 
			// lbProtocol
			// 
			this.lbProtocol.Enabled = false;
			this.lbProtocol.Location = new System.Drawing.Point(10, 9);
			this.lbProtocol.Name = "lbProtocol";
			this.lbProtocol.Size = new System.Drawing.Size(66, 22);
			this.lbProtocol.Text = "Protocol";
			// 
			// lbAddress
			// 
			this.lbAddress.Location = new System.Drawing.Point(10, 39);
			this.lbAddress.Name = "lbAddress";
			this.lbAddress.Size = new System.Drawing.Size(65, 17);
			this.lbAddress.Text = "Address";
			// 
			// cboChecksum
			// 
			this.cboChecksum.Location = new System.Drawing.Point(92, 111);
			this.cboChecksum.Name = "cboChecksum";
			this.cboChecksum.Size = new System.Drawing.Size(124, 23);
			this.cboChecksum.TabIndex = 43;
			// 
			// statusBar
			// 
			this.statusBar.Location = new System.Drawing.Point(0, 324);
			this.statusBar.Name = "statusBar";
			this.statusBar.Size = new System.Drawing.Size(529, 24);
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// lbTimeout
			// 
			this.lbTimeout.Location = new System.Drawing.Point(10, 199);
			this.lbTimeout.Name = "lbTimeout";
			this.lbTimeout.Size = new System.Drawing.Size(70, 20);
			this.lbTimeout.Text = "Timeout";
			// 
			// txtTimeout
			// 
			this.txtTimeout.Location = new System.Drawing.Point(92, 194);
			this.txtTimeout.Name = "txtTimeout";
			this.txtTimeout.Size = new System.Drawing.Size(87, 23);
			this.txtTimeout.TabIndex = 109;
			// 
			// lbms
			// 
			this.lbms.Location = new System.Drawing.Point(185, 194);
			this.lbms.Name = "lbms";
			this.lbms.Size = new System.Drawing.Size(31, 20);
			this.lbms.Text = "ms";
			// 
			// UI_VW
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(529, 348);
			this.Controls.Add(this.btnExit);
			this.Controls.Add(this.tabVW);
			this.Controls.Add(this.statusBar);
			this.Name = "UI_VW";
			this.Text = "frmVW";
			this.Load += new System.EventHandler(this.UI_VW_Load);
			this.Activated += new System.EventHandler(this.UI_VW_Activated);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.UI_VW_Closing);
			tbVW.ResumeLayout(false);
			tbEvent.ResumeLayout(false);
			tbAbout.ResumeLayout(false);
			tabVW.ResumeLayout(false);
			tbConfiguration.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion Windows Form Designer generated code
	}
}
