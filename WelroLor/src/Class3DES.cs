/*
 * Encrypts and decrypts strings with 3DES (Base64 text) or single DES (hex text), using a key, IV
 * and cipher-mode name given once to the constructor. Each call builds a fresh provider, fits the
 * key and IV to fixed lengths with the padding helpers, and parses the mode name, so a DES or 3DES
 * encrypt and decrypt pair only round-trips when both sides use the same key, IV, mode and
 * iKeyLen. AsciiEpc is a separate static helper that turns text into hex character codes.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace WelroLor
{
    /// <summary>
    /// 此类用于执行3DES加密和解密
    /// </summary>
    public class Class3DES
    {
       /// <summary>
       /// Static, so it is shared by every instance: 128 makes 3DES use a 16-character key, and any
       /// other value a 24-character one.
       /// </summary>
       public static int iKeyLen;
      //3DES加密密钥
		private string iKeyValue;
      //3DES加密算法的初始化向量IV
		private string iKeyIV;
      //3DES算法的密文块链模式
		private string iCipherMode;
		/// <summary>
		/// The padding helpers extend short texts with this character, so a key of "abc" becomes
		/// "abc0000000000000" for a 16-character key.
		/// </summary>
		private char ToPadChar;

        static Class3DES()
        {
            iKeyLen = 128;
        }

        /// <summary>
        /// 构造函数，传入参数
        /// </summary>
        /// <param name="key">3DES加密密钥</param>
        /// <param name="sIV">3DES加密算法的初始化向量IV</param>
        /// <param name="sMode">3DES算法的密文块链模式</param>
        public Class3DES(string key, string sIV, string sMode)
        {
            iKeyValue = key;
            iKeyIV = sIV;
            iCipherMode = sMode;
            ToPadChar = '0';
        }
        /// <summary>
        /// Each fits a text to its length, padded with ToPadChar or cut: Max gives the 24-character
        /// key, Min the 16-character one, AddToIV the 8-character IV.
        /// </summary>
        private string AddToKeyMax(string sText)
        {
            return sText.Length >= 24 ? sText.Substring(0, 24) : sText.PadRight(24, ToPadChar);
        }
        private string AddToKeyMin(string sText)
        {
            return sText.Length >= 16 ? sText.Substring(0, 16) : sText.PadRight(16, ToPadChar);
        }
        private string AddToIV(string sText)
        {
            return sText.Length >= 8 ? sText.Substring(0, 8) : sText.PadRight(8, ToPadChar);
        }
        /// <summary>
        /// 加密字符串
        /// </summary>
        /// <param name="strString"></param>
        /// <returns></returns>
        public string Encrypt(string strString)
        {
            using (TripleDESCryptoServiceProvider provider = new TripleDESCryptoServiceProvider())
            {
                // The helpers count characters, not bytes, so a non-ASCII key or IV encodes to
                // more bytes than the 16, 24 or 8 the provider is given here.
                provider.Key = Encoding.UTF8.GetBytes(iKeyLen == 128 ? AddToKeyMin(iKeyValue) : AddToKeyMax(iKeyValue));
                provider.IV = Encoding.UTF8.GetBytes(AddToIV(iKeyIV));
                // The mode name is parsed case-insensitively, so "cbc" gives CipherMode.CBC; a
                // name that matches no member makes Enum.Parse throw.
                provider.Mode = (CipherMode)Enum.Parse(typeof(CipherMode), iCipherMode, true);
                byte[] data = Encoding.UTF8.GetBytes(strString);
                // TransformFinalBlock uses the provider's default padding, so the output length is
                // a whole number of 8-byte blocks.
                return Convert.ToBase64String(provider.CreateEncryptor().TransformFinalBlock(data, 0, data.Length));
            }
        }
        /// <summary>
        /// 解密字符串
        /// </summary>
        /// <param name="strString"></param>
        /// <returns></returns>
        public string Decrypt(string strString)
        {
            using (TripleDESCryptoServiceProvider provider = new TripleDESCryptoServiceProvider())
            {
                provider.Key = Encoding.UTF8.GetBytes(iKeyLen == 128 ? AddToKeyMin(iKeyValue) : AddToKeyMax(iKeyValue));
                provider.IV = Encoding.UTF8.GetBytes(AddToIV(iKeyIV));
                provider.Mode = (CipherMode)Enum.Parse(typeof(CipherMode), iCipherMode, true);
                byte[] data = Convert.FromBase64String(strString);
                // The input must be valid Base64 produced with the same key, IV, mode and iKeyLen,
                // or FromBase64String or the decryptor throws.
                return Encoding.UTF8.GetString(provider.CreateDecryptor().TransformFinalBlock(data, 0, data.Length));
            }
        }

        /// <summary>
        /// 使用DES算法加密字符串
        /// </summary>
        /// <param name="pToEncrypt">要加密的字符串</param>
        /// <returns>返回加密后的字符串</returns>
        public string DESEnCode(string pToEncrypt)
        {
            using (DESCryptoServiceProvider provider = new DESCryptoServiceProvider())
            {
                // DES takes an 8-byte key, so the key text is fitted with the same 8-character
                // helper as the IV.
                provider.Key = Encoding.UTF8.GetBytes(AddToIV(iKeyValue));
                provider.IV = Encoding.UTF8.GetBytes(AddToIV(iKeyIV));
                provider.Mode = (CipherMode)Enum.Parse(typeof(CipherMode), iCipherMode, true);
                byte[] data = Encoding.UTF8.GetBytes(pToEncrypt);
                // BitConverter writes bytes as "41-42"; removing the dashes gives the uppercase
                // hex string "4142" that DESDeCode reads back.
                return BitConverter.ToString(provider.CreateEncryptor().TransformFinalBlock(data, 0, data.Length)).Replace("-", "");
            }
        }
        /// <summary>
        /// 使用DES算法解密字符串
        /// </summary>
        /// <param name="pToEncrypt">要解密的字符串</param>
        /// <returns>返回对应的原字符串（即还原加密前的字符串）</returns>
        public string DESDeCode(string pToEncrypt)
        {
            using (DESCryptoServiceProvider provider = new DESCryptoServiceProvider())
            {
                provider.Key = Encoding.UTF8.GetBytes(AddToIV(iKeyValue));
                provider.IV = Encoding.UTF8.GetBytes(AddToIV(iKeyIV));
                provider.Mode = (CipherMode)Enum.Parse(typeof(CipherMode), iCipherMode, true);
                // Each two hex digits become one byte, e.g. "4142" gives 0x41, 0x42; with an odd
                // length the last digit is ignored.
                byte[] data = new byte[pToEncrypt.Length / 2];
                for (int i = 0; i < data.Length; i++)
                    data[i] = Convert.ToByte(pToEncrypt.Substring(i * 2, 2), 16);
                return Encoding.UTF8.GetString(provider.CreateDecryptor().TransformFinalBlock(data, 0, data.Length));
            }
        }


        /// <summary>
        /// 16进制数转换
        /// </summary>
        /// <param name="TagID">原文</param>
        /// <returns>密文</returns>
        public static string AsciiEpc(string TagID)
        {
            StringBuilder hex = new StringBuilder();
            // Each character becomes its code in uppercase hex, at least two digits: "AB" gives
            // "4142", while codes above 255 give more digits.
            foreach (char c in TagID)
                hex.Append(((int)c).ToString("X2"));
            return hex.ToString();
        }

    }
}
