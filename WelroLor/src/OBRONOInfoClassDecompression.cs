using System.Diagnostics;

namespace WelroLor
{
    /// <summary>
    /// 压缩解压类
    /// </summary>
    public abstract class OBRONOInfoClassDecompression
    {
        //压缩文件
        // DirPath 指定压缩包路径 —— 需要压缩得文件路径
        // FileName 指定压缩文件名 —— 压缩包名称（需要包括路径）
        public abstract bool CompressionFile(string DirPath, string FileName, string PassWord = "");

        //解压文件
        // FilePath 文件路径
        // OutFilePath 输出路径
        public abstract bool UnCompressionFile(string FilePath, string OutFilePath, string PassWord = "");

        //运行压缩程序的命令行，返回是否以0退出
        // Program 压缩程序（7z、rar）
        // Arguments 命令行参数
        protected static bool RunArchiver(string Program, string Arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo(Program, Arguments);
            info.UseShellExecute = false;
            info.CreateNoWindow = true;
            // A closed input: an archiver that asks for a password reads its end and fails.
            info.RedirectStandardInput = true;
            using (Process process = Process.Start(info))
            {
                process.StandardInput.Close();
                process.WaitForExit();
                return process.ExitCode == 0;
            }
        }

        //密码参数，无密码时为空
        protected static string PasswordSwitch(string PassWord)
        {
            return string.IsNullOrEmpty(PassWord) ? "" : " \"-p" + PassWord + "\"";
        }
    }
}
