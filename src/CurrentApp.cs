/*
 * Static accessors for the application's name, version, file locations and a current time that can
 * be pinned to a fixed value for debugging. Init must run first. It records the executable path
 * that Path depends on, creates the per-user data folder, checks the first command-line argument
 * for "-debug", and then calls Load. Load opens the ini file inside that folder, so the folder has
 * to exist first. ErrorLogFile and IniPath are both built on DataPath, so both end up in the same
 * folder.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace OddsBoard
{
    class CurrentApp
    {
        /// <summary>
        /// アプリケーション名
        /// </summary>
        public static string Name
        {
            get
            {
                return "簡単！データマイニング";
            }
        }

        /// <summary>
        /// バージョン
        /// </summary>
        public static string Version
        {
            get
            {
                return "Ver." + Regex.Replace(Application.ProductVersion, @"\.\d+$", "");
            }
        }

        /// <summary>
        /// アプリケーション名とバージョン
        /// </summary>
        public static string NameWithVersion
        {
            get
            {
                return Name + "  " + Version;
            }
        }

        /// <summary>
        /// 実行ファイル名
        /// </summary>
        public static string ExeName
        {
            get
            {
                return System.IO.Path.GetFileName(System.Windows.Forms.Application.ExecutablePath);
            }
        }

        /// <summary>
        /// Stays null until Init runs, and Path is derived from it.
        /// </summary>
        public static string PathName { get; private set; }

        /// <summary>
        /// 実行ファイルのパス
        /// </summary>
        public static string Path
        {
            get
            {
                // The trailing backslash lets callers append a file name directly.
                return System.IO.Path.GetDirectoryName(PathName) + @"\";
            }
        }

        /// <summary>
        /// エラーログのファイル名
        /// </summary>
        public static string ErrorLogFile
        {
            get { return DataPath + "ErrorLog.txt"; }
        }

        /// <summary>
        /// iniファイル
        /// </summary>
        private static string IniPath
        {
            get
            {
                // The ini file is named after the full executable name, so "App.exe" gives
                // "App.exe.ini", and it is stored under DataPath rather than beside the
                // executable.
                return DataPath + CurrentApp.ExeName + ".ini";
            }
        }


        //デバッグ用

        public static bool IsDebug { get; private set; }

        /// <summary>
        /// 現在日時（デバッグ時は仮想日時として任意に設定する）
        /// </summary>
        public static DateTime Now
        {
            get
            {
                // DateTime.MinValue is the "not set" marker, so any other value in DebugDate
                // freezes Now at that moment.
                if (DebugDate == DateTime.MinValue)
                {
                    return DateTime.Now;
                }
                return DebugDate;
            }
        }
        /// <summary>
        /// A public field that is independent of IsDebug; setting it back to DateTime.MinValue
        /// returns Now to the system clock.
        /// </summary>
        public static DateTime DebugDate = DateTime.MinValue;

        /// <summary>
        /// 本日を表すID
        /// </summary>
        public static string DateID
        {
            get
            {
                // Eight digits of year, month and day taken from Now, so it follows DebugDate as
                // well.
                return Now.ToString("yyyyMMdd");
            }
        }

        /// <summary>
        /// アプリケーションデータを保存するフォルダのパス
        /// </summary>
        public static string DataPath
        {
            get
            {
                // Recomputed on every call: the local application data folder plus the product
                // name, ending with a backslash.
                return System.Environment.GetFolderPath(
                    System.Environment.SpecialFolder.LocalApplicationData) + @"\"
                    + System.Windows.Forms.Application.ProductName + @"\";

            }
        }

        public static void Init()
        {
            PathName = Application.ExecutablePath;
            // The folder must exist before Load, because the ini file lives inside it.
            if (!Directory.Exists(DataPath))
            {
                Directory.CreateDirectory(DataPath);
            }

            string arg1 = "";

            string[] args = System.Environment.GetCommandLineArgs();
            // args[0] is the program itself, so only the first real argument is checked, as an
            // exact case-sensitive match.
            if (args.Length >= 2)
            {
                arg1 = args[1];
            }

            if (arg1 == "-debug")
            {
                IsDebug = true;
            }

            Load();
        }

        public static void Save()
        {
            LibIniFile.IniFile ini = new LibIniFile.IniFile(IniPath);
            ini.Section = "Data";
        }

        public static void Load()
        {
            LibIniFile.IniFile ini = new LibIniFile.IniFile(IniPath);
            // The section is set first so that GetValue reads LastUpdate from "Data", with the
            // current Now text as the fallback.
            ini.Section = "Data";
            ini.GetValue("LastUpdate", Now.ToString());
        }
    }
}
