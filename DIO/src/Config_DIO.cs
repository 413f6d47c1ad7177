using System;
using System.Collections;

namespace LANNOTRA
{
    /// <summary>
    /// A digital I/O module as UI_DIO reads and sets it: DO, DI, latches, counters, power-on and safe values,
    /// host watchdog and response delay, by DCON commands; a module found on Modbus reads DI and DO and
    /// writes DO by Modbus functions 02, 01 and 05, and answers the DCON-only operations with an error.
    /// Values come back as one number and as one byte per channel. Polls are not logged (cmdType -1).
    /// </summary>
    public class Config_DIO : Config_IO
    {
        private short wdtTimeout = 0;
        private bool wdtEnabled = false;

        public Config_DIO(CIO io, bool ifOffline) : base(io, ifOffline)
        {
        }

        public short DOCh { get { return io.module.doCh; } }
        public short DICh { get { return io.module.diCh; } }
        /// <summary>
        /// Host watchdog timeout in 0.1 s
        /// </summary>
        public short WDTTimeout { get { return wdtTimeout; } set { wdtTimeout = value; } }
        public bool WDTEnabled { get { return wdtEnabled; } set { wdtEnabled = value; } }

        private bool OnModbus { get { return io.useProtocol != (short)Var.ProtocolUsed.DCON; } }

        /// <summary>
        /// Sends a Modbus request (function and data) to the module; rec holds the answer from its address on
        /// </summary>
        private short ModbusCmd(string name, byte[] pdu, byte[] rec, int cmdType)
        {
            if (offline)
                return (short)Var.ErrorCode.ERR_CommunicationFailed;
            byte[] cmd = new byte[pdu.Length + 1];
            cmd[0] = (byte)io.netAddress;
            pdu.CopyTo(cmd, 1);
            CmdDebug p = new CmdDebug(cmdType, name);
            p.cmd = BitConverter.ToString(cmd).Replace('-', ' ');
            short readCnt = 0, wT = 0;
            return IOAPI.doModbusCmd(io, p, (short)cmd.Length, cmd, ref readCnt, rec, ref wT);
        }

        /// <summary>
        /// Reads count coils (function 01) or discrete inputs (02) from 0
        /// </summary>
        private short ModbusBits(byte function, int count, ref uint value, byte[] bits)
        {
            byte[] rec = new byte[1024];
            short error = ModbusCmd(function == 1 ? "Read DO" : "Read DI", new byte[] { function, 0, 0, 0, (byte)count }, rec, -1);
            if (error != 0)
                return error;
            uint read = 0;
            for (int i = 0; i < rec[2] && i < 4; i++)
                read |= (uint)rec[3 + i] << (8 * i);
            return ToChannels(read, count, ref value, bits);
        }

        /// <summary>
        /// A value read, as one number and one byte per channel
        /// </summary>
        private static short ToChannels(uint read, int channels, ref uint value, byte[] bits)
        {
            value = read;
            Array.Copy(Utility.ToBitArray(read, channels), bits, Math.Min(channels, bits.Length));
            return 0;
        }

        private static short ToChannels(short error, string hex, int channels, ref uint value, byte[] bits)
        {
            return error != 0 ? error : ToChannels(Convert.ToUInt32(hex, 16), channels, ref value, bits);
        }

        /// <summary>
        /// Reads four hex digits at start of the answer, which carries no address ($AA6 answers !DDDDIIII00:
        /// DO, then DI; $AALS answers !LLLL00)
        /// </summary>
        private short ReadStatus(string name, string cmd, int start, int channels, ref uint value, byte[] bits)
        {
            string rec = string.Empty;
            short error = DCON(name, cmd, ref rec, -1);
            if (error == 0 && rec.Length < start + 4)
                error = (short)Var.ErrorCode.ERR_ResponseFormat;
            return ToChannels(error, error == 0 ? rec.Substring(start, 4) : "", channels, ref value, bits);
        }

        public short WriteDO(short ch, short status)
        {
            if (OnModbus)
                return ModbusCmd("Write DO", new byte[] { 5, 0, (byte)ch, (byte)(status == 1 ? 0xFF : 0), 0 }, new byte[1024], 0);
            string rec = string.Empty;
            return DCON("Write DO", "#" + AA + "1" + ch.ToString("X") + "0" + status, ref rec);
        }

        public short ReadDO(ref uint value, byte[] bits)
        {
            if (OnModbus)
                return ModbusBits(1, DOCh, ref value, bits);
            return ReadStatus("Read DO", "$" + AA + "6", 1, DOCh, ref value, bits);
        }

        public short ReadDI(ref uint value, byte[] bits)
        {
            if (OnModbus)
                return ModbusBits(2, DICh, ref value, bits);
            return ReadStatus("Read DI", "$" + AA + "6", 5, DICh, ref value, bits);
        }

        private short ReadValue(string name, string cmd, ref uint value, byte[] bits, int cmdType)
        {
            string data = string.Empty;
            return ToChannels(Query(name, cmd, ref data, cmdType), data, DOCh, ref value, bits);
        }

        public short GetPowerOnValue(ref uint value, byte[] bits)
        {
            return ReadValue("Read Power On Value", "~" + AA + "4P", ref value, bits, 0);
        }

        public short GetSafeValue(ref uint value, byte[] bits)
        {
            return ReadValue("Read Safe Value", "~" + AA + "4S", ref value, bits, 0);
        }

        /// <summary>
        /// The current DO becomes the power-on value
        /// </summary>
        public short SetPowerOnValue()
        {
            return Command("Set Power On Value", "~" + AA + "5P");
        }

        /// <summary>
        /// The current DO becomes the safe value
        /// </summary>
        public short SetSafeValue()
        {
            return Command("Set Safe Value", "~" + AA + "5S");
        }

        /// <summary>
        /// ~AA2 answers !AAEVV: enabled, timeout in 0.1 s
        /// </summary>
        public short GetWDTConfig()
        {
            string data = string.Empty;
            short error = Query("Read Host Watchdog", "~" + AA + "2", ref data);
            if (error == 0 && data.Length == 3)
            {
                wdtEnabled = data[0] == '1';
                wdtTimeout = Convert.ToInt16(data.Substring(1), 16);
            }
            return error;
        }

        public short UpdateWDTTimeoutStatus()
        {
            return Command("Set Host Watchdog", "~" + AA + "3" + WDTCode());
        }

        private string WDTCode()
        {
            return (wdtEnabled ? "1" : "0") + Math.Min((int)wdtTimeout, 255).ToString("X2");
        }

        public short ResetWDT()
        {
            return Command("Reset Module Status", "~" + AA + "1");
        }

        /// <summary>
        /// Host OK (~**) is answered by no module: it is sent with a short wait and not logged
        /// </summary>
        public short HostOK()
        {
            short timeout = io.useTimeout;
            io.useTimeout = 10;
            string rec = string.Empty;
            DCON("Host OK", "~**", ref rec, -1);
            io.useTimeout = timeout;
            return 0;
        }

        /// <summary>
        /// true: the host watchdog timed out (module status 04) and the module holds its safe value
        /// </summary>
        public bool WDTStatus()
        {
            string data = string.Empty;
            return Query("Read Module Status", "~" + AA + "0", ref data, -1) == 0 && (Convert.ToInt32(data, 16) & 0x04) != 0;
        }

        public short ReadDIHiLatch(ref uint value, byte[] bits)
        {
            return ReadStatus("Read DI Latch", "$" + AA + "L1", 1, DICh, ref value, bits);
        }

        public short ReadDILoLatch(ref uint value, byte[] bits)
        {
            return ReadStatus("Read DI Latch", "$" + AA + "L0", 1, DICh, ref value, bits);
        }

        public short ClearDILatch()
        {
            return Command("Clear DI Latch", "$" + AA + "C");
        }

        /// <summary>
        /// #AAN answers the counter of channel N in decimal
        /// </summary>
        public short ReadDICnt(int ch, ref uint count)
        {
            string data = string.Empty;
            short error = Query("Read DI Counter", "#" + AA + ch.ToString("X"), ref data, -1);
            if (error == 0)
                count = Convert.ToUInt32(data);
            return error;
        }

        public short ClearDICnt(short ch)
        {
            return Command("Clear DI Counter", "$" + AA + "C" + ch.ToString("X"));
        }

        /// <summary>
        /// Response delay in ms
        /// </summary>
        public short GetDelayTime(ref short delay)
        {
            return QueryHex("Read Response Delay", "~" + AA + "RD", ref delay);
        }

        public short SetDelayTime(short delay)
        {
            return Command("Set Response Delay", "~" + AA + "RD" + Math.Min((int)delay, 255).ToString("X2"));
        }

        protected override void AutoConfigCmd(ArrayList cmd, ArrayList name, ArrayList descr)
        {
            cmd.Add("~" + AA + "3" + WDTCode());
            name.Add("HostWatchdog");
            descr.Add("Host watchdog " + (wdtEnabled ? "enabled" : "disabled") + ", " + (wdtTimeout / 10.0f) + " s");
        }
    }
}
