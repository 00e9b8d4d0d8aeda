using System.IO;
using System.Windows.Forms;

namespace WelroLor
{
    public class CreateFileClass
    {
        public static bool IsValidFolderPath(string FilePath)
        {
            // Only a non-empty path of an existing folder is valid.
            return !string.IsNullOrEmpty(FilePath) && Directory.Exists(FilePath);
        }
        /// <summary>
        /// 弹出文件保存窗口
        /// </summary>
        /// <param name="Filter">文件保存的类型(文本文件(*.txt)|*.txt|Excel 工作簿(*.xls)|*.xls)</param>
        /// <param name="Title">保存窗口标题</param>
        /// <param name="InitialPath">本地默认文件夹地址</param>
        /// <param name="FileName">保存的文件名称</param>
        /// <returns>返回文件保存地址</returns>
        public static string SaveFilePath(string Filter, string Title = "", string InitialPath = "", string FileName = "", bool IsDirectcry = true)
        {
            // A cancelled dialog gives null, so callers must handle null before using the result as a path.
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = Filter;
                dialog.Title = Title;
                dialog.FileName = FileName;
                if (IsValidFolderPath(InitialPath))
                    dialog.InitialDirectory = InitialPath;
                dialog.RestoreDirectory = IsDirectcry;
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
            }
        }
    }
}
