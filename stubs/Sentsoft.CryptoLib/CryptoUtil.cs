// Stand-in for Sentsoft.CryptoLib, the CA vendor's library and its USB key, which no registry serves.
// The key is modelled by a PFX file: the environment variable CRYPTOLIB_PFX names it and
// CRYPTOLIB_PFX_PASSWORD opens it. Only the members that this project calls are here.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace Sentsoft.CryptoLib
{
    public class CryptoUtil
    {
        private X509Certificate2 signCert;

        public bool IsInitialed
        {
            get { return signCert != null; }
        }

        // Loads the key; on failure reports through the callback and stays uninitialised.
        public void Initial(Action<object, bool> errorCallback)
        {
            try
            {
                X509Certificate2 cert = new X509Certificate2(Environment.GetEnvironmentVariable("CRYPTOLIB_PFX"),
                                                             Environment.GetEnvironmentVariable("CRYPTOLIB_PFX_PASSWORD"));
                if (cert.HasPrivateKey)
                    signCert = cert;
                else
                    errorCallback("CA key has no private key", true);
            }
            catch (Exception ex)
            {
                errorCallback("CA key not found: " + ex.Message, true);
            }
        }

        // AES under the SHA-256 of the key bytes; the random IV leads the result.
        public byte[] EncryptString(byte[] data, byte[] key)
        {
            using (Aes aes = CreateAes(key))
            using (ICryptoTransform encryptor = aes.CreateEncryptor())
            {
                byte[] body = encryptor.TransformFinalBlock(data, 0, data.Length);
                byte[] result = new byte[aes.IV.Length + body.Length];
                aes.IV.CopyTo(result, 0);
                body.CopyTo(result, aes.IV.Length);
                return result;
            }
        }

        public byte[] DecryptData(byte[] key, byte[] data)
        {
            using (Aes aes = CreateAes(key))
            {
                byte[] iv = new byte[aes.IV.Length];
                Array.Copy(data, iv, iv.Length);
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                    return decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
            }
        }

        public bool SaveFile(string path, byte[] data)
        {
            try
            {
                File.WriteAllBytes(path, data);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
        }

        public string GetSignCertId()
        {
            return signCert.SerialNumber;
        }

        public byte[] SignData(byte[] data)
        {
            return signCert.GetRSAPrivateKey().SignData(data, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        }

        private static Aes CreateAes(byte[] key)
        {
            Aes aes = Aes.Create();
            using (SHA256 sha = SHA256.Create())
                aes.Key = sha.ComputeHash(key);
            return aes;
        }
    }
}
