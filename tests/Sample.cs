/*
 * Loads the sample JV-Data once, following the program's own start-up steps. It gives tests
 * reflection helpers to read private fields, call methods, raise clicks and list the visible
 * runner rows. RaceList is lazy, so the first test that touches it performs the whole load.
 * Program, Race and Rows all share that single loaded state, which is why parallel runs are
 * disabled.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using OddsBoard;
using Xunit;

// 単一のJV-Link、騎手・レースマスタ（シングルトン）を共有するので順に実行する
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OddsBoard.Tests
{
    /// <summary>
    /// サンプルデータ（stubs/jvdata）をプログラムと同じ手順で一度だけ読み込む
    /// </summary>
    static class Sample
    {
        public const string Nakayama1R = "2026121206050301";
        public const string Nakayama11R = "2026121206050311";
        public const string Hanshin1R = "2026121209050301";
        public const string Chukyo1R = "2026121207050301";
        public const string Sunday1R = "2026121306050401";

        static readonly Lazy<frmRaceList> m_List = new Lazy<frmRaceList>(Load);

        public static frmRaceList RaceList => m_List.Value;

        public static RaceProgram Program => Get<RaceProgram>(RaceList, "m_RaceProgram");

        public static Race Race(string id) => Program.Races.Single(r => r.ID == id);

        static frmRaceList Load()
        {
            // 本日は土曜日の正午
            CurrentApp.DebugDate = new DateTime(2026, 12, 12, 12, 0, 0);
            // Program.Main がウィンドウの前にすること（exeのフォルダから起動）
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            // The debug date and working directory are set before Init and before CodeTable.csv is
            // read by a relative path.
            CurrentApp.Init();
            CodeConverter.GetInstance().Read("CodeTable.csv");
            foreach (var day in new[] { "20261212", "20261213" })
            {
                // Deleting both days' prediction files keeps marks saved by an earlier run out of
                // YosouTests.
                File.Delete(YosouFile.DataPath + day + ".txt");
            }
            var list = new frmRaceList();
            // formShownCallBack is called directly with a progress form whose callback does
            // nothing.
            list.formShownCallBack(new frmProgress(p => { }));
            return list;
        }

        public static T Get<T>(object obj, string name)
        {
            // Finds an instance field, public or not. A wrong name makes GetField return null, and
            // the call then throws.
            return (T)obj.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(obj);
        }

        public static object Call(object obj, string name, params object[] args)
        {
            return obj.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(obj, args);
        }

        /// <summary>
        /// 画面のクリックと同じくClickイベントを起こす
        /// </summary>
        public static void Click(Control ctl)
        {
            // OnClick is protected on Control, so it is reached through reflection.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(ctl, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// 表示中の出走馬の行（上から）
        /// </summary>
        public static Uma[] Rows => ctlUmaPanel.Panels.Where(p => Get<bool>(p, "isValid")).Select(p => Get<Uma>(p, "m_Uma")).ToArray();

        public static string Text(object obj, string name) => Get<Control>(obj, name).Text;

        /// <summary>
        /// 手作りのJV-Dataレコード（位置はShift_JISのバイト、1始まり）。fields は 位置, 文字列 の並び
        /// </summary>
        public static string Record(string spec, int length, params object[] fields)
        {
            var sjis = Encoding.GetEncoding("shift_jis");
            // The spaces fill length minus two bytes, and the appended CR LF restores the full
            // length. Positions are 1-based, hence the -1.
            byte[] bytes = Enumerable.Repeat((byte)' ', length - 2).ToArray();
            sjis.GetBytes(spec).CopyTo(bytes, 0);
            for (int i = 0; i < fields.Length; i += 2)
            {
                sjis.GetBytes((string)fields[i + 1]).CopyTo(bytes, (int)fields[i] - 1);
            }
            return sjis.GetString(bytes) + "\r\n";
        }
    }
}
