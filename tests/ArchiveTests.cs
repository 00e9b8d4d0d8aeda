/*
 * Exercises the library's archivers end to end: each test builds a folder in a fresh temp
 * directory, packs it, unpacks it somewhere else and compares the two trees byte for byte. The zip
 * tests cover plain and password-protected archives, entries whose names climb out of the output
 * folder, and the progress variant that writes a percentage into a named control found through a
 * UIPage. A theory runs the 7z and rar archivers through their shared base type. NestedFolder and
 * AssertSameTree are the setup and the check that most tests share.
 */
using System.IO;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using Sunny.UI;
using WelroLor;
using Xunit;

namespace Security.Tests
{
    public class ArchiveTests
    {
        // A folder with files at three levels; returns its path.
        static string NestedFolder()
        {
            // The folder sits one level inside the new temp directory, so archives and outputs
            // named from it (dir + ".zip", dir + "_out") land beside it in that same directory.
            string dir = Path.Combine(Ui.NewFolder(), "in");
            Directory.CreateDirectory(Path.Combine(dir, "sub", "deeper"));
            File.WriteAllText(Path.Combine(dir, "a.txt"), "first");
            File.WriteAllText(Path.Combine(dir, "sub", "b.txt"), "second");
            // 5000 bytes cycling through 0 to 255 by the byte cast, so the deepest file is binary
            // and larger than the two small text files.
            File.WriteAllBytes(Path.Combine(dir, "sub", "deeper", "c.bin"), Enumerable.Range(0, 5000).Select(i => (byte)i).ToArray());
            return dir;
        }

        static void AssertSameTree(string expected, string actual)
        {
            // Relative names come from cutting off expected.Length + 1 characters, the root and
            // its separator; for example, root "/t/in" and file "/t/in/sub/b.txt" give
            // "sub/b.txt". Sorting makes the comparison independent of enumeration order.
            string[] files = Directory.GetFiles(expected, "*", SearchOption.AllDirectories).Select(f => f.Substring(expected.Length + 1)).OrderBy(f => f).ToArray();
            Assert.Equal(files, Directory.GetFiles(actual, "*", SearchOption.AllDirectories).Select(f => f.Substring(actual.Length + 1)).OrderBy(f => f));
            // Matching names are not enough: every file's bytes must match too.
            Assert.All(files, f => Assert.Equal(File.ReadAllBytes(Path.Combine(expected, f)), File.ReadAllBytes(Path.Combine(actual, f))));
        }

        [Fact]
        public void ZipPacksAndUnpacksANestedFolder()
        {
            // The output path ends in a separator, which is trimmed before the trees are compared.
            string dir = NestedFolder(), zip = dir + ".zip", output = dir + "_out/";

            Assert.True(new ConserveInfoZip().CompressionFile(dir, zip));
            Assert.True(new ConserveInfoZip().UnCompressionFile(zip, output));

            AssertSameTree(dir, output.TrimEnd('/'));
        }

        [Fact]
        public void ZipPasswordIsNeededToUnpack()
        {
            string dir = NestedFolder(), zip = dir + ".zip";
            ConserveInfoZip zipper = new ConserveInfoZip();

            Assert.True(zipper.CompressionFile(dir, zip, "pw"));

            // Without the password, any exception is accepted; with a wrong password it must
            // specifically be a ZipException.
            Assert.ThrowsAny<System.Exception>(() => zipper.UnCompressionFile(zip, dir + "_nopw/"));
            Assert.ThrowsAny<ZipException>(() => zipper.UnCompressionFile(zip, dir + "_bad/", "bad"));
            Assert.True(zipper.UnCompressionFile(zip, dir + "_out/", "pw"));
            AssertSameTree(dir, dir + "_out");
        }

        [Fact]
        public void ZipEntryNamedWithParentFolderIsLeftOut()
        {
            string dir = Ui.NewFolder(), zip = Path.Combine(dir, "evil.zip");
            // Entry names are written raw, so two of them resolve outside the output folder:
            // "../escaped.txt" and "sub/../../escaped2.txt" both land one level above "out", that
            // is, in dir itself.
            using (ZipOutputStream s = new ZipOutputStream(File.Create(zip)))
            {
                foreach (string name in new[] { "../escaped.txt", "sub/../../escaped2.txt", "kept.txt" })
                {
                    s.PutNextEntry(new ZipEntry(name));
                    s.Write(new byte[] { 65 }, 0, 1);
                }
            }

            Assert.True(new ConserveInfoZip().UnCompressionFile(zip, Path.Combine(dir, "out") + "/"));

            Assert.True(File.Exists(Path.Combine(dir, "out", "kept.txt")));
            // Only evil.zip remains directly in dir, so neither escaping entry was written there,
            // while kept.txt shows that extraction of the other entry still went ahead.
            Assert.Equal(new[] { Path.Combine(dir, "evil.zip") }, Directory.GetFiles(dir));
        }

        [Fact]
        public void ZipProgressWritesItsPercentIntoTheProgressBar()
        {
            string dir = Path.Combine(Ui.NewFolder(), "in");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "a.txt"), "first");
            File.WriteAllText(Path.Combine(dir, "b.txt"), "second");
            UIPage page = new UIPage();
            // ProgressBarForm is added as a child so that a search at any depth through the page
            // can reach its messageLabel, the control named in the zipper calls.
            page.Controls.Add(new ProgressBarForm());
            System.Windows.Forms.Control label = page.Controls.Find("messageLabel", true).Single();
            ConserveInfoZipProgress zipper = new ConserveInfoZipProgress();

            Assert.True(zipper.CompressionFile(dir, dir + ".zip", page, "messageLabel", "pw"));
            // After packing the two files, the label must hold a percentage strictly between 0 and
            // 100, not an exact figure.
            Assert.InRange(int.Parse(label.Text), 1, 99);
            Assert.True(zipper.UnCompressionFile(dir + ".zip", dir + "_out/", page, "messageLabel", "pw"));

            // After unpacking, the label is expected to read exactly "50".
            Assert.Equal("50", label.Text);
            AssertSameTree(dir, dir + "_out");
        }

        [Theory]
        [InlineData(typeof(ConserveInfo7z), ".7z")]
        [InlineData(typeof(ConserveInfoRar), ".rar")]
        public void ArchiverPacksAndUnpacksWithAPassword(System.Type type, string extension)
        {
            // Both types are created by reflection and driven only through
            // OBRONOInfoClassDecompression, so the theory uses nothing beyond what that base type
            // exposes.
            OBRONOInfoClassDecompression archiver = (OBRONOInfoClassDecompression)System.Activator.CreateInstance(type);
            string dir = NestedFolder(), archive = dir + extension;

            Assert.True(archiver.CompressionFile(dir, archive, "secret"));

            // Unlike the zip archiver, these report a missing or wrong password by returning false
            // rather than throwing.
            Assert.False(archiver.UnCompressionFile(archive, dir + "_nopw"));
            Assert.False(archiver.UnCompressionFile(archive, dir + "_bad", "wrong"));
            Assert.True(archiver.UnCompressionFile(archive, dir + "_out", "secret"));
            AssertSameTree(dir, dir + "_out");
        }
    }
}
