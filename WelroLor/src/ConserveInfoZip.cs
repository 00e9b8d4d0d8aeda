/*
 * Packs a folder tree into a Zip archive and unpacks one with SharpZipLib. Packing opens one
 * output stream at level 6 with the given password, and the private overload walks the tree
 * recursively, adding each file as an entry named by its path relative to the root with '/'
 * separators. Unpacking reads entries in stored order, skips names that could land outside the
 * output folder, creates folders and writes files. Both public methods return true, and failures
 * surface as exceptions.
 */
using System;

using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib;

using System.IO;

using Sunny.UI;

namespace WelroLor
{
    /// <summary>
    /// Zip压缩类
    /// </summary>
    public class ConserveInfoZip : OBRONOInfoClassDecompression
    {
        //压缩文件
        // DirPath 指定压缩包路径 —— 需要压缩得文件路径
        // FileName 指定压缩文件名 —— 压缩包名称（需要包括路径）
        public override bool CompressionFile(string DirPath, string FileName, string PassWord = "")
        {
            //创建压缩文件
            using (ZipOutputStream s = new ZipOutputStream(File.Create(FileName)))
            {
                //压缩质量和压缩速度的平衡点
                s.SetLevel(6);
                //压缩密码（空字符串为无密码）
                s.Password = PassWord;

                // The empty relative name gives top-level files bare entry names, and one
                // 4096-byte buffer is shared through the whole recursion.
                CompressionFile(DirPath, "", s, new byte[4096]);

                //结束压缩
                s.Finish();
                // Finish writes the central directory; disposing s then also closes the file
                // stream from File.Create, even when packing throws.
                s.Flush();
            }
            // Reached only when nothing threw, so the result is true.
            return true;
        }

        //压缩文件  附函数
        // RelPassName 相对路径
        // filePath 文件路径
        // s  压缩流
        // buffer 缓冲数组
        private void CompressionFile(string filePath, string RelPassName, ZipOutputStream s, byte[] buffer)
        {
            // Files of a folder are added before its subfolders are visited, and a folder with no
            // files produces no entry.
            DirectoryInfo Dir = new DirectoryInfo(filePath);
            foreach (FileInfo file in Dir.GetFiles())
            {
                // 打开压缩文件
                using (FileStream fs = File.OpenRead(file.FullName))
                {
                    //填充数组
                    int Number = -1;

                    // For example, RelPassName "docs" and file "a.txt" give the entry
                    // "docs/a.txt".
                    string AddString = (RelPassName == "" ? file.Name : RelPassName + "/" + file.Name);

                    //新建压缩实体
                    ZipEntry entry = new ZipEntry(AddString);
                    //添加文件信息
                    s.PutNextEntry(entry);

                    // Read returns 0 at end of file, and each chunk of up to 4096 bytes goes into
                    // the current entry.
                    while ((Number = fs.Read(buffer, 0, buffer.Length)) != 0)
                        s.Write(buffer, 0, Number);
                }
            }

            foreach (DirectoryInfo Dirs in Dir.GetDirectories())
            {
                // AddStr with 7 joins with '/', so RelPassName "docs" and folder "img" give
                // "docs/img" as the prefix for the next level.
                CompressionFile(Dir + @"\" + Dirs.Name, AddStr(7, Dirs.Name, RelPassName), s, buffer);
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

        //解压文件
        // FilePath 文件路径
        // OutFilePath 输出路径
        public override bool UnCompressionFile(string FilePath, string OutFilePath, string PassWord = "")
        {
            // ZipInputStream walks local entry headers one after another, so entries come out in
            // the order they were written.
            using (ZipInputStream s = new ZipInputStream(File.OpenRead(FilePath)))
            {
                s.Password = PassWord;

                ZipEntry entry;

                while ((entry = s.GetNextEntry()) != null)
                {
                    string entryName = entry.Name;

                    //只解压位于输出路径之内的条目
                    if (!IsRelativeEntryName(entryName))
                        continue;

                    //判断文件路径是否是文件夹
                    if (entryName.EndsWith("/"))
                    {
                        // The output path is joined by plain concatenation, so OutFilePath needs a
                        // trailing separator: "C:\out\" + "sub/" gives "C:\out\sub/".
                        Directory.CreateDirectory(OutFilePath + entryName);
                        continue;
                    }

                    // Creates parent folders for entries such as "a/b.txt" even when no "a/" entry
                    // came first.
                    string dirName = Path.GetDirectoryName(OutFilePath + entryName);
                    if (!string.IsNullOrEmpty(dirName))
                        Directory.CreateDirectory(dirName);

                    // File.Create overwrites a file that already exists at that path.
                    using (FileStream fw = File.Create(OutFilePath + entryName))
                    {
                        int Size = 2048;
                        byte[] Data = new byte[Size];

                        while (true)
                        {
                            // Read returns only the current entry's data and 0 at its end, which
                            // ends this file.
                            Size = s.Read(Data, 0, Data.Length);
                            if (Size > 0)
                            {
                                fw.Write(Data, 0, Size);
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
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
                // A segment longer than one character that is only dots and spaces is rejected, so
                // "../x" and "a/.../b" fail, while "." and empty segments from "a//b" pass.
                if (part.Length > 1 && part.Trim('.', ' ').Length == 0)
                    return false;
            }
            return true;
        }

    }
}
