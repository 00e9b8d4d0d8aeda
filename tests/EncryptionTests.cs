/*
 * Unit tests for EDEncrypt's hashing, Base64 file conversion, 3DES file encryption, the WangCai
 * string cipher, password generation and key-file writing, and for Class3DES. Most of them work on
 * files in a fresh temp folder and check round trips along with the failure values returned for
 * bad input. A few pin exact outputs, such as the SHA-256 hex of "abc". The Class3DES test changes
 * the static iKeyLen and restores it in finally, because every instance reads it.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using WelroLor;
using Xunit;

namespace Security.Tests
{
    public class EncryptionTests
    {
        /// <summary>
        /// Twenty-four ASCII characters make a 24-byte key, a length triple DES accepts; the
        /// nine-character "short key" below must make Encrypt3DES fail.
        /// </summary>
        const string Key24 = "0123456789abcdefghijklmn";

        [Fact]
        public void Sha256Hex()
        {
            // The uppercase hex SHA-256 digest of "abc", a standard test vector.
            Assert.Equal("BA7816BF8F01CFEA414140DE5DAE2223B00361A396177A9CB410FF61F20015AD", EDEncrypt.Encrypt("abc"));
        }

        [Fact]
        public void FileToBase64AndBack()
        {
            string dir = Ui.NewFolder();
            // Includes zeros and bytes above 0x7F, so a conversion that went through text would
            // alter them.
            byte[] content = { 0, 1, 0xFE, 0xFF, 0x80, 65 };
            File.WriteAllBytes(Path.Combine(dir, "a.bin"), content);

            string base64 = EDEncrypt.FileToBase64String(Path.Combine(dir, "a.bin"));
            Assert.True(EDEncrypt.Base64StringToFile(base64, Path.Combine(dir, "b.bin")));

            Assert.Equal(content, File.ReadAllBytes(Path.Combine(dir, "b.bin")));
            // The failure values differ: a missing file gives "" and invalid Base64 gives false.
            Assert.Equal("", EDEncrypt.FileToBase64String(Path.Combine(dir, "missing.bin")));
            Assert.False(EDEncrypt.Base64StringToFile("not base64!", Path.Combine(dir, "c.bin")));
        }

        [Fact]
        public void FileToBase64StringOfDatGivesItsFirstEntry()
        {
            string dir = Ui.NewFolder();
            Directory.CreateDirectory(Path.Combine(dir, "in"));
            // 600 bytes of i * 7 cut to a byte, so the content does not simply repeat every 256
            // bytes.
            byte[] content = Enumerable.Range(0, 600).Select(i => (byte)(i * 7)).ToArray();
            File.WriteAllBytes(Path.Combine(dir, "in", "first.bin"), content);
            // With a .dat extension, FileToBase64String is expected to open the zip and return its
            // first entry's bytes, not the raw file's.
            new ConserveInfoZip().CompressionFile(Path.Combine(dir, "in"), Path.Combine(dir, "packed.dat"));

            Assert.Equal(System.Convert.ToBase64String(content), EDEncrypt.FileToBase64String(Path.Combine(dir, "packed.dat")));
        }

        [Fact]
        public void TripleDesFileEncryption()
        {
            string dir = Ui.NewFolder();
            string plain = Path.Combine(dir, "plain.txt"), cipher = Path.Combine(dir, "cipher"), back = Path.Combine(dir, "back.txt");
            byte[] content = Encoding.UTF8.GetBytes("招标文件内容");
            File.WriteAllBytes(plain, content);

            Assert.True(EDEncrypt.Encrypt3DES(plain, cipher, Key24));
            Assert.NotEqual(content, File.ReadAllBytes(cipher));
            Assert.True(EDEncrypt.Decrypt3DES(cipher, back, Key24));
            // Only the original length is compared, because the decrypted file may carry padding
            // past it.
            Assert.Equal(content, File.ReadAllBytes(back).Take(content.Length));
            Assert.False(EDEncrypt.Encrypt3DES(plain, Path.Combine(dir, "bad"), "short key"));

            EncryptFileInfo info = new EncryptFileInfo();
            // EncryptBySystem shows a dialog, which is closed as soon as it is visible.
            Ui.WhenShown(f => f.Close());
            Assert.True(EDEncrypt.EncryptBySystem(plain, Path.Combine(dir, "system"), "txt", info, Key24));
            Assert.Equal(Key24, info.encryptKey);
            // The same key and plaintext must give the same bytes as Encrypt3DES, so
            // EncryptBySystem is that encryption plus recording the key in info.
            Assert.Equal(File.ReadAllBytes(cipher), File.ReadAllBytes(Path.Combine(dir, "system")));
        }

        [Fact]
        public void WangCaiStringEncryption()
        {
            string cipher = EDEncrypt.DESEncryptByWangCai("投标报价 123.45", Key24);

            // The ciphertext must begin with the fixed marker "CE]*-*[".
            Assert.StartsWith("CE]*-*[", cipher);
            Assert.Equal("投标报价 123.45", EDEncrypt.DESDecryptByWangCai(cipher, Key24));
            // Decrypting with a different 24-character key must not give back the text.
            Assert.NotEqual("投标报价 123.45", EDEncrypt.DESDecryptByWangCai(cipher, "nmlkjihgfedcba9876543210"));
        }

        [Fact]
        public void PasswordGeneratorUsesCapitalsAndDigits()
        {
            string password = EDEncrypt.PasswordGenerator(40);

            Assert.Equal(40, password.Length);
            Assert.All(password, c => Assert.True(char.IsUpper(c) || char.IsDigit(c)));
            // Capitals and digits give 36 symbols, so two independent 40-character draws matching
            // is negligibly unlikely.
            Assert.NotEqual(password, EDEncrypt.PasswordGenerator(40));
        }

        [Fact]
        public void CreateStrKeyTxtWritesTheKey()
        {
            string path = Path.Combine(Ui.NewFolder(), "key.txt");
            EDEncrypt.CreateStrKeyTxt(path, "密钥ABC");
            Assert.Equal("密钥ABC", File.ReadAllText(path));
        }

        [Fact]
        public void Class3DesInCbcAndEcb()
        {
            const string text = "中文招标文件，第二段内容";
            Class3DES cbc = new Class3DES("0123456789abcdefXYZ", "iv", "CBC");
            Class3DES ecb = new Class3DES("0123456789abcdefXYZ", "iv", "ecb");

            Assert.Equal(text, cbc.Decrypt(cbc.Encrypt(text)));
            Assert.Equal(text, ecb.Decrypt(ecb.Encrypt(text)));
            Assert.NotEqual(cbc.Encrypt(text), ecb.Encrypt(text));
            // At the default iKeyLen of 128, the 19-character key acts like its first 16
            // characters and the IV "iv" acts like "iv000000", as this equality requires.
            Assert.Equal(cbc.Encrypt(text), new Class3DES("0123456789abcdef", "iv000000", "CBC").Encrypt(text));
            try
            {
                Class3DES.iKeyLen = 192;
                // At 192, the key characters past the sixteenth count, so dropping "XYZ" changes
                // the output.
                Assert.NotEqual(cbc.Encrypt(text), new Class3DES("0123456789abcdef", "iv", "CBC").Encrypt(text));
                Assert.Equal(text, cbc.Decrypt(cbc.Encrypt(text)));
            }
            finally
            {
                // Restores the default of 128 that the other tests expect.
                Class3DES.iKeyLen = 128;
            }
        }

        [Fact]
        public void Class3DesSingleDesAsHex()
        {
            // The key is expected to count only its first 8 characters, so "key12345rest" must
            // encrypt like "key12345".
            Class3DES des = new Class3DES("key12345rest", "12345678", "CBC");
            string hex = des.DESEnCode("单DES文本");

            // The output is uppercase hex in whole 8-byte blocks, each written as 16 hex digits.
            Assert.Matches("^([0-9A-F]{16})+$", hex);
            Assert.Equal("单DES文本", des.DESDeCode(hex));
            Assert.Equal(hex, new Class3DES("key12345", "12345678", "CBC").DESEnCode("单DES文本"));
            // Each character becomes the hex of its code: 'A' is 0x41 and 'B' is 0x42, giving
            // "4142".
            Assert.Equal("4142", Class3DES.AsciiEpc("AB"));
        }
    }
}
