using System;
using System.IO;
using System.Windows.Forms;
using WelroLor;

namespace Example
{
    // Example.exe <folder>: the caller's part. Watches the folder, packs it into <folder>.zip,
    // unpacks that into <folder>_unzip beside it and shows the outcome in the library's message dialog.
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            string folder = Path.GetFullPath(args[0]).TrimEnd('/', '\\');
            MessageShowInformationForm form = new MessageShowInformationForm();
            Variablestatic.MainHandle = form.Handle.ToInt32();
            string zip = folder + ".zip", output = folder + "_unzip" + Path.DirectorySeparatorChar;
            try
            {
                new FileWatcher().PhysicalFilesWatcher(folder);
                ConserveInfoZip zipper = new ConserveInfoZip();
                bool done = zipper.CompressionFile(folder, zip) && zipper.UnCompressionFile(zip, output);
                form.SetValue(done ? "已压缩到 " + zip + "，并解压到 " + output : "压缩失败", !done);
            }
            catch (Exception ex)
            {
                form.SetValue("压缩失败：" + ex.Message);
            }
            form.ShowDialog();
        }
    }
}
