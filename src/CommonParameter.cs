/*
 * Loads a shared parameter DataSet from XML and picks its source in stages: a folder named in a
 * local cache file next to the executable, else a fixed server share, else the cache itself. A
 * successful network read is copied over the local cache. The static folder and message fields
 * record where the data came from. write saves to that same folder, so read or readCache must run
 * first.
 */
using System;
using System.Text;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Threading;

namespace 電子文書回覧監視ツール
{
    static class CommonParameter
    {
        /// <summary>
        /// Set by read and readCache; write compares it with the base directory to choose which
        /// file name it saves to.
        /// </summary>
        public static string folder;
        public static string message;

        public static DataSet read()
        {
            // Both are reset on each call so values from an earlier call are not kept.
            message = "";
            folder = "";
            //相対パスの決定
            DataSet dataset1 = new DataSet();
            try
            {
                // A missing or unreadable cache file lands in the outer catch, which falls back to
                // the fixed share.
                dataset1.ReadXml(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CachedCommonParameter.xml"));

                try
                {
                    // A cache file without the table or without a first row throws here, and the
                    // inner catch uses the same fixed share.
                    folder = dataset1.Tables["構成"].Rows[0]["共通パラメータフォルダ"].ToString();
                    message = "共通パラメータ入手先：指定された場所";
                }
                catch
                {
                    folder = @"\\fileserver.example\documentcontrol";
                    message = "共通パラメータ入手先：固定の想定サーバ";
                }

            }
            catch
            {
                message = "共通パラメータ入手先：固定の想定サーバー";
                folder = @"\\fileserver.example\documentcontrol";
            }

            //ネットワークから入手
            try
            {
                // A new DataSet is needed because ReadXml merges into whatever the set already
                // holds, which here is the cache just read.
                dataset1 = new DataSet();
                // Only a failed network read reaches the catch below, since cache write failures
                // are caught inside the loop.
                dataset1.ReadXml(Path.Combine(folder, "commonparameter.xml"));

                bool success = false;
                int count = 0;
                // Retries every 700 ms, 3 times at most; the file is opened anew for each try, and a
                // cache that can't be written leaves the network data in use.
                do
                {
                    try
                    {
                        using (StreamWriter sw = new StreamWriter(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CachedCommonParameter.xml"), false, Encoding.UTF8))
                        {
                            dataset1.WriteXml(sw);
                        }
                        success = true;
                    }
                    catch
                    {
                        Thread.Sleep(700);
                    }
                } while (success == false && ++count < 3);

            }
            catch (Exception)
            {
                // Setting folder to the base directory makes a later write target the cache file
                // instead of the share.
                folder = AppDomain.CurrentDomain.BaseDirectory;
                message = "共通パラメータ入手先：ローカルキャッシュ";
                // Not guarded, so an unreadable cache here throws to the caller.
                dataset1.ReadXml(Path.Combine(folder, "CachedCommonParameter.xml"));
            }

            return dataset1;
        }

        public static DataSet readCache()
        {
            DataSet dataset1 = new DataSet();
            // As in read's fallback, this makes write save to the cache file.
            folder = AppDomain.CurrentDomain.BaseDirectory;
            message = "共通パラメータ入手先：ローカルキャッシュ";
            try
            {
                dataset1.ReadXml(Path.Combine(folder, "CachedCommonParameter.xml"));
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("CachedCommonParameterが読み込めません");
                Application.Exit();
            }
            return dataset1;
        }

        public static void write(DataSet dataset1)
        {
            // On Cancel nothing is written.
            DialogResult dr = System.Windows.Forms.MessageBox.Show(folder + "に保存します。良いですか？", "確認", MessageBoxButtons.OKCancel);
            StreamWriter sw;


            if (dr == DialogResult.OK)
            {
                try
                {
                    // Exact string match, true only after a cache fallback or readCache, since
                    // both assign this same value.
                    if (folder == AppDomain.CurrentDomain.BaseDirectory)
                    {
                        sw = new StreamWriter(Path.Combine(folder, "CachedCommonParameter.xml"), false, Encoding.UTF8);
                    }
                    else
                    {
                        sw = new StreamWriter(Path.Combine(folder, "commonparameter.xml"), false, Encoding.UTF8);
                    }

                    using (sw)
                    {
                        dataset1.WriteXml(sw);
                    }
                    System.Windows.Forms.MessageBox.Show("共通パラメータ(commonparameter.xml)を\r" + folder + "\rへ保存しました");
                }
                catch (Exception err)
                {
                    // Errors are shown to the user and not rethrown.
                    MessageBox.Show("共通パラメータ(commonparameter.xml)は、\r" + folder + "\rへの保存が出来ませんでした\r\r" + err.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

        }
    }

    /// <summary>
    /// Its signature matches FileSystemWatcher's Changed, Created and Deleted handlers; the next
    /// one matches Renamed.
    /// </summary>
    delegate void DelegateFileSystemEvent(object source, System.IO.FileSystemEventArgs e);
    delegate void DelegateRenamedEvent(object source, System.IO.RenamedEventArgs e);
    delegate void DelegatesetComment(string trackingperson, string dir, string doc, string comment, string priority);
    delegate void DelegatereplaceComment(string dir, string doc, string comment, string priority);
    delegate void DelegatesetMemo(string dir, string doc, string memoy);

}
