/*
 * Keeps shared codes in pairs, where an enum value or code indexes a string or number table:
 * ErrorCode indexes ErrorCodeStr, and a baud code indexes BaudRateSelection. GetBaudIndex goes the
 * other way, from a baud rate to its code. Init fills the three message texts, which stay empty
 * until it is called.
 */
namespace LANNOTRA
{
    /// <summary>
    /// Codes, tables and texts shared by the communication, the program and the dialogs.
    /// </summary>
    public static class Var
    {
        public enum ErrorCode
        {
            ERR_NO_ERROR = 0,
            ERR_CommunicationFailed,
            ERR_ReadTimeOut,
            ERR_RECCOMMANDISNOTACCEPTED,
            ERR_ResponseFormat,
            ERR_MODBUS_FORMAT,
            ERR_MODBUS_FUNCTIONWRONG,
            ERR_MODBUS_CKSFAILED
        }

        /// <summary>
        /// Indexed by ErrorCode, with eight texts for eight codes in the same order, so
        /// ERR_MODBUS_FORMAT (5) reads "Not supported in this protocol".
        /// </summary>
        public static string[] ErrorCodeStr = new string[]
        {
            "OK",
            "Communication failed",
            "Timeout",
            "Command is not accepted",
            "Response format error",
            "Not supported in this protocol",
            "Modbus function code error",
            "Modbus checksum error"
        };

        public enum InterfaceType { UartInterface = 0, TCPInteface = 1 }

        /// <summary>
        /// MODBUSASCII is 3 here but position 2 in the protocol list below, so for ASCII a list
        /// position is not a ProtocolUsed code.
        /// </summary>
        public enum ProtocolUsed { DCON = 0, MODBUSRTU = 1, MODBUSASCII = 3 }

        /// <summary>
        /// Grades of the commands' events, as the dialogs' trace_grade reads them
        /// </summary>
        public enum EventLevel
        {
            INFO_DEBUG_LEVEL = 0,
            ERROR_DEBUG_LEVEL = 1,
            ERROR_MODULE_TEST_LEVEL = 3,
            INFO_MODULE_TEST_LEVEL = 4,
            ERROR_NO_USED_LEVEL = 6
        }

        public enum trace_grade
        {
            TRACE_LEVEL_INFORMATION = 0,
            TRACE_LEVEL_ERROR = 1,
            TRACE_LEVEL_CONFIG = 2,
            TRACE_LEVEL_CONFIGERROR = 3,
            TRACE_LEVEL_VERBOSE = 4,
            TRACE_LEVEL_POSSIBLEADDRESSERROR = 5
        }

        /// <summary>
        /// DCON baud codes
        /// </summary>
        public enum BaudrateValue
        {
            Baudrate_1200 = 3,
            Baudrate_2400,
            Baudrate_4800,
            Baudrate_9600,
            Baudrate_19200,
            Baudrate_38400,
            Baudrate_57600,
            Baudrate_115200
        }

        /// <summary>
        /// Indexed by baud code: positions 0 to 2 hold 0, and 3 to 10 follow BaudrateValue, so code
        /// 6 gives 9600.
        /// </summary>
        public static int[] BaudRateSelection = new int[] { 0, 0, 0, 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200 };

        public enum ActivatedNo { ACTIVATEDNO = 0, ACTIVATEDYES = 1 }

        /// <summary>
        /// Positions in the dialogs' protocol list
        /// </summary>
        public enum protocol { DCON = 0, MODBUS_RTU = 1, MODBUS_ASCII = 2 }

        public static string[] protocolStr = new string[] { "DCON", "Modbus RTU", "Modbus ASCII" };

        public enum checksum { CHECKSUM_DISABLED = 0, CHECKSUM_ENABLED = 1 }

        public static string[] checksumStr = new string[] { "Disabled", "Enabled" };

        /// <summary>
        /// Has the same positions as parityString; position 2 is E,8,1 and position 3 is O,8,1.
        /// </summary>
        public static string[] parityS = new string[] { "N,8,1", "N,8,2", "E,8,1", "O,8,1" };
        public static string[] parityString = new string[] { "None Parity", "None Parity, 2 Stop Bits", "Even Parity", "Odd Parity" };

        public static string communicationConfigInfo = string.Empty;
        public static string communicationConfigError = string.Empty;
        public static string possibleInitConfigInfo = string.Empty;

        public static void Init()
        {
            communicationConfigInfo = "The communication settings of the module have changed. Search the module again.";
            communicationConfigError = "The module refused the new communication settings.";
            possibleInitConfigInfo = "No answer from the module: the address may be wrong, or the INIT switch is off.";
        }

        /// <summary>
        /// The baud code of a baud rate; 0 when it has none
        /// </summary>
        public static int GetBaudIndex(int baud)
        {
            // The search starts at 3, past the zero entries. 9600 returns 6, and a rate not in the
            // table, such as 300, returns 0, whose table entry is 0.
            for (int i = 3; i < BaudRateSelection.Length; i++)
            {
                if (BaudRateSelection[i] == baud)
                    return i;
            }
            return 0;
        }
    }
}
