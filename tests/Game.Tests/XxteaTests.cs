using System.Text;
using MyXXTEA;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Every request to the server is XXTEA-encrypted with the game's key and every answer
    /// decrypted with it (BaseDataController); the server stand-in does the reverse.
    /// </summary>
    public class XxteaTests
    {
        static readonly byte[] Key = Encoding.UTF8.GetBytes("XXTEA_KEY_PLHDR");

        [Fact]
        public void MessageRoundTripsAndWrongKeyOrDamageGivesNull()
        {
            byte[] plain = Encoding.UTF8.GetBytes("data={\"uid\":\"玩家 42\",\"coins\":1234567}&name=跑酷&z=" + new string('x', 201));
            byte[] cipher = XXTEA.Encrypt(plain, Key);
            Assert.Equal(0, cipher.Length % 4);
            Assert.NotEqual(plain, cipher);
            Assert.Equal(plain, XXTEA.Decrypt(cipher, Key));
            Assert.Null(XXTEA.Decrypt(cipher, Encoding.UTF8.GetBytes("another key")));
            Assert.Null(XXTEA.Decrypt(new byte[] { 1, 2, 3, 4, 5 }, Key));
        }

        [Fact]
        public void MatchesReferenceVector()
        {
            // Words "a=1&" "b=2\0" and the length 7, little-endian, enciphered by the reference
            // btea() of Wheeler and Needham (corrected block TEA; the same code gives the published
            // 053704ab 575d8c80 for two zero words under a zero key) with the key padded by a zero.
            byte[] cipher = XXTEA.Encrypt(Encoding.UTF8.GetBytes("a=1&b=2"), Key);
            Assert.Equal("2b169ffd027c202b98ebf837", System.BitConverter.ToString(cipher).Replace("-", "").ToLowerInvariant());
            Assert.Equal("a=1&b=2", Encoding.UTF8.GetString(XXTEA.Decrypt(cipher, Key)));
        }
    }
}
