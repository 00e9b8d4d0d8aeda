/*
 * Does the same Zip packing and unpacking as the plain class, but also writes a whole-number
 * percentage as text into a control on a UIPage. It calls Application.DoEvents during the work so
 * that the window keeps handling messages. Packing first counts every file in the tree into
 * fileCount and resets fileNum, then packs, updating the text after each written chunk from the
 * number of files already finished. Unpacking reads the archive twice: once to count file entries,
 * and once to extract them with the same percentage.
 */
using System;

using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib;
using System.Windows.Forms;

using Sunny.UI;

namespace WelroLor
{
    //Zip压缩和解压类
    public class ConserveInfoZipProgress : OBRONOInfoClassDecompressionProgress
    {
        /// <summary>
        /// Set from the file count before packing begins; the progress text shows the share of
        /// files already packed.
        /// </summary>
        private int fileCount;

        //已压缩的文件数量
        private int fileNum;

        //压缩文件
        // DirPath 指定压缩包路径 —— 需要压缩得文件路径
        // FileName 指定压缩文件名 —— 压缩包名称（需要包括路径）
        // page 给页面进度条赋值的页面对象
        // ProgressBarText 给页面进度条赋值得控件对象
        public override bool CompressionFile(string DirPath, string FileName, UIPage page, string ProgressBarText, string PassWord = "")
        {
            //计算压缩文件  需要记录进度条
            fileCount = CompressionFile(DirPath);
            // Resets the counter so a second call on the same instance starts again at 0.
            fileNum = 0;

            //创建压缩文件
            using (ZipOutputStream s = new ZipOutputStream(File.Create(FileName)))
            {
                //压缩质量和压缩速度的平衡点
                s.SetLevel(6);
                //压缩密码（空字符串为无密码）
                s.Password = PassWord;

                // Reaches the recursive overload that takes the page, which reads fileCount and
                // fileNum from the fields.
                CompressionFile(DirPath, "", s, new byte[4096], page, ProgressBarText);

                //结束压缩
                s.Finish();
                s.Flush();
            }
            return true;
        }

        //计算文件数量
        // filePath 文件路径
        // return 返回读取数量
        private int CompressionFile(string filePath)
        {
            // Totals files recursively, so a root with 2 files and one subfolder with 3 gives 5.
            // Folders themselves are not counted.
            int num = 0;

            DirectoryInfo Dir = new DirectoryInfo(filePath);

            foreach (DirectoryInfo Dirs in Dir.GetDirectories())
                num += CompressionFile(Dir + @"\" + Dirs.Name);

            return (num += Dir.GetFiles().Length);
        }

        //压缩文件  附函数
        // RelPassName 相对路径
        // filePath 文件路径
        // s  压缩流
        // buffer 缓冲数组
        private void CompressionFile(string filePath, string RelPassName, ZipOutputStream s, byte[] buffer, UIPage page, string ProgressBarText)
        {
            // Runs pending window messages, such as repaints and clicks, before each folder is
            // scanned.
            Application.DoEvents();

            DirectoryInfo Dir = new DirectoryInfo(filePath);

            foreach (FileInfo file in Dir.GetFiles())
            {
                Application.DoEvents();

                // 打开压缩文件
                using (FileStream fs = File.OpenRead(file.FullName))
                {
                    //填充数组
                    int Number = -1;

                    string AddString = (RelPassName == "" ? file.Name : RelPassName + "/" + file.Name);

                    //新建压缩实体
                    ZipEntry entry = new ZipEntry(AddString);
                    //添加文件信息
                    s.PutNextEntry(entry);

                    // The percentage uses files already finished. With 4 files, the text stays at
                    // 50 while the third is written.
                    while ((Number = fs.Read(buffer, 0, buffer.Length)) != 0)
                    {
                        s.Write(buffer, 0, Number);
                        //显示进度条
                        page.SetControlText(ProgressBarText, Convert.ToInt32(((float)fileNum / fileCount) * 100).ToString());
                    }
                }
                // Counted after the entry is written. An empty file still counts, but it sets no
                // text because its read loop never runs.
                fileNum++;
            }

            foreach (DirectoryInfo Dirs in Dir.GetDirectories())
            {
                // Same prefix building as the plain class, and the page and control name are
                // passed down unchanged.
                CompressionFile(Dir + @"\" + Dirs.Name, AddStr(7, Dirs.Name, RelPassName), s, buffer, page, ProgressBarText);
            }
        }

        //拼接字符串
        // num 类型（7为真） 0为假（如果数字不对就返回假）
        // Dir  文件夹名 
        // RelStr  相对路径
        private string AddStr(int num, string Dir, string RelStr)
        {
            // 7 joins with '/', and any other value joins with '\'.
            if (num == 7)
                return (RelStr == "" ? Dir : RelStr + @"/" + Dir);
            else
                return (RelStr == "" ? Dir : RelStr + @"\" + Dir);
        }

        //计算压缩包内文件数量
        // filePath 压缩包路径
        // return 返回文件数量
        private int UnCompressionFileCount(string filePath, string PassWord)
        {
            // Counts every name that does not end in '/', including names that extraction later
            // skips as unsafe.
            int num = 0;

            using (ZipInputStream s = new ZipInputStream(File.OpenRead(filePath)))
            {
                s.Password = PassWord;

                ZipEntry entry;

                while ((entry = s.GetNextEntry()) != null)
                {
                    if (!entry.Name.EndsWith("/"))
                        num++;
                }
            }

            return num;
        }

        //解压文件
        // FilePath 文件路径
        // OutFilePath 输出路径
        public override bool UnCompressionFile(string FilePath, string OutFilePath, UIPage page, string ProgressBarText, string PassWord = "")
        {
            // The count is taken in a separate full pass before extraction opens the file again.
            int Count = UnCompressionFileCount(FilePath, PassWord);

            using (ZipInputStream s = new ZipInputStream(File.OpenRead(FilePath)))
            {
                s.Password = PassWord;

                // Number of files written so far, and the numerator of the percentage.
                int num = 0;

                ZipEntry entry;

                while ((entry = s.GetNextEntry()) != null)
                {
                    Application.DoEvents();

                    string entryName = entry.Name;

                    //只解压位于输出路径之内的条目
                    if (!IsRelativeEntryName(entryName))
                        continue;

                    //判断文件路径是否是文件夹
                    if (entryName.EndsWith("/"))
                    {
                        Directory.CreateDirectory(OutFilePath + entryName);
                        continue;
                    }

                    string dirName = Path.GetDirectoryName(OutFilePath + entryName);
                    if (!string.IsNullOrEmpty(dirName))
                        Directory.CreateDirectory(dirName);

                    // The output path is joined by plain concatenation, so OutFilePath needs a
                    // trailing separator.
                    using (FileStream fw = File.Create(OutFilePath + entryName))
                    {
                        int Size = 2048;
                        byte[] Data = new byte[Size];

                        while (true)
                        {
                            Application.DoEvents();
                            Size = s.Read(Data, 0, Data.Length);
                            if (Size > 0)
                            {
                                fw.Write(Data, 0, Size);
                                // With Count 4 and num 1, the text is "25". Each file's own bytes
                                // do not move the value until num grows.
                                page.SetControlText(ProgressBarText, Convert.ToInt32(((float)num / Count) * 100).ToString());
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                    // Skipped entries and folder entries continue before this line, so only
                    // written files advance num.
                    num++;
                }
            }

            return true;
        }

        //判断压缩实体名称是否为不含上级目录的相对路径
        private static bool IsRelativeEntryName(string entryName)
        {
            // Rejects rooted names such as "/x" or "\x", and any name with a colon such as "C:x".
            if (Path.IsPathRooted(entryName) || entryName.IndexOf(':') >= 0)
                return false;
            foreach (string part in entryName.Split('/', '\\'))
            {
                // A segment longer than one character that is only dots and spaces, such as "..",
                // is rejected, while "." and empty segments pass.
                if (part.Length > 1 && part.Trim('.', ' ').Length == 0)
                    return false;
            }
            return true;
        }

    }
}
