using System;
using System.IO;
using System.Windows.Forms;

namespace 電子文書回覧監視ツール
{
    /// <summary>
    /// 回覧フォルダの監視。FileSystemWatcher のイベントはワーカースレッドで来るので、
    /// form1.Invoke で UI スレッドの Form1 へ渡す。
    /// </summary>
    public class Folder
    {
        public Form1 form1;
        private FileSystemWatcher watcher;

        public Folder(Form1 form1, string path)
        {
            this.form1 = form1;
            watcher = new FileSystemWatcher(path);
            watcher.Created += new FileSystemEventHandler(watcher_Created);
            watcher.Deleted += new FileSystemEventHandler(watcher_Deleted);
            watcher.Renamed += new RenamedEventHandler(watcher_Renamed);
            watcher.EnableRaisingEvents = true;
            //画面を閉じたら監視をやめる
            form1.FormClosed += new FormClosedEventHandler(監視終了);
        }

        private void watcher_Created(object source, FileSystemEventArgs e)
        {
            form1.Invoke(new DelegateFileSystemEvent(form1.created), new object[] { source, e });
        }

        private void watcher_Deleted(object source, FileSystemEventArgs e)
        {
            form1.Invoke(new DelegateFileSystemEvent(form1.deleted), new object[] { source, e });
        }

        private void watcher_Renamed(object source, RenamedEventArgs e)
        {
            form1.Invoke(new DelegateRenamedEvent(form1.renamed), new object[] { source, e });
        }

        private void 監視終了(object sender, FormClosedEventArgs e)
        {
            watcher.Dispose();
        }
    }
}
