/*
 * Shows the login dialog modally, then hooks global exception handlers, then runs the main form's
 * message loop. Both handlers go to one routine that shows a message box and writes the exception
 * message and stack trace to a Shift_JIS text file on the desktop. The main form is held in a
 * static field so the log can include its version.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Text;

namespace 電子文書回覧監視ツール
{
    static class Program
    {
        static Form1 form1;
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            //認証を行う
            Form2 login = new Form2();
            // ShowDialog blocks until the dialog closes, and the handlers are registered only
            // after it returns.
            login.ShowDialog();

            //エラー処理機構
            contingency();

            // form1 is assigned before Run starts the message loop, so later logs can read its
            // version.
            Application.Run(form1 = new Form1());
        }

        /// <summary>
        /// エラーがスローされたときの処理 その１
        /// </summary>
        static void contingency()
        {
            Application.ThreadException
                += new System.Threading.ThreadExceptionEventHandler(
                    threadException);
            System.Threading.Thread.GetDomain().UnhandledException
                += new UnhandledExceptionEventHandler(unhandledException);
        }

        /// <summary>
        /// エラーがスローされたときの処理 その２
        /// </summary>
        public static void threadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            //例外処理
            エラー処理(e.Exception);
            // Only this UI-thread handler calls Exit after logging.
            Application.Exit();
        }

        /// <summary>
        /// エラーがスローされたときの処理 その３
        /// </summary>
        public static void unhandledException(Object sender, UnhandledExceptionEventArgs e)
        {
            //例外処理
            エラー処理(e.ExceptionObject as Exception);
        }

        /// <summary>
        /// Programを強制終了するためのエラー処理
        /// </summary>
        /// <param name="ex"></param>
        static void エラー処理(Exception ex)
        {
            System.Windows.Forms.MessageBox.Show(
                System.Windows.Forms.Form.ActiveForm,
                "エラーが発生したのでプログラムを終了します。エラーログをデスクトップに記録します。",
                "監視ツール");

            string mydesktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            // Passing false overwrites any earlier log, so the file holds only the latest error.
            StreamWriter sw = new StreamWriter(mydesktop + "\\監視ツールエラーログ.txt", false, Encoding.GetEncoding("Shift_JIS"));
            // If form1 is still null, the null-conditional leaves the version blank.
            sw.WriteLine("監視ツール version " + form1?.version);
            sw.WriteLine("");
            sw.WriteLine(ex.Message);
            sw.WriteLine("");
            sw.WriteLine(ex.StackTrace);
            sw.Close();
        }
    }
}
