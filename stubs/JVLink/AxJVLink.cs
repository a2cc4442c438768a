// 代替（スタブ）：JRA-VAN Data Lab. の JV-Link（ActiveX コントロール AxJVDTLabLib.AxJVLink）と、
// その先のデータ配信サービスの代わり。ここでは手に入らないので、本プログラムが呼ぶメンバーだけを持ち、
// JV-Data のレコードをファイルから渡す。JV-Link 自身の設定ダイアログと利用キーの認証は作らない。
//
// データフォルダ：環境変数 JVLINK_DATA、なければ実行ファイルの横の jvdata。
// 1 要求 1 ファイル（Shift_JIS、1 行 1 レコード）：JVOpen は <dataspec>.txt、JVRTOpen は <dataspec>_<key>.txt。
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace AxJVDTLabLib
{
    public class AxJVLink : Control, ISupportInitialize
    {
        static readonly Encoding sjis = Encoding.GetEncoding("shift_jis");

        string[] m_Lines = new string[0];
        int m_Pos;
        string m_FileName = "";

        public AxJVLink()
        {
            // 実行時には見えない
            Visible = false;
        }

        /// <summary>
        /// 使わない（デザイナーが設定するだけ）
        /// </summary>
        public AxHost.State OcxState { get; set; }

        public void BeginInit() { }
        public void EndInit() { }

        public static string DataPath
        {
            get
            {
                return Environment.GetEnvironmentVariable("JVLINK_DATA")
                    ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "jvdata");
            }
        }

        public int JVInit(string sid)
        {
            return 0;
        }

        public int JVSetUIProperties()
        {
            return 0;
        }

        /// <summary>
        /// fromtime and option are ignored: every record in the file is returned, and
        /// lastfiletimestamp only echoes fromtime. JV-Link instead selects data by them and returns
        /// the timestamp of the newest file read.
        /// </summary>
        public int JVOpen(string dataspec, string fromtime, int option, ref int readcount, ref int downloadcount, out string lastfiletimestamp)
        {
            lastfiletimestamp = fromtime;
            downloadcount = 0;
            readcount = Open(dataspec + ".txt") ? 1 : 0;
            return readcount > 0 ? 0 : -1;
        }

        public int JVRTOpen(string dataspec, string key)
        {
            return Open(dataspec + "_" + key + ".txt") ? 0 : -1;
        }

        /// <summary>
        /// 1 レコードを CR LF 付きで渡し、その Shift_JIS のバイト数を返す。終わりは 0。
        /// </summary>
        public int JVRead(out string buff, out int size, out string filename)
        {
            filename = m_FileName;
            if (m_Pos >= m_Lines.Length)
            {
                buff = "";
                size = 0;
                return 0;
            }
            buff = m_Lines[m_Pos++] + "\r\n";
            size = sjis.GetByteCount(buff);
            return size;
        }

        public int JVClose()
        {
            m_Lines = new string[0];
            m_Pos = 0;
            return 0;
        }

        bool Open(string fileName)
        {
            JVClose();
            string path = Path.Combine(DataPath, fileName);
            if (!File.Exists(path)) return false;
            m_Lines = File.ReadAllLines(path, sjis);
            m_FileName = fileName;
            return true;
        }
    }
}
