using System.Security.Cryptography;
using System.Runtime.CompilerServices;

namespace WelroLor
{
    /// <summary>
    /// 此类用于执行3DES加密和解密
    /// </summary>
    public class Class3DES
    {
       /// <summary>
       /// This value is public and static, so one assignment changes it for every instance.
       /// </summary>
       public static int iKeyLen;
      //3DES加密密钥
		private string iKeyValue;
      //3DES加密算法的初始化向量IV
		private string iKeyIV;
      //3DES算法的密文块链模式
		private string CipherMode;
		private char ToPadChar;

        /// <summary>
        /// Runs once per application domain, before any instance is built or any static member is
        /// read.
        /// </summary>
        static Class3DES()
        {
            // The static constructor sets 128 once, before the first use of the class.
            iKeyLen = 128;
        }

        /// <summary>
        /// 构造函数，传入参数
        /// </summary>
        /// <param name="key">3DES加密密钥</param>
        /// <param name="sIV">3DES加密算法的初始化向量IV</param>
        /// <param name="sMode">3DES算法的密文块链模式</param>
         [MethodImpl(MethodImplOptions.NoInlining)]
        public Class3DES(string key, string sIV, string sMode) {}
        /// <summary>
        /// The constructor's body is empty, so key, sIV and sMode are not kept in the fields below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string AddToKeyMax(string sText)
        {
            return null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string AddToKeyMin(string sText)
        {
            return null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string AddToIV(string sText)
        {
            return null;
        }
        /// <summary>
        /// 加密字符串
        /// </summary>
        /// <param name="strString"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string Encrypt(string strString) { return null; }
        /// <summary>
        /// 解密字符串
        /// </summary>
        /// <param name="strString"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string Decrypt(string strString) { return null; }

        /// <summary>
        /// 使用DES算法加密字符串
        /// </summary>
        /// <param name="pToEncrypt">要加密的字符串</param>
        /// <returns>返回加密后的字符串</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string DESEnCode(string pToEncrypt) { return null; }
        /// <summary>
        /// 使用DES算法解密字符串
        /// </summary>
        /// <param name="pToEncrypt">要解密的字符串</param>
        /// <returns>返回对应的原字符串（即还原加密前的字符串）</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string DESDeCode(string pToEncrypt) { return null; }


        /// <summary>
        /// 16进制数转换
        /// </summary>
        /// <param name="TagID">原文</param>
        /// <returns>密文</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string AsciiEpc(string TagID){ return null; }

    }
}
