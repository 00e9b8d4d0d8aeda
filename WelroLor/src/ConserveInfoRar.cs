namespace WelroLor
{
    /// <summary>
    /// Rar压缩类: runs WinRAR's command line, rar, and reports whether it exited with 0.
    /// </summary>
    public class ConserveInfoRar:OBRONOInfoClassDecompression
    {
        //压缩文件
        // DirPath 指定压缩包路径 —— 需要压缩得文件路径
        // FileName 指定压缩文件名 —— 压缩包名称（需要包括路径）
        public override bool CompressionFile(string DirPath, string FileName, string PassWord = "")
        {
            return RunArchiver("rar", "a -r -ep1" + PasswordSwitch(PassWord) + " \"" + FileName + "\" \"" + DirPath + "/*\"");
        }

        //解压文件
        // FilePath 文件路径
        // OutFilePath 输出路径
        public override bool UnCompressionFile(string FilePath, string OutFilePath, string PassWord = "")
        {
            return RunArchiver("rar", "x -y" + PasswordSwitch(PassWord) + " \"" + FilePath + "\" \"" + OutFilePath + "/\"");
        }
    }
}
