using System.Text;
using Belrinia.Capi.Enumerations;
using Belrinia.Capi.Helper;
using Belrinia.Capi.Licensing;
using Belrinia.Capi.Structures;
using Xunit;

namespace CapiControl.Tests
{
    public class HelperTests
    {
        [Fact]
        public void Crc32GivesTheCheckValueAlsoInParts()
        {
            byte[] check = Encoding.ASCII.GetBytes("123456789");
            Assert.Equal(0xCBF43926u, Crc32.GetHashCode(check));

            Crc32 crc = new Crc32();
            crc.Update(check, 0, 4);
            crc.Update(check, 4, 5);
            Assert.Equal(0xCBF43926L, crc.Value);
            crc.Reset();
            crc.Update(check);
            Assert.Equal(0xCBF43926L, crc.Value);
        }

        [Fact]
        public void BitArrayReadsBackWhatWasWrittenAndAFixedSizeDoesNotGrow()
        {
            BitArray bits = new BitArray();
            bits.WriteBits("1010");
            bits.WriteBit(true);
            bits.WriteBit('0');
            bits.WriteBit("1");
            bits.WriteBit(1);
            bits.WriteBit(0);
            Assert.Equal(new byte[] { 0xAB, 0x00 }, bits.Bits);
            bits.Seek(0);
            Assert.Equal("101010110", bits.ReadBits(9));
            Assert.Equal(new byte[] { 0x81 }, new BitArray(new byte[] { 0x81 }).Bits);
            Assert.Equal("00000001", new BitArray(new byte[] { 0x01 }).ReadBits(8));

            BitArray fixedBits = new BitArray(3);
            fixedBits.WriteBits("111");
            Assert.Throws<System.InvalidOperationException>(() => fixedBits.WriteBit(1));
            Assert.Equal(1, fixedBits.SizeInBytes);
            Assert.Throws<System.InvalidOperationException>(() => new BitArray(new byte[1]).WriteBit(1));
        }

        private static BitArray AreaCodes(params int[] codes)
        {
            BitArray areaCodes = new BitArray(3000);
            foreach (int code in codes)
            {
                areaCodes.Seek(code);
                areaCodes.WriteBit(1);
            }
            return areaCodes;
        }

        [Fact]
        public void AreaCodeIsTheShortestMarkedPrefix()
        {
            BitArray areaCodes = AreaCodes(30, 221, 2214);
            Assert.Equal("221", Number.GetAreaCode("02214711", areaCodes));
            Assert.Equal("30", Number.GetAreaCode("030123", areaCodes));
            Assert.Equal("", Number.GetAreaCode("0891234", areaCodes));

            NumberParts parts = new NumberParts("0049221555", areaCodes);
            Assert.Equal("00", parts.InternationalAccessCode);
            Assert.Equal("", parts.AreaCode);
            Assert.Equal("49221555", parts.Number);

            parts = new NumberParts("+30777", areaCodes);
            Assert.Equal(new[] { "+", "30", "777" }, new[] { parts.InternationalAccessCode, parts.AreaCode, parts.Number });

            parts = new NumberParts("0221555", areaCodes);
            Assert.Equal(new[] { "", "221", "555" }, new[] { parts.InternationalAccessCode, parts.AreaCode, parts.Number });
            parts.InternationalAccessCodes = Encoding.ASCII.GetBytes("02");
            Assert.Equal(new[] { "02", "", "21555" }, new[] { parts.InternationalAccessCode, parts.AreaCode, parts.Number });
        }

        [Fact]
        public void ToHexPadsAndTakesEnums()
        {
            Assert.Equal("00000101", Convert.ToHex(0x101, 8));
            Assert.Equal("12345", Convert.ToHex(0x12345, 2));
            Assert.Equal("8002", Convert.ToHex(CapiCommand.CONNECT_REQ, 4));
            Assert.Equal("0A", Convert.ToHex((object)(byte)10, 2));
        }

        [Fact]
        public void ShrinkAndUnshrinkAreInverse()
        {
            byte[] text = { 0x41, 0x42, 0x00, 0x43 };
            byte[] shrunk = ByteArray.Shrink(text, 0);
            Assert.Equal(new byte[] { 0x41, 0x42 }, shrunk);
            Assert.Equal(new byte[] { 0x41, 0x42, 0x00 }, ByteArray.Unshrink(shrunk, 0));
            Assert.Equal(shrunk, ByteArray.Shrink(ByteArray.Unshrink(shrunk, 0), 0));
            Assert.Equal(new byte[] { 0x41 }, ByteArray.Shrink(new byte[] { 0x41 }, 0));
        }
    }
}
