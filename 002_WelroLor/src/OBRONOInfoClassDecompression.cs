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
    }
}
