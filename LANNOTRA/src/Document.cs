/*
 * Stores the application's settings as INI files under the application folder: serial search
 * options in config.ini, per-module channel data in one file per module id plus module_list.ini, a
 * snapshot of the discovered interfaces and devices in io.ini, UI language tables, and up to eight
 * slots of auto-configuration commands. Search options pass through the shared Utility.sOption
 * object, which Init replaces with a new instance and then either fills from config.ini or uses to
 * create that file. SaveSearchIOInfo walks IOAPI.InterfaceContainer into numbered sections, and
 * LoadSearchIOInfo rebuilds the container from the same section names, but only when the container
 * is empty. Auto-configuration commands live in the shared configArr. LoadAutoConfigCmd fills it,
 * AddSlotAutoConfigCmd updates one slot and writes all slots back, and both then raise
 * OfflineConfigEvent.
 */
using System;
using System.Text; 
using System.Collections;
using System.IO;
using System.Runtime.CompilerServices; 
using IOModule;
using PlatForm;
using Protocol;
namespace LANNOTRA { 
	public static class Document  { 
        public delegate  void OfflineConfigEventHandler();
		/// <summary>
		/// Raised at the end of LoadAutoConfigCmd (only when the file exists) and of
		/// AddSlotAutoConfigCmd, so listeners can re-read configArr. Both raises sit in their own
		/// try/catch, so an exception from a handler does not reach the caller.
		/// </summary>
		public static event OfflineConfigEventHandler OfflineConfigEvent; 
		/// <summary>
		/// One entry per slot index 0 to 7. LoadAutoConfigCmd sets an entry to null when its
		/// "SlotN" section has no ID. SaveSlotAutoConfigCmd skips null entries.
		/// </summary>
		public static AutoConfigStruct[] configArr  = new AutoConfigStruct[8] ;  
	 
		/// <summary>
		/// All paths are built once, when the class is initialised, from Platform.GetAppPath() with
		/// backslash separators. Directory paths end in a backslash, so file names are appended to
		/// them directly.
		/// </summary>
		private static string configPath 		= Platform.GetAppPath()+"\\system\\config.ini" ;
		private static string modulePath    	= Platform.GetAppPath()+"\\system\\module\\" ;
		private static string dconPath 			= Platform.GetAppPath()+"\\system\\dcon.ini" ;
		private static string modbusPath 		= Platform.GetAppPath()+"\\system\\modbus.ini" ;
		private static string searchIOPath 		= Platform.GetAppPath()+"\\system\\io.ini" ;
		/// <summary>
		/// Public folder used by TLog. The log file name is appended straight after this path.
		/// </summary>
		public  static string logPath    	    = Platform.GetAppPath()+"\\log\\" ; 
		private static string languagePath    	= Platform.GetAppPath()+"\\language\\" ;  
		private static string autoConfigPath    = Platform.GetAppPath()+"\\auto_config\\" ; 
		/// <summary>
		/// File name used inside autoConfigPath whenever an auto-configuration method is given an
		/// empty file name.
		/// </summary>
		private static string autoConfigINI     = "autoConfig.ini" ; 
		/// <summary>
		/// Must run before anything reads Utility.sOption, because it replaces that object with a
		/// fresh one first. A failure in loading or saving is reported through EventCenter.Raise
		/// and ends Init, so the options may be only partly filled from the file.
		/// </summary>
		public  static void Init( ) { 
			 FileInfo fileinfo = new FileInfo(configPath); 
			 Utility.sOption = new SearchComportOption() ;  
			 // When config.ini exists its values are loaded. Otherwise the file is created from
			 // the values of the fresh option object.
			 if ( fileinfo.Exists )
			 {
				 try 
				 { 
						LoadSearchOption() ;  
				 } 
				 catch ( Exception ex ) 
				 { 
						EventCenter.Raise( ex.Message  , "Exception when tring to load search options" );  
						return ;  
				 }  
			 }
			 else 
			 { 
				 try 
				 { 
						SaveSearchOption() ;  
				 } 
				 catch ( Exception ex ) 
				 { 
						EventCenter.Raise( ex.Message  , "Exception when tring to save search options" );  
						return ;  
				 }  
			 }  
		 }  
        /// <summary>
        /// Fills o.module from the section named id in modulePath\id.ini. Each channel count
        /// defaults to "0" when its key is missing. Returns false when the file is missing, when
        /// DESCRIPTION is absent or "0", or when any step throws, for example when a count is not
        /// numeric and Convert.ToInt16 raises a FormatException. Every failure except the missing
        /// description is reported through EventCenter.
        /// </summary>
        public  static bool LoadModuleINI( string id , ref CIO  o  )
        { 
				   try 
				   { 
							 FileInfo fileinfo = new FileInfo(modulePath+id+".ini"); 
							 string tmp ; 
							 
							 if (!fileinfo.Exists)  
							 {
                                 EventCenter.Raise("Can not find " + id + ".ini at path" + modulePath + "\n"
                                                   + "Please mail to service@vendor.example", "Not Supported Module " + id);
                                 return false;
							 }
							 

							 INI ini = new INI( modulePath+id+".ini" , false);   
							 // tmp is reused for every read, and each ReadINI call supplies its
							 // own default value.
							 tmp = string.Empty ;  
							 ini.ReadINI( id , "DI_CHANNEL_COUNT", "0", ref tmp);  
							 o.module.diCh = Convert.ToInt16(tmp) ;  
							 ini.ReadINI( id , "DO_CHANNEL_COUNT", "0", ref tmp);  
							 o.module.doCh = Convert.ToInt16(tmp) ;  
							 ini.ReadINI( id , "AI_CHANNEL_COUNT", "0", ref tmp);  
							 o.module.aiCh = Convert.ToInt16(tmp) ;  
							 ini.ReadINI( id , "AO_CHANNEL_COUNT", "0", ref tmp);  
							 o.module.aoCh = Convert.ToInt16(tmp) ;  
							 ini.ReadINI( id , "COUNT_FREQ_CHANNEL_COUNT", "0", ref tmp);  
							 o.module.cfCh = Convert.ToInt16(tmp) ;  
							 ini.ReadINI( id , "PWM_CHANNEL_COUNT", "0", ref tmp);  
							 o.module.pwmCh = Convert.ToInt16(tmp) ;  
							 ini.ReadINI( id , "DESCRIPTION", "0", ref tmp); 
							 o.module.ioDescr = tmp ; 
							 // A missing DESCRIPTION key also reads as "0" because of the default.
							 // In that case the channel counts already stored stay in o.module,
							 // and the DLL, namespace and class fields are left as they were.
							 if( tmp=="0" ) {
								      o.module.ioDescr = "NOT SUPPORTED Module";
									  return false ; 
							 }
							 ini.ReadINI( id , "FORMDLL", "0", ref tmp);
							 o.module.moduleDLL = tmp ;
							 ini.ReadINI( id , "NAMESPACE", "0" ,ref tmp);
							 o.module.moduleNameSpace = tmp ;
							 ini.ReadINI( id , "CLASS"    , "0" ,ref tmp);
							 o.module.moduleClass     = tmp ;
							 return true ;
				     }  
				     catch ( Exception ex ) 
				     {
							 EventCenter.Raise( ex.Message , "Not Supported Module "+id ) ;   
							 return false ;
				     }      
		  }
		  /// <summary>
		  /// Writes o.module back only when modulePath\id.ini already exists. Otherwise it reports
		  /// the failure and returns false. As a side effect it registers id in module_list.ini,
		  /// which LoadModuleList reads.
		  /// </summary>
		  public  static bool SaveModuleINI( string id , CIO o )
         {
			      INI ini ;
				  string tmp=string.Empty;
				  FileInfo fileinfo = new FileInfo(modulePath+id+".ini"); 
				  
				  if ( fileinfo.Exists  )
				  {
						bool found = false ;
						ini = new INI( modulePath+id+".ini" , true); 
						INI list = new INI( modulePath+"module_list.ini" , true); 
						// Scans keys M000 to M(TOTAL-1) for id, using three-digit zero padding. A
						// missing TOTAL reads as "0", so the scan is skipped and id is treated as
						// new.
						list.ReadINI( "MODULE" , "TOTAL" , "0" , ref tmp);
						int iTotal = Convert.ToInt32(tmp) ;
						for ( int cnt=0 ; cnt< iTotal ; cnt ++ ) {
							   list.ReadINI( "MODULE" , "M"+String.Format("{0:000}", cnt) , "0" , ref tmp);
							   if ( tmp == id )
									  found = true ;
						}
						// Appends id after the last entry. For example, with TOTAL=3 (M000 to
						// M002) a new id is written as M003 and TOTAL becomes 4.
						if ( !found ) {
							   list.WriteINI( "MODULE" , "TOTAL" , (iTotal+1).ToString() );
							   list.WriteINI( "MODULE" , "M"+String.Format("{0:000}", iTotal) , id );
						}
						// The key names match those read by LoadModuleINI, so a saved module loads
						// back with the same counts and description.
						ini.WriteINI( id , "DI_CHANNEL_COUNT", o.module.diCh.ToString() );  
						ini.WriteINI( id , "DI_CHANNEL_COUNT", o.module.diCh.ToString() );   
						ini.WriteINI( id , "DO_CHANNEL_COUNT", o.module.doCh.ToString() );   
						ini.WriteINI( id , "AI_CHANNEL_COUNT", o.module.aiCh.ToString() );   
						ini.WriteINI( id , "AO_CHANNEL_COUNT", o.module.aoCh.ToString() );   
						ini.WriteINI( id , "COUNT_FREQ_CHANNEL_COUNT", o.module.cfCh.ToString() );   
						ini.WriteINI( id , "PWM_CHANNEL_COUNT", o.module.pwmCh.ToString() );    
						ini.WriteINI( id , "DESCRIPTION", o.module.ioDescr);  
						ini.WriteINI( id , "FORMDLL", o.module.moduleDLL);
						ini.WriteINI( id , "NAMESPACE", o.module.moduleNameSpace);
						ini.WriteINI( id , "CLASS"    , o.module.moduleClass);
						return true ; 
				  }
				  else 
				  {
						EventCenter.Raise( "Can not save " + id+".ini at path" + modulePath , "Save module ini file failed" ) ;   
						return false ;  
				  } 
		 }
          
        /// <summary>
        /// Relies on FileInfo.Exists, which is false both for a missing file and for a path that
        /// names a directory.
        /// </summary>
        public static bool FileExist(string file)  
        { 
			 FileInfo fileinfo = new FileInfo(file) ;
			 return fileinfo.Exists;  
		}
        /// <summary>
        /// Fills Utility.sOption from the [COM] section of config.ini, using the default given in
        /// each ReadINI call when a key is missing. Conversion errors are not caught here and
        /// propagate to the caller, which Init catches. The method returns true whenever it
        /// finishes.
        /// </summary>
        public static bool LoadSearchOption()
        { 
				       bool hasCCSettings = false;
						string tmp = string.Empty ;  
						INI ini = new INI( configPath , false); 
						ini.ReadINI( "COM" , "port" , "1", ref tmp);  
						Utility.sOption.portNumber =  Convert.ToInt16(tmp) ;
						
						ini.ReadINI( "COM" , "start" , "1", ref tmp);  
						Utility.sOption.startAddress = Convert.ToInt16(tmp) ;
						
						ini.ReadINI( "COM" , "end" , "1", ref tmp);  
						Utility.sOption.endAddress = Convert.ToInt16(tmp) ; 
						
						// An inverted range is replaced by the full range. For example, start=10
						// and end=5 become 0 and 255. An equal start and end are kept.
						if ( Utility.sOption.endAddress < Utility.sOption.startAddress ) 
						{
							 Utility.sOption.startAddress = 0 ; 
							 Utility.sOption.endAddress = 255  ; 
						}
						
						ini.ReadINI( "COM" , "timeout" , "300", ref tmp); 
                        Utility.sOption.useTimeout = Convert.ToInt16(tmp);
                        // The list is rebuilt from keys cc3 to ccA. The index is formatted in hex,
                        // so 10 becomes "ccA". Keys are visited from 10 down to 3, so the list
                        // comes out in descending order.
                        Utility.sOption.baudrate.Clear();

                        for (int cnt = 10; cnt > 2; cnt--)
                        {
                            ini.ReadINI("COM", "cc" + String.Format("{0:X}", cnt), "1", ref tmp);
                            // A missing cc key reads as the default "1", so a file without any cc
                            // keys enables all eight indexes.
                            if (tmp == "1")
                            {
                                hasCCSettings = true;
                                Utility.sOption.baudrate.Add(cnt);
                            }
                        }
                        // Only reached when every cc key is present and none equals "1". The list
                        // then falls back to indexes 10 and 6.
                        if (!hasCCSettings)
                        {
                            Utility.sOption.baudrate.Add(10);
                            Utility.sOption.baudrate.Add(6);
                        }
						// Convert.ToBoolean accepts "True" or "False" in any letter case, which
						// matches the bool.ToString output written by SaveSearchOption.
						ini.ReadINI( "COM" , "check0" , "True", ref tmp); 
						Utility.sOption.noChecksum = Convert.ToBoolean(tmp);  
						ini.ReadINI( "COM" , "check1" , "True", ref tmp); 
						Utility.sOption.needChecksum = Convert.ToBoolean(tmp);  
						// At least one checksum mode must stay enabled. If both are false,
						// noChecksum is forced on.
						if ( !(Utility.sOption.noChecksum || Utility.sOption.needChecksum ) )
							   Utility.sOption.noChecksum = true ;
						ini.ReadINI( "COM" , "dcon" , "True", ref tmp); 
						Utility.sOption.useDCON = Convert.ToBoolean(tmp);  
						ini.ReadINI( "COM" , "rtu" , "True", ref tmp); 
						Utility.sOption.useRTU = Convert.ToBoolean(tmp);  
						ini.ReadINI( "COM" , "ascii" , "True", ref tmp); 
						Utility.sOption.useASCII = Convert.ToBoolean(tmp);  
						// At least one protocol must stay enabled. DCON is the one forced on.
						if ( (!Utility.sOption.useDCON) && (!Utility.sOption.useRTU) && (!Utility.sOption.useASCII ) )
							   Utility.sOption.useDCON = true ; 
						ini.ReadINI( "COM" , "n81" , "True", ref tmp); 
						Utility.sOption.useN81 = Convert.ToBoolean(tmp);  
						ini.ReadINI( "COM" , "n82" , "True", ref tmp); 
						Utility.sOption.useN82 = Convert.ToBoolean(tmp);  
						ini.ReadINI( "COM" , "even" , "True", ref tmp); 
						Utility.sOption.useEven = Convert.ToBoolean(tmp);  
						ini.ReadINI( "COM" , "odd" , "True", ref tmp); 
						Utility.sOption.useOdd = Convert.ToBoolean(tmp);  
						// At least one framing choice must stay enabled. N81 is the one forced on.
						if ( (!Utility.sOption.useN81) && (!Utility.sOption.useN82) && (!Utility.sOption.useEven ) && (!Utility.sOption.useOdd ) )
							   Utility.sOption.useN81 = true ; 
						ini.ReadINI( "COM" , "rts_toggle" , "True", ref tmp); 
						Utility.sOption.needRTSToggle = Convert.ToBoolean(tmp);  
						ini.ReadINI( "COM" , "set_rts" , "True", ref tmp); 
						Utility.sOption.needSetRTS = Convert.ToBoolean(tmp);  
						return true ;   
				 
		  }
        /// <summary>
        /// Writes every Utility.sOption field under [COM] using the key names LoadSearchOption
        /// reads. Always returns true. INI errors are left to the caller.
        /// </summary>
        public static bool SaveSearchOption()
        {
			 INI ini = new INI( configPath , true); 
			 ini.WriteINI( "COM" , "port" , Utility.sOption.portNumber.ToString()); 
			 ini.WriteINI( "COM" , "start" , Utility.sOption.startAddress.ToString()); 
			 ini.WriteINI( "COM" , "end" , Utility.sOption.endAddress.ToString()); 
			 ini.WriteINI( "COM" , "timeout" , Utility.sOption.useTimeout.ToString()); 
			 // Every cc3 to ccA key is first reset to "0", so indexes missing from the list read
			 // back as disabled rather than as the loader's default "1".
			 for ( int cnt = 3 ; cnt<=10 ; cnt++ ) 
			        ini.WriteINI( "COM" , "cc" + String.Format("{0:X}", cnt) , "0") ;	   
			 for ( int cnt = 0 ; cnt < Utility.sOption.baudrate.Count ; cnt++ ) {
					// Each list item is converted through its string form to Int16 and written in
					// hex, for example 6 becomes "cc6". LoadSearchOption only reads keys cc3 to
					// ccA back.
					Int16 key =Convert.ToInt16(Utility.sOption.baudrate[cnt].ToString() ) ; 
			        ini.WriteINI( "COM" , "cc" + String.Format("{0:X}", key) , "1") ;	   
			 }
			 ini.WriteINI( "COM" , "check0" , Utility.sOption.noChecksum.ToString()); 
			 ini.WriteINI( "COM" , "check1" , Utility.sOption.needChecksum.ToString());  
			 ini.WriteINI( "COM" , "dcon" , Utility.sOption.useDCON.ToString()); 
			 ini.WriteINI( "COM" , "rtu" , Utility.sOption.useRTU.ToString()); 
			 ini.WriteINI( "COM" , "ascii" , Utility.sOption.useASCII.ToString()); 
			 ini.WriteINI( "COM" , "n81" , Utility.sOption.useN81.ToString()); 
			 ini.WriteINI( "COM" , "n82" , Utility.sOption.useN82.ToString()); 
			 ini.WriteINI( "COM" , "even" , Utility.sOption.useEven.ToString()); 
			 ini.WriteINI( "COM" , "odd" , Utility.sOption.useOdd.ToString()); 
			 ini.WriteINI( "COM" , "rts_toggle" , Utility.sOption.needRTSToggle.ToString()); 
			 ini.WriteINI( "COM" , "set_rts" , Utility.sOption.needSetRTS.ToString());   
			 return true ;   
		 
		}
        /// <summary>
        /// Writes a snapshot of IOAPI.InterfaceContainer to io.ini and saves it to searchIOPath at
        /// the end. Section names nest by zero-padded index: Interface_00, Interface_00_Device_000,
        /// Interface_00_Device_000_Service_00 and Interface_00_Device_000_Config, which is the
        /// layout LoadSearchIOInfo reads.
        /// </summary>
        public static bool SaveSearchIOInfo()
        {
            // Indexed by Utility.OSPlatform. Only indexes 0 to 3 have names, and indexes 4 to 9
            // hold null.
            string[] OS = new string[10] { "PC", "WINPAC", "XPE", "CE_XPE", null, null, null, null, null, null };
             INI ini = new INI( searchIOPath , false);  
			 ini.WriteINI( "System" , "Hardware" , OS[Utility.OSPlatform] ) ; 
			 ini.WriteINI( "System" , "Utility" , Utility.GetVersion())  ; 
			 ini.WriteINI( "System" , "Date" , DateTime.Now.ToShortDateString())  ; 
			 int intCnt = IOAPI.InterfaceContainer.Count ; 
			 ini.WriteINI( "Driver" , "InterfaceCount" , intCnt.ToString())  ;   
			 for ( int cnt=0 ; cnt< intCnt ;cnt ++ ) {
					ClientInterface cInterface  = IOAPI.InterfaceContainer[cnt] ; 
					int devCnt = cInterface.Count ;    
					ini.WriteINI( "Interface_"+String.Format("{0:00}",cnt) ,    "DeviceCount" , devCnt.ToString())  ;   
					ini.WriteINI( "Interface_"+String.Format("{0:00}",cnt) ,    "InterfaceType" , cInterface.interfaceType.ToString())  ;   
					ini.WriteINI( "Interface_"+String.Format("{0:00}",cnt) ,    "Port" , cInterface.portIndex.ToString())  ;   
					ini.WriteINI( "Interface_"+String.Format("{0:00}",cnt) ,    "Protocol" , cInterface.useProtocol.ToString())  ;   
					ini.WriteINI( "Interface_"+String.Format("{0:00}",cnt) ,    "IP" , cInterface.IP)  ;   
					ini.WriteINI( "Interface_"+String.Format("{0:00}",cnt) ,    "Baudrate" , cInterface._IOPort.BaudRate.ToString())  ;   
					ini.WriteINI( "Interface_"+String.Format("{0:00}",cnt) ,    "Databit" , cInterface._IOPort.DataBits.ToString())  ;   
					// LoadSearchIOInfo recognises only the texts "None", "Odd" and "Even" for
					// parity and "One" and "Two" for stop bits. Any other text loads as no parity
					// or one stop bit.
					ini.WriteINI( "Interface_"+String.Format("{0:00}",cnt) ,    "Parity" , cInterface._IOPort.Parity.ToString())  ;   
					ini.WriteINI( "Interface_"+String.Format("{0:00}",cnt) ,    "Stopbit" , cInterface._IOPort.StopBits.ToString())  ;   
					ini.WriteINI( "Interface_"+String.Format("{0:00}",cnt) ,    "Checksum" , cInterface.useChecksum.ToString())  ;   
					ini.WriteINI( "Interface_"+String.Format("{0:00}",cnt) ,    "Timeout" , cInterface.useTimeout.ToString())  ;   

				 for ( int cnt2=0 ; cnt2< devCnt ;cnt2 ++ ) {
						string key = "Interface_"+ String.Format("{0:00}",cnt) + "_Device_" + String.Format("{0:000}",cnt2)  ;
						CIO device =  cInterface[cnt2] ;  
						// The two-character prefix, "I-" for DCON and "M-" for any other protocol,
						// is removed again when the snapshot is loaded.
						if ( device.useProtocol==(short)Var.ProtocolUsed.DCON ) 
								ini.WriteINI( key ,    "DeviceName" , "I-"+device.module.ID)  ; 
						else  
								ini.WriteINI( key ,    "DeviceName" , "M-"+device.module.ID)  ; 
						ini.WriteINI( key ,    "IOType" , device.module.moduleType.ToString())  ; 
			            ini.WriteINI( key ,    "ServiceCount" , device.module.serviceCnt.ToString())  ; 
						ini.WriteINI( key ,    "NetID" , device.netAddress.ToString())  ; 
						ini.WriteINI( key ,    "Slot" , device.slotLocate.ToString())  ; 
						ini.WriteINI( key ,    "Description" , device.module.ioDescr)  ; 
						ini.WriteINI( key ,    "AICh" , device.module.aiCh.ToString())  ; 
						ini.WriteINI( key ,    "AOCh" , device.module.aoCh.ToString())  ; 
						ini.WriteINI( key ,    "DICh" , device.module.diCh.ToString())  ; 
						ini.WriteINI( key ,    "DOCh" , device.module.doCh.ToString())  ; 
						ini.WriteINI( key ,    "CFCh" , device.module.cfCh.ToString())  ; 
						ini.WriteINI( key ,    "Timeout" , device.useTimeout.ToString())  ; 
						
						CmdStruct  cmd = device.module.cmdList ; 
						ConfigStruct configCmd = device.module.configList ; 
						
						int cnt_s = cmd.Count ; 
						for ( int cnt3=0; cnt3< cnt_s ; cnt3 ++ ) {

							string key2 = key + "_Service_" + String.Format("{0:00}",cnt3)  ;
							ServiceCmd sCmd = device.module.cmdList[cnt3] ; 
							
							ini.WriteINI( key2 ,    "ServiceType" , sCmd.serviceType.ToString())  ; 
							ini.WriteINI( key2 ,    "ReadCmd" , sCmd.readCmd)  ; 
							ini.WriteINI( key2 ,    "ReadRegType" , sCmd.readRegType.ToString())  ; 
							ini.WriteINI( key2 ,    "ReadRegOffset" , sCmd.readRegOffset.ToString())  ; 
							ini.WriteINI( key2 ,    "ReadDataSize" , sCmd.readRegDataSize.ToString())  ; 
							ini.WriteINI( key2 ,    "ReadRegCount" , sCmd.readRegCount.ToString())  ; 
							// Type codes are written as two uppercase hex digits, for example 26
							// becomes "1A". The loader parses them with base 16.
							ini.WriteINI( key2 ,    "ReadTypeCode" , String.Format("{0:X2}", sCmd.readTypeCode ))  ; 
							ini.WriteINI( key2 ,    "WriteCmd" , sCmd.writeCmd)  ; 
							ini.WriteINI( key2 ,    "WriteRegType" , sCmd.writeRegType.ToString())  ; 
							ini.WriteINI( key2 ,    "WriteRegOffset" , sCmd.writeRegOffset.ToString())  ; 
							ini.WriteINI( key2 ,    "WriteDataSize" , sCmd.writeRegDataSize.ToString())  ; 
							ini.WriteINI( key2 ,    "WriteRegCount" , sCmd.writeRegCount.ToString())  ; 
							ini.WriteINI( key2 ,    "WriteTypeCode" , String.Format("{0:X2}", sCmd.writeTypeCode))  ; 
							ini.WriteINI( key2 ,    "UpdateInterval" , sCmd.updateInterval.ToString())  ;  
						}
						// Config commands are stored as pairs: N000 holds the name and W000 holds
						// the command text, with the count in TOTAL.
						ini.WriteINI( key+"_Config" ,    "TOTAL" , configCmd.Count.ToString())  ; 
						for ( int cnt3=0; cnt3< configCmd.Count ; cnt3 ++ ) {
							ini.WriteINI( key+"_Config" ,    "N"+String.Format("{0:000}",cnt3) , configCmd[cnt3].name)  ; 
							ini.WriteINI( key+"_Config" ,    "W"+String.Format("{0:000}",cnt3) , configCmd[cnt3].cmd)  ; 
						}
				 }
			 }  
			 ini.Save( searchIOPath) ; 
			 return true  ; 
		}
        /// <summary>
        /// Rebuilds interfaces and devices from io.ini, but only while IOAPI.InterfaceContainer is
        /// empty. With any interface already present it returns true without reading. It returns
        /// false only when InterfaceCount is missing or 0. Conversion errors are not caught.
        /// </summary>
        public static bool LoadSearchIOInfo()
        {
                        string tmp = string.Empty ; 
						if ( IOAPI.InterfaceContainer.Count ==0 ) {
						 
							INI ini =  new INI( searchIOPath , false);  
						 
							IOAPI.InterfaceContainer.Clear();    
							int interfaceCnt = 0 ; 
							ini.ReadINI( "Driver" , "InterfaceCount" , "0" , ref tmp)  ;
							interfaceCnt = Convert.ToInt32(tmp) ; 
							if ( interfaceCnt == 0 ) 
									return false ; 
							// Each pass must append exactly one interface to the container,
							// because the code afterwards reads InterfaceContainer[cnt]. UART
							// interfaces are added through IOAPI.uart_Create and TCP interfaces by
							// the explicit Add.
							for ( Int16 cnt=0 ; cnt<interfaceCnt ; cnt++) {
							    Int16 portIndex = 0 ;  
								Int16 interfaceType = 0 ; 
								// These values are defaults for TCP entries. A TCP interface keeps
								// portIndex 0 and these serial values, and its devices inherit
								// them.
								Int32 baudrate = 115200 ; 
								Byte databit = 8 ; 
								Byte paritybit = 0 ; 
								Byte stopbit = 1 ;     
							    ini.ReadINI( "Interface_"+String.Format("{0:00}",cnt) , "InterfaceType" , "0" , ref tmp)  ;
							    interfaceType = Convert.ToInt16(tmp) ; 
							    if (  interfaceType == (short)Var.InterfaceType.UartInterface  )  {
										// UART
										 ini.ReadINI( "Interface_"+String.Format("{0:00}",cnt) , "Port" , "0" , ref tmp)  ;
										 portIndex = Convert.ToInt16(tmp) ; 
										 ini.ReadINI( "Interface_"+String.Format("{0:00}",cnt) , "Baudrate" , "115200" , ref tmp)  ;
										 baudrate = Convert.ToInt32(tmp) ; 
										 ini.ReadINI( "Interface_"+String.Format("{0:00}",cnt) , "Databit" , "8" , ref tmp)  ;
										 databit = Convert.ToByte(tmp) ; 
										 ini.ReadINI( "Interface_"+String.Format("{0:00}",cnt) , "Parity" , "0" , ref tmp)  ;
										 // The parity name maps to 0 for None, 1 for Odd and 2 for
										 // Even. Unknown text, or the default "0", maps to 0.
										 if ( tmp == "None" ) 
												paritybit = 0 ; 
										 else if ( tmp == "Odd" )
												paritybit = 1 ;  
										 else if ( tmp == "Even" )
												paritybit = 2 ;  
										 else 
												paritybit = 0 ;  
										 ini.ReadINI( "Interface_"+String.Format("{0:00}",cnt) , "Stopbit" , "1" , ref tmp)  ;
										 // "Two" maps to 2. "One", unknown text and the default
										 // "1" all map to 1.
										 if ( tmp == "One" ) 
												stopbit = 1 ; 
										 else if ( tmp == "Two" )
												stopbit = 2 ;  
										 else 
												stopbit = 1 ;  
							             IOAPI.uart_Create( portIndex , baudrate , databit , paritybit , stopbit);     
								}
								else {
											// TCP
											ini.ReadINI( "Interface_"+String.Format("{0:00}",cnt) , "IP" , "192.168.0.1" , ref tmp)  ;
											ClientInterface tcp = new ClientInterface( interfaceType , portIndex , null , null ) ; 
											tcp.IP = tmp ; 
											IOAPI.InterfaceContainer.Add(tcp) ; 
								}
							    ClientInterface cInterface  = IOAPI.InterfaceContainer[cnt];  
								ini.ReadINI( "Interface_"+String.Format("{0:00}",cnt) , "Protocol" , "0" , ref tmp)  ;
								cInterface.useProtocol = Convert.ToInt16(tmp) ; 
								ini.ReadINI( "Interface_"+String.Format("{0:00}",cnt) , "Checksum" , "0" , ref tmp)  ;
								cInterface.useChecksum= Convert.ToInt16(tmp) ; 
								ini.ReadINI( "Interface_"+String.Format("{0:00}",cnt) , "Timeout" , "200" , ref tmp)  ;
								// Protocol, checksum and timeout are applied to the interface
								// first, because each device copies them below.
								cInterface.useTimeout= Convert.ToInt16(tmp) ; 
							    ini.ReadINI( "Interface_"+String.Format("{0:00}",cnt) , "DeviceCount" , "0" , ref tmp)  ;
							    int devCnt =  Convert.ToInt32(tmp) ; 
							    for ( int subCnt=0 ; subCnt<devCnt ; subCnt++) {
									string ckey =  "Interface_"+String.Format("{0:00}",cnt) + "_Device_" + String.Format("{0:000}",subCnt)  ;
									CIO device = new CIO() ; 
									device.usePort = portIndex ; 
									// The inherited timeout is only a starting value. The
									// per-device Timeout read further on replaces it, and that
									// read defaults to "0".
									device.useTimeout = cInterface.useTimeout ; 
									device.useChecksum = cInterface.useChecksum ; 
									device.useProtocol = cInterface.useProtocol ; 
									device.useBaudrate = Var.GetBaudIndex(baudrate) ; 
									device.useDataBit = databit ; 
									device.useParity = paritybit ; 
									device.useStopBit = stopbit ; 
									// A missing DeviceName reads as "0", which is shorter than two
									// characters, so the Substring call below throws
									// ArgumentOutOfRangeException and the exception leaves this
									// method.
									ini.ReadINI( ckey  ,    "DeviceName" , "0" , ref tmp);
									device.module.ID=tmp.Substring(2);   // written as "I-" or "M-" + ID 
									ini.ReadINI( ckey ,    "Description" , "0" , ref tmp);
									device.module.ioDescr=tmp;
									ini.ReadINI( ckey ,    "IOType" , "0" , ref tmp);
									device.module.moduleType= Convert.ToInt16(tmp) ; 
									ini.ReadINI( ckey  ,    "ServiceCount" , "0" , ref tmp);
									device.module.serviceCnt= Convert.ToInt16(tmp) ; 
									ini.ReadINI( ckey  ,    "NetID" , "0" , ref tmp);
									device.netAddress= Convert.ToInt16(tmp) ; 
									ini.ReadINI( ckey  ,    "Slot" , "0" , ref tmp);
									device.slotLocate= Convert.ToInt16(tmp) ; 
									ini.ReadINI( ckey  ,    "AICh" , "0" , ref tmp);
									device.module.aiCh=  Convert.ToInt16(tmp) ; 
									ini.ReadINI( ckey  ,    "AOCh" , "0" , ref tmp);
									device.module.aoCh=  Convert.ToInt16(tmp) ; 
									ini.ReadINI( ckey  ,    "DICh" , "0" , ref tmp);
									device.module.diCh=  Convert.ToInt16(tmp) ; 
									ini.ReadINI( ckey  ,    "DOCh" , "0" , ref tmp);
									device.module.doCh=  Convert.ToInt16(tmp) ; 
									ini.ReadINI( ckey  ,    "CFCh" , "0" , ref tmp);
									device.module.cfCh=  Convert.ToInt16(tmp) ; 
									ini.ReadINI( ckey  ,    "Timeout" , "0" , ref tmp);
									device.useTimeout=  Convert.ToInt16(tmp) ; 
									// The command list is cleared so that only the services read
									// from the file remain.
									device.module.cmdList.Clear() ; 
									
									CmdStruct  cmd = device.module.cmdList ; 
									ConfigStruct configCmd = device.module.configList ; 
									// The number of service sections read comes from the saved
									// ServiceCount, not from how many sections exist in the file.
									int cnt_s = device.module.serviceCnt ;  
									for ( int subCnt2=0 ; subCnt2< cnt_s ; subCnt2 ++ ) {
										string dKey = ckey + "_Service_" +String.Format("{0:00}",subCnt2)  ; 
										ServiceCmd sCmd = new ServiceCmd() ; 
										ini.ReadINI( dKey  ,    "ServiceType" , "0" , ref tmp);
										sCmd.serviceType=  Convert.ToInt16(tmp) ; 
										ini.ReadINI( dKey  ,    "ReadCmd" , "0" , ref tmp);
										sCmd.readCmd=  tmp ;  
										ini.ReadINI( dKey  ,    "ReadRegType" , "0" , ref tmp);
										sCmd.readRegType=  Convert.ToInt16(tmp) ;
										ini.ReadINI( dKey  ,    "ReadRegOffset" , "0" , ref tmp);
										sCmd.readRegOffset=  Convert.ToInt16(tmp) ;
										ini.ReadINI( dKey  ,    "ReadDataSize" , "0" , ref tmp);
										sCmd.readRegDataSize=  Convert.ToInt16(tmp) ;
										ini.ReadINI( dKey  ,    "ReadRegCount" , "0" , ref tmp);
										sCmd.readRegCount=  Convert.ToInt16(tmp) ;
										ini.ReadINI( dKey  ,    "ReadTypeCode" , "0" , ref tmp);
										// Parsed in base 16 to match the two-digit hex written by
										// SaveSearchIOInfo. For example, "1A" becomes 26.
										sCmd.readTypeCode  =  Convert.ToInt16(tmp, 16)   ;
										ini.ReadINI( dKey  ,    "WriteCmd" , "0" , ref tmp);
										sCmd.writeCmd =  tmp ;  
										ini.ReadINI( dKey  ,    "WriteRegType" , "0" , ref tmp);
										sCmd.writeRegType=  Convert.ToInt16(tmp) ;
										ini.ReadINI( dKey  ,    "WriteRegOffset" , "0" , ref tmp);
										sCmd.writeRegOffset=  Convert.ToInt16(tmp) ;
										ini.ReadINI( dKey  ,    "WriteDataSize" , "0" , ref tmp);
										sCmd.writeRegDataSize=  Convert.ToInt16(tmp) ;
										ini.ReadINI( dKey  ,    "WriteRegCount" , "0" , ref tmp);
										sCmd.writeRegCount=  Convert.ToInt16(tmp) ;
										ini.ReadINI( dKey  ,    "WriteTypeCode" , "0" , ref tmp);
										sCmd.writeTypeCode  =  Convert.ToInt16(tmp, 16) ;
										ini.ReadINI( dKey  ,    "UpdateInterval" , "0" , ref tmp);
										sCmd.updateInterval=  Convert.ToUInt32(tmp) ;
										cmd.Add(sCmd) ;   
									}
									Int32 configCnt = 0 ; 
									string configKey = ckey  + "_Config"; 
									ini.ReadINI( configKey  ,    "TOTAL" , "0" , ref tmp);
									configCnt =  Convert.ToInt32(tmp) ;  
									for( int subCnt2=0 ; subCnt2 < configCnt ; subCnt2++  ) {
									        ini.ReadINI( configKey  ,    "N"+String.Format("{0:000}",subCnt2) , "0" , ref tmp);
											// The N entry becomes the pattern's constructor
											// argument, and the W entry at the same index becomes
											// its command text.
											CmdPattern cmdPattern = new CmdPattern(tmp);
									        ini.ReadINI( configKey  ,    "W"+String.Format("{0:000}",subCnt2) , "0" , ref tmp);
											cmdPattern.cmd = tmp ; 
											configCmd.Add(cmdPattern);
									}
									cInterface.Add(device) ; 
								}
						}
					}
             return true ; 
		}
		  /// <summary>
		  /// Appends one line to a log file named from id and the current month, day, hour and
		  /// minute. Events in the same minute therefore go to the same file. The fields are not
		  /// zero-padded. The log folder must already exist, because StreamWriter throws otherwise,
		  /// and nothing here catches the error.
		  /// </summary>
		  public static  void TLog( string id , string eventStr )
        {
            string _timestamp = DateTime.Now.Month.ToString()+"_"
                                  +  DateTime.Now.Day.ToString()
                                  +  "_"+DateTime.Now.Hour.ToString()+"_"
                                  + DateTime.Now.Minute.ToString() 
                                  ; 
			 string _logpath = logPath+id+"_Log_"+_timestamp+".txt" ; 
             // The second argument, true, opens the file in append mode. Encoding.Default uses the
             // system's current code page.
             StreamWriter sw = new StreamWriter( _logpath , true , Encoding.Default);   
			 if ( sw != null )  {
				    
					sw.WriteLine("Event ->"+eventStr) ;	 
			 }
			 sw.Close() ; 
        }
        /// <summary>
        /// Chooses a language file, then fills key and val with the module's UI keys and their
        /// translations. The two lists are appended to in step and are not cleared first. Returns
        /// false when modulePath\id.ini is missing or when the key list's TOTAL is "0".
        /// </summary>
        public  static bool LoadLanguage( string id , string language , ref ArrayList key , ref ArrayList    val  )
        {
            string tmp = string.Empty ;
			  string tmpLanguage = string.Empty ; 
			  string defaultLanguagePath = languagePath+"UI_English.ini" ;
			  string cLanguagePath = string.Empty ; 
			  INI cINI ; 
			  FileInfo fileinfo = new FileInfo(configPath);
			  if ( fileinfo.Exists )
			  {
				   cINI = new INI(configPath , true);   
				   cINI.ReadINI( "OS" , "language" , "0" , ref tmp);
				   // When config.ini has no [OS] language value, or the value is "0", English
				   // replaces the language argument. Any other stored value leaves the argument
				   // unchanged.
				   if ( tmp == "0" ) // Use Default 
						 language = "English" ;  
			  }
			  if ( language == "" ) 
				    language = "English" ;
			  cLanguagePath = languagePath+"UI_"+language+".ini" ;
			  fileinfo = new FileInfo(cLanguagePath);  
			  // A missing UI_<language>.ini falls back to UI_English.ini.
			  if ( !fileinfo.Exists ) {
					cLanguagePath = defaultLanguagePath ;
			  }
			  fileinfo = new FileInfo(modulePath+id+".ini"); 
			  if( fileinfo.Exists )  {
						INI ini2 = new INI( languagePath+id+".ini" , false) ;
						ini2.ReadINI( id , "TOTAL" , "0" , ref tmp);
						if (tmp == "0") return false ;  
						int iTotal = Convert.ToInt32(tmp) ;  
                        tmpLanguage = string.Empty; 
						INI ini3 = new INI(cLanguagePath , false)  ;
						for ( int cnt= 0 ; cnt<iTotal ; cnt++ ){
								 ini2.ReadINI( id , "U"+String.Format("{0:000}", cnt) , "0" , ref tmp);
                                 // Entries reading "0" (missing) are skipped, so key and val can
                                 // hold fewer than TOTAL items. A missing translation is stored as
                                 // "0".
                                 if (tmp != "0")
                                 {
                                     key.Add(tmp);
                                     ini3.ReadINI("LANGUAGE", tmp, "0", ref tmpLanguage);
                                     val.Add(tmpLanguage);
                                 }
						} 
						return true ; 
			  }
			  else 
			       return false ; 
		   
        }
        /// <summary>
        /// Appends the entries L000 to L(TOTAL-1) of List.ini to list without clearing it first.
        /// currentIndex is set to the position of the entry equal to config.ini's [OS] language.
        /// When there is no match, currentIndex is left unchanged. When there are duplicates, the
        /// last match wins.
        /// </summary>
        public  static bool LoadLanguageList( ref ArrayList list , ref int currentIndex ) 
        {
	    	INI ini ; 
			string tmp = string.Empty ;
			string tmpLanguage = string.Empty ; 
			ini = new INI(configPath , true);   
			ini.ReadINI( "OS" , "language" , "0" , ref tmpLanguage);
		    INI ini2 = new INI(languagePath+"List.ini" , true);   
			ini2.ReadINI( "LANGUAGE" , "TOTAL" , "0" , ref tmp);
			int iTotal = Convert.ToInt32(tmp) ;    
			for ( int cnt = 0 ; cnt< iTotal ; cnt ++ ) {
					ini2.ReadINI( "LANGUAGE" , "L"+String.Format("{0:000}", cnt) , "0" , ref tmp);
					if ( tmp == tmpLanguage ) {
						 currentIndex = cnt   ;
					}
					list.Add(tmp) ; 
			}
			return true ; 
	    }
        /// <summary>
        /// Registers language in List.ini unless it is empty or already listed, then writes the
        /// module's key list and translations. key and val are read by the same index, so val needs
        /// at least key.Count items and both lists must hold strings.
        /// </summary>
        public  static bool SaveUILanguage( string id , string language , ArrayList key , ArrayList val , bool needSave)
        {
	    	string tmp = string.Empty ; 
			bool duplicate = false ; 
			// An empty language becomes English and skips registration in List.ini.
			if ( language == "" ) {
					language = "English" ;  
			}
			else {
					INI ini = new INI(languagePath+"List.ini" , true) ; 
					ini.ReadINI( "LANGUAGE" , "TOTAL" , "0"  ,ref tmp);
					int iTotal = Convert.ToInt32(tmp) ; 
					for ( int cnt=0 ; cnt< iTotal ; cnt ++) {
						   ini.ReadINI( "LANGUAGE" , "L"+String.Format("{0:000}", cnt) , "0" ,ref tmp);
						   if ( tmp == language ) {
								  duplicate = true ; 
								  break ; 
						   }
					}
					// A new language goes after the last entry. For example, TOTAL=2 gives L002
					// and TOTAL becomes 3.
					if ( !duplicate ) {
						 	ini.WriteINI( "LANGUAGE" , "TOTAL" , (iTotal+1).ToString() );
							ini.WriteINI( "LANGUAGE" , "L"+String.Format("{0:000}", iTotal) , language );
					
					}
			}
			FileInfo fileinfo = new FileInfo(modulePath+id+".ini"); 
			if( fileinfo.Exists )  {
					INI ini = new INI( modulePath+id+".ini" , true);
					ini.ReadINI( id , "LANGUAGE" , "NOTSAVED", ref tmp);
					
					// The module file's LANGUAGE flag lets callers skip rewriting. Unless needSave
					// is true, a module already marked SAVED is left as it is.
					if ( !needSave  && ( tmp == "SAVED" ) )
							return true ; 
					INI ini2 = new INI( languagePath+id+".ini" , false);
					ini2.WriteINI( id , "TOTAL" , key.Count.ToString() );
					for ( int cnt=0 ; cnt<key.Count ; cnt++ ) {
						   ini2.WriteINI( id , "U"+String.Format("{0:000}", cnt) , (string)key[cnt]  );
					}
					ini2.Save("");
					INI ini3 = new INI( languagePath+"UI_"+language+".ini" , false);
					for ( int cnt=0 ; cnt<key.Count ; cnt++ ) {
						   ini3.WriteINI( "LANGUAGE" , (string)key[cnt]  , (string)val[cnt]);
					}
					ini3.Save("");
					// The flag is set only after both files are written, so an exception before
					// this point leaves the module unmarked.
					ini.WriteINI( id , "LANGUAGE" , "SAVED"  );
					return true ; 
			}
			else 
			       return false ;
		 
	     } 
        /// <summary>
        /// Copies module ids M000 to M(TOTAL-1) from module_list.ini into idList, which the caller
        /// must allocate with at least TOTAL slots. cnt is changed only when TOTAL is present and
        /// not "0". Returns true whenever the list file exists.
        /// </summary>
        public  static bool LoadModuleList( string[] idList , ref int cnt )
        {
            string tmp = string.Empty ; 
			FileInfo fileinfo = new FileInfo(modulePath+"module_list.ini"); 
			if( fileinfo.Exists )  {
				 INI ini = new INI(modulePath+"module_list.ini" ,  false)  ;  
				 ini.ReadINI( "MODULE" , "TOTAL" , "0" ,  ref tmp)  ;  
				 if ( tmp != "0" ) {
						cnt= Convert.ToInt32(tmp) ; 
						for ( int cnt2 = 0 ; cnt2 <  cnt ; cnt2 ++  ) {
								ini.ReadINI( "MODULE" , "M"+String.Format("{0:000}", cnt2) , "0" , ref tmp)  ;  
								idList[cnt2] = tmp ; 
						}
				 }
				 return true ; 
			}
			else 
			       return false ;      
		   
		  }
		  /// <summary>
		  /// Reads one "Slot&lt;slot&gt;" section of an auto-configuration file into ID and
		  /// configCmd and returns the command count. The count is 0 when the file is missing or
		  /// the section has no ID, and in that case ID is left unchanged.
		  /// </summary>
		  public static short GetSlotAutoConfigCmd(string file , int slot , ref string ID , string[] configCmd )
        {
			  
			  short cmd_cnt = 0 ; 
			  string tmp = string.Empty ; 
			  if ( file == string.Empty ) 
						file = autoConfigINI ; 
			  FileInfo fileinfo = new FileInfo(autoConfigPath+file) ; 
			  if ( fileinfo.Exists ) {
					 INI ini  = new INI( autoConfigPath+file , false) ; 
					 ini.ReadINI( "Slot"+slot.ToString() , "ID" , "0"  ,  ref tmp);
					 if ( tmp != "0" ) {
							ID = tmp ;  
							ini.ReadINI( "Slot"+slot.ToString() , "TOTAL" , "0"  ,  ref tmp);
							// TOTAL is stored in hex, so "0C" means 12 commands, read from keys
							// C00 to C0B. configCmd must have room for that many entries.
							cmd_cnt = Convert.ToInt16(tmp,16) ; 
							for ( int cnt=0 ; cnt<cmd_cnt ; cnt ++) {
								  ini.ReadINI( "Slot"+slot.ToString() , "C"+String.Format("{0:X2}", cnt) , "0"  ,  ref tmp); 
								  configCmd[cnt] = tmp  ;  
							}
					 }
			  }
			  return cmd_cnt  ; 
		}
		/// <summary>
		/// Rebuilds all eight configArr entries from the file, setting slots without an ID to null.
		/// Returns whether the file exists, including when loading failed.
		/// </summary>
		public  static bool LoadAutoConfigCmd( string file  )
        {
	    	short cmd_cnt=0;
			string tmp = string.Empty ; 
			if ( file == string.Empty ) 
						file = autoConfigINI ; 
			FileInfo fileinfo = new FileInfo(autoConfigPath+file) ; 
			if ( fileinfo.Exists ) {
				try 
				{
					INI ini  = new INI( autoConfigPath+file , false) ; 
					// If a read throws partway, the failure is reported. Slots already processed
					// keep their new values and later slots keep their old ones.
					for ( int cnt=0 ; cnt<8 ; cnt ++) {
						  ini.ReadINI( "Slot"+cnt.ToString() , "ID" , "0"  ,  ref tmp);
						  if ( tmp != "0" ) {
								AutoConfigStruct item = new AutoConfigStruct() ;
								item.ID = tmp ;  
								ini.ReadINI( "Slot"+cnt.ToString() , "TOTAL" , "0"  ,  ref tmp);
								// Uses the same hex TOTAL and C00-style keys as
								// GetSlotAutoConfigCmd.
								cmd_cnt = Convert.ToInt16(tmp,16) ; 
								for ( int cnt2 =0 ; cnt2<cmd_cnt ; cnt2 ++) {
									  ini.ReadINI( "Slot"+cnt.ToString() , "C"+String.Format("{0:X2}", cnt2) , "0"  ,  ref tmp); 
									  item.ConfigCmd.Add(tmp)  ;  
								}
								configArr[cnt] =  item ; 
						  }
						  else 
								configArr[cnt] = null ; 
					}
				}
				catch ( Exception ex ) 
				{
					EventCenter.Raise( "Exception to load " + autoConfigPath+file +ex.Message , "Can not load auto configuration commands ") ; 
				}
				try 
                {
                        OfflineConfigEvent() ; 
                               
                } 
                catch  (Exception ex ) 
                { 
                   
                } 
					 
			} 
			return fileinfo.Exists ; 
		   
		} 
		/// <summary>
		/// Puts a new entry for slot into configArr, keeping references to the caller's three lists
		/// rather than copies, and then writes all slots to file. A slot outside 0 to 7 throws
		/// inside the try and is reported. The event is raised even after a failure.
		/// </summary>
		public  static void AddSlotAutoConfigCmd(string file , int slot , string id , ArrayList configCmd  , ArrayList descrName , ArrayList configDesc  )
        {
			  try 
			  {
						AutoConfigStruct item = new AutoConfigStruct() ;
						item.ID = id ; 
						item.ConfigCmd = configCmd ; 
						// ConfigDescrName and ConfigDescr are read by the same index when saving,
						// so they need matching lengths.
						item.ConfigDescrName = descrName ;
						item.ConfigDescr = configDesc  ;   
						configArr[slot] = item ; 
						SaveSlotAutoConfigCmd(file) ; 
			  }
			  catch ( Exception ex ) 
 			  {
					 EventCenter.Raise( "Exception to add "+id+" to auto configuration data structure " + ex.Message , "AddSlotAutoConfigCmd failed") ;
 			  }
 			  try 
                {
                        OfflineConfigEvent() ; 
                               
                } 
                catch  (Exception ex ) 
                { 
                      Console.WriteLine("Step 2" + ex.Message)  ; 
                } 

			   
		}
		/// <summary>
		/// Writes each non-null slot that has at least one command. Slots that are null or have no
		/// commands get no sections written. Any exception is reported through EventCenter instead
		/// of being thrown.
		/// </summary>
		public static void SaveSlotAutoConfigCmd(string file )
        {
			  INI ini ; 
			  int empty_cnt = 0 ; 
			  if ( file == string.Empty )   file = autoConfigINI ; 
			  try 
			  {
			      ini  = new INI( autoConfigPath+file , false ) ;
				  for ( int cnt =0 ; cnt<8 ; cnt ++) {
						   if ( configArr[cnt] != null ) { 
									  if ( configArr[cnt].ConfigCmd.Count > 0 )  {
											for ( int cnt2 =0 ; cnt2 < configArr[cnt].ConfigDescrName.Count ; cnt2++) {
												 // Comments go to a separate "Slot<n>_Comments"
												 // section, with each description name as the key and
												 // the matching description as the value.
												 ini.WriteINI( "Slot"+cnt.ToString()+"_Comments" , (string)configArr[cnt].ConfigDescrName[cnt2] , (string)configArr[cnt].ConfigDescr[cnt2]  );
											} 
											ini.WriteINI( "Slot"+cnt.ToString() , "ID" , configArr[cnt].ID  ); 
											// TOTAL and command keys use two hex digits, for
											// example 12 commands give TOTAL "0C" and keys C00 to
											// C0B, matching the base-16 parsing in the loaders.
											ini.WriteINI( "Slot"+cnt.ToString() , "TOTAL" , String.Format("{0:X2}", configArr[cnt].ConfigCmd.Count) );
											for ( int cnt2 =0 ; cnt2 < configArr[cnt].ConfigCmd.Count ; cnt2++) 
											{
												 ini.WriteINI( "Slot"+cnt.ToString() , "C"+String.Format("{0:X2}", cnt2) , (string)configArr[cnt].ConfigCmd[cnt2] ); 
											}
									  }
								}
				  }
				  ini.Save(file) ;
			  }
			  catch ( Exception ex ) 
			  {
					 EventCenter.Raise( "Exception to save "+autoConfigPath+file+" "+ ex.Message , "SaveSlotAutoConfigCmd failed") ; 
			  }
		}

	}
}
