/*
 * Holds the serial search options and static helpers for port handling, plugin loading, device
 * search and number formatting. OpenCom records the port in ServicePort and sets PortOpen.
 * SearchComport then needs PortOpen true and sOption assigned, and probes every address in range
 * at every chosen baud rate with each enabled protocol, keeping modules that answer with a name.
 * SearchRun is raised for the scan and lowered by StopSearch or CloseCom, and the scan polls it
 * once per address. Init picks OSPlatform, which the backplane open and close calls map to port 0
 * or 1.
 */
using System;
using IOModule;
using System.Collections;
using System.Threading;
using System.Reflection;

using Protocol;

namespace LANNOTRA
{
    /// <summary>
    /// SearchComport option save application preference.
    /// </summary>
    public class SearchComportOption
    {
        /// <summary>
        /// search port NO. 
        /// </summary>
        public short  portNumber;
        /// <summary>
        /// search start address
        /// </summary>
        public short  startAddress;  
        /// <summary>
        /// search end address
        /// </summary>
        public short  endAddress;
        /// <summary>
        /// response time Out
        /// </summary>
        public short  useTimeout;                 
        /// <summary>
        /// Check without checksum
        /// </summary>
        public bool   noChecksum; 
        /// <summary>
        /// Check with checksum
        /// </summary>
        public bool   needChecksum;    
        /// <summary>
        /// use DCON format protocol to search
        /// </summary>
        public bool  useDCON;
        /// <summary>
        /// use RTU format protocol to search
        /// </summary>
        public bool  useRTU;
        /// <summary>
        /// use ASCII format protocol to search 
        /// </summary>
        public bool  useASCII;        
        /// <summary>
        /// use DataBit : 8 , Parity : None, StopBit : 1
        /// </summary>
        public bool  useN81;
        /// <summary>
        /// use DataBit : 8 , Parity : None, StopBit : 2
        /// </summary>
        public bool  useN82;
        /// <summary>
        /// use DataBit : 8 , Parity : Even, StopBit : 1
        /// </summary>
        public bool useEven;
        /// <summary>
        /// use DataBit : 8 , Parity : Odd, StopBit : 1
        /// </summary>
        public bool  useOdd;
        /// <summary>
        /// enable RTS control if PC comport is support RTS toggle
        /// </summary>
        public bool  needRTSToggle;  
        /// <summary>
        /// enable RTS control when we are free.
        /// </summary>
        public bool  needSetRTS;
        /// <summary>
        /// checked baud rate
        /// </summary>
        public ArrayList baudrate = new ArrayList();
        /// <summary>
        /// As Constructor, defalut search option.
        /// </summary>
        public SearchComportOption()
        {
            // With these defaults the scan covers addresses 0 to 255 using DCON, no checksum and
            // the 8-N-1 format, so there is one probe per address and baud entry: 256 addresses
            // times two baud entries gives 512 probes.
            portNumber = 1;
            startAddress = 0;
            endAddress = 0xff;
            useTimeout = 300;
            noChecksum = true;
            needChecksum = false;
            useDCON = true;
            useRTU = false;
            useASCII = false;
            useN81 = true;
            useN82 = false;
            useEven = false;
            useOdd = false;
            needRTSToggle = false;
            needSetRTS = false;
            
            // The list holds int indexes into Var.BaudRateSelection, not rates. SearchComport
            // unboxes each entry with an int cast, so adding another boxed type such as a short
            // would throw InvalidCastException there.
            baudrate.Add( 10) ;  // it's 9600.
            baudrate.Add( 6) ;  // it's 38400.
        }
    }

	public static partial class Utility
	{
		public static string UseLanguage = string.Empty ;
		/// <summary>
		/// Set by Init. Values 1, 2 and 3 choose the backplane port in OpenBackPlaneCom and
		/// CloseBackPlaneCom, and 1 is the fallback when platform detection throws.
		/// </summary>
		public static short  OSPlatform = 0 ;
		
		/// <summary>
		/// SearchComport reassigns this with a new CIO for each probe, so a module passed to
		/// AddIOToSearchPort is never changed by a later probe.
		/// </summary>
		private  static CIO searchedIO = new CIO() ;
		
		/// <summary>
		/// True while SearchComport runs; clearing it during a scan ends the scan before the next
		/// address.
		/// </summary>
		public static bool SearchRun = false ;
		public static bool PortOpen = false ;
		/// <summary>
		/// OpenCom, CloseCom and StopSearch use this port, while SearchComport uses
		/// sOption.portNumber.
		/// </summary>
		public static short ServicePort = 1;  // must be integer value, because set in form

		/// <summary>
		/// Must be set before SearchComport runs, which reads it without a null check.
		/// </summary>
		public static SearchComportOption sOption ;
        /// <summary>
        /// Get current version
        /// </summary>
        /// <returns></returns>
        public static string GetVersion()
        {
            // Access information about this assembly.
            Assembly                       assemblyInfo        = Assembly.GetExecutingAssembly();

            // Get name information about the assembly.
            AssemblyName                   assemblyName        = assemblyInfo.GetName();

            // The version comes from the executing assembly, the one containing this code, in its
            // major.minor.build.revision form.
            return assemblyName.Version.ToString();

        }

		public static void Init()
		{
			// Each step has its own try block, so a failing platform query does not skip document
			// setup. Var.Init sits outside any try, so its exceptions reach the caller.
			try { 
				OSPlatform = (short) Platform.GetPlatForm();
			} catch (Exception e) {
				OSPlatform = 1 ;  // assum  to get platform ID
				Console.WriteLine("Exception to get platform ID " + e.Message ) ; 
			}
				// initialize document root
			try { 
				Document.Init() ;
			} catch (Exception e) {
				Console.WriteLine("Exception at Document Init " + e.Message ) ; 
			}
			Var.Init() ;
		}

		public static bool LoadIO( string path , CIO io , bool ifOffline )
		{
			try {
				// The class to create is named as namespace plus class from the module record. If
				// the type is missing, CreateInstance returns null and the call below throws; if
				// the type does not implement IPlugin, the cast throws. Both cases land in the
				// catch.
				Assembly playerAssembly = Assembly.LoadFrom(path) ;
				IPlugin  play = (IPlugin) playerAssembly.CreateInstance(io.module.moduleNameSpace + "." + io.module.moduleClass )  ;
				// ifOffline is passed straight to the plugin. Success means only that Execute
				// returned without throwing.
				play.Execute(io,ifOffline) ;
				return true ;
			} catch (Exception e) { 
				IOAPI.uart_Close(io.usePort) ;  // sometimes port alrealy open but not free
				// The error is reported through EventCenter and not rethrown, so callers see only
				// the false result.
				EventCenter.Raise (e.Message , "Load IO " + io.module.ID + " from " + path ) ;
				return false ;
			}
		}
		public static uint FloatToHex( float fVal )
		{
        	// The conversion itself is left entirely to Platform.FloatToHex.
        	return Platform.FloatToHex( fVal ) ;
		}
        public static bool OpenBackPlaneCom( ref short port )
        {
            // Platform 1 uses port 0, and platforms 2 and 3 use port 1; on any other platform the
            // caller's value is kept. The chosen port is written back through ref so the caller
            // knows which port was opened.
            if (OSPlatform == 1) port = 0;
            else if (OSPlatform == 2 || OSPlatform == 3) port = 1;
            // uart_Open returns 0 on success; any other value is reported through EventCenter and
            // gives false.
            if (IOAPI.uart_Open(port) == 0) 
			{
                return true;
			}
            else 
			{
				EventCenter.Raise ("Can not open Backplane Comport " + port.ToString() , "Exception at OpenBackPlaneCom") ;
                return false;
            }
        }
        public static void CloseBackPlaneCom()
        {
            short prt = 0;
            // Same mapping as OpenBackPlaneCom, except that on other platforms port 0 is closed
            // instead of a caller-supplied port.
            if (OSPlatform == 1) prt = 0;
            else if (OSPlatform == 2 || OSPlatform == 3) prt = 1;
            IOAPI.uart_Close(prt);
        }
        public static void StopSearch()
        {
			// Clearing SearchRun stops SearchComport before its next address; the baud rates and
			// protocols of the current address still finish.
			IOAPI.uart_Close( ServicePort );
            SearchRun = false;
        }
        public static void CloseCom( int port )
        {
            // Closes ServicePort, the port recorded by the last OpenCom call, and ends any running
            // scan.
            SearchRun = false;
			IOAPI.uart_Close( ServicePort ) ;
        }
        public  static bool OpenCom(int port)
        {
            // ServicePort is updated before the open attempt, so it names the requested port even
            // when opening fails.
            ServicePort = (short)port ;
            try {
                 if (IOAPI.uart_Open(ServicePort) == 0) 
			    {
				    PortOpen = true ;
				    Thread.Sleep(100) ;
				    return true;
			    }
			    else 
			    {
				    PortOpen = false ;
				    return false;
			    }
            } catch ( Exception ex) {
			  // If uart_Open throws, PortOpen keeps its previous value and the error goes to
			  // EventCenter.
			  EventCenter.Raise (ex.Message , "Can not open Backplane Comport " + port.ToString() ) ;
              return false;
            }
        }

		public static void SearchComport()
		{

			short iLoop ;

			// The scan uses sOption.portNumber, which is not tied to ServicePort.
			short port = sOption.portNumber ;
			
            short retShort = 0;
            string retStr = string.Empty;

			SearchRun = true  ;			

			// When PortOpen is false, the method only raises and then lowers SearchRun.
			if ( PortOpen == true ) {												// port IO open OK	
				// The port's client object is cleared once, before any probe; nothing is cleared
				// if no client exists for that port.
				ClearIO( (short)Var.InterfaceType.UartInterface , port ) ;  // search all protocol						// clear all items in comports
				// Resetting startAddress changes sOption itself, so the corrected value persists
				// for later scans. Example: start 300 with end 255 gives a scan from 0 to 255.
				if (sOption.startAddress > sOption.endAddress) sOption.startAddress = 0 ;   // avoid address  fault

				// address is a short, and the loop runs while address <= endAddress; the default
				// end of 255 covers 256 addresses.
				for ( short address = sOption.startAddress ; address <= sOption.endAddress ; address ++ ) {  // each address
					// The stop flag is checked only here, once per address.
					if (SearchRun == false) break ;							// user stop
					for ( iLoop = 0 ;  iLoop < sOption.baudrate.Count ; iLoop ++ ) {							// each baud rate

							// Each entry is an index. The real rate is looked up in
							// Var.BaudRateSelection, while the CIO stores the index in
							// useBaudrate.
							int baudIndex = (int) sOption.baudrate[iLoop] ;
							int baudrate =  Var.BaudRateSelection[baudIndex] ;
							// The baud rate is set once per rate, before all protocol probes for
							// it; the frame format is set again before each probe.
							IOAPI.uart_ChangeBaudrate(port , baudrate ) ;						// pass
							if (sOption.useDCON == true) {										// search DCON
								// The no-checksum and checksum blocks are separate ifs, so DCON
								// can be probed twice per address and rate. Within each block only
								// the first enabled format of N81, N82, Even and Odd is tried,
								// because they form an else-if chain.
								if (sOption.noChecksum == true) {					


									if (sOption.useN81 == true ) {	// N81	
										// Every probe builds its CIO from scratch. In this method
										// parity 0 goes with the N81 and N82 formats, 2 with Even
										// and 1 with Odd.
										searchedIO = new CIO();
										searchedIO.slotLocate = -1;			// no used in search
										searchedIO.usePort = port ;
										searchedIO.netAddress = address ;
										searchedIO.useTimeout = sOption.useTimeout ;
										searchedIO.useProtocol = (short)Var.ProtocolUsed.DCON ;
										searchedIO.useChecksum = 0 ;
										searchedIO.useBaudrate = baudIndex ;
										searchedIO.useDataBit = 8 ;
										searchedIO.useParity = 0 ;
										searchedIO.useStopBit = 1 ;
										// The port format is changed to match this CIO before the
										// name request is made.
										IOAPI.uart_ChangeFormat(port , searchedIO.useDataBit , searchedIO.useParity , searchedIO.useStopBit ) ;
										retShort = Protocol.Protocol.GetModuleName(searchedIO,ref retStr);
										// A module counts as found only if GetModuleName returns 0
										// and the name is longer than three characters; a
										// three-character reply is ignored.
										if (retShort ==0 && retStr.Length > 3 ) {
											searchedIO.module.ID = retStr;							// get module name
											AddIOToSearchPort(searchedIO);							// add it to portlist
										}
									}
									else if (sOption.useN82 == true ) {		// N82
										searchedIO = new CIO();
										searchedIO.slotLocate = -1;			// no used in search
										searchedIO.usePort = port ;
										searchedIO.netAddress = address ;
										searchedIO.useTimeout = sOption.useTimeout ;
										searchedIO.useProtocol = (short)Var.ProtocolUsed.DCON ;
										searchedIO.useChecksum = 0 ;
										searchedIO.useBaudrate = baudIndex ;
										searchedIO.useDataBit = 8 ;
										searchedIO.useParity = 0 ;
										searchedIO.useStopBit = 2 ;
										IOAPI.uart_ChangeFormat(port , searchedIO.useDataBit , searchedIO.useParity , searchedIO.useStopBit ) ;
										retShort = Protocol.Protocol.GetModuleName(searchedIO,ref retStr);
										if (retShort ==0 && retStr.Length > 3 ) {
											searchedIO.module.ID = retStr;							// get module name
											AddIOToSearchPort(searchedIO);							// add it to portlist
										}
								   }
									else if (sOption.useEven == true ) {		// Even
										searchedIO = new CIO();
										searchedIO.slotLocate = -1;			// no used in search
										searchedIO.usePort = port ;
										searchedIO.netAddress = address ;
										searchedIO.useTimeout = sOption.useTimeout ;
										searchedIO.useProtocol = (short)Var.ProtocolUsed.DCON ;
										searchedIO.useChecksum = 0 ;
										searchedIO.useBaudrate = baudIndex ;
										searchedIO.useDataBit = 8 ;
										searchedIO.useParity = 2 ;
										searchedIO.useStopBit = 1 ;
										IOAPI.uart_ChangeFormat(port , searchedIO.useDataBit , searchedIO.useParity , searchedIO.useStopBit ) ;
										retShort = Protocol.Protocol.GetModuleName(searchedIO,ref retStr);
										if (retShort ==0 && retStr.Length > 3 ) {
											searchedIO.module.ID = retStr;							// get module name
											AddIOToSearchPort(searchedIO);							// add it to portlist
										}
									}
									else if (sOption.useOdd == true ) {			// Odd
										searchedIO = new CIO();
										searchedIO.slotLocate = -1;			// no used in search
										searchedIO.usePort = port ;
										searchedIO.netAddress = address ;
										searchedIO.useTimeout = sOption.useTimeout ;
										searchedIO.useProtocol = (short)Var.ProtocolUsed.DCON ;
										searchedIO.useChecksum = 0 ;
										searchedIO.useBaudrate = baudIndex ;
										searchedIO.useDataBit = 8 ;
										searchedIO.useParity = 1 ;
										searchedIO.useStopBit = 1 ;
										IOAPI.uart_ChangeFormat(port , searchedIO.useDataBit , searchedIO.useParity , searchedIO.useStopBit ) ;
										retShort = Protocol.Protocol.GetModuleName(searchedIO,ref retStr);
										if (retShort ==0 && retStr.Length > 3 ) {
											searchedIO.module.ID = retStr;							// get module name
											AddIOToSearchPort(searchedIO);							// add it to portlist
										}
									}
								}
								// Same format chain as above, but with useChecksum set to 1.
								if (sOption.needChecksum == true) {			// search with  checksum

									if (sOption.useN81 == true ) {	// N81	
										searchedIO = new CIO();
										searchedIO.slotLocate = -1;			// no used in search
										searchedIO.usePort = port ;
										searchedIO.netAddress = address ;
										searchedIO.useTimeout = sOption.useTimeout ;
										searchedIO.useProtocol = (short)Var.ProtocolUsed.DCON ;
										searchedIO.useBaudrate = baudIndex ;
										searchedIO.useDataBit = 8 ;
										searchedIO.useParity = 0 ;
										searchedIO.useStopBit = 1 ;
										searchedIO.useChecksum = 1 ;
										IOAPI.uart_ChangeFormat(port , searchedIO.useDataBit , searchedIO.useParity , searchedIO.useStopBit ) ;
										retShort = Protocol.Protocol.GetModuleName(searchedIO,ref retStr);
										if (retShort ==0 && retStr.Length > 3 ) {
											searchedIO.module.ID = retStr;							// get module name
											AddIOToSearchPort(searchedIO);							// add it to portlist
										}
									}
									else if (sOption.useN82== true ) {		// N82
										searchedIO = new CIO();
										searchedIO.slotLocate = -1;			// no used in search
										searchedIO.usePort = port ;
										searchedIO.netAddress = address ;
										searchedIO.useTimeout = sOption.useTimeout ;
										searchedIO.useProtocol = (short)Var.ProtocolUsed.DCON ;
										searchedIO.useBaudrate = baudIndex ;
										searchedIO.useDataBit = 8 ;
										searchedIO.useParity = 0 ;
										searchedIO.useStopBit = 2 ;
										searchedIO.useChecksum = 1 ;
										IOAPI.uart_ChangeFormat(port , searchedIO.useDataBit , searchedIO.useParity , searchedIO.useStopBit ) ;
										retShort = Protocol.Protocol.GetModuleName(searchedIO,ref retStr);
										if (retShort ==0 && retStr.Length > 3 ) {
											searchedIO.module.ID = retStr;							// get module name
											AddIOToSearchPort(searchedIO);							// add it to portlist
										}
									 }
										else if (sOption.useEven == true ) {		// Even
										searchedIO = new CIO();
										searchedIO.slotLocate = -1;			// no used in search
										searchedIO.usePort = port ;
										searchedIO.netAddress = address ;
										searchedIO.useTimeout = sOption.useTimeout ;
										searchedIO.useProtocol = (short)Var.ProtocolUsed.DCON ;
										searchedIO.useBaudrate = baudIndex ;
										searchedIO.useDataBit = 8 ;
										searchedIO.useParity = 2 ;
										searchedIO.useStopBit = 1 ;
										searchedIO.useChecksum = 1 ;
										IOAPI.uart_ChangeFormat(port , searchedIO.useDataBit , searchedIO.useParity , searchedIO.useStopBit ) ;
										retShort = Protocol.Protocol.GetModuleName(searchedIO,ref retStr);
										if (retShort ==0 && retStr.Length > 3 ) {
											searchedIO.module.ID = retStr;							// get module name
											AddIOToSearchPort(searchedIO);							// add it to portlist
										}
									}
									else if (sOption.useOdd == true ) {			// Odd
										searchedIO = new CIO();
										searchedIO.slotLocate = -1;			// no used in search
										searchedIO.usePort = port ;
										searchedIO.netAddress = address ;
										searchedIO.useTimeout = sOption.useTimeout ;
										searchedIO.useProtocol = (short)Var.ProtocolUsed.DCON ;
										searchedIO.useBaudrate = baudIndex ;
										searchedIO.useDataBit = 8 ;
										searchedIO.useParity = 1 ;
										searchedIO.useStopBit = 1 ;
										searchedIO.useChecksum = 1 ;
										IOAPI.uart_ChangeFormat(port , searchedIO.useDataBit , searchedIO.useParity , searchedIO.useStopBit ) ;
										retShort = Protocol.Protocol.GetModuleName(searchedIO,ref retStr);
										if (retShort ==0 && retStr.Length > 3 ) {
											searchedIO.module.ID = retStr;							// get module name
											AddIOToSearchPort(searchedIO);							// add it to portlist
										}
									}
								}
							} // use DCON end
							// Modbus RTU probes always use useChecksum 0, and again only the first
							// enabled format is tried.
							if (sOption.useRTU == true) {
								if (sOption.useN81 == true ) {	// N81	
									searchedIO = new CIO();
									searchedIO.slotLocate = -1;			// no used in search
									searchedIO.usePort = port ;
									searchedIO.netAddress = address ;
									searchedIO.useTimeout = sOption.useTimeout ;
									searchedIO.useProtocol = (short)Var.ProtocolUsed.MODBUSRTU ;
									searchedIO.useBaudrate = baudIndex ;
									searchedIO.useDataBit = 8 ;
									searchedIO.useParity = 0 ;
									searchedIO.useStopBit = 1 ;
									searchedIO.useChecksum = 0 ;
									IOAPI.uart_ChangeFormat(port , searchedIO.useDataBit , searchedIO.useParity , searchedIO.useStopBit ) ;
									retShort = Protocol.Protocol.GetModuleName(searchedIO,ref retStr);
									if (retShort ==0 && retStr.Length > 3 ) {
										searchedIO.module.ID = retStr;							// get module name
										AddIOToSearchPort(searchedIO);							// add it to portlist
									}
								}
								else if (sOption.useN82 == true ) {		// N82
									searchedIO = new CIO();
									searchedIO.slotLocate = -1;			// no used in search
									searchedIO.usePort = port ;
									searchedIO.netAddress = address ;
									searchedIO.useTimeout = sOption.useTimeout ;
									searchedIO.useProtocol = (short)Var.ProtocolUsed.MODBUSRTU ;
									searchedIO.useBaudrate = baudIndex ;
									searchedIO.useDataBit = 8 ;
									searchedIO.useParity = 0 ;
									searchedIO.useChecksum = 0 ;
									searchedIO.useStopBit = 2 ;
									IOAPI.uart_ChangeFormat(port , searchedIO.useDataBit , searchedIO.useParity , searchedIO.useStopBit ) ;
									retShort = Protocol.Protocol.GetModuleName(searchedIO,ref retStr);
									if (retShort ==0 && retStr.Length > 3 ) {
										searchedIO.module.ID = retStr;							// get module name
										AddIOToSearchPort(searchedIO);							// add it to portlist
									}
							   }
								else if (sOption.useEven == true ) {		// Even
									searchedIO = new CIO();
									searchedIO.slotLocate = -1;			// no used in search
									searchedIO.usePort = port ;
									searchedIO.netAddress = address ;
									searchedIO.useTimeout = sOption.useTimeout ;
									searchedIO.useProtocol = (short)Var.ProtocolUsed.MODBUSRTU;
									searchedIO.useBaudrate = baudIndex ;
									searchedIO.useDataBit = 8 ;
									searchedIO.useChecksum = 0 ;
									searchedIO.useParity = 2 ;
									searchedIO.useStopBit = 1 ;
									IOAPI.uart_ChangeFormat(port , searchedIO.useDataBit , searchedIO.useParity , searchedIO.useStopBit ) ;
									retShort = Protocol.Protocol.GetModuleName(searchedIO,ref retStr);
									if (retShort ==0 && retStr.Length > 3 ) {
										searchedIO.module.ID = retStr;							// get module name
										AddIOToSearchPort(searchedIO);							// add it to portlist
									}
								}
								else if (sOption.useOdd == true ) {			// Odd
									searchedIO = new CIO();
									searchedIO.slotLocate = -1;			// no used in search
									searchedIO.usePort = port ;
									searchedIO.netAddress = address ;
									searchedIO.useTimeout = sOption.useTimeout ;
									searchedIO.useProtocol = (short)Var.ProtocolUsed.MODBUSRTU ;
									searchedIO.useBaudrate = baudIndex ;
									searchedIO.useDataBit = 8 ;
									searchedIO.useChecksum = 0 ;
									searchedIO.useParity = 1 ;
									searchedIO.useStopBit = 1 ;
									IOAPI.uart_ChangeFormat(port , searchedIO.useDataBit , searchedIO.useParity , searchedIO.useStopBit ) ;
									retShort = Protocol.Protocol.GetModuleName(searchedIO,ref retStr);
									if (retShort ==0 && retStr.Length > 3 ) {
										searchedIO.module.ID = retStr;							// get module name
										AddIOToSearchPort(searchedIO);							// add it to portlist
									}
								}
							} // end of useRTU


							// Modbus ASCII probes follow the RTU pattern. Example: with both DCON
							// checksum modes, RTU and ASCII enabled, there are up to 4 probes per
							// rate, or 8 per address with two baud entries.
							if (sOption.useASCII == true) {

								if (sOption.useN81 == true ) {	// N81	
									searchedIO = new CIO();
									searchedIO.slotLocate = -1;			// no used in search
									searchedIO.usePort = port ;
									searchedIO.netAddress = address ;
									searchedIO.useTimeout = sOption.useTimeout ;
									searchedIO.useProtocol = (short)Var.ProtocolUsed.MODBUSASCII ;
									searchedIO.useBaudrate = baudIndex ;
									searchedIO.useDataBit = 8 ;
									searchedIO.useParity = 0 ;
									searchedIO.useStopBit = 1 ;
									searchedIO.useChecksum = 0 ;
									IOAPI.uart_ChangeFormat(port , searchedIO.useDataBit , searchedIO.useParity , searchedIO.useStopBit ) ;
									retShort = Protocol.Protocol.GetModuleName(searchedIO,ref retStr);
									if (retShort ==0 && retStr.Length > 3 ) {
										searchedIO.module.ID = retStr;							// get module name
										AddIOToSearchPort(searchedIO);							// add it to portlist
									}
								}
								else if (sOption.useN82 == true ) {		// N82
									searchedIO = new CIO();
									searchedIO.slotLocate = -1;			// no used in search
									searchedIO.usePort = port ;
									searchedIO.netAddress = address ;
									searchedIO.useTimeout = sOption.useTimeout ;
									searchedIO.useProtocol = (short)Var.ProtocolUsed.MODBUSASCII ;
									searchedIO.useBaudrate = baudIndex ;
									searchedIO.useDataBit = 8 ;
									searchedIO.useParity = 0 ;
									searchedIO.useChecksum = 0 ;
									searchedIO.useStopBit = 2 ;
									IOAPI.uart_ChangeFormat(port , searchedIO.useDataBit , searchedIO.useParity , searchedIO.useStopBit ) ;
									retShort = Protocol.Protocol.GetModuleName(searchedIO,ref retStr);
									if (retShort ==0 && retStr.Length > 3 ) {
										searchedIO.module.ID = retStr;							// get module name
										AddIOToSearchPort(searchedIO);							// add it to portlist
									}
							   }
								else if (sOption.useEven == true ) {		// Even
									searchedIO = new CIO();
									searchedIO.slotLocate = -1;			// no used in search
									searchedIO.usePort = port ;
									searchedIO.netAddress = address ;
									searchedIO.useTimeout = sOption.useTimeout ;
									searchedIO.useProtocol = (short)Var.ProtocolUsed.MODBUSASCII ;
									searchedIO.useBaudrate = baudIndex ;
									searchedIO.useDataBit = 8 ;
									searchedIO.useParity = 2 ;
									searchedIO.useChecksum = 0 ;
				                    searchedIO.useStopBit = 1 ;
									IOAPI.uart_ChangeFormat(port , searchedIO.useDataBit , searchedIO.useParity , searchedIO.useStopBit ) ;
									retShort = Protocol.Protocol.GetModuleName(searchedIO,ref retStr);
									if (retShort ==0 && retStr.Length > 3 ) {
										searchedIO.module.ID = retStr;							// get module name
										AddIOToSearchPort(searchedIO);							// add it to portlist
									}
								}
								else if (sOption.useOdd == true ) {			// Odd
									searchedIO = new CIO();
									searchedIO.slotLocate = -1;			// no used in search
									searchedIO.usePort = port ;
									searchedIO.netAddress = address ;
									searchedIO.useTimeout = sOption.useTimeout ;
									searchedIO.useProtocol = (short)Var.ProtocolUsed.MODBUSASCII ;
									searchedIO.useBaudrate = baudIndex ;
									searchedIO.useDataBit = 8 ;
									searchedIO.useParity = 1 ;
									searchedIO.useChecksum = 0 ;
									searchedIO.useStopBit = 1 ;
									IOAPI.uart_ChangeFormat(port , searchedIO.useDataBit , searchedIO.useParity , searchedIO.useStopBit ) ;
									retShort = Protocol.Protocol.GetModuleName(searchedIO,ref retStr);
									if (retShort ==0 && retStr.Length > 3 ) {
										searchedIO.module.ID = retStr;							// get module name
										AddIOToSearchPort(searchedIO);							// add it to portlist
									}
								}
							} // end of useASCII

						}		// end of different baud for loop   for one data format		
					}  // end address from start to end  address
			}		// IO port open ok
			// Reached on normal end, on a stop request, or when the port was not open; the flag is
			// cleared in each of these cases.
			SearchRun = false ;  // when stop , search end
		} // end searching procedure

        private static void ClearIO(short interfaceType, short portIndex)
        {
            // GetClient can return null for a port with no client, and that case is skipped.
            ClientInterface CPort = IOAPI.GetClient(interfaceType , portIndex);
            if (CPort != null) CPort.Clear();
        }

		public static string Hex(int data, int Cnt)
		{
			string str = string.Empty;
    		// Cnt 0 gives the shortest hex form, 1 to 8 pad with zeros to at least that width, and
    		// any other Cnt returns an empty string. Example: Hex(10, 2) is 0A, and Hex(0x1234, 2)
    		// is 1234 because the width is only a minimum. A negative value such as -1 prints as
    		// FFFFFFFF.
    		switch(Cnt)
			{
				case 0: str = string.Format("{0:X}", data); break;
				case 1: str = string.Format("{0:X1}", data); break;
				case 2: str = string.Format("{0:X2}", data ); break;
				case 3: str = string.Format("{0:X3}", data ); break;
				case 4: str = string.Format("{0:X4}", data ); break;
				case 5: str = string.Format("{0:X5}", data ); break;
				case 6: str = string.Format("{0:X6}", data ); break;
				case 7: str = string.Format("{0:X7}", data ); break;
				case 8: str = string.Format("{0:X8}", data ); break;
			}
    		return str;
		}

        public static int ToFirmware(string firm)
        {
            int pos;
            string str1, str2;
            // Without a dot, the whole text is read as hex: A3 gives 163. With a dot, the minor
            // part is padded to two digits and appended to the major part before hex parsing: 1.5
            // becomes 105, which is 0x105 = 261, and 2.10 becomes 210, which is 528. Non-hex text
            // throws FormatException.
            pos = firm.IndexOf(".");
            if (pos < 0) 
            {
                return Convert.ToInt32(firm, 16);
            }           
            else 
            {
                str1 = firm.Substring(0, firm.IndexOf("."));
                str2 = firm.Substring(firm.IndexOf(".") + 1 , firm.Length - (firm.IndexOf(".") + 1));
                if (str2.Length == 1) str2 = "0" + str2;
                return Convert.ToInt32(str1 + str2, 16);
            }
        }
        public static byte[] ToBitArray(uint value, int bitCnt)
        {
            // The array is always 32 bytes. Bit i of value goes to index i, so index 0 holds the
            // least significant bit, and entries past bitCnt stay 0. Example: value 6 with bitCnt
            // 4 gives 0, 1, 1, 0. A bitCnt above 32 throws IndexOutOfRangeException.
            byte[] arr = new byte[32];
            for (int i = 0; i < bitCnt; i++)  // high bit set
            {
                arr[i] = (byte)((value >> i) & 1);
            }
            return arr;
        }
        public static uint BitToLong(byte[] bitArr, int bitCnt)
        {
            // Inverse of ToBitArray: each index i adds its byte shifted left by i. Example: 0, 1,
            // 1, 0 with bitCnt 4 gives 6. Bytes other than 0 or 1 are added as shifted numbers, so
            // 2 at index 0 adds 2.
            uint value = 0;
            for (int i = 0; i < bitCnt; i++)
            {
                value = value + ((uint)bitArr[i] << i);
            }
            return value;

        }
        public static string GetValidAddress(string str)
        {
            // Any character outside 0 to 9, including a minus sign or a space, makes the text
            // non-numeric.
            bool Numeric = true;
            foreach (char c in str)
            {
                if (c < '0' || c > '9') Numeric = false;
            }
            // Empty or non-numeric text becomes the default address 1.
            if (Numeric == false || str.Length == 0) return "1";
            // The length test on the text without leading zeros runs first, so a long digit string
            // such as 12345678901 returns 255 without reaching Convert.ToInt32, which would
            // overflow. Example: 0300 trims to 300, which is over 255, so the result is 255.
            if (str.TrimStart('0').Length > 3 || Convert.ToInt32(str) > 0xff) return "255";
            // Leading zeros are removed by converting to a number and back: 007 gives 7, and 000
            // gives 0.
            return ((byte)((Convert.ToInt32(str)) & 0xff)).ToString();
        }

	}
}
