/*
 * Tests the certificate-based paths of EDEncrypt. One test points CryptoUtil's key at a test PFX
 * through environment variables and encrypts a file. It then decrypts it both to a file and, with
 * an empty output path, back into the string passed by ref. It checks the recorded serial, the
 * signature over the generated key against the public certificate, and the round trip. Another
 * test runs with no key configured and expects a failure, a shown dialog and no output file. The
 * last installs a certificate in the current user's store and drives the picker dialog to test
 * GetCAInfo, including a cancelled choice.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using WelroLor;
using Xunit;

namespace Security.Tests
{
    public class CATests
    {
        /// <summary>
        /// Test certificates are read from a certs folder beside the test assembly.
        /// </summary>
        static readonly string Certs = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "certs");

        [Fact]
        public void EncryptByCAThenDecryptByCA()
        {
            string dir = Ui.NewFolder();
            string plain = Path.Combine(dir, "bid.doc"), cipher = Path.Combine(dir, "bid.enc"), back = Path.Combine(dir, "back.doc");
            File.WriteAllText(plain, "投标文件正文");
            // Twenty-four capitals and digits are all Base64 characters and a multiple of four
            // long, so the signature check below can decode this key into the bytes that were
            // signed.
            string strKey = EDEncrypt.PasswordGenerator(24);
            EncryptFileInfo info = new EncryptFileInfo();
            Environment.SetEnvironmentVariable("CRYPTOLIB_PFX", Path.Combine(Certs, "TestCA.pfx"));
            Environment.SetEnvironmentVariable("CRYPTOLIB_PFX_PASSWORD", "test");
            try
            {
                // The last argument is empty; the PFX is opened with the password from the
                // environment variable.
                Assert.True(EDEncrypt.EncryptByCA(plain, cipher, "doc", info, strKey, ""));
                Assert.True(EDEncrypt.DecryptByCA(ref cipher, back, info.certId, info.encryptKey, "doc", info.fileKey));
                string text = cipher;
                // With an empty output path, the decrypted text is expected back in the ref
                // argument itself rather than in a file.
                Assert.True(EDEncrypt.DecryptByCA(ref text, "", info.certId, info.encryptKey, "doc", info.fileKey));
                Assert.Equal("投标文件正文", text);
            }
            finally
            {
                // Clearing CRYPTOLIB_PFX leaves later tests with no key, which
                // EncryptByCAWithoutKeyFails relies on; tests here run one at a time.
                Environment.SetEnvironmentVariable("CRYPTOLIB_PFX", null);
            }

            Assert.False(info.isTxt);
            // "1234" is the serial number of the test certificate, the same serial the GetCAInfo
            // test selects by.
            Assert.Equal("1234", info.certId);
            RSA publicKey = new X509Certificate2(Path.Combine(Certs, "TestCA.cer")).GetRSAPublicKey();
            // Verification uses SHA-256 with PKCS#1 padding, matching CryptoUtil.SignData, over
            // the decoded bytes of the key.
            Assert.True(publicKey.VerifyData(Convert.FromBase64String(strKey), Convert.FromBase64String(info.signData), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1));
            Assert.NotEqual(File.ReadAllBytes(plain), File.ReadAllBytes(cipher));
            Assert.Equal(File.ReadAllBytes(plain), File.ReadAllBytes(back));
        }

        [Fact]
        public void EncryptByCAWithoutKeyFails()
        {
            string dir = Ui.NewFolder();
            File.WriteAllText(Path.Combine(dir, "bid.doc"), "x");
            bool shown = false;
            // Initial's failure is expected to show a form; the timer records that it appeared and
            // closes it so the call can return.
            Ui.WhenShown(f => { shown = true; f.Close(); });

            Assert.False(EDEncrypt.EncryptByCA(Path.Combine(dir, "bid.doc"), Path.Combine(dir, "bid.enc"), "doc", new EncryptFileInfo(), "QUJD", ""));
            Assert.True(shown);
            // The failure must come before any output file is written.
            Assert.False(File.Exists(Path.Combine(dir, "bid.enc")));
        }

        [Fact]
        public void GetCAInfoReadsTheChosenCertificate()
        {
            X509Certificate2 cert = new X509Certificate2(Path.Combine(Certs, "TestCA.cer"));
            X509Store store = new X509Store(StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            store.Add(cert);
            try
            {
                CertInfo info = new CertInfo();
                // The handler runs inside the picker's modal loop: it selects the certificate by
                // serial in the ListBox named "certificates" and clicks "ok".
                Ui.WhenShown(f =>
                {
                    ListBox list = Ui.Find<ListBox>(f, "certificates");
                    list.SelectedItem = list.Items.Cast<X509Certificate2>().First(c => c.SerialNumber == "1234");
                    Ui.Find<Button>(f, "ok").PerformClick();
                });
                Assert.True(EDEncrypt.GetCAInfo(info));
                Assert.Equal("1234", info.certId);
                Assert.Equal("TestCA", info.certName);
                Assert.Equal(cert.NotBefore, info.notBeforeDate);
                Assert.Equal(cert.NotAfter, info.notAfterDate);

                // Closing the picker without a choice hands back an empty collection, so both
                // GetCAInfo overloads must report false.
                Ui.WhenShown(f => f.Close());
                Assert.False(EDEncrypt.GetCAInfo(new CertInfo()));
                string certId = "";
                Ui.WhenShown(f => f.Close());
                Assert.False(EDEncrypt.GetCAInfo(ref certId));
            }
            finally
            {
                store.Remove(cert);
                store.Close();
            }
        }
    }
}
