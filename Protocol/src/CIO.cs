using System.Collections.Generic;
using System.IO.Ports;
using System.Net.Sockets;
using IOModule;

namespace LANNOTRA
{
    /// <summary>
    /// One module on a line: how to reach it, and its descriptor.
    /// </summary>
    public class CIO
    {
        public ModuleDescriptor module = new ModuleDescriptor();
        public short useInterface = (short)Var.InterfaceType.UartInterface;
        public short usePort = 1;
        public short netAddress = 0;
        public short slotLocate = -1;
        public int retry = 1;
        public int delayTime = 0;
        public short useTimeout = 300;
        public short useProtocol = (short)Var.ProtocolUsed.DCON;
        public short useChecksum = 0;
        public int useBaudrate = (int)Var.BaudrateValue.Baudrate_9600;
        public byte useDataBit = 8;
        public byte useParity = 0;
        public byte useStopBit = 1;
    }

    /// <summary>
    /// A port, and the modules found on it.
    /// </summary>
    public class ClientInterface : List<CIO>
    {
        public short interfaceType;
        public short portIndex;
        public SerialPort _IOPort;
        public TcpClient _TCPPort;
        public string IP = string.Empty;
        public short useProtocol = 0;
        public short useChecksum = 0;
        public short useTimeout = 300;

        public ClientInterface(short type, short port, TcpClient tcp, SerialPort serial)
        {
            interfaceType = type;
            portIndex = port;
            _TCPPort = tcp;
            _IOPort = serial;
        }
    }

    /// <summary>
    /// A command, its name and its answer, for the event log.
    /// cmdType 0: a dialog's command, 1: a module test, -1: not logged.
    /// </summary>
    public class CmdDebug
    {
        public int cmdType = 0;
        public string cmdName = string.Empty;
        public string cmd = string.Empty;
        public string rec = string.Empty;

        public CmdDebug(int type, string name)
        {
            cmdType = type;
            cmdName = name;
        }
    }
}
