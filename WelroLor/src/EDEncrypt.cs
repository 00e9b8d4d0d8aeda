/*
 * Provides SHA-256 hashing, Base64 conversion of files (for .dat files, the first entry of a zip
 * archive), selection of a certificate from the current user's store, and encryption and
 * decryption either through the external CryptoUtil component or with Triple DES. Each CA routine
 * builds its own CryptoUtil and initialises it with ErrorMsgBox as the error callback. Results
 * come back by filling an EncryptFileInfo or CertInfo object or a ref string; the return value is
 * only a success flag. The Triple DES routines share one fixed IV, CBC mode and zero padding, so
 * Encrypt3DES and DESEncryptByWangCai output is reversed only by their matching decrypt methods
 * with the same key.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using System.Security.Cryptography;

namespace WelroLor
{
    public class EDEncrypt
    {
        public static string _StrCaKeyPassword = "";

        public EDEncrypt()
        {
        }
      
        /// <summary>
        /// Returns the SHA-256 digest of the UTF-8 bytes as uppercase hex. BitConverter renders the
        /// 32 bytes as dash-separated pairs, and removing the dashes leaves 64 characters. The hash
        /// is one-way, so nothing in this class turns the result back into str.
        /// </summary>
        public static string Encrypt(string str)
        {
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(str);
            return BitConverter.ToString(new System.Security.Cryptography.SHA256CryptoServiceProvider().ComputeHash(bytes)).Replace("-", "");
        }


        #region 文件转base64
        /// <summary>
        /// 
        /// </summary>
        /// <param name="FilePath"> 文件位置</param>
        /// <returns>base64字符串</returns>
        public static string FileToBase64String(string FilePath)
        {
            try
            {
                // A missing path falls through to the final empty-string return, which is also
                // what any exception returns, so callers cannot tell a missing file from an
                // unreadable one.
                if (File.Exists(FilePath))
                {
                    // Files with a .dat extension, in any letter case, are read as zip archives
                    // and only the first entry is returned; an archive with no entries yields an
                    // empty string.
                    if (System.IO.Path.GetExtension(FilePath).ToLower() == ".dat")
                    {
                        var filebyte = File.ReadAllBytes(FilePath);//读取文件
                        using (var reader = new MemoryStream(filebyte))
                        {
                            using (ICSharpCode.SharpZipLib.Zip.ZipInputStream zipStream = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(reader))
                            {
                                //进行base64转码
                                ICSharpCode.SharpZipLib.Zip.ZipEntry ze;
                                while ((ze = zipStream.GetNextEntry()) != null)
                                {
                                    int bytes = 0;
                                    var datalen = 0;
                                    // The buffer is sized from the entry header's uncompressed
                                    // size. The loop keeps reading into the remaining space until
                                    // datalen reaches that size, because a single Read on a stream
                                    // may return fewer bytes than requested.
                                    byte[] data = new byte[ze.Size];

                                    bytes = zipStream.Read(data, 0, data.Length);
                                    while (datalen < data.Length)
                                    {
                                        datalen += bytes;
                                        bytes = zipStream.Read(data, datalen, data.Length - datalen);
                                    }
                                    // Returning inside the while loop means any later entries in
                                    // the archive are ignored.
                                    return Convert.ToBase64String(data);
                                }
                                return "";
                            }
                        }
                    }
                    else
                    {
                        // Opening and immediately closing a FileStream sends a file that cannot be
                        // opened into the catch, and so to an empty-string result, before the
                        // BinaryReader is created.
                        FileStream fs = new FileStream(@FilePath, FileMode.Open);
                        fs.Close();
                        FileInfo file = new FileInfo(FilePath);
                        // The whole file is read in one ReadBytes call, whose int count limits
                        // this path to files below 2 GB.
                        BinaryReader binaryReader = new BinaryReader(file.OpenRead());
                        //获取文件大小
                        byte[] nBytes = binaryReader.ReadBytes((int)(file.Length));
                        binaryReader.Close();
                        return Convert.ToBase64String(nBytes);
                    }

                }
                return "";
            }
            catch (Exception ex)
            {
                return "";
            }
        }
        #endregion


        #region base64转文件
        /// <summary>
        ///  根据base64将图片保存到具体的地方
        /// </summary>
        /// <param name="base64String"></param>
        /// <param name="FilePath"></param>
        public static bool Base64StringToFile(string base64String, string FilePath)
        {
            try
            {

                // Invalid Base64 throws FormatException, and the method returns false without
                // creating the file.
                byte[] imagebyte = Convert.FromBase64String(base64String);

                // File.Create overwrites an existing file at FilePath, so a successful call
                // replaces its contents entirely.
                System.IO.FileStream fs = System.IO.File.Create(FilePath, imagebyte.Length);
                fs.Write(imagebyte, 0, imagebyte.Length);
                fs.Flush();
                fs.Close();
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        #endregion 

        #region CA认证接口————GetCAInfo
        /// <summary>
        ///
        /// </summary>
        /// <param name="certId">用于返回标志码</param>
        /// <returns></returns>
        public static bool GetCAInfo(ref string certId, string info = "")
        {
            try
            {
                //测试存储
                X509Store mystore = new X509Store(StoreLocation.CurrentUser);
                // The X509Store(StoreLocation) constructor targets the current user's personal
                // store; MaxAllowed requests the widest access the user has.
                mystore.Open(OpenFlags.MaxAllowed);
                X509Certificate2Collection stores = mystore.Certificates;
                // The system dialog lets the user pick one certificate and shows info as its
                // message. Cancelling returns an empty collection, so collection2[0] throws and
                // the method returns false with certId unchanged.
                X509Certificate2Collection collection2 = X509Certificate2UI.SelectFromCollection(stores, "", info,
                                                            X509SelectionFlag.SingleSelection);
                X509Certificate2 selectedCert = collection2[0];
                // SerialNumber is the certificate serial as a hexadecimal string, and it is handed
                // back through certId as the identifying code.
                certId = selectedCert.SerialNumber.ToString();
                return true;
            }
            catch (Exception ex)
            {

            }
            return false;
        }

        private static bool GetCAInfo(object o, object s)
        {
            return true;
        }
        #endregion
        #region 这是为了兼容最新的CA,返回证书基本的所有信息用于标记证书
        /// <summary>
        /// CA认证(返回证书信息，还有证书序列号)
        /// </summary>
        /// <param name="certInfo"></param>
        /// <returns></returns>
        public static bool GetCAInfo(CertInfo certInfo)
        {
            try
            {
                //使用微软自带的验证UI（用户选择证书的对话框）。X509Certificate2类是微软.Net Framework的证书管理的封装。
                //测试存储
                X509Store mystore = new X509Store(StoreLocation.CurrentUser);
                mystore.Open(OpenFlags.MaxAllowed);
                X509Certificate2Collection stores = mystore.Certificates;
                // Uses the same selection as the ref overload but with a fixed dialog message. A
                // cancelled dialog, or a certificate whose name GetCAname cannot extract, throws
                // and ends in false, with certInfo possibly partly filled.
                X509Certificate2Collection collection2 = X509Certificate2UI.SelectFromCollection(stores, "", "选择CA", X509SelectionFlag.SingleSelection);
                X509Certificate2 selectedCert = collection2[0];
                certInfo.certName = GetCAname(selectedCert);
                certInfo.certId = selectedCert.SerialNumber.ToString();
                // Both dates come from the certificate's validity period as local-time strings and
                // are parsed back by Convert.ToDateTime using the current culture.
                certInfo.notBeforeDate = Convert.ToDateTime(selectedCert.GetEffectiveDateString());
                certInfo.notAfterDate = Convert.ToDateTime(selectedCert.GetExpirationDateString());
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// 获得证书名称
        /// </summary>
        /// <param name="cert"></param>
        /// <returns></returns>
        private static string GetCAname(X509Certificate cert)
        {
            // The name is read from the raw DER bytes. They are decoded as GB2312 text, the span
            // strictly between the first and last '@' is taken as Base64, and the decoded bytes
            // are read as ASCII. For example, raw text containing "@QUJD@" gives "QUJD", which
            // decodes to "ABC". With fewer than two '@' characters the computed length is -1, and
            // Substring throws.
            byte[] by = cert.GetRawCertData();
            string certtext = Encoding.GetEncoding("gb2312").GetString(by);
            string base64 = certtext.Substring(certtext.IndexOf("@") + 1, certtext.LastIndexOf("@") - certtext.IndexOf("@") - 1);
            certtext = Encoding.ASCII.GetString(Convert.FromBase64String(base64));
            return certtext;
        }

        /// <summary>
        /// 显示CA组件返回的错误信息
        /// </summary>
        /// <param name="message"></param>
        /// <param name="showBox"></param>
        private static void ErrorMsgBox(object message, bool showBox = true)
        {
            // Serves as the error callback passed to CryptoUtil.Initial; passing showBox false
            // suppresses the message.
            if (showBox)
            {
                MessageBox.Show(Convert.ToString(message));
            }
        }
        #endregion
        #region CA加密接口————EncryptByCA
        /// <summary>
        /// 
        /// </summary>
        /// <param name="inputFile">需要加密文件路径</param>
        /// <param name="outputFile">加密后的文件路径</param>
        /// <param name="fileType">文档类型，即加密文件的扩展名</param>
        /// <param name="enFileInfo">用于返回的密文</param>
        /// <returns></returns>
        public static bool EncryptByCA(string inputFile, string outputFile, string fileType, EncryptFileInfo enFileInfo, string strKey, string encryptKey)
        {
            try
            {
                // A fresh CryptoUtil is built on every call. Initial runs only when the component
                // reports itself uninitialised, and the second IsInitialed check makes a failed
                // initialisation return false without a message from this method.
                Sentsoft.CryptoLib.CryptoUtil cryptoUtil = new Sentsoft.CryptoLib.CryptoUtil();
                if (!cryptoUtil.IsInitialed)
                {
                    cryptoUtil.Initial(ErrorMsgBox);
                }
                if (cryptoUtil.IsInitialed)
                {
                    string message = "加密";

                    byte[] SourceBinary = null;
                    // ReadFileStream returns null instead of throwing, so a missing or locked
                    // input file leaves SourceBinary null and leads to the "失败1" message below.
                    using (FileStream sourceStream = ReadFileStream(inputFile))
                    {
                        if (sourceStream != null)
                        {
                            sourceStream.Seek(0, SeekOrigin.Begin);
                            // Convert.ToInt32 throws OverflowException for files larger than
                            // int.MaxValue bytes, and the outer catch reports it in a message box.
                            SourceBinary = new byte[Convert.ToInt32(sourceStream.Length)];
                            sourceStream.Read(SourceBinary, 0, SourceBinary.Length);
                        }
                    }
                    if (SourceBinary == null)
                    {
                        MessageBox.Show(message + "失败1");
                        return false;
                    }

                    byte[] aucCipherTextKey;

                    // The key passed to EncryptString is the UTF-8 bytes of strKey. It is kept in
                    // aucCipherTextKey so the same bytes can be returned Base64-encoded as
                    // fileKey.
                    byte[] CipherBinary = cryptoUtil.EncryptString(SourceBinary, aucCipherTextKey = Encoding.UTF8.GetBytes(strKey));

                    if (CipherBinary == null)
                    {
                        MessageBox.Show(message + "失败2");
                        return false;
                    }

                    // An empty outputFile skips saving the ciphertext to disk; the ciphertext is
                    // still returned Base64-encoded in enFileInfo.encryptKey.
                    if (outputFile != "")
                    {
                        if (!cryptoUtil.SaveFile(outputFile, CipherBinary))
                        {
                            MessageBox.Show(message + "失败");
                            return false;
                        }



                    }
                    enFileInfo.fileKey = Convert.ToBase64String(aucCipherTextKey);

                    enFileInfo.encryptKey = Convert.ToBase64String(CipherBinary);
                    // Ciphertext longer than 4000 Base64 characters, meaning more than 3000 bytes
                    // (3003 bytes become 4004 characters), is written to a .txt file and
                    // encryptKey is cleared. isTxt tells the caller where to find it. This branch
                    // returns before certId and signData are filled.
                    if (enFileInfo.encryptKey.Length > 4000)
                    {
                        enFileInfo.isTxt = true;
                        // Replaces the last four characters of outputFile, so "doc.dat" becomes
                        // "doc.txt". An outputFile shorter than four characters throws here, and
                        // the catch returns false.
                        string strTxtPath = outputFile.Substring(0, outputFile.Length - 4) + ".txt";
                        EDEncrypt.CreateStrKeyTxt(strTxtPath, enFileInfo.encryptKey);
                        enFileInfo.encryptKey = "";
                        return true;
                    }
                    else
                    {
                        enFileInfo.isTxt = false;
                    }
                    enFileInfo.certId = cryptoUtil.GetSignCertId();

                    // signData is computed from Convert.FromBase64String(strKey), so strKey must
                    // also be valid Base64 here. Otherwise FormatException reaches the catch and
                    // the call returns false, although the ciphertext file has already been saved.
                    enFileInfo.signData = Convert.ToBase64String(cryptoUtil.SignData(Convert.FromBase64String(strKey)));

                    return true;


                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return false;
            }
        }
        #endregion
        #region CA解密
        /// <summary>
        /// CA解密
        /// </summary>
        /// <param name="inputFile">需要解密文件路径；解密后的文件路径为空时返回解密后的文本</param>
        /// <param name="outputFile">解密后的文件路径</param>
        /// <param name="certId">证书序列号</param>
        /// <param name="encryptKey">base64密文</param>
        /// <param name="type">文档类型</param>
        /// <param name="inputBaseKey">base64密钥</param>
        public static bool DecryptByCA(ref string inputFile, string outputFile, string certId, string encryptKey, string type, string inputBaseKey)
        {
            try
            {
                // An empty encryptKey returns false before the crypto component is created; a null
                // one throws and is reported by the catch.
                if (encryptKey.Length < 1)
                {
                    return false;
                }

                Sentsoft.CryptoLib.CryptoUtil cryptoUtil = new Sentsoft.CryptoLib.CryptoUtil();
                if (!cryptoUtil.IsInitialed)
                {
                    cryptoUtil.Initial(ErrorMsgBox);
                }
                if (cryptoUtil.IsInitialed)
                {
                    string message = "解密";

                    // Both inputs must be valid Base64; otherwise the catch shows the
                    // FormatException and returns false.
                    byte[] aucTextBinary = Convert.FromBase64String(encryptKey);
                    byte[] bytKeyBase64 = Convert.FromBase64String(inputBaseKey);
                    if (aucTextBinary == null || bytKeyBase64 == null)
                    {
                        MessageBox.Show(message + "失败");
                        return false;
                    }
                    // The decoded key is passed first and the decoded ciphertext second.
                    byte[] SourceBinary = cryptoUtil.DecryptData(bytKeyBase64, aucTextBinary);

                    if (SourceBinary == null)
                    {
                        MessageBox.Show(message + "失败");
                        return false;
                    }
                    // With an outputFile, the plaintext is saved there. With an empty one, it is
                    // decoded as UTF-8 and returned through the ref parameter, replacing the path
                    // the caller passed in.
                    if (outputFile != "")
                    {
                        if (!cryptoUtil.SaveFile(outputFile, SourceBinary))
                        {
                            MessageBox.Show(message + "失败");
                            return false;
                        }

                    }
                    else
                    {
                        inputFile = System.Text.Encoding.GetEncoding("utf-8").GetString(SourceBinary);
                    }

                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return false;
            }
        }
        #endregion
        #region 普通AES加密接口—EncryptBySystem
        /// <summary>
        /// 
        /// </summary>
        /// <param name="inputFile">需要加密文件路径</param>
        /// <param name="outputFile">加密后的文件路径</param>
        /// <param name="fileType">文档类型，即加密文件的扩展名</param>
        /// <param name="enFileInfo">用于返回的密文</param>
        /// <returns></returns>
        public static bool EncryptBySystem(string inputFile, string outputFile, string fileType, EncryptFileInfo enFileInfo, string strKey)
        {
            try
            {
                // Encryption is Triple DES through Encrypt3DES. A failure returns false without a
                // message, while success shows a message box and then stores strKey itself as
                // encryptKey, the value needed later to decrypt.
                if (!Encrypt3DES(inputFile, outputFile, strKey))
                {
                    return false;
                }

                MessageBox.Show("加密成功");

                enFileInfo.encryptKey = strKey;

                return true;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return false;

            }
        }
        #endregion
        #region 一系列加密基本函数
        /// <summary>
        /// 产生新的加密密码
        /// </summary>
        /// <param name="length"></param>
        /// <returns></returns>
        public static string PasswordGenerator(int length)
        {
            // Each character comes from four fresh random bytes read as a uint and reduced modulo
            // the 36 valid characters; for example, 100 % 36 = 28 selects '3'. A 24-character
            // result is 24 UTF-8 bytes, a key length Triple DES accepts. Length 0 gives an empty
            // string, and a negative length throws.
            var validChar = "ABCDEFGHIJKLMNOPQRSTUVWXYZ1234567890".ToCharArray();
            char[] newPwd = new char[length];
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                byte[] randomBytes = new byte[4];
                for (int i = 0; i < length; i++)
                {
                    rng.GetBytes(randomBytes);
                    newPwd[i] = validChar[BitConverter.ToUInt32(randomBytes, 0) % (uint)validChar.Length];
                }
            }
            return new String(newPwd);
        }

        /// <summary>
        /// 读取文件
        /// </summary>
        /// <param name="inputFile"></param>
        /// <returns></returns>
        public static FileStream ReadFileStream(string inputFile)
        {
            try
            {
                // FileShare.Read lets other readers keep the file open. Any failure, including a
                // missing file, yields null, so callers must check for null instead of catching.
                return new FileStream(inputFile, FileMode.Open, FileAccess.Read, FileShare.Read);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 3DES加密文件
        /// </summary>
        /// <param name="inputfile"></param>
        /// <param name="outputFile"></param>
        /// <param name="strkey"></param>
        /// <returns></returns>
        public static bool Encrypt3DES(string inputfile, string outputFile, string strkey)
        {
            FileStream fin = null, fout = null;
            try
            {
                //创建文件流
                fin = new FileStream(inputfile, FileMode.Open, FileAccess.Read);
                // OpenOrCreate followed by SetLength(0) truncates an existing output file, so no
                // bytes from a longer older file remain after the new ciphertext.
                fout = new FileStream(outputFile, FileMode.OpenOrCreate, FileAccess.Write);
                fout.SetLength(0);
                //密钥和长度
                byte[] bykey = System.Text.Encoding.UTF8.GetBytes(strkey);
                // Every Triple DES routine in this class shares this IV, so ciphertext decrypts
                // only with the same constant and key.
                byte[] bytiv = new byte[] { 0xE5, 0xC8, 0x87, 0x66, 0x73, 0x6f, 0x66, 0x74 };
                int length = (int)fin.Length;
                byte[] bin = new byte[length];
                fin.Read(bin, 0, length);
                //加密
                using (TripleDESCryptoServiceProvider provider = new TripleDESCryptoServiceProvider())
                {
                    provider.Key = bykey;
                    provider.IV = bytiv;
                    provider.Mode = CipherMode.CBC;
                    // Zero padding fills the last block to a multiple of 8 bytes and adds nothing
                    // when the length already is one: a 10-byte file becomes 16 bytes, and a
                    // 16-byte file stays 16. The zeros are not removed on decryption, so
                    // Decrypt3DES output can end with up to 7 extra zero bytes.
                    provider.Padding = PaddingMode.Zeros;
                    using (ICryptoTransform transform = provider.CreateEncryptor())
                    {
                        using (CryptoStream stream = new CryptoStream(fout, transform, CryptoStreamMode.Write))
                        {
                            stream.Write(bin, 0, bin.Length);
                            // FlushFinalBlock writes the padded last block. Disposing the
                            // CryptoStream also closes fout, so the Close in finally then has
                            // nothing left to do.
                            stream.FlushFinalBlock();
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
            finally
            {
                //关闭资源
                if (fout != null)
                    fout.Close();
                if (fin != null)
                    fin.Close();
            }
        }

        /// <summary>
        /// 3DES解密文件
        /// </summary>
        /// <param name="inputFile"></param>
        /// <param name="outputFile"></param>
        /// <param name="aStrKey"></param>
        /// <returns></returns>
        public static bool Decrypt3DES(string inputFile, string outputFile, string aStrKey)
        {
            FileStream fin = null, fout = null;
            try
            {
                //创建文件流
                fin = new FileStream(inputFile, FileMode.Open, FileAccess.Read);
                if (outputFile != "")
                {
                    // OpenOrCreate with SetLength(0) empties an existing output file before any
                    // plaintext is written.
                    fout = new FileStream(outputFile, FileMode.OpenOrCreate);
                    fout.SetLength(0);
                }
                //密钥和长度
                byte[] bykey = System.Text.Encoding.UTF8.GetBytes(aStrKey);
                byte[] bytiv = new byte[] { 0xE5, 0xC8, 0x87, 0x66, 0x73, 0x6f, 0x66, 0x74 };
                int length = (int)fin.Length;
                byte[] bin = new byte[length];
                fin.Read(bin, 0, length);
                //解密
                using (TripleDESCryptoServiceProvider provider = new TripleDESCryptoServiceProvider())
                {
                    provider.Key = bykey;
                    provider.IV = bytiv;
                    provider.Mode = CipherMode.CBC;
                    provider.Padding = PaddingMode.Zeros;
                    // Zero padding has no check to fail, so a wrong key of valid length still
                    // produces output, just meaningless bytes. Input whose length is not a
                    // multiple of 8 throws.
                    using (ICryptoTransform transform = provider.CreateDecryptor())
                    {
                        using (CryptoStream stream = new CryptoStream(fout, transform, CryptoStreamMode.Write))
                        {
                            stream.Write(bin, 0, bin.Length);
                            stream.FlushFinalBlock();
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
            finally
            {
                //关闭资源
                if (fout != null)
                    fout.Close();
                if (fin != null)
                    fin.Close();
            }
        }

        /// <summary>
        /// 网采特定规则加密函数—DESEncryptByWangCai
        /// </summary>
        /// <param name="aStrString">用于加密的明文</param>
        /// <param name="strkey">原始密钥</param>
        /// <returns></returns>
        public static string DESEncryptByWangCai(string aStrString, string strkey)
        {

            try
            {

                byte[] bykey = Encoding.UTF8.GetBytes(strkey);
                byte[] bytiv = new byte[] { 0xE5, 0xC8, 0x87, 0x66, 0x73, 0x6f, 0x66, 0x74 };
                // The plaintext is encoded as GB2312, not UTF-8, so the decrypting side must
                // decode with GB2312 as DESDecryptByWangCai does.
                byte[] bytin = Encoding.GetEncoding("gb2312").GetBytes(aStrString);
                MemoryStream mStream = new MemoryStream();
                byte[] B_res;
                using (TripleDESCryptoServiceProvider provider = new TripleDESCryptoServiceProvider())
                {
                    provider.Key = bykey;
                    provider.IV = bytiv;
                    provider.Mode = CipherMode.CBC;
                    provider.Padding = PaddingMode.Zeros;
                    using (ICryptoTransform transform = provider.CreateEncryptor())
                    {
                        using (CryptoStream stream = new CryptoStream(mStream, transform, CryptoStreamMode.Write))
                        {
                            stream.Write(bytin, 0, bytin.Length);
                            stream.FlushFinalBlock();
                        }
                    }
                    // ToArray is called after the CryptoStream has been disposed, which closes
                    // mStream; MemoryStream.ToArray still works on a closed stream.
                    B_res = mStream.ToArray();
                    mStream.Close();
                }
                // The 7-character marker "CE]*-*[" is placed before the Base64 ciphertext. For
                // example, a 10-byte input pads to 16 bytes and gives 24 Base64 characters, 31
                // characters in all.
                return "CE]*-*[" + Convert.ToBase64String(B_res);

            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// 网采特定规则解密函数—DESDecryptByWangCai
        /// </summary>
        /// <param name="encryptKey">用于解密的密文</param>
        /// <param name="aStrKey">原始密钥</param>
        /// <returns></returns>
        public static string DESDecryptByWangCai(string encryptKey, string aStrKey)
        {

            try
            {
                // Empty input returns empty without decrypting. Any failure, such as a
                // wrong-length key or bad Base64, also returns an empty string, so callers see
                // both cases the same way.
                if (encryptKey == "")
                    return "";
                // The marker is optional: strings that carry it have its 7 characters removed, and
                // others are decoded as plain Base64.
                if (encryptKey.StartsWith("CE]*-*[", StringComparison.Ordinal))
                {
                    encryptKey = encryptKey.Substring(7);
                }
                byte[] bykey = Encoding.UTF8.GetBytes(aStrKey);
                byte[] bytiv = new byte[] { 0xE5, 0xC8, 0x87, 0x66, 0x73, 0x6f, 0x66, 0x74 };
                byte[] bytin = Convert.FromBase64String(encryptKey);
                MemoryStream mStream = new MemoryStream();
                byte[] B_res;
                using (TripleDESCryptoServiceProvider provider = new TripleDESCryptoServiceProvider())
                {
                    provider.Key = bykey;
                    provider.IV = bytiv;
                    provider.Mode = CipherMode.CBC;
                    provider.Padding = PaddingMode.Zeros;
                    using (ICryptoTransform transform = provider.CreateDecryptor())
                    {
                        using (CryptoStream stream = new CryptoStream(mStream, transform, CryptoStreamMode.Write))
                        {
                            stream.Write(bytin, 0, bytin.Length);
                            stream.FlushFinalBlock();
                        }
                    }
                    B_res = mStream.ToArray();
                    mStream.Close();
                }
                string aStrResult = Encoding.GetEncoding("gb2312").GetString(B_res);
                // The encryptor's zero padding stays in the decrypted bytes, so the text is cut at
                // the first NUL; "abc" padded to eight bytes comes back as "abc". A plaintext that
                // itself contains a NUL is truncated there as well.
                int endIndex = aStrResult.IndexOf("\0");
                if (endIndex >= 0)
                    aStrResult = aStrResult.Substring(0, endIndex);
                return aStrResult;
            }
            catch (Exception ex)
            {
                return "";
            }
        }

        /// <summary>
        /// 保存密钥—CreateStrKeyTxt
        /// </summary>
        /// <param name="strTxtPath"></param>
        /// <param name="strKey"></param>
        public static void CreateStrKeyTxt(string strTxtPath, string strKey)
        {
            // Create the file.
            using (FileStream fs = File.Create(strTxtPath))
            {
                // Passing true to UTF8Encoding only affects GetPreamble, and GetBytes emits no
                // byte-order mark, so the file holds just the UTF-8 text of strKey. File.Create
                // replaces any existing file at that path.
                byte[] info = new UTF8Encoding(true).GetBytes(strKey);
                // Add some information to the file.

                fs.Write(info, 0, info.Length);
            }
        }
        #endregion
    }
}
