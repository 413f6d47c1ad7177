using System;
using LANNOTRA;

namespace Protocol
{
    /// <summary>
    /// Questions that every module answers, in each protocol.
    /// </summary>
    public static class Protocol
    {
        /// <summary>
        /// Asks the module its name: DCON $AAM, Modbus function 46h sub-function 00h
        /// </summary>
        /// <returns>0: the name is in name, else the IOAPI error</returns>
        public static short GetModuleName(CIO io, ref string name)
        {
            short readCnt = 0, wT = 0, error;
            CmdDebug p = new CmdDebug(-1, "Read Module Name");
            name = string.Empty;
            if (io.useProtocol == (short)Var.ProtocolUsed.DCON)
            {
                string rec = string.Empty;
                error = IOAPI.doDCONCmd(io, p, ref readCnt, "$" + io.netAddress.ToString("X2") + "M", ref rec, ref wT);
                if (error == 0 && rec.Length > 3 && rec[0] == '!')
                    name = rec.Substring(3);
                return error;
            }
            byte[] recBuf = new byte[1024];
            p.cmd = io.netAddress.ToString("X2") + " 46 00";
            error = IOAPI.doModbusCmd(io, p, 3, new byte[] { (byte)io.netAddress, 0x46, 0x00 }, ref readCnt, recBuf, ref wT);
            if (error == 0)
            {
                int end = io.useProtocol == (short)Var.ProtocolUsed.MODBUSRTU ? readCnt - 2 : (readCnt - 3) / 2;
                for (int i = 3; i < end; i++)
                    name += recBuf[i].ToString("X2");
            }
            return error;
        }
    }
}
