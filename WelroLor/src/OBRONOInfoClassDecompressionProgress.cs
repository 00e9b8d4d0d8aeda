using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using Sunny.UI;
using WelroLor;
using ICSharpCode.SharpZipLib.Zip;

namespace WelroLor
{
    /// <summary>
    /// A variant of the compression base class that also takes the page and the name of the control
    /// that shows progress text, which is updated as data is copied.
    /// Subclasses must report success through the bool result.
    /// </summary>
    public abstract class OBRONOInfoClassDecompressionProgress
    {
        //压缩文件
        // DirPath 指定压缩包路径 —— 需要压缩得文件路径
        // FileName 指定压缩文件名 —— 压缩包名称（需要包括路径）
        // page 给页面进度条赋值的页面对象
        // ProgressBarText 给页面进度条赋值得控件对象
        /// <summary>
        /// An empty PassWord means the archive gets no password.
        /// </summary>
        public abstract bool CompressionFile(string DirPath, string FileName, UIPage page, string ProgressBarText, string PassWord = "");

        //解压文件
        // FilePath 文件路径
        // OutFilePath 输出路径
        // page 给页面进度条赋值的页面对象
        // ProgressBarText 给页面进度条赋值得控件对象
        public abstract bool UnCompressionFile(string FilePath, string OutFilePath, UIPage page, string ProgressBarText, string PassWord = "");
    }
}
