/*
 * Computes each of four CRC variants over all nine bytes of the ASCII string "123456789", from
 * offset 0 with length 9, and compares each result with its fixed expected value.
 */
using System.Text;
using Fendemex.ComLibrary.Phoenix.Auxiliaries;
using Xunit;

namespace Fendemex.ComLibrary.Phoenix.Scheduling.Tests
{
    public class CrcTests
    {
        private static readonly byte[] check = Encoding.ASCII.GetBytes("123456789");

        [Fact]
        public void CrcsGiveTheCatalogueCheckValues()
        {
            Assert.Equal(0xA1, Crc.Calculate(Crc8.DallasMaxim, check, 0, check.Length));
            Assert.Equal(0x2189, Crc.Calculate(Crc16.Kermit, check, 0, check.Length));
            Assert.Equal(0x31C3, Crc.Calculate(Crc16.XModem, check, 0, check.Length));
            Assert.Equal(0xE3069283u, Crc.Calculate(Crc32.Koopman, check, 0, check.Length));
        }
    }
}
