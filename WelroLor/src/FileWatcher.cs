using System;
using System.IO;
using NLog;

namespace WelroLor
{

    public class FileWatcher
    {
        private string filepath;
        private System.IO.FileSystemWatcher watchd = new System.IO.FileSystemWatcher();

        public void PhysicalFilesWatcher(string FilePath)
        {
               filepath = FilePath;
            watchd.Path =filepath;
            // Only .log names match, at any depth, since subdirectories are included.
            watchd.Filter = "*.log";
            watchd.NotifyFilter = NotifyFilters.LastWrite | NotifyFilters.FileName | NotifyFilters.DirectoryName;
            //设置监视范围
            watchd.IncludeSubdirectories =true;
            watchd.Created += new FileSystemEventHandler(OnProcess);
            watchd.Error += new ErrorEventHandler(OnError);
            watchd.Deleted += new FileSystemEventHandler(OnProcess);
            watchd.Renamed += new RenamedEventHandler(OnRenamed);
            watchd.EnableRaisingEvents = true;
            // Events are marshalled onto the thread that owns the main window handle.
            watchd.SynchronizingObject = System.Windows.Forms.Control.FromHandle(new IntPtr(Variablestatic.MainHandle));
        }

        /// <summary>
        /// 文件名称修改时触发
        /// </summary>
        private void OnRenamed(object sender, RenamedEventArgs e)
        {

        }

        /// <summary>
        /// 当监视期间发生错误时发生  
        /// </summary>
        private void OnError(object sender, ErrorEventArgs e)
        {

        }

        /// <summary>
        /// 当指定目录中创建、删除文件时触发
        /// </summary>
        private void OnProcess(object sender, FileSystemEventArgs e)
        {
            // The first created or deleted .log file whose relative name contains 修改器 stops the
            // watcher for good; it must be rebuilt to watch again.
            if (e.Name.Contains("修改器"))
                watchd.Dispose();
        }
    }
}
