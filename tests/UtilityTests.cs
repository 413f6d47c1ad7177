/*
 * Checks Utility's number formatting and parsing, bit packing, address mending and the back plane
 * port, the last on COM7 with an empty module list.
 */
using Xunit;

namespace LANNOTRA.Tests
{
    public class UtilityLine : ModuleLine
    {
        public UtilityLine() : base("[]") { }
    }

    public class UtilityTests : IClassFixture<UtilityLine>
    {
        [Fact]
        public void NumbersAreFormattedAndParsed()
        {
            Assert.Equal("00FF", Utility.Hex(255, 4));
            Assert.Equal("FF", Utility.Hex(255, 0));
            Assert.Equal(0xB200, Utility.ToFirmware("B2.00"));
            // The part after the dot is one hex byte, so B2.1 gives the low byte 01.
            Assert.Equal(0xB201, Utility.ToFirmware("B2.1"));
            Assert.Equal(0x1A, Utility.ToFirmware("1A"));
            // These are the IEEE 754 single-precision bits of 1.0.
            Assert.Equal(0x3F800000u, Utility.FloatToHex(1.0f));
            Assert.NotEmpty(Utility.GetVersion());
        }

        [Fact]
        public void BitsOfAValueGoOneBytePerChannelAndBack()
        {
            // 0x25 is 0010 0101, and channel 0 takes the lowest bit, so the bytes read
            // 1,0,1,0,0,1,0,0. The first four of them give back 0101, which is 0x05.
            byte[] bits = Utility.ToBitArray(0x25, 8);
            Assert.Equal(new byte[] { 1, 0, 1, 0, 0, 1, 0, 0 }, new[] { bits[0], bits[1], bits[2], bits[3], bits[4], bits[5], bits[6], bits[7] });
            Assert.Equal(0x25u, Utility.BitToLong(bits, 8));
            Assert.Equal(0x05u, Utility.BitToLong(bits, 4));
        }

        [Fact]
        public void AddressesOutsideAByteAreMendedFromText()
        {
            Assert.Equal("12", Utility.GetValidAddress("12"));
            // 300 does not fit a byte and becomes 255. Text that is not a number, or empty text,
            // becomes 1.
            Assert.Equal("255", Utility.GetValidAddress("300"));
            Assert.Equal("1", Utility.GetValidAddress("1a"));
            Assert.Equal("1", Utility.GetValidAddress(""));
        }

        [Fact]
        public void BackPlanePortIsOpenedAndClosed()
        {
            ModuleLine.Reset();
            Utility.OSPlatform = 0;
            short port = ModuleLine.Port;
            Assert.True(Utility.OpenBackPlaneCom(ref port));
            Assert.True(IOAPI.GetClient(0, ModuleLine.Port)._IOPort.IsOpen);
            Utility.CloseBackPlaneCom();
            Assert.False(IOAPI.GetClient(0, ModuleLine.Port)._IOPort.IsOpen);
        }
    }
}
