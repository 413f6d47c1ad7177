/*
 * Sends DCON and Modbus requests through IOAPI to the modules that the IOAPILine fixture plays on
 * COM7 at addresses 1 to 4, and checks answers, error codes and port handling. Tests open COM7 at
 * a module's baud index through ModuleLine.Open. Some calls skip the Open and reuse the rate that
 * the previous Open set.
 */
using System.IO.Ports;
using Xunit;

namespace LANNOTRA.Tests
{
    public class IOAPILine : ModuleLine
    {
        public IOAPILine() : base(@"[
            {""address"": 1, ""id"": ""7050"", ""protocol"": ""dcon"", ""baud"": 6},
            {""address"": 2, ""id"": ""7051"", ""protocol"": ""dcon"", ""baud"": 10, ""checksum"": true},
            {""address"": 3, ""id"": ""7052"", ""protocol"": ""rtu"", ""baud"": 6},
            {""address"": 4, ""id"": ""7053"", ""protocol"": ""ascii"", ""baud"": 6}]") { }
    }

    public class IOAPITests : IClassFixture<IOAPILine>
    {
        /// <summary>
        /// Runs one DCON command, discarding the read count and the wait time. It returns IOAPI's
        /// error code (0 on success) and puts the answer in rec.
        /// </summary>
        private static short DCON(CIO io, string cmd, ref string rec)
        {
            short readCnt = 0, wT = 0;
            return IOAPI.doDCONCmd(io, new CmdDebug(0, "test"), ref readCnt, cmd, ref rec, ref wT);
        }

        private static short ModbusName(CIO io, ref string name)
        {
            return Protocol.Protocol.GetModuleName(io, ref name);
        }

        [Fact]
        public void DCONCommandsWithAndWithoutChecksum()
        {
            string rec = string.Empty;
            // Address 1 uses no checksum, and $01M gets back its address and ID 7050.
            Assert.Equal(0, DCON(ModuleLine.Open(ModuleLine.Module(1, 6)), "$01M", ref rec));
            Assert.Equal("!017050", rec);
            // the module with checksum answers only a command that carries it, and its answer is checked and cut
            Assert.Equal(0, DCON(ModuleLine.Open(ModuleLine.Module(2, 10, 0, 1)), "$02M", ref rec));
            Assert.Equal("!027051", rec);
            // Not reopened, so the port is still at index 10 from the line above. The failure
            // therefore comes from the missing checksum, not from the rate.
            Assert.NotEqual(0, DCON(ModuleLine.Module(2, 10), "$02M", ref rec));
        }

        [Fact]
        public void ModbusRTUAndASCIIAskTheModuleName()
        {
            string name = string.Empty;
            Assert.Equal(0, ModbusName(ModuleLine.Open(ModuleLine.Module(3, 6, 1)), ref name));
            Assert.Equal("7052", name);
            // The port stays at index 6 from the previous Open. Protocol 3 asks in Modbus ASCII,
            // where 1 asked in RTU.
            Assert.Equal(0, ModbusName(ModuleLine.Module(4, 6, 3), ref name));
            Assert.Equal("7053", name);
        }

        [Fact]
        public void ModbusFrameOfAnotherProtocolIsRefused()
        {
            string rec = string.Empty;
            // Address 3 speaks Modbus RTU, so the DCON request made to it ends in
            // ERR_MODBUS_FORMAT.
            Assert.Equal((short)Var.ErrorCode.ERR_MODBUS_FORMAT, DCON(ModuleLine.Module(3, 6, 1), "$03M", ref rec));
        }

        [Fact]
        public void NoAnswerIsATimeoutAfterTheCIOsTimeout()
        {
            string rec = string.Empty;
            short readCnt = 0, wT = 0;
            // Nothing is listed at address 9, so no answer comes. Module sets useTimeout to 200,
            // and the wait reported in wT must lie between 200 and 400.
            CIO io = ModuleLine.Open(ModuleLine.Module(9, 6));
            Assert.Equal((short)Var.ErrorCode.ERR_ReadTimeOut, IOAPI.doDCONCmd(io, new CmdDebug(-1, "test"), ref readCnt, "$09M", ref rec, ref wT));
            Assert.InRange(wT, 200, 400);
            string name = string.Empty;
            Assert.Equal((short)Var.ErrorCode.ERR_ReadTimeOut, ModbusName(ModuleLine.Module(9, 6, 1), ref name));
        }

        [Fact]
        public void UartInterfacesAreCreatedChangedAndRemoved()
        {
            ModuleLine.Reset();
            // a port that can't be opened is an error, and no interface is kept for it
            Assert.NotEqual(0, IOAPI.uart_Open(98));
            Assert.Null(IOAPI.GetClient(0, 98));
            Assert.True(IOAPI.uart_Create(ModuleLine.Port, 9600, 8, 0, 1));
            // A second create on the same port is refused while the first interface exists.
            Assert.False(IOAPI.uart_Create(ModuleLine.Port, 9600, 8, 0, 1));
            Assert.Equal(0, IOAPI.uart_Open(ModuleLine.Port));
            ClientInterface client = IOAPI.GetClient(0, ModuleLine.Port);
            Assert.True(client._IOPort.IsOpen);
            IOAPI.uart_ChangeBaudrate(ModuleLine.Port, 115200);
            // Parity code 2 reaches the SerialPort as Parity.Even.
            IOAPI.uart_ChangeFormat(ModuleLine.Port, 8, 2, 1);
            Assert.Equal(115200, client._IOPort.BaudRate);
            Assert.Equal(Parity.Even, client._IOPort.Parity);
            Assert.True(IOAPI.uart_Close(ModuleLine.Port));
            Assert.False(client._IOPort.IsOpen);
            Assert.True(IOAPI.removeInterface(0, ModuleLine.Port));
            Assert.Null(IOAPI.GetClient(0, ModuleLine.Port));
            Assert.NotEmpty(IOAPI.GetVersion());
        }

        [Fact]
        public void ChecksumsOfModbusFrames()
        {
            byte[] frame = { 0x01, 0x03, 0x00, 0x00, 0x00, 0x01 };
            // The CRC of 01 03 00 00 00 01 is sent low byte first as 84 0A. The LRC is the two's
            // complement of the byte sum 5, so 0x100 - 5 = 0xFB.
            Assert.Equal(new byte[] { 0x84, 0x0A }, Modbus.CalculateCrc(frame, 6));
            Assert.Equal(0xFB, Modbus.CalculateLrc(frame));
            // Pairs of hex characters become bytes, which gives the same frame back.
            Assert.Equal(frame, Modbus.ModbusASCIIToByte("010300000001"));
        }
    }
}
