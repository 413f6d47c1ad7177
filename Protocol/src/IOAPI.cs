/*
 * Drives serial and partly TCP links to modules that speak DCON, Modbus RTU or Modbus ASCII,
 * keeping each link in the shared InterfaceContainer list keyed by interface type and port index.
 * Callers first register a serial port with uart_Open or uart_Create, may retune it with
 * uart_ChangeBaudrate or uart_ChangeFormat, then run transactions through doDCONCmd or
 * doModbusCmd, passing a CIO whose useInterface and usePort select the list entry. Each
 * transaction frames the command with a checksum, CRC or LRC, clears the port buffers, writes,
 * sleeps io.delayTime and hands off to ReadResp, which polls until a frame ends or io.useTimeout
 * expires. The command routines then check the frame, retry while io.retry stays positive and
 * report outcomes through EventCenter, while removeInterface and uart_Close tear links down again.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;

using System.Text;
using System.IO.Ports;
using System.Reflection;
using System.Collections.Generic;


namespace LANNOTRA
{
    public static class IOAPI
    {
        /// <summary>
        /// Native library name bound by the three DllImport declarations in the region below; the
        /// runtime resolves it on the first call to one of them.
        /// </summary>
        const string lib = "Uart.dll";

        #region APIs for Uart Communication
        [DllImport(lib)]
        static extern int Change_Config(int port, int Baudrate, byte CData, byte cParity, byte cStop);

        [DllImport(lib)]
        static extern bool Close_Com(int port);

        [DllImport(lib)]
        static extern bool Open_Com(int port, int Baudrate, byte CData, byte cParity, byte cStop);
        #endregion



            /// <summary>
            /// Get the Version Number of The IO Module library
            /// </summary>
            /// <returns></returns>
        public static string GetVersion()
        {
            // GetExecutingAssembly returns the assembly that contains IOAPI, so the version
            // reported belongs to this library rather than to the calling application.
            Assembly assember = Assembly.GetExecutingAssembly();
            AssemblyName localAssemblyName = assember.GetName();
            // Version.ToString() with no argument yields all four components separated by dots.
            return localAssemblyName.Version.ToString();
        }

        /// <summary>
        /// Open the Uart interface and set baudrate, format
        /// </summary>
        /// <param name="port"> Uart Port Index </param>
        /// <param name="baudrate"> Uart Communication Baudrate</param>
        /// <param name="databit">Uart Communication Data Bit</param>
        /// <param name="parity">Uart Communication Parity</param>
        /// <param name="stopbit">Uart Communication Stop Bit</param>
        /// <returns>
        /// 0: no error
        /// </returns>
        public static short uart_Open(short port, int baudrate, byte databit, byte parity, byte stopbit)
        {
            // This outer IOException handler covers failures while retuning an existing
            // SerialPort, since setting properties on an open port can throw IOException, and its
            // message lists all five settings that were requested.
            try
            {
                bool ifExist = false;
                // The whole list is walked without a break, so every UART entry with this index
                // gets the new settings; ifExist records that at least one matched and stops a
                // second entry from being created below.
                for (int i = 0; i < InterfaceContainer.Count; i++)
                {
                    ClientInterface temp = InterfaceContainer[i];
                    if (temp != null)
                    {
                        if ((temp.interfaceType == (short)Var.InterfaceType.UartInterface) && (temp.portIndex == port))
                        {
                            ifExist = true;

                            // Settings are applied before the open check, so an already open port
                            // is retuned in place and a closed one opens with these values.
                            temp._IOPort.BaudRate = baudrate;
                            temp._IOPort.DataBits = databit;
                            // Stop bits are clamped here: 1 gives One, 2 gives Two, and any other
                            // byte such as 0 or 3 falls back to One.
                            if (stopbit == 1)
                                temp._IOPort.StopBits = StopBits.One;
                            else if (stopbit == 2)
                                temp._IOPort.StopBits = StopBits.Two;
                            else
                                temp._IOPort.StopBits = StopBits.One;
                            // Parity codes map 0 to None, 1 to Odd and 2 to Even; every other
                            // byte, including 3 and 4, becomes None.
                            if (parity == 0)
                                temp._IOPort.Parity = Parity.None;
                            else if (parity == 1)
                                temp._IOPort.Parity = Parity.Odd;
                            else if (parity == 2)
                                temp._IOPort.Parity = Parity.Even;
                            else
                                temp._IOPort.Parity = Parity.None;


                            // Only a closed port is opened, because SerialPort.Open on a port that
                            // is already open throws InvalidOperationException.
                            if (temp._IOPort.IsOpen == false)
                            {
                                try
                                {
                                    temp._IOPort.Open();
                                }
                                catch (IOException e)
                                {
                                    // The failure is published to EventCenter and the method
                                    // returns at once, so any later matching entries in the list
                                    // are left as they were.
                                    EventCenter.Raise("Open COM Port " + port.ToString() + " Error", e.Message);
                                    return (short)Var.ErrorCode.ERR_CommunicationFailed;
                                }
                            }

                            // Buffers are flushed on every call, even when the port was already
                            // open, so bytes left from an earlier exchange are not read as part of
                            // the next response.
                            temp._IOPort.DiscardInBuffer();
                            temp._IOPort.DiscardOutBuffer();
                        }
                    }
                }
                // Reached only when no UART entry with this index exists yet; the new SerialPort
                // is opened before it is registered.
                if (ifExist == false)
                {
                    SerialPort _ioPort = new SerialPort();
                    // Port index 3 becomes the name COM3; whether such a port exists is only
                    // discovered when Open runs.
                    _ioPort.PortName = "COM" + port.ToString();
                    if (_ioPort.IsOpen == true)
                        _ioPort.Close();
                    _ioPort.BaudRate = baudrate;
                    _ioPort.DataBits = databit;
                    // In this branch the bytes are cast straight to the enums, so stopbit 1, 2 and
                    // 3 give One, Two and OnePointFive, and parity 0 to 4 give None, Odd, Even,
                    // Mark and Space.
                    _ioPort.StopBits = (StopBits)stopbit;
                    _ioPort.Parity = (Parity)parity;
                    try
                    {
                        // If Open throws IOException the port is never added to
                        // InterfaceContainer, so a later call goes through creation again from the
                        // start.
                        _ioPort.Open();
                    }
                    catch (System.IO.IOException e)
                    {
                        EventCenter.Raise("Open COM Port " + _ioPort.PortName + " Error", e.Message);
                        return (short)Var.ErrorCode.ERR_CommunicationFailed;
                    }
                    _ioPort.DiscardInBuffer();
                    _ioPort.DiscardOutBuffer();
                    // The ClientInterface constructor gets the UART type code, the port index,
                    // null and the opened SerialPort; later lookups match on its interfaceType and
                    // portIndex.
                    ClientInterface ifA = new ClientInterface((short)Var.InterfaceType.UartInterface, port, null, _ioPort);
                    InterfaceContainer.Add(ifA);
                }
            }
            catch (IOException e)
            {
                EventCenter.Raise("Exception to open Comport " + port.ToString() + "(" + baudrate.ToString() + "," +
                               databit.ToString() + "," + parity.ToString() + "," + stopbit.ToString() + ") Error\n  "
                               + e.Message, "Open Comport Failed ");
                return (short)Var.ErrorCode.ERR_CommunicationFailed;
            }
            // Zero is returned both when existing entries were retuned and when a new entry was
            // added.
            return 0;
        }

        /// <summary>
        /// Open the Uart interface and use default communication format inner the module
        /// </summary>
        /// <param name="port"> Uart Port Index </param>
        /// <returns>
        /// 0: no error
        /// </returns>
        public static short uart_Open(short port)
        {
            try
            {
                // Unlike the overload with settings, an existing entry is only reopened when
                // closed; its stored settings are kept and its buffers are not flushed.
                bool ifExist = false;
                for (int i = 0; i < InterfaceContainer.Count; i++)
                {
                    ClientInterface temp = InterfaceContainer[i];
                    if ((temp.interfaceType == (short)Var.InterfaceType.UartInterface) && (temp.portIndex == port))
                    {
                        if (temp._IOPort.IsOpen == false)
                        {
                            // An IOException from this Open reaches the outer handler, which
                            // reports it as a client interface failure.
                            temp._IOPort.Open();
                        }
                        ifExist = true;
                        // The search stops at the first match, which is the same entry GetClient
                        // would return for this type and index.
                        break;
                    }
                }
                if (ifExist == false)
                {
                    SerialPort _ioPort = new SerialPort();
                    _ioPort.PortName = "COM" + port.ToString();
                    if (_ioPort.IsOpen == true)
                        _ioPort.Close();
                    // A new port gets the fixed format of 115200 baud, 8 data bits, one stop bit
                    // and no parity.
                    _ioPort.BaudRate = 115200;
                    _ioPort.DataBits = 8;
                    _ioPort.StopBits = StopBits.One;
                    _ioPort.Parity = Parity.None;
                    try
                    {
                        // The entry is added only after Open and both discards succeed inside the
                        // same try block, so a failed open leaves the list unchanged.
                        _ioPort.Open();
                        _ioPort.DiscardInBuffer();
                        _ioPort.DiscardOutBuffer();
                        ClientInterface ifU = new ClientInterface((short)Var.InterfaceType.UartInterface, port, null, _ioPort);
                        InterfaceContainer.Add(ifU);
                    }
                    catch (IOException e)
                    {
                        EventCenter.Raise("Exception to open Comport " + port.ToString() +
                            "  " + e.Message, "Open Comport Failed ");
                        return (short)Var.ErrorCode.ERR_CommunicationFailed;
                    }
                }
            }
            catch (IOException e)
            {
                EventCenter.Raise("Exception to get client interface" + e.Message, "Get Client Interface failed");
                return (short)Var.ErrorCode.ERR_CommunicationFailed;
            }
            return 0;
        }

        /// <summary>
        /// Create A NEW Interface for Uart Communication
        /// </summary>
        /// <param name="port"> Uart Port Index </param>
        /// <param name="baudrate"> Uart Communication Baudrate</param>
        /// <param name="databit">Uart Communication Data Bit</param>
        /// <param name="parity">Uart Communication Parity</param>
        /// <param name="stopbit">Uart Communication Stop Bit</param>
        /// <returns>
        /// true: created, false: an interface for the port already exists
        /// </returns>
        public static bool uart_Create(short port, int baudrate, byte databit, byte parity, byte stopbit)
        {
            // Registers a configured but unopened SerialPort; a later uart_Open(port) finds this
            // entry and opens it with these stored settings, while the uart_Open overload with
            // settings would overwrite them first.
            bool ifExist = false;

            for (int i = 0; i < InterfaceContainer.Count; i++)
            {
                ClientInterface temp = InterfaceContainer[i];
                // The first existing UART entry with this index ends the method with false and
                // nothing in the list changes.
                if ((temp.interfaceType == (short)Var.InterfaceType.UartInterface) && (temp.portIndex == port))
                {
                    return false;
                }
            }
            if (ifExist == false)
            {
                SerialPort _ioPort = new SerialPort();
                _ioPort.PortName = "COM" + port.ToString();
                _ioPort.BaudRate = baudrate;
                _ioPort.DataBits = databit;
                // The bytes are cast straight to StopBits and Parity, giving the same mapping as
                // the new-port branch of uart_Open.
                _ioPort.StopBits = (StopBits)stopbit;
                _ioPort.Parity = (Parity)parity;
                ClientInterface ifA = new ClientInterface((short)Var.InterfaceType.UartInterface, port, null, _ioPort);

                InterfaceContainer.Add(ifA);
            }
            return true;
        }

        /// <summary>
        /// Change the Communication Baudrate
        /// </summary>
        /// <param name="port">Uart Port Index </param>
        /// <param name="baudrate"></param>
        /// <returns>
        /// 0:no error
        /// </returns>
        public static short uart_ChangeBaudrate(short port, int baudrate)
        {
            try
            {
                ClientInterface client = GetClient((short)Var.InterfaceType.UartInterface, port);
                // An unknown port is not reported: with no matching entry the method still returns
                // 0 and changes nothing.
                if (client != null)
                {
                    // SerialPort applies a new BaudRate to an open port at once; ReadResp still
                    // picks its Modbus RTU silence gap from io.useBaudrate, so the CIO used for
                    // later transactions needs the matching code.
                    client._IOPort.BaudRate = baudrate;
                }
            }
            catch (IOException e)
            {
                EventCenter.Raise("Exception to change Comport " + port.ToString() +
                               "Baud Rate " + baudrate.ToString() + " " + e.Message, "Change baud rate failed");
                return (short)Var.ErrorCode.ERR_CommunicationFailed;
            }
            return 0;
        }

        /// <summary>
        /// Change the Data Format
        /// </summary>
        /// <param name="port"> Uart Port Index </param>
        /// <param name="databit">Uart Communication Data Bit</param>
        /// <param name="parity">Uart Communication Parity</param>
        /// <param name="stopbit">Uart Communication Stop Bit</param>
        /// <returns>
        /// 0: no error
        /// </returns>
        public static short uart_ChangeFormat(short port, byte databit, byte parity, byte stopbit)
        {
            try
            {
                ClientInterface client = GetClient((short)Var.InterfaceType.UartInterface, port);
                // Data bits, stop bits and parity go to the entry's SerialPort whether it is open
                // or not, using the same clamped mapping as uart_Open's retuning branch; a missing
                // port returns 0 untouched.
                if (client != null)
                {
                    try
                    {
                        // Bytes received with a parity error are replaced by the character F
                        // before they reach the read buffer.
                        client._IOPort.ParityReplace = (byte)'F';
                    }
                    catch (NotImplementedException)
                    {
                        // Mono's SerialPort has no parity replacement
                    }
                    // SerialPort accepts only 5 to 8 data bits; other values make it throw
                    // ArgumentOutOfRangeException, which propagates to the caller.
                    client._IOPort.DataBits = databit;
                    if (stopbit == 1)
                        client._IOPort.StopBits = StopBits.One;
                    else if (stopbit == 2)
                        client._IOPort.StopBits = StopBits.Two;
                    else
                        client._IOPort.StopBits = StopBits.One;

                    if (parity == 0)
                        client._IOPort.Parity = Parity.None;
                    else if (parity == 1)
                        client._IOPort.Parity = Parity.Odd;
                    else if (parity == 2)
                        client._IOPort.Parity = Parity.Even;
                    else
                        client._IOPort.Parity = Parity.None;
                }
            }
            catch (IOException e)
            {
                EventCenter.Raise("Change Data Format of COM" + port.ToString() +
                               "(," + databit.ToString() + "," + parity.ToString() + "," +
                               stopbit.ToString() + ") Error " + e.Message, "Change communication dataformat failed");
                return (short)Var.ErrorCode.ERR_CommunicationFailed;
            }
            return 0;
        }

        /// <summary>
        /// Matches on both type and index; a matched entry gets -1 in both fields before it leaves
        /// the list, so a ClientInterface object still held somewhere else no longer equals any
        /// real type and index, and the result tells whether any entry matched.
        /// </summary>
        public static bool removeInterface(int interfaceType, int portIndex)
        {
            bool find = false;
            if (InterfaceContainer.Count > 0)
            {
                for (int i = 0; i < InterfaceContainer.Count; i++)
                {
                    ClientInterface c = InterfaceContainer[i];
                    if ((c.interfaceType == interfaceType) && (c.portIndex == portIndex))
                    {
                        find = true;
                        c.interfaceType = -1;
                        c.portIndex = -1;
                        if (interfaceType == (short)Var.InterfaceType.UartInterface)
                        {
                            // Only UART entries have their SerialPort closed in this method;
                            // entries of other types are just taken out of the list.
                            c._IOPort.Close();
                        }
                        InterfaceContainer.RemoveAt(i);
                    }
                }
            }
            return find;
        }

        /// <summary>
        /// Close all opened Comports
        /// </summary>
        /// <param name="port"> Uart Port Index or The port you want to close</param>
        /// <returns>
        /// if true: at least one opened port has been closed
        /// if false: no opened port was found
        /// </returns>
        public static bool uart_Close(short port)
        {
            // Closes every open UART SerialPort in the list but keeps the entries, so
            // uart_Open(port) can later reopen the same objects with their stored settings; find
            // turns true once any port was open.
            bool find = false;
            if (InterfaceContainer.Count > 0)
            {
                for (int i = 0; i < InterfaceContainer.Count; i++)
                {
                    ClientInterface c = InterfaceContainer[i];
                    if ((c.interfaceType == (short)Var.InterfaceType.UartInterface) && (c._IOPort.IsOpen))
                    {
                        c._IOPort.Close();
                        find = true;
                    }
                }
            }
            return find;
        }

        #region APIs for TCP Interface
        /// <summary>
        /// Reserved for a TCP interface; does not open a connection
        /// </summary>
        /// <param name="ipAddress">IP Address of TCP Server</param>
        /// <param name="serverPort">Port Index of TCP Server</param>
        /// <returns>
        /// 0
        /// </returns>
        public static short tcp_Open(string ipAddress, short serverPort)
        {
            // Adds nothing to InterfaceContainer, so DCON and Modbus calls with a TCP CIO find a
            // client only if a TCP entry was put into the list directly.
            return 0;
        }
        #endregion

        #region APIs for Protocol DCON
        /// <summary>
        /// Send and receive DCON command
        /// </summary>
        /// <param name="io"> Input parameter: Setting for communication
        ///                   Output parameter: Communication status
        /// </param>
        /// <param name="p"> Input parameter: Command and command type for communication debug
        ///                   Output parameter: Response or error and prompt string for communication debug
        /// </param>
        /// <param name="readCnt"> Count of the byte read from Physical Link</param>
        /// <param name="cmd"> DCON command given as input</param>
        /// <param name="rec"> Response String that got from module</param>
        /// <param name="wT"> Cost Time to make an DCON communication transaction</param>
        /// <returns>
        /// 0: no error
        /// </returns>
        public static short doDCONCmd(CIO io, CmdDebug p, ref short readCnt, string cmd, ref string rec, ref short wT)
        {

            // error carries the last ReadResp code or a local format code and is the value
            // returned once the retries run out.
            short error = 0;
            byte checksum = 0;
            byte tmpA = 0;
            byte tmpB = 0;
            int sendCnt;
            // sendBuf holds the framed command, so cmd may be at most 124 characters with a
            // checksum (two hex digits, CR and a trailing zero need four more bytes) or 126
            // without.
            byte[] tmpSend = new byte[128];
            byte[] sendBuf = new byte[128];
            // recBuf is shared by all attempts and handed to ReadResp, which stores the response
            // and puts a zero where the CR was.
            byte[] recBuf = new byte[1024];

            // The CIO's useInterface and usePort pick the entry; a null result ends the call with
            // ERR_CommunicationFailed further down.
            ClientInterface client = GetClient(io);

            // rec is emptied first, so when no response arrives the caller does not see text left
            // from an earlier call.
            rec = string.Empty;

            // Only DCON is handled here; any other useProtocol returns ERR_MODBUS_FORMAT without
            // touching the port.
            if (io.useProtocol == (short)Var.ProtocolUsed.DCON)
            {
                if (client != null)
                {
                    // A retry count of zero or less still gives one attempt; each failed attempt
                    // decrements io.retry and the loop repeats while it is positive, so retry 3
                    // means up to three sends.
                    if (io.retry <= 0)
                        io.retry = 1;

                    do
                    {
                        // The frame is rebuilt on every attempt from cmd, and sendCnt starts as
                        // cmd.Length, which is then used as the byte count of the ASCII command.
                        tmpSend = Str2AscArr(cmd);
                        sendCnt = cmd.Length;
                        if (io.useChecksum == 1)
                        {
                            // The checksum is the byte sum of the command modulo 256 written as
                            // two uppercase hex digits; for #01 the bytes 0x23, 0x30 and 0x31 add
                            // to 0x84, so #0184 and a CR are sent and sendCnt ends at 6.
                            byte chk = 0;
                            for (int i = 0; i < sendCnt; i++)
                            {
                                chk += tmpSend[i];
                                sendBuf[i] = tmpSend[i];
                            }
                            chk = (byte)(chk & 0xFF);
                            // tmpB takes the low nibble and tmpA the high one; nibble values 10 to
                            // 15 become the letters A to F and lower values the digits 0 to 9.
                            tmpB = (byte)(chk & 0x0F);
                            chk = (byte)(chk >> 4);
                            tmpA = (byte)(chk & 0x0F);
                            if (tmpA > 9)
                                checksum = (byte)(tmpA - 10 + 'A');
                            else
                                checksum = (byte)(tmpA + '0');
                            sendBuf[sendCnt] = checksum;

                            if (tmpB > 9)
                                checksum = (byte)(tmpB - 10 + 'A');
                            else
                                checksum = (byte)(tmpB + '0');
                            sendBuf[sendCnt + 1] = checksum;
                            sendBuf[sendCnt + 2] = (byte)13;
                            // The zero after the CR is written but not sent, since sendCnt stops
                            // just past the CR.
                            sendBuf[sendCnt + 3] = 0;
                            sendCnt = sendCnt + 3;
                        }
                        else
                        {
                            // Without a checksum the frame is the command plus CR, so #01 goes out
                            // as four bytes.
                            for (int i = 0; i < sendCnt; i++)
                            {
                                sendBuf[i] = tmpSend[i];
                            }
                            sendBuf[sendCnt] = (byte)13;
                            sendBuf[sendCnt + 1] = 0;
                            sendCnt++;
                        }
                        if (io.useInterface == (short)Var.InterfaceType.UartInterface)
                        {
                            try
                            {
                                // Both buffers are cleared right before the write so only bytes
                                // arriving after this command count as its reply; a closed port
                                // skips the write, and ReadResp then ends at once with
                                // ERR_ReadTimeOut.
                                if (client._IOPort.IsOpen)
                                {
                                    client._IOPort.DiscardOutBuffer();
                                    client._IOPort.DiscardInBuffer();
                                    client._IOPort.Write(sendBuf, 0, sendCnt);
                                }
                            }
                            catch (IOException e)
                            {
                                // The error message shows the frame without its final CR, which is
                                // why only sendCnt - 1 bytes are copied.
                                byte[] dis = new byte[sendCnt - 1];
                                for (int i = 0; i < sendCnt - 1; i++)
                                    dis[i] = sendBuf[i];
                                EventCenter.Raise("Send Command[" + AscArr2Str(dis) + "] to COM" + io.usePort.ToString() + " Error",
                                    e.Message);
                                return (short)Var.ErrorCode.ERR_CommunicationFailed;
                            }
                        }
                        else if (io.useInterface == (short)Var.InterfaceType.TCPInteface)
                        {
                            // The same framed bytes are written to the TCP connection's stream,
                            // with no buffer clearing and no exception handler in this branch.
                            client._TCPPort.GetStream().Write(sendBuf, 0, sendCnt);
                        }

                        // The pause gives the module time to answer before ReadResp starts its
                        // clock, so each attempt can take delayTime plus up to useTimeout, and wT
                        // does not include this sleep.
                        Thread.Sleep(io.delayTime);

                        try
                        {
                            // On success readCnt comes back as the number of bytes before the CR.
                            error = ReadResp(client, io, ref readCnt, recBuf, ref wT);

                            if (error != 0)
                            {
                                // Even on a read error any partial response is copied to rec, so
                                // the caller and the final log line can show it.
                                if (readCnt != 0)
                                {
                                    rec = AscArr2Str(recBuf).TrimEnd('\0');
                                }

                                io.retry--;
                            }
                            else
                            {
                                if (readCnt != 0)
                                {
                                    checksum = 0;
                                    string rec2 = AscArr2Str(recBuf).TrimEnd('\0');
                                    // The last two characters before the CR are the module's
                                    // checksum; for !0182 the bytes of !01 add to 0x82, which
                                    // matches the text 82, so rec becomes !01 and the call returns
                                    // 0.
                                    if (io.useChecksum == 1)
                                    {
                                        for (int i = 0; i < readCnt - 2; i++)
                                            checksum += recBuf[i];
                                        checksum = (byte)(checksum & 0xFF);
                                        if (String.Format("{0:X2}", checksum) == rec2.Substring(readCnt - 2, 2))
                                        {
                                            rec = rec2.Substring(0, readCnt - 2);
                                            // cmdType picks the log channel, 0 for debug and 1 for
                                            // module test; other values log nothing on success.
                                            if (p.cmdType == 0)
                                            {
                                                EventCenter.ConfigEvent((int)Var.EventLevel.INFO_DEBUG_LEVEL,
                                                    System.DateTime.Now.ToShortTimeString() + " :: " + p.cmdName + "[ " + cmd +
                                                    " ]; [ " + rec + " ]; [ " + wT.ToString() + " ms]", "OK");
                                            }
                                            else if (p.cmdType == 1)
                                            {
                                                EventCenter.ConfigEvent((int)Var.EventLevel.INFO_MODULE_TEST_LEVEL,
                                                    System.DateTime.Now.ToShortTimeString() + " :: " + p.cmdName + "[ " + cmd +
                                                    " ]; [ " + rec + " ]; [ " + wT.ToString() + " ms]", "OK");
                                            }
                                            return 0;
                                        }
                                        else
                                        {
                                            // A mismatch costs one retry and leaves the whole
                                            // unchecked text in rec, with ERR_ResponseFormat as
                                            // the result if no later attempt succeeds.
                                            io.retry--;
                                            rec = rec2;
                                            error = (short)Var.ErrorCode.ERR_ResponseFormat;
                                        }
                                    }
                                    else
                                    {
                                        // Without checksum checking, any non-empty response that
                                        // ReadResp accepted is returned as it is, with error still
                                        // 0.
                                        rec = rec2;
                                        if (p.cmdType == 0)
                                        {
                                            EventCenter.ConfigEvent((int)Var.EventLevel.INFO_DEBUG_LEVEL,
                                                System.DateTime.Now.ToShortTimeString() + " :: " + p.cmdName + "[ " + cmd +
                                                " ]; [ " + rec + " ]; [ " + wT.ToString() + " ms]", " (" + Var.ErrorCodeStr[(int)error] + ")");
                                        }
                                        else if (p.cmdType == 1)
                                        {
                                            EventCenter.ConfigEvent((int)Var.EventLevel.INFO_MODULE_TEST_LEVEL,
                                                System.DateTime.Now.ToShortTimeString() + " :: " + p.cmdName + "[ " + cmd +
                                                " ]; [ " + rec + " ]; [ " + wT.ToString() + " ms]", " (" + Var.ErrorCodeStr[(int)error] + ")");
                                        }
                                        return 0;
                                    }
                                }
                                else
                                {
                                    // An empty frame, a CR as the first byte, counts as a failed
                                    // attempt even though ReadResp reported no error.
                                    io.retry--;
                                }
                            }
                        }
                        catch (IOException e)
                        {
                            // A read exception ends the transaction at once without using the
                            // remaining retries.
                            EventCenter.Raise("Receive DCON Response from COM" + io.usePort.ToString() + " Failed", e.Message);
                            return (short)Var.ErrorCode.ERR_CommunicationFailed;
                        }
                    }
                    while (io.retry > 0);

                    // After the last failed attempt the outcome is logged at an error level chosen
                    // by cmdType, with error indexing Var.ErrorCodeStr for the text.
                    if (p.cmdType == 1)
                    {
                        EventCenter.ConfigEvent((int)Var.EventLevel.ERROR_MODULE_TEST_LEVEL,
                            System.DateTime.Now.ToShortTimeString() + " :: " + p.cmdName + "[ " + cmd +
                            " ]; [ " + rec + " ]; [ " + wT.ToString() + " ms]", " (" + Var.ErrorCodeStr[(int)error] + ")");
                    }
                    else if (p.cmdType == 0)
                    {
                        EventCenter.ConfigEvent((int)Var.EventLevel.ERROR_DEBUG_LEVEL,
                            System.DateTime.Now.ToShortTimeString() + " :: " + p.cmdName + "[ " + cmd +
                            " ]; [ " + rec + " ]; [ " + wT.ToString() + " ms]", " (" + Var.ErrorCodeStr[(int)error] + ")");
                    }
                    else if (p.cmdType == -1)
                    {
                        EventCenter.ConfigEvent((int)Var.EventLevel.ERROR_NO_USED_LEVEL,
                            System.DateTime.Now.ToShortTimeString() + " :: " + p.cmdName + "[ " + cmd +
                            " ]; [ " + rec + " ]; [ " + wT.ToString() + " ms]", " (" + Var.ErrorCodeStr[(int)error] + ")");
                    }

                    return error;
                }
                else
                    return (short)Var.ErrorCode.ERR_CommunicationFailed;
            }
            else
            {
                return (short)Var.ErrorCode.ERR_MODBUS_FORMAT;
            }
        }
        #endregion

        #region APIs for Protocol Modbus
        /// <summary>
        /// Sends one Modbus request in RTU or ASCII framing and checks the reply, retrying up to
        /// io.retry times; cmdByte holds the first sendCnt bytes of the request without checksum,
        /// and p.cmd gets the CRC hex appended for logging. The return is ERR_NO_ERROR or the last
        /// error seen.
        /// </summary>
        public static short doModbusCmd(CIO io, CmdDebug p, short sendCnt, byte[] cmdByte, ref short readCnt, byte[] recBuf, ref short wT)
        {
            short error = -1;
            byte checksum = 0;
            byte[] crc = new byte[2];
            byte[] tmpSend = new byte[1024];
            byte[] recTemp = new byte[1024];
            // sendByte has two spare bytes at the end for the RTU CRC.
            byte[] sendByte = new byte[sendCnt + 2];

            ClientInterface client = GetClient(io);

            // p.rec is cleared so a failed call does not leave an earlier response in the debug
            // record.
            p.rec = string.Empty;
            if (client != null)
            {
                // A retry count below one still gives a single attempt.
                if (io.retry <= 0)
                {
                    io.retry = 1;
                }
                // The text of p.cmd is saved so each attempt rebuilds p.cmd from it instead of
                // appending a further CRC to the previous one.
                string cmdText = p.cmd;
                do
                {
                    // The count drops at the start of each attempt and continue jumps to the while
                    // test, so retry 3 gives at most three sends whichever check fails.
                    io.retry--;

                    if (io.useProtocol == (int)Var.ProtocolUsed.MODBUSRTU)
                    {
                        tmpSend = new byte[sendCnt];
                        for (int i = 0; i < sendCnt; i++)
                        {
                            sendByte[i] = cmdByte[i];
                            tmpSend[i] = cmdByte[i];
                        }
                        // The two bytes from Modbus.CalculateCrc are sent in the order returned,
                        // crc[0] then crc[1], and the same order is expected at the end of the
                        // reply.
                        crc = Modbus.CalculateCrc(tmpSend, sendCnt);
                        p.cmd = cmdText + String.Format(" {0:X2} {1:X2}", crc[0], crc[1]);
                        sendByte[sendCnt] = crc[0];
                        sendByte[sendCnt + 1] = crc[1];

                        if (client._IOPort.IsOpen)
                        {
                            client._IOPort.DiscardOutBuffer();
                            client._IOPort.DiscardInBuffer();
                            client._IOPort.Write(sendByte, 0, sendCnt + 2);
                        }

                    }
                    else if (io.useProtocol == (short)Var.ProtocolUsed.MODBUSASCII)
                    {
                        // ASCII framing is a colon, two uppercase hex digits per byte, the LRC of
                        // the raw bytes as two hex digits, then CR LF; the bytes 01 03 00 00 00 01
                        // become :010300000001 followed by the LRC digits and CR LF.
                        string cmdStr = ":";
                        tmpSend = new byte[sendCnt];
                        for (int i = 0; i < sendCnt; i++)
                        {
                            cmdStr += String.Format("{0:X2}", cmdByte[i]);
                            tmpSend[i] = cmdByte[i];
                        }
                        string cmdString = cmdStr + String.Format("{0:X2}", Modbus.CalculateLrc(tmpSend));
                        cmdString += "\r\n";
                        byte[] asciiByteTrans = Str2AscArr(cmdString);

                        if (client._IOPort.IsOpen)
                        {
                            client._IOPort.DiscardOutBuffer();
                            client._IOPort.DiscardInBuffer();
                            // cmdString.Length also serves as the byte count, since every
                            // character in the frame is ASCII.
                            client._IOPort.Write(asciiByteTrans, 0, cmdString.Length);
                        }
                    }

                    // When useProtocol is neither Modbus form nothing is sent, and ReadResp, which
                    // stores no bytes for other protocols, returns ERR_ReadTimeOut after
                    // useTimeout.
                    Thread.Sleep(io.delayTime);

                    // recTemp receives the raw frame, while the caller's recBuf is filled before
                    // the checks below, so it can hold a rejected reply when the call fails.
                    error = ReadResp(client, io, ref readCnt, recTemp, ref wT);

                    if (error == (short)Var.ErrorCode.ERR_NO_ERROR)
                    {
                        p.rec = string.Empty;
                        if (io.useProtocol == (int)Var.ProtocolUsed.MODBUSRTU)
                        {
                            // recBuf must have room for readCnt bytes; p.rec becomes a hex dump
                            // with a space after each byte, such as 01 03 02 00 0A followed by the
                            // two CRC bytes.
                            for (int i = 0; i < readCnt; i++)
                            {
                                recBuf[i] = recTemp[i];
                                p.rec += String.Format("{0:X2} ", recBuf[i]);
                            }

                            // Byte 1 of an RTU frame is the function code, and a reply whose code
                            // differs from the request's fails the attempt; an exception reply,
                            // which sets bit 0x80 of the function code, fails here too.
                            if (recBuf[1] != sendByte[1])
                            {
                                error = (short)Var.ErrorCode.ERR_MODBUS_FUNCTIONWRONG;
                                continue;
                            }
                            // The CRC is recomputed over all bytes but the last two and compared
                            // with them; in a 7-byte reply bytes 0 to 4 are checked against bytes
                            // 5 and 6.
                            tmpSend = new byte[readCnt - 2];
                            for (int i = 0; i < readCnt - 2; i++)
                            {
                                tmpSend[i] = recBuf[i];
                            }
                            crc = Modbus.CalculateCrc(tmpSend, readCnt - 2);
                            if ((recBuf[readCnt - 2] != crc[0]) || (recBuf[readCnt - 1] != crc[1]))
                            {
                                error = (short)Var.ErrorCode.ERR_MODBUS_CKSFAILED;
                                continue;
                            }
                            else
                            {
                                if (p.cmdType == 0)
                                {
                                    EventCenter.ConfigEvent((int)Var.EventLevel.INFO_DEBUG_LEVEL,
                                        System.DateTime.Now.ToShortTimeString() + " :: " + p.cmdName + "[ " + p.cmd +
                                        " ]; [ " + p.rec + " ]; [ " + wT.ToString() + " ]", " (" + Var.ErrorCodeStr[(int)error] + ")");
                                }
                                else if (p.cmdType == 1)
                                {
                                    EventCenter.ConfigEvent((int)Var.EventLevel.INFO_MODULE_TEST_LEVEL,
                                        System.DateTime.Now.ToShortTimeString() + " :: " + p.cmdName + "[ " + p.cmd +
                                        " ]; [ " + p.rec + " ]; [ " + wT.ToString() + " ]", " (" + Var.ErrorCodeStr[(int)error] + ")");
                                }
                                return (short)Var.ErrorCode.ERR_NO_ERROR;
                            }
                        }
                        else if (io.useProtocol == (short)Var.ProtocolUsed.MODBUSASCII)
                        {
                            // ReadResp already rejects ASCII frames that do not start with a
                            // colon, so this check repeats that rule on the raw buffer.
                            if (recTemp[0] != ':')
                            {
                                error = (short)Var.ErrorCode.ERR_MODBUS_FUNCTIONWRONG;
                                continue;
                            }
                            else
                            {
                                p.rec = AscArr2Str(recTemp).TrimEnd('\0');
                                // readCnt is the CR's position, so for : with ten data digits, two
                                // LRC digits, CR and LF it is 13; Substring(1, 10) takes the data
                                // digits and Substring(11, 2) the LRC.
                                byte[] asciiTrans = Modbus.ModbusASCIIToByte(p.rec.Substring(1, readCnt - 3));
                                for (int i = 0; i < asciiTrans.Length; i++)
                                    recBuf[i] = asciiTrans[i];
                                // The LRC is computed over the decoded bytes and compared with the
                                // hex value sent by the device; Convert.ToByte with base 16
                                // accepts either letter case.
                                checksum = Modbus.CalculateLrc(asciiTrans);
                                if (checksum != Convert.ToByte(p.rec.Substring(readCnt - 2, 2), 16))
                                {
                                    error = (short)Var.ErrorCode.ERR_MODBUS_CKSFAILED;
                                    continue;
                                }
                                else
                                {
                                    if (p.cmdType == 0)
                                    {
                                        EventCenter.ConfigEvent((int)Var.EventLevel.INFO_DEBUG_LEVEL,
                                            System.DateTime.Now.ToShortTimeString() + " :: " + p.cmdName + "[ " + p.cmd +
                                            " ]; [ " + p.rec + " ]; [ " + wT.ToString() + " ]", " (" + Var.ErrorCodeStr[(int)error] + ")");
                                    }
                                    else if (p.cmdType == 1)
                                    {
                                        EventCenter.ConfigEvent((int)Var.EventLevel.INFO_MODULE_TEST_LEVEL,
                                            System.DateTime.Now.ToShortTimeString() + " :: " + p.cmdName + "[ " + p.cmd +
                                            " ]; [ " + p.rec + " ]; [ " + wT.ToString() + " ]", " (" + Var.ErrorCodeStr[(int)error] + ")");
                                    }
                                    return (short)Var.ErrorCode.ERR_NO_ERROR;
                                }
                            }
                        }
                    }
                }
                while (io.retry > 0);

                // Failure logging follows doDCONCmd, using the CRC-extended p.cmd and the last
                // p.rec.
                if (p.cmdType == 1)
                {
                    EventCenter.ConfigEvent((int)Var.EventLevel.ERROR_MODULE_TEST_LEVEL,
                        System.DateTime.Now.ToShortTimeString() + " :: " + p.cmdName + "[ " + p.cmd +
                        " ]; [ " + p.rec + " ]; [ " + wT.ToString() + " ms]", " (" + Var.ErrorCodeStr[(int)error] + ")");
                }
                else if (p.cmdType == 0)
                {
                    EventCenter.ConfigEvent((int)Var.EventLevel.ERROR_DEBUG_LEVEL,
                        System.DateTime.Now.ToShortTimeString() + " :: " + p.cmdName + "[ " + p.cmd +
                        " ]; [ " + p.rec + " ]; [ " + wT.ToString() + " ms]", " (" + Var.ErrorCodeStr[(int)error] + ")");
                }
                else if (p.cmdType == -1)
                {
                    EventCenter.ConfigEvent((int)Var.EventLevel.ERROR_NO_USED_LEVEL,
                        System.DateTime.Now.ToShortTimeString() + " :: " + p.cmdName + "[ " + p.cmd +
                        " ]; [ " + p.rec + " ]; [ " + wT.ToString() + " ms]", " (" + Var.ErrorCodeStr[(int)error] + ")");
                }
                return error;
            }
            else
                return (short)Var.ErrorCode.ERR_ReadTimeOut;
        }
        #endregion

        /// <summary>
        /// Shared registry of links for every method here; the open and create methods add a UART
        /// entry only when none with the same index exists, and lookups return the first match by
        /// interfaceType and portIndex.
        /// </summary>
        public static List<ClientInterface> InterfaceContainer = new List<ClientInterface>();

        #region Private APIs for Communication with client
        /// <summary>
        /// Linear search returning the first entry whose type and index equal io.useInterface and
        /// io.usePort, or null when none does, including on an empty list.
        /// </summary>
        public static ClientInterface GetClient(CIO io)
        {
            ClientInterface client = null;
            if (InterfaceContainer.Count > 0)
            {
                for (int i = 0; i < InterfaceContainer.Count; i++)
                {
                    ClientInterface temp = InterfaceContainer[i];
                    if ((temp.interfaceType == io.useInterface) && (temp.portIndex == io.usePort))
                    {
                        client = temp;
                        break;
                    }
                }
            }
            return client;
        }

        /// <summary>
        /// Same search with an explicit type and index; the baud rate and format changers use it.
        /// </summary>
        public static ClientInterface GetClient(short interfaceType, short portIndex)
        {
            ClientInterface client = null;
            if (InterfaceContainer.Count > 0)
            {
                for (int i = 0; i < InterfaceContainer.Count; i++)
                {
                    ClientInterface temp = InterfaceContainer[i];
                    if ((temp.interfaceType == interfaceType) && (temp.portIndex == portIndex))
                    {
                        client = temp;
                        break;
                    }
                }
            }
            return client;
        }

        /// <summary>
        /// Polls the client until one response frame is complete or io.useTimeout milliseconds
        /// pass, storing bytes in recBuf from index 0. DCON frames end at CR, Modbus ASCII frames
        /// at LF, and Modbus RTU frames when the line stays silent longer than a baud-dependent
        /// gap; recCnt is set when a frame completes, and wT holds the elapsed milliseconds on
        /// those exits and on timeout.
        /// </summary>
        public static short ReadResp(ClientInterface client, CIO io, ref short recCnt, byte[] recBuf, ref short wT)
        {
            // Elapsed milliseconds are worked out as ticks times 1000 divided by timer.Frequency;
            // with a 10,000,000 Hz counter, 250,000 ticks give 25 ms.
            HiResTimer timer = new HiResTimer();
            long stopWatch = 0;
            long stopWatch1 = 0;
            short recIndex = 0;
            // The default result is a timeout, returned when polling runs out or when the
            // interface type matches no branch.
            short error = (short)Var.ErrorCode.ERR_ReadTimeOut;
            int intervalLimit = 0;
            short ifIntervalAct = 0;
            stopWatch = timer.Value;

            if (client != null)
            {
                if (io.useInterface == (short)Var.InterfaceType.UartInterface)
                {
                    // intervalLimit is the silence in milliseconds that ends an RTU frame; slower
                    // rates get longer gaps, and an io.useBaudrate code not listed here uses 16.
                    if (io.useProtocol == (short)Var.ProtocolUsed.MODBUSRTU)
                    {
                        switch (io.useBaudrate)
                        {
                            case (short)Var.BaudrateValue.Baudrate_115200:
                                intervalLimit = 8;
                                break;
                            case (short)Var.BaudrateValue.Baudrate_57600:
                                intervalLimit = 12;
                                break;
                            case (short)Var.BaudrateValue.Baudrate_38400:
                                intervalLimit = 15;
                                break;
                            case (short)Var.BaudrateValue.Baudrate_19200:
                                intervalLimit = 17;
                                break;
                            case (short)Var.BaudrateValue.Baudrate_9600:
                                intervalLimit = 20;
                                break;
                            case (short)Var.BaudrateValue.Baudrate_4800:
                                intervalLimit = 40;
                                break;
                            case (short)Var.BaudrateValue.Baudrate_2400:
                                intervalLimit = 50;
                                break;
                            case (short)Var.BaudrateValue.Baudrate_1200:
                                intervalLimit = 65;
                                break;
                            default:
                                intervalLimit = 16;
                                break;
                        }
                    }

                    // The loop polls without sleeping, so it keeps the calling thread busy until a
                    // frame completes or the timeout passes.
                    while (((timer.Value - stopWatch) * 1000 / timer.Frequency) < io.useTimeout)
                    {
                        int inSize = 0;
                        try
                        {
                            // A closed port ends polling, and the method returns ERR_ReadTimeOut
                            // with wT set.
                            if (client._IOPort.IsOpen)
                            {
                                inSize = client._IOPort.BytesToRead;
                            }
                            else
                                break;
                        }
                        catch (IOException e)
                        {
                            // If BytesToRead throws, inSize stays 0 and polling goes on.
                            EventCenter.Raise("Exception to Read Comport data " + e.Message, "Read Comport read bytes Error");
                        }
                        byte[] inBuffer = new byte[inSize];
                        try
                        {
                            if (inSize > 0)
                            {
                                if (client._IOPort.IsOpen)
                                {
                                    client._IOPort.Read(inBuffer, 0, inSize);
                                }
                                else
                                    return -1;
                                for (int i = 0; i < inBuffer.Length; i++)
                                {
                                    // For DCON, zero bytes are dropped and the first stored byte
                                    // decides the frame: it must be !, > or ?, otherwise the reply
                                    // is rejected as soon as its first byte arrives.
                                    if ((io.useProtocol == (short)Var.ProtocolUsed.DCON))
                                    {
                                        if (inBuffer[i] != 0)
                                        {
                                            recBuf[recIndex] = inBuffer[i];
                                            // At the CR, recCnt becomes the count of bytes before
                                            // it and the CR is overwritten with 0; >01 followed by
                                            // CR gives recCnt 3 and no error, while a frame
                                            // starting with ? returns ERR_RECCOMMANDISNOTACCEPTED.
                                            if (inBuffer[i] == 13)
                                            {
                                                recCnt = recIndex;
                                                recBuf[recIndex] = 0;
                                                recIndex = 0;
                                                wT = (short)((timer.Value - stopWatch) * 1000 / timer.Frequency);
                                                if (recBuf[0] == '?')
                                                    return (short)Var.ErrorCode.ERR_RECCOMMANDISNOTACCEPTED;
                                                else
                                                    return (short)Var.ErrorCode.ERR_NO_ERROR;
                                            }
                                            else if ((recBuf[0] != '!') && (recBuf[0] != '>') && (recBuf[0] != '?'))
                                            {
                                                recBuf[0] = 0;
                                                recIndex = 0;
                                                wT = (short)((timer.Value - stopWatch) * 1000 / timer.Frequency);
                                                return (short)Var.ErrorCode.ERR_RECCOMMANDISNOTACCEPTED;
                                            }
                                            else
                                            {
                                                recIndex++;
                                            }
                                        }
                                    }
                                    else if (io.useProtocol == (int)Var.ProtocolUsed.MODBUSRTU)
                                    {
                                        // For RTU every byte is kept, zeros included, and
                                        // stopWatch1 records when the latest byte was seen, in
                                        // milliseconds since the call started.
                                        recBuf[recIndex] = inBuffer[i];
                                        recIndex++;
                                        stopWatch1 = (timer.Value - stopWatch) * 1000 / timer.Frequency;
                                        ifIntervalAct = (short)Var.ActivatedNo.ACTIVATEDYES;
                                    }
                                    else if (io.useProtocol == (short)Var.ProtocolUsed.MODBUSASCII)
                                    {
                                        // Modbus ASCII works like DCON with the colon as the only
                                        // valid first byte and LF as terminator; recCnt is set to
                                        // the CR's position and the CR is replaced by 0.
                                        if (inBuffer[i] != 0)
                                        {
                                            recBuf[recIndex] = inBuffer[i];
                                            if (inBuffer[i] == '\n')
                                            {
                                                recCnt = (short)(recIndex - 1);
                                                recBuf[recIndex - 1] = 0;
                                                recIndex = 0;
                                                wT = (short)((timer.Value - stopWatch) * 1000 / timer.Frequency);
                                                if (recBuf[0] == ':')
                                                    return (short)Var.ErrorCode.ERR_NO_ERROR;
                                                else
                                                    return (short)Var.ErrorCode.ERR_RECCOMMANDISNOTACCEPTED;
                                            }
                                            else if (recBuf[0] != ':')
                                            {
                                                recBuf[0] = 0;
                                                recIndex = 0;
                                                wT = (short)((timer.Value - stopWatch) * 1000 / timer.Frequency);
                                                return (short)Var.ErrorCode.ERR_RECCOMMANDISNOTACCEPTED;
                                            }
                                            else
                                            {
                                                recIndex++;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            // Exceptions while reading or parsing are reported and polling resumes
                            // until the timeout.
                            EventCenter.Raise("Exception to Read Comport data " + e.Message, "Read Comport Response Error");
                        }
                        if (io.useProtocol == (int)Var.ProtocolUsed.MODBUSRTU)
                        {
                            if (ifIntervalAct == (short)Var.ActivatedNo.ACTIVATEDYES)
                            {
                                // Once a byte has arrived the frame is complete when the time
                                // since the last byte exceeds intervalLimit; at 9600 baud the gap
                                // is 20 ms, so with a last byte at 37 ms the check passes from 58
                                // ms and recCnt gets the number of bytes stored.
                                if (((timer.Value - stopWatch) * 1000 / timer.Frequency - stopWatch1) > intervalLimit)
                                {
                                    wT = (short)((timer.Value - stopWatch) * 1000 / timer.Frequency);
                                    recCnt = recIndex;
                                    return (short)Var.ErrorCode.ERR_NO_ERROR;
                                }
                            }
                        }
                    }
                    wT = (short)((timer.Value - stopWatch) * 1000 / timer.Frequency);
                    return error;
                }
                else if (io.useInterface == (short)Var.InterfaceType.TCPInteface)
                {
                    // The TCP branch prints each available line to the console and stores nothing
                    // in recBuf, so it returns ERR_ReadTimeOut with recCnt unchanged; disposing
                    // the StreamReader also closes the NetworkStream.
                    NetworkStream stream = client._TCPPort.GetStream();
                    using (StreamReader sr = new StreamReader(stream))
                    {

                        while (sr.Peek() != -1)
                        {
                            System.Console.WriteLine(sr.ReadLine());
                        }
                    }
                }
            }
            // Reached after the TCP branch, when client is null, or when the interface type is
            // neither UART nor TCP.
            return error;
        }
        #endregion

        #region Helper Function
        /// <summary>
        /// Produces UTF-16 little-endian bytes, two per character, with no byte order mark.
        /// </summary>
        public static byte[] Str2Arr(string s)
        {
            UnicodeEncoding byteConverter = new UnicodeEncoding();
            return byteConverter.GetBytes(s);
        }

        /// <summary>
        /// Reverses Str2Arr across the whole buffer.
        /// </summary>
        public static string Arr2Str(byte[] buffer)
        {
            UnicodeEncoding byteConverter = new UnicodeEncoding();
            return byteConverter.GetString(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// Converts through UTF-16 to ASCII, where characters outside ASCII become ?, giving the
        /// byte form the ports send.
        /// </summary>
        public static byte[] Str2AscArr(string s)
        {
            Encoding uni = Encoding.Unicode;
            Encoding asc = Encoding.ASCII;
            return Encoding.Convert(uni, asc, Str2Arr(s));
        }

        /// <summary>
        /// Decodes the whole array, keeping zero bytes as NUL characters, which is why callers trim
        /// trailing \0 after reading into large buffers; bytes above 0x7F decode as ?.
        /// </summary>
        public static string AscArr2Str(byte[] b)
        {
            Encoding uni = Encoding.Unicode;
            Encoding asc = Encoding.ASCII;
            return uni.GetString(Encoding.Convert(asc, uni, b));
        }
        #endregion


    }
}
