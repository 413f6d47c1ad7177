/*
 * Declares status codes for slot checks, auto-configuration and command results. It also provides
 * a static event hub built on a private delegate, and a record holding one module's ID, slot
 * status and its command, debug and descriptor lists. The codes are plain short values, so callers
 * compare them by value.
 */
using IOModule ;
using System.Collections;

using LANNOTRA;

using Protocol;

namespace LANNOTRA
{
    public static class AutoConfig
    {


        public static short BackPlaneComport = 0;
        // Data check
        public static readonly short SLOTOK = 0;
        public static readonly short SLOTEMPTY = 1;
        public static readonly short SLOTFIRM = 2;
        public static readonly short SLOTCMDERR = 3;
        public static readonly short SLOTCMDFORMATERR = 4;
        public static readonly short SLOTCMDFAIL = 5;
        public static readonly short SLOTLOSTIO = 6;
        public static readonly short SLOTWRONGID = 7;
        public static readonly short SLOTINITFAIL = 8;
        public static readonly short SLOTADDRESSERR = 9;
        public static readonly short SLOTCMDCNTERR = 10;
        /// <summary>
        /// Auto-configuration codes start at 128, above the slot codes 0 to 10, so they never equal
        /// any slot code.
        /// </summary>
        public static readonly short AUTODISABLE = 128;
        public static readonly short AUTOINITFAIL = 129;
        /// <summary>
        /// Command result codes reuse the numbers 0 to 5 that slot codes also use, so a value only
        /// has meaning within its own group.
        /// </summary>
        public static readonly short CMDOK = 0;
        public static readonly short CMDFAILED = 1;
        public static readonly short CMDNORESPONSE = 2;
        public static readonly short CMDNOEXECUTE = 3;
        public static readonly short CMDNOTSUPPORT = 4;
        public static readonly short CMDCHECKSUMERROR = 5;
        public delegate void AutoConfigEventHandler();
        /// <summary>
        /// The event accessors below combine subscribers into this multicast delegate; it stays
        /// null until the first handler is added.
        /// </summary>
        private static AutoConfigEventHandler AutoConfigEventHandlers;
        public static event AutoConfigEventHandler AutoConfigEvent
        {
            add { AutoConfigEventHandlers += value; }
            remove { AutoConfigEventHandlers -= value; }
        } 
        public static short CheckStr(int slot , int cIndex , ref string cmd, 
                ref string resStr ,ref byte schk , ref byte slen ,
                ref byte head, ref byte resp ,ref byte warn)
        {
            return 0 ; 
        }
    }

	/// <summary>
	/// Every list starts empty rather than null. ArrayList holds untyped objects, so readers must
	/// cast each element back to its real type.
	/// </summary>
	public class AutoConfigStruct 
	{
		public string ID = string.Empty ;			// module ID or descriptor
		public short  SlotStatus = 0 ;				// slot status;
		public ArrayList ConfigCmd = new ArrayList() ;		// device Config Cmd
		public ArrayList DebugCmd = new ArrayList() ;			// commands used in debug
		public ArrayList DebugRec = new ArrayList() ;			// debug received string
		public ArrayList CmdExecuteStatus = new ArrayList() ;	// command result
        public ArrayList ConfigDescrName = new ArrayList();		// field descriptor Name
        public ArrayList ConfigDescr = new ArrayList();		// device config descryptor
	}
}
