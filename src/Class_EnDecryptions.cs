/*
 * Turns the Base64 strings stored in this class into text at run time. Each public accessor passes
 * one stored string to DEC_tDES_forEVTANOR_PTZ. That method decodes the string, decrypts it with
 * TripleDES using the two fixed byte arrays, and returns the UTF-8 text before the first NUL. Any
 * error comes back as an empty string.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using System.Windows.Forms;

namespace BrameVan
{
    class Class_EnDecryptions
    {
        const string sENC_EVTANOR_PTZ_formsTitle = "/KkEPvadWP3riDxRnVM9Hh85RY6qMxqYoyneSx8vIaE=";
        
        //private
        SymmetricAlgorithm m_CSP;
        string sENC_EVRIRIO = "81P7bg12se9e8Qb1M0QpoQ==";
        string sENC_JalviRix = "KqKyzfFXaKpc8NkHUNb1l1FGxMM0K85y";
        string sENC_EVTANOR = "e8BFM7CPSIVeqjQQIcMhrw==";
        string sENC_sCopyright = "/KkEPvadWP3JzMFpks+e34bXEnZ+AjDxgjzQHGUFOSs=";
        byte[] m_Key;
        byte[] m_IV;
        /// <summary>
        /// Key and IV handed to CreateDecryptor on every call of DEC_tDES_forEVTANOR_PTZ.
        /// </summary>
        byte[] DESkey_mainformEVTANOR_PTZ = Encoding.ASCII.GetBytes("PLACEHOLDER_KEY_24_BYTES");
        byte[] DESiv__mainformEVTANOR_PTZ = Encoding.ASCII.GetBytes("PLACEHOLDER_IV_24_BYTES_");

        public Class_EnDecryptions()
        {
            this.m_CSP = new TripleDESCryptoServiceProvider();

            this.m_Key = m_CSP.Key;
            this.m_IV = m_CSP.IV;
        }
        
        //public
        public string  EVTANOR_PTZ_form_title()
        {
            return this.DEC_tDES_forEVTANOR_PTZ(sENC_EVTANOR_PTZ_formsTitle);
        }
        public string sEVRIRIO()
        {
            return this.DEC_tDES_forEVTANOR_PTZ(sENC_EVRIRIO);
        }
        public string sJalviRix()
        {
            return this.DEC_tDES_forEVTANOR_PTZ(sENC_JalviRix);
        }
        public string sEVTANOR()
        {
            return this.DEC_tDES_forEVTANOR_PTZ(sENC_EVTANOR);
        }
        public string sJalviRixCopyright()
        {
            return this.DEC_tDES_forEVTANOR_PTZ(sENC_sCopyright);
        }
        
        public string DEC_tDES_forEVTANOR_PTZ(string sText)
        {
            try
            {
                // An empty string returns "" without decoding; a null one throws here and is
                // caught below.
                if (sText.Length > 0)
                {
                    byte[] encryptedBytes = System.Convert.FromBase64String(sText);
                    MemoryStream mStreamDecode = new MemoryStream(encryptedBytes);
                    TripleDESCryptoServiceProvider csp = new TripleDESCryptoServiceProvider();
                    ICryptoTransform decryptorTransform = csp.CreateDecryptor(DESkey_mainformEVTANOR_PTZ, DESiv__mainformEVTANOR_PTZ);
                    CryptoStream csDecrypt = new CryptoStream(mStreamDecode, decryptorTransform, CryptoStreamMode.Read);

                    // The buffer is as long as the ciphertext, which is never shorter than the
                    // plaintext. Bytes past the decrypted text stay zero, and the NUL cut below
                    // depends on that.
                    byte[] tmpBuffer = new byte[encryptedBytes.Length];
                    csDecrypt.Read(tmpBuffer, 0, tmpBuffer.Length);
                    csDecrypt.Close();
                    string returnString = System.Text.Encoding.UTF8.GetString(tmpBuffer);


                    // For example, 16 ciphertext bytes holding 11 text bytes leave bytes 11 to 15
                    // at zero, so the result is characters 0 to 10. With no NUL in the buffer,
                    // Substring throws and the catch returns "".
                    return returnString.Substring(0, returnString.IndexOf('\0'));

                }
                else
                {
                    return "";
                }
            }
            catch (Exception)
            {
                // Bad Base64, a decryption or padding error, and a missing NUL all end here.
                return "";
            }

        }


    }
}
