/*
 * Starts the WinForms application. It hooks two global exception handlers, loads app info and the
 * code table, and takes a named mutex so that only one instance runs frmRaceList at a time. Both
 * handlers route to ShowErrorMessage, which appends the error to a Shift_JIS log file and then
 * shows it in a dialog.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;

using AxJVDTLabLib;

namespace OddsBoard
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Catches exceptions thrown on the UI thread while the message loop is running.
            Application.ThreadException += Application_ThreadException;

            // Catches exceptions from any other thread that nothing handled.
            AppDomain.CurrentDomain.UnhandledException += Application_UnhandledException;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // アプリケーション情報を初期化
            CurrentApp.Init();

            // コード表　リストの初期化
            CodeConverter.GetInstance().Read("CodeTable.csv");

            // ミューテックスの名前を決める
            string mutexName = CurrentApp.ExeName + "Mutex";

            // Records whether this process owns the mutex, so the finally block releases it only
            // in that case.
            bool ret = false;
            // The name comes from the exe name, so every running copy of the same exe shares one
            // mutex.
            var mu = new System.Threading.Mutex(false, mutexName);
            try{
                // ミューテックスの初期所有権を要求する
                try
                {
                    // With a zero timeout WaitOne returns false at once when another process holds
                    // the mutex, instead of blocking.
                    ret = mu.WaitOne(0, false);
                }
                catch (System.Threading.AbandonedMutexException)
                {
                    // An abandoned mutex still passes ownership to this waiter, so it counts as
                    // acquired.
                    ret = true;
                }
                if (!ret)
                {
                    // 多重起動しました
                    Common.ShowErrorMessage("多重起動はできません。");
                    // Returning here still runs finally; ret is false, so the mutex is only
                    // closed, not released.
                    return;
                }

                // Blocks until the main form closes, and the mutex stays held for that whole time.
                Application.Run(new frmRaceList());
            }
            finally{
                // ミューテックスを解放する
                if (ret)
                {
                    mu.ReleaseMutex();
                }

                // ミューテックスを破棄する
                mu.Close();
            }
        }

        /// <summary>
        /// Applicationスレッドで例外が発生した時に実行する処理
        /// </summary>
        public static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            // 例外情報を表示
            ShowErrorMessage(e.Exception);
        }

        /// <summary>
        /// 未処理の例外が発生したときに実行する処理
        /// </summary>
        public static void Application_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject may not be an Exception, and such objects are ignored.
            Exception ex = e.ExceptionObject as Exception;
            if (ex != null)
            {
                // 例外情報を表示
                ShowErrorMessage(ex);
            }
        }

        /// <summary>
        /// エラーダイアログを表示し、ログファイルに記録
        /// </summary>
        /// <param name="ex"></param>
        public static void ShowErrorMessage(Exception ex)
        {
            // Builds the text once and uses it for both the log entry and the dialog.
            string s =
                "【エラー内容】" + Environment.NewLine +
                ex.Message + Environment.NewLine +
                Environment.NewLine +
                "【スタックトレース】" + Environment.NewLine +
                ex.StackTrace;

            // Any failure while logging or showing the message is swallowed, so the error handlers
            // cannot throw again. A logging failure still leaves the dialog to be shown.
            try
            {
                var sjis = System.Text.Encoding.GetEncoding("shift_jis");
                // 文字コードを指定して StreamWriter を作成
                using (StreamWriter sw = new StreamWriter(
                    CurrentApp.ErrorLogFile,
                    true,
                    sjis))
                {
                    sw.WriteLine("---------------------------------------------");
                    sw.WriteLine(CurrentApp.Now.ToString());
                    sw.WriteLine();
                    sw.WriteLine(s);
                }
            }
            catch
            {
            }
            try
            {
                // Runs even if writing the log failed, because the two steps sit in separate try
                // blocks.
                Common.ShowErrorMessage("エラーが発生しました。開発元にお知らせください" + Environment.NewLine + Environment.NewLine + s);
            }
            catch
            {
            }
        }
    }
}
