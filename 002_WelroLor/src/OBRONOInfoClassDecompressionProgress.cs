using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using Sunny.UI;
using WelroLor;
using ICSharpCode.SharpZipLib.Zip;

namespace WelroLor
{
    /// <summary>
    /// Subclasses must report success through the bool result.
    /// </summary>
    public abstract class OBRONOInfoClassDecompressionProgress
    {

        /// <summary>
        /// An empty PassWord means the archive gets no password.
        /// </summary>
        public abstract bool CompressionFile(string DirPath, string FileName, UIPage page, string ProgressBarText, string PassWord = "");


        public abstract bool UnCompressionFile(string FilePath, string OutFilePath, UIPage page, string ProgressBarText, string PassWord = "");
    }
}
