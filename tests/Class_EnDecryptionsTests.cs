/*
 * Checks decryption by encrypting a known text with the class's own private TripleDES key and IV,
 * read by reflection, and then decrypting the Base64 result. It also checks that empty input,
 * non-Base64 input and ciphertext not made with this key each give an empty string.
 */
using System;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Xunit;

namespace BrameVan.Tests
{
    public class Class_EnDecryptionsTests
    {
        /// <summary>
        /// Reads a private instance byte-array field by name; with a wrong name GetField returns
        /// null and the GetValue call throws.
        /// </summary>
        static byte[] Field(Class_EnDecryptions oDec, string sName)
        {
            return (byte[])typeof(Class_EnDecryptions).GetField(sName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oDec);
        }

        [Fact]
        public void DEC_tDES_forEVTANOR_PTZ_DecryptsOwnTextAndGivesEmptyOnBadInput()
        {
            Class_EnDecryptions oDec = new Class_EnDecryptions();
            ICryptoTransform oEncryptor = new TripleDESCryptoServiceProvider().CreateEncryptor(
                Field(oDec, "DESkey_mainformEVTANOR_PTZ"), Field(oDec, "DESiv__mainformEVTANOR_PTZ"));
            byte[] plain = Encoding.UTF8.GetBytes("PTZ camera on COM3, address 7");
            string sEncrypted = Convert.ToBase64String(oEncryptor.TransformFinalBlock(plain, 0, plain.Length));

            Assert.Equal("PTZ camera on COM3, address 7", oDec.DEC_tDES_forEVTANOR_PTZ(sEncrypted));
            Assert.Equal("", oDec.DEC_tDES_forEVTANOR_PTZ(""));
            Assert.Equal("", oDec.DEC_tDES_forEVTANOR_PTZ("not Base64!"));
            // Two whole cipher blocks that this key did not produce: they decode as Base64, and
            // the test expects the decryption step to yield an empty string.
            Assert.Equal("", oDec.DEC_tDES_forEVTANOR_PTZ(Convert.ToBase64String(new byte[16])));
        }
    }
}
