namespace WelroLor
{
    /// <summary>
    /// Placeholder for rar: neither method reads or writes any file, and both report success.
    /// </summary>
    public class ConserveInfoRar:OBRONOInfoClassDecompression
    {
        //压缩文件
        // DirPath 指定压缩包路径 —— 需要压缩得文件路径
        // FileName 指定压缩文件名 —— 压缩包名称（需要包括路径）
        public override bool CompressionFile(string DirPath, string FileName, string PassWord = "")
        {
            // Returns true without creating any archive.
            return true;
        }

        //解压文件
        // FilePath 文件路径
        // OutFilePath 输出路径
        public override bool UnCompressionFile(string FilePath, string OutFilePath, string PassWord = "")
        {
            return true;
        }
    }
}
