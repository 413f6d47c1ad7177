using System;
using System.Collections;

namespace LANNOTRA
{
    /// <summary>
    /// The communication settings of a module, as its dialog shows and sets them, and the DCON commands
    /// that read and write them. The module dialogs' Config_ classes derive from it.
    /// Offline nothing goes to the line: the settings come from the CIO and Set changes them there.
    /// </summary>
    public class Config_IO
    {
        protected CIO io;
        protected bool offline;
        public string assemName;
        public string assemVer;
        public string protoVer;

        private int firmware = 0;
        private byte address, baudRate, parity, stopBit, cProtocol, typeCode = 0x40, dataFormat;
        private bool checksum;
        private short supportProtocol;

        public Config_IO(CIO io, bool ifOffline)
        {
            this.io = io;
            offline = ifOffline;
            System.Reflection.AssemblyName an = GetType().Assembly.GetName();
            assemName = an.Name;
            assemVer = an.Version.ToString();
            protoVer = IOAPI.GetVersion();
            if (!offline)
            {
                IOAPI.uart_Open(io.usePort, Var.BaudRateSelection[io.useBaudrate], io.useDataBit, io.useParity, io.useStopBit);
                string data = string.Empty;
                if (Query("Read Firmware", "$" + AA + "F", ref data) == 0)
                    io.module.Firmware = data;
            }
            GetConfig();
            try
            {
                firmware = Utility.ToFirmware(io.module.Firmware);
            }
            catch (Exception)
            {
                firmware = 0;
            }
        }

        private void FromCIO()
        {
            address = (byte)io.netAddress;
            baudRate = (byte)io.useBaudrate;
            checksum = io.useChecksum == 1;
            parity = io.useParity;
            stopBit = io.useStopBit;
            cProtocol = (byte)io.useProtocol;
            supportProtocol = io.useProtocol;
        }

        public string ID { get { return io.module.ID; } }
        public int Firmware { get { return firmware; } }
        public byte Address { get { return address; } set { address = value; } }
        /// <summary>
        /// DCON baud code, 3 (1200) to 10 (115200)
        /// </summary>
        public byte BaudRate { get { return baudRate; } set { baudRate = value; } }
        public bool Checksum { get { return checksum; } set { checksum = value; } }
        /// <summary>
        /// 0: none, 1: odd, 2: even
        /// </summary>
        public byte Parity { get { return parity; } set { parity = value; } }
        public byte StopBit { get { return stopBit; } set { stopBit = value; } }
        /// <summary>
        /// The module's protocol: 0 DCON, 1 Modbus RTU, 3 Modbus ASCII; set from the position in the
        /// protocol list (0, 1, 2)
        /// </summary>
        public byte CProtocol { get { return cProtocol; } set { cProtocol = (byte)(value == 2 ? 3 : value); } }
        /// <summary>
        /// The protocols the module has: 0 DCON, 1 and Modbus RTU, 3 and Modbus ASCII
        /// </summary>
        public short SupportProtocol { get { return supportProtocol; } }
        public short SlotLocate { get { return io.slotLocate; } }
        /// <summary>
        /// Response timeout in ms, kept in the CIO
        /// </summary>
        public short TimeOut { get { return io.useTimeout; } set { io.useTimeout = value; } }
        public byte TypeCode { get { return typeCode; } set { typeCode = value; } }
        public byte DataFormat { get { return dataFormat; } set { dataFormat = value; } }

        protected string AA { get { return io.netAddress.ToString("X2"); } }

        /// <summary>
        /// Sends a DCON command; rec is the answer. Offline nothing is sent.
        /// </summary>
        protected short DCON(string name, string cmd, ref string rec, int cmdType = 0)
        {
            if (offline)
                return (short)Var.ErrorCode.ERR_CommunicationFailed;
            short readCnt = 0, wT = 0;
            return IOAPI.doDCONCmd(io, new CmdDebug(cmdType, name), ref readCnt, cmd, ref rec, ref wT);
        }

        /// <summary>
        /// Sends a DCON command answered by "!AA" and data; data is what follows "!AA"
        /// </summary>
        protected short Query(string name, string cmd, ref string data, int cmdType = 0)
        {
            string rec = string.Empty;
            short error = DCON(name, cmd, ref rec, cmdType);
            if (error == 0 && (rec.Length < 3 || rec[0] != '!'))
                error = (short)Var.ErrorCode.ERR_ResponseFormat;
            data = error == 0 ? rec.Substring(3) : string.Empty;
            return error;
        }

        /// <summary>
        /// Sends a DCON command answered by "!AA" and a number in hex digits; value is that number
        /// </summary>
        protected short QueryHex(string name, string cmd, ref short value)
        {
            string data = string.Empty;
            short error = Query(name, cmd, ref data);
            if (error == 0)
                value = Convert.ToInt16(data, 16);
            return error;
        }

        /// <summary>
        /// Sends a DCON command answered by "!AA" alone
        /// </summary>
        protected short Command(string name, string cmd)
        {
            string data = string.Empty;
            return Query(name, cmd, ref data);
        }

        /// <summary>
        /// Reads the module's configuration ($AA2), data format (~AAF) and protocols ($AAP);
        /// offline the CIO's settings
        /// </summary>
        public short GetConfig()
        {
            FromCIO();
            string data = string.Empty;
            short error = Query("Read Configuration", "$" + AA + "2", ref data);
            if (error != 0)
                return error;
            typeCode = Convert.ToByte(data.Substring(0, 2), 16);
            baudRate = Convert.ToByte(data.Substring(2, 2), 16);
            byte ff = Convert.ToByte(data.Substring(4, 2), 16);
            checksum = (ff & 0x40) != 0;
            dataFormat = (byte)(ff & ~0x40);
            if (Query("Read Data Format", "~" + AA + "F", ref data) == 0)
                FromFormat(Convert.ToInt32(data, 16));
            if (Query("Read Protocol", "$" + AA + "P", ref data) == 0 && data.Length == 2)
            {
                supportProtocol = (short)(data[0] - '0');
                cProtocol = (byte)(data[1] - '0');
            }
            return 0;
        }

        /// <summary>
        /// Data format code: 0 N,8,1; 1 N,8,2; 2 E,8,1; 3 O,8,1
        /// </summary>
        private static int FormatCode(byte parity, byte stopBit)
        {
            return parity == 2 ? 2 : parity == 1 ? 3 : stopBit == 2 ? 1 : 0;
        }

        private void FromFormat(int code)
        {
            parity = (byte)(code == 2 ? 2 : code == 3 ? 1 : 0);
            stopBit = (byte)(code == 1 ? 2 : 1);
        }

        private string ConfigCmd()
        {
            return "%" + AA + address.ToString("X2") + typeCode.ToString("X2") + baudRate.ToString("X2")
                + ((byte)(dataFormat | (checksum ? 0x40 : 0))).ToString("X2");
        }

        /// <summary>
        /// Writes the settings to the module (%AANNTTCCFF, ~AAFV for the data format, $AAPN for the protocol);
        /// then the CIO and the port follow them. Offline only the CIO takes them.
        /// </summary>
        public short UpdateModuleConfig()
        {
            short error = offline ? (short)0 : Command("Set Configuration", ConfigCmd());
            if (error != 0)
                return ConfigError(error);
            io.netAddress = address;
            io.useChecksum = (short)(checksum ? 1 : 0);
            io.useBaudrate = baudRate;
            if (!offline)
                IOAPI.uart_ChangeBaudrate(io.usePort, Var.BaudRateSelection[baudRate]);
            if (FormatCode(parity, stopBit) != FormatCode(io.useParity, io.useStopBit))
            {
                error = offline ? (short)0 : Command("Set Data Format", "~" + AA + "F" + FormatCode(parity, stopBit));
                if (error != 0)
                    return ConfigError(error);
                io.useParity = parity;
                io.useStopBit = stopBit;
                if (!offline)
                    IOAPI.uart_ChangeFormat(io.usePort, io.useDataBit, io.useParity, io.useStopBit);
            }
            if (cProtocol != io.useProtocol)
            {
                error = offline ? (short)0 : Command("Set Protocol", "$" + AA + "P" + cProtocol);
                if (error != 0)
                    return ConfigError(error);
                io.useProtocol = cProtocol;
            }
            return 0;
        }

        private short ConfigError(short error)
        {
            EventCenter.ConfigEvent((int)Var.trace_grade.TRACE_LEVEL_CONFIGERROR, ID, " (" + Var.ErrorCodeStr[error] + ")");
            if (!offline)
                GetConfig();
            return error;
        }

        /// <summary>
        /// Commands of this module beside its configuration that restore the dialog's settings
        /// </summary>
        protected virtual void AutoConfigCmd(ArrayList cmd, ArrayList name, ArrayList descr)
        {
        }

        /// <summary>
        /// Saves the DCON commands that restore the dialog's settings for the module's slot
        /// </summary>
        public void UpdateAutoConfigCmd()
        {
            ArrayList cmd = new ArrayList();
            ArrayList name = new ArrayList();
            ArrayList descr = new ArrayList();
            cmd.Add(ConfigCmd());
            name.Add("Configuration");
            descr.Add("Address " + address + ", type " + typeCode.ToString("X2") + ", " + Var.BaudRateSelection[baudRate]
                + " baud, checksum " + Var.checksumStr[checksum ? 1 : 0]);
            cmd.Add("~" + AA + "F" + FormatCode(parity, stopBit));
            name.Add("DataFormat");
            descr.Add(Var.parityS[FormatCode(parity, stopBit)]);
            AutoConfigCmd(cmd, name, descr);
            Document.AddSlotAutoConfigCmd(string.Empty, io.slotLocate, ID, cmd, name, descr);
        }
    }
}
