/*
 * Drives the library's forms and file helpers through real modal dialogs. Ui.WhenShown queues a
 * timer that acts on the dialog from inside its modal loop, so each call that opens a dialog can
 * return. Covers the message dialog, the Example program run in-process, the CA password form,
 * folder-path checks, the save dialog and FileWatcher. The watcher test reads the private watchd
 * field to learn when watching stops, and pumps messages itself because FileWatcher marshals its
 * events onto the main window's thread.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WelroLor;
using Xunit;

namespace Security.Tests
{
    public class FormsTests
    {
        [Fact]
        public void MessageFormShowsTheTextAndIconAndClosesWithOk()
        {
            using (MessageShowInformationForm form = new MessageShowInformationForm())
            {
                form.SetValue("文件已保存", false);
                Assert.Equal("文件已保存", form.label_title.Text);
                Assert.NotNull(form.pictureBox_info.Image);
                Assert.NotNull(form.pictureBox1.Image);

                // The AcceptButton is the dialog's OK button, and clicking it must end ShowDialog
                // with DialogResult.OK.
                Ui.WhenShown(f => ((Button)f.AcceptButton).PerformClick());
                Assert.Equal(DialogResult.OK, form.ShowDialog());
            }
        }

        [Fact]
        public void ExamplePacksAndUnpacksTheFolderAndShowsTheOutcome()
        {
            string dir = Path.Combine(Ui.NewFolder(), "docs");
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            File.WriteAllText(Path.Combine(dir, "sub", "a.txt"), "投标");
            string shown = null;
            Ui.WhenShown(f =>
            {
                shown = Ui.Find<Label>(f, "label_title").Text;
                ((Button)f.AcceptButton).PerformClick();
            });

            // Runs Example's Main in this process with the folder as its only argument; its
            // closing dialog is handled by the WhenShown handler above.
            System.Reflection.Assembly.Load("Example").EntryPoint.Invoke(null, new object[] { new[] { dir } });

            Assert.StartsWith("已压缩到", shown);
            // Example unpacks into the folder name plus "_unzip" and keeps the subfolders.
            Assert.Equal("投标", File.ReadAllText(Path.Combine(dir + "_unzip", "sub", "a.txt")));
        }

        [Fact]
        public void CAPasswordFormHandsBackTheTypedText()
        {
            using (CAVerufucationDecryptForm form = new CAVerufucationDecryptForm())
            {
                Ui.WhenShown(f =>
                {
                    // textBox1 and uiButton1 are the names the form gives its input field and its
                    // button.
                    Ui.Find<TextBox>(f, "textBox1").Text = "123456";
                    Ui.Find<Button>(f, "uiButton1").PerformClick();
                });
                Assert.Equal(DialogResult.OK, form.ShowDialog());
                Assert.Equal("123456", form.textBox1.Text);
            }
        }

        [Fact]
        public void IsValidFolderPathOnlyForAnExistingFolder()
        {
            string dir = Ui.NewFolder();
            File.WriteAllText(Path.Combine(dir, "file.txt"), "");

            Assert.True(CreateFileClass.IsValidFolderPath(dir));
            Assert.False(CreateFileClass.IsValidFolderPath(Path.Combine(dir, "missing")));
            Assert.False(CreateFileClass.IsValidFolderPath(Path.Combine(dir, "file.txt")));
            // An empty string counts as invalid rather than throwing.
            Assert.False(CreateFileClass.IsValidFolderPath(""));
        }

        [Fact]
        public void SaveFilePathGivesTheTypedPathOrNullOnCancel()
        {
            string dir = Ui.NewFolder();
            Ui.WhenShown(f =>
            {
                // The dialog's file name box is found as the ComboBox holding the default name
                // "bid.txt"; typing a new name makes the call return that name inside dir.
                f.Controls.OfType<ComboBox>().Single(c => c.Text == "bid.txt").Text = "typed.txt";
                ((Button)f.AcceptButton).PerformClick();
            });
            Assert.Equal(Path.Combine(dir, "typed.txt"), CreateFileClass.SaveFilePath("文本文件(*.txt)|*.txt", "保存", dir, "bid.txt"));

            Ui.WhenShown(f => f.Close());
            // A cancelled dialog must give null.
            Assert.Null(CreateFileClass.SaveFilePath("文本文件(*.txt)|*.txt", "保存", dir, "bid.txt"));
        }

        [Fact]
        public void FileWatcherStopsAtAModifierLog()
        {
            string dir = Ui.NewFolder();
            using (Form main = new Form())
            {
                // Reading Handle creates the form's window, so FileWatcher has a live window to
                // marshal its events onto.
                Variablestatic.MainHandle = main.Handle.ToInt32();
                FileWatcher watcher = new FileWatcher();
                watcher.PhysicalFilesWatcher(dir);
                bool stopped = false;
                // The private watchd field is read by reflection and treated as a Component, so
                // its Disposed event signals that watching has stopped.
                var watchd = (System.ComponentModel.Component)typeof(FileWatcher).GetField("watchd", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(watcher);
                watchd.Disposed += (s, e) => stopped = true;

                // Neither a .log file without "修改器" in its name nor a .txt file with it may stop
                // the watcher; only a .log file whose name contains it does.
                File.WriteAllText(Path.Combine(dir, "normal.log"), "");
                File.WriteAllText(Path.Combine(dir, "修改器.txt"), "");
                // Pumps for the full 1.5 seconds with no early exit, so any late event has been
                // handled before the check.
                Pump(() => false, 1500);
                Assert.False(stopped);

                File.WriteAllText(Path.Combine(dir, "游戏修改器.log"), "");
                Pump(() => stopped, 10000);
                Assert.True(stopped);
            }
        }

        /// <summary>
        /// Runs the message loop until done() is true or the time is up; DoEvents lets events
        /// marshalled onto this thread run, and the 20 ms sleep keeps the loop from spinning.
        /// </summary>
        static void Pump(Func<bool> done, int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }
    }
}
