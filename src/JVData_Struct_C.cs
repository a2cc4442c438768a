/*
 * Parses fixed-width JV-Data records into field objects. Each record type's constructor or
 * SetDataB encodes the whole record line back into Shift_JIS bytes once. It then cuts every field
 * out with MidB at a fixed 1-based byte position and length. Key and time structs are filled in
 * place by their owner's parser at the owner's offset, and repeated blocks are found as a base
 * position plus a fixed stride per entry. Values are kept as the raw strings; only MDHM.ToLong
 * turns one into a number. A record that ends before a field's last byte makes MidB throw.
 */
using System.Text;
using static OddasHelper.JVDataHelper;

namespace JVData_Struct_C
{
    // JV-Dataのレコード（位置と長さはShift_JISのバイト単位、1始まり）

    /// <summary>
    /// レースキー（年4 月日4 場2 回2 日目2 R2）
    /// </summary>
    public struct RACE_ID
    {
        public string Year;
        public string MonthDay;
        public string JyoCD;
        public string RaceNum;
        /// <summary>
        /// Holds the whole 16-character key as read, including the two fields between JyoCD and
        /// RaceNum that get no public field. ToString returns it, or null before SetDataB has run.
        /// </summary>
        private string m_Key;

        /// <summary>
        /// start is the key's 1-based byte position; the record parsers pass 12, so the key covers
        /// bytes 12 to 27. Substring counts characters, which line up with those bytes only while
        /// the key is single-byte text. Offsets 10 to 13 are skipped, and RaceNum is the last two
        /// characters.
        /// </summary>
        public void SetDataB(byte[] bytes, int start)
        {
            m_Key = MidB(bytes, start, 16);
            Year = m_Key.Substring(0, 4);
            MonthDay = m_Key.Substring(4, 4);
            JyoCD = m_Key.Substring(8, 2);
            RaceNum = m_Key.Substring(14, 2);
        }

        public override string ToString()
        {
            return m_Key;
        }
    }

    /// <summary>
    /// 開催キー（レース番号なし）
    /// </summary>
    public struct RACE_ID2
    {
        public string JyoCD;
        private string m_DateID;

        /// <summary>
        /// Reads only 10 bytes: the 8-byte date, then the 2-byte course code right after it at
        /// start+8. Unlike RACE_ID, nothing after the course code is read.
        /// </summary>
        public void SetDataB(byte[] bytes, int start)
        {
            m_DateID = MidB(bytes, start, 8);
            JyoCD = MidB(bytes, start + 8, 2);
        }

        /// <summary>
        /// yyyyMMdd
        /// </summary>
        public string GetDateID()
        {
            return m_DateID;
        }
    }

    /// <summary>
    /// 月日時分
    /// </summary>
    public struct MDHM
    {
        /// <summary>
        /// Stays null until SetDataB runs, and ToLong then throws ArgumentNullException.
        /// </summary>
        private string m_Text;

        public void SetDataB(byte[] bytes, int start)
        {
            m_Text = MidB(bytes, start, 8);
        }

        /// <summary>
        /// MMddHHmmを数値で返す（後の発表ほど大きい）
        /// </summary>
        public long ToLong()
        {
            // long.Parse throws FormatException on spaces or other non-digits. The value has no
            // year, so an announcement late on the last day of a year compares greater than one
            // early in the next year.
            return long.Parse(m_Text);
        }
    }

    public struct RACE_INFO
    {
        public string Hondai;
        public string Fukudai;
        public string Ryakusyo6;
    }

    public struct RACE_JYOKEN
    {
        public string SyubetuCD;
        public string JyuryoCD;
        public string[] JyokenCD;
    }

    /// <summary>
    /// RA：レース詳細
    /// </summary>
    public struct JV_RA_RACE
    {
        public RACE_ID id;
        public RACE_INFO RaceInfo;
        public string GradeCD;
        public RACE_JYOKEN JyokenInfo;
        public string Kyori;
        public string TrackCD;
        public string HassoTime;
        public string TorokuTosu;

        /// <summary>
        /// The string is re-encoded to Shift_JIS because every position counts bytes. When the
        /// titles hold double-byte characters, slicing the string by characters would shift every
        /// later field.
        /// </summary>
        public void SetDataB(ref string buff)
        {
            byte[] bytes = Encoding.GetEncoding("shift_jis").GetBytes(buff);
            // id and JyokenInfo are struct fields, so SetDataB and the member assignments change
            // this record in place; through a property they would act on a copy.
            id.SetDataB(bytes, 12);
            RaceInfo.Hondai = MidB(bytes, 33, 60);
            RaceInfo.Fukudai = MidB(bytes, 93, 60);
            RaceInfo.Ryakusyo6 = MidB(bytes, 593, 12);
            GradeCD = MidB(bytes, 615, 1);
            JyokenInfo.SyubetuCD = MidB(bytes, 617, 2);
            JyokenInfo.JyuryoCD = MidB(bytes, 622, 1);
            // A new array is made on each call, holding five 3-byte codes at 623, 626, 629, 632
            // and 635; the last one ends at byte 637.
            JyokenInfo.JyokenCD = new string[5];
            for (int i = 0; i < 5; i++)
            {
                JyokenInfo.JyokenCD[i] = MidB(bytes, 623 + 3 * i, 3);
            }
            Kyori = MidB(bytes, 698, 4);
            TrackCD = MidB(bytes, 706, 2);
            HassoTime = MidB(bytes, 874, 4);
            TorokuTosu = MidB(bytes, 882, 2);
        }
    }

    /// <summary>
    /// SE：馬毎レース情報
    /// </summary>
    public class CJV_SE_RACE_UMA
    {
        public RACE_ID id;
        public string Wakuban;
        public string Umaban;
        public string KettoNum;
        public string Bamei;
        public string SexCD;
        public string Barei;
        public string Futan;
        public string Blinker;
        public string KisyuCode;
        public string KisyuRyakusyo;
        public string MinaraiCD;
        public string KakuteiJyuni;
        public string TimeDiff;
        public string KyakusituKubun;

        /// <summary>
        /// The race key takes bytes 12 to 27, so the per-horse fields start right after it at 28.
        /// Gaps such as 83 to 289 are bytes that are not kept.
        /// </summary>
        public CJV_SE_RACE_UMA(ref string buff)
        {
            byte[] bytes = Encoding.GetEncoding("shift_jis").GetBytes(buff);
            id.SetDataB(bytes, 12);
            Wakuban = MidB(bytes, 28, 1);
            Umaban = MidB(bytes, 29, 2);
            KettoNum = MidB(bytes, 31, 10);
            Bamei = MidB(bytes, 41, 36);
            SexCD = MidB(bytes, 79, 1);
            Barei = MidB(bytes, 83, 2);
            Futan = MidB(bytes, 289, 3);
            Blinker = MidB(bytes, 295, 1);
            KisyuCode = MidB(bytes, 297, 5);
            KisyuRyakusyo = MidB(bytes, 307, 8);
            MinaraiCD = MidB(bytes, 323, 1);
            KakuteiJyuni = MidB(bytes, 335, 2);
            TimeDiff = MidB(bytes, 532, 4);
            KyakusituKubun = MidB(bytes, 553, 1);
        }
    }

    /// <summary>
    /// UM：競走馬マスタ
    /// </summary>
    public class CJV_UM_UMA
    {
        public string KettoNum;
        /// <summary>
        /// 脚質傾向（逃げ、先行、差し、追込の回数）
        /// </summary>
        public string[] Kyakusitu = new string[4];

        public CJV_UM_UMA(ref string buff)
        {
            byte[] bytes = Encoding.GetEncoding("shift_jis").GetBytes(buff);
            KettoNum = MidB(bytes, 12, 10);
            // Reads four 3-byte counts at 1593, 1596, 1599 and 1602, in the order given in the
            // field's summary, kept as text.
            for (int i = 0; i < 4; i++)
            {
                Kyakusitu[i] = MidB(bytes, 1593 + 3 * i, 3);
            }
        }
    }

    /// <summary>
    /// 着回数（1着〜5着、着外）
    /// </summary>
    public class CHAKU_KAISU6
    {
        public string[] ChakuKaisu = new string[6];

        /// <summary>
        /// Reads six consecutive 6-byte counts from start: start, start+6, up to start+30. One
        /// block spans 36 bytes.
        /// </summary>
        public CHAKU_KAISU6(byte[] bytes, int start)
        {
            for (int i = 0; i < 6; i++)
            {
                ChakuKaisu[i] = MidB(bytes, start + 6 * i, 6);
            }
        }
    }

    /// <summary>
    /// 本年・前年・累計の成績
    /// </summary>
    public class HON_ZEN_RUIKEI
    {
        public CHAKU_KAISU6 ChakuKaisuHeichi;
        public CHAKU_KAISU6 ChakuKaisuSyogai;

        /// <summary>
        /// The obstacle counts start 36 bytes after the flat ones, right where those end. With
        /// start 1016 they cover bytes 1060–1095 and 1096–1131.
        /// </summary>
        public HON_ZEN_RUIKEI(byte[] bytes, int start)
        {
            ChakuKaisuHeichi = new CHAKU_KAISU6(bytes, start + 44);
            ChakuKaisuSyogai = new CHAKU_KAISU6(bytes, start + 80);
        }
    }

    /// <summary>
    /// KS：騎手マスタ
    /// </summary>
    public class CJV_KS_KISYU
    {
        public string KisyuCode;
        public HON_ZEN_RUIKEI[] HonZenRuikei = new HON_ZEN_RUIKEI[3];

        public CJV_KS_KISYU(ref string buff)
        {
            byte[] bytes = Encoding.GetEncoding("shift_jis").GetBytes(buff);
            KisyuCode = MidB(bytes, 12, 5);
            // Blocks are 1052 bytes apart: index 0 starts at 1016, 1 at 2068 and 2 at 3120,
            // following the order in HON_ZEN_RUIKEI's summary.
            for (int i = 0; i < 3; i++)
            {
                HonZenRuikei[i] = new HON_ZEN_RUIKEI(bytes, 1016 + 1052 * i);
            }
        }
    }

    public struct TENKO_BABA_INFO
    {
        public string TenkoCD;
        public string SibaBabaCD;
        public string DirtBabaCD;
    }

    /// <summary>
    /// WE：天候馬場状態
    /// </summary>
    public class CJV_WE_WEATHER
    {
        public RACE_ID2 id;
        public MDHM HappyoTime;
        public TENKO_BABA_INFO TenkoBaba;

        /// <summary>
        /// Reads the course and date key at 12–21, the announcement time at 26–33, then three
        /// one-byte codes at 35, 36 and 37. Bytes 22–25 and 34 are not read.
        /// </summary>
        public CJV_WE_WEATHER(ref string buff)
        {
            byte[] bytes = Encoding.GetEncoding("shift_jis").GetBytes(buff);
            id.SetDataB(bytes, 12);
            HappyoTime.SetDataB(bytes, 26);
            TenkoBaba.TenkoCD = MidB(bytes, 35, 1);
            TenkoBaba.SibaBabaCD = MidB(bytes, 36, 1);
            TenkoBaba.DirtBabaCD = MidB(bytes, 37, 1);
        }
    }

    public struct BATAIJYU_INFO
    {
        public string Umaban;
        public string BaTaijyu;
        public string ZogenFugo;
        public string ZogenSa;
    }

    /// <summary>
    /// WH：馬体重
    /// </summary>
    public class CJV_WH_BATAIJYU
    {
        public BATAIJYU_INFO[] BataijyuInfo = new BATAIJYU_INFO[18];

        public CJV_WH_BATAIJYU(ref string buff)
        {
            byte[] bytes = Encoding.GetEncoding("shift_jis").GetBytes(buff);
            // There are 18 fixed slots of 45 bytes from byte 36. The last slot starts at 801, with
            // its sign at 842 and difference at 843–845. Empty slots are parsed too, so a shorter
            // record throws. BataijyuInfo[i].X edits the array element in place because array
            // elements are variables.
            for (int i = 0; i < 18; i++)
            {
                int start = 36 + 45 * i;
                BataijyuInfo[i].Umaban = MidB(bytes, start, 2);
                BataijyuInfo[i].BaTaijyu = MidB(bytes, start + 38, 3);
                BataijyuInfo[i].ZogenFugo = MidB(bytes, start + 41, 1);
                BataijyuInfo[i].ZogenSa = MidB(bytes, start + 42, 3);
            }
        }
    }

    public struct ODDS_TANSYO_INFO
    {
        public string Umaban;
        public string Odds;
        public string Ninki;
    }

    /// <summary>
    /// O1：オッズ（単複枠）
    /// </summary>
    public class CJV_O1_ODDS_TANFUKUWAKU
    {
        public string TorokuTosu;
        public ODDS_TANSYO_INFO[] OddsTansyoInfo = new ODDS_TANSYO_INFO[28];

        public CJV_O1_ODDS_TANFUKUWAKU(ref string buff)
        {
            byte[] bytes = Encoding.GetEncoding("shift_jis").GetBytes(buff);
            TorokuTosu = MidB(bytes, 36, 2);
            // All 28 slots of 8 bytes are parsed whatever TorokuTosu says; slot 27 covers bytes
            // 260–267.
            for (int i = 0; i < 28; i++)
            {
                int start = 44 + 8 * i;
                OddsTansyoInfo[i].Umaban = MidB(bytes, start, 2);
                OddsTansyoInfo[i].Odds = MidB(bytes, start + 2, 4);
                OddsTansyoInfo[i].Ninki = MidB(bytes, start + 6, 2);
            }
        }
    }

    public struct DM_INFO
    {
        public string Umaban;
        /// <summary>
        /// 予想走破タイム（mssff）
        /// </summary>
        public string DMTime;
    }

    /// <summary>
    /// DM：タイム型データマイニング予想
    /// </summary>
    public class CJV_DM_INFO
    {
        public DM_INFO[] DMInfo = new DM_INFO[18];

        public CJV_DM_INFO(ref string buff)
        {
            byte[] bytes = Encoding.GetEncoding("shift_jis").GetBytes(buff);
            // Entries are 15 bytes apart from byte 32. Each reads the number and the 5-character
            // time and skips its other 8 bytes. Under mssff, "13312" is 1 minute 33.12 seconds.
            for (int i = 0; i < 18; i++)
            {
                DMInfo[i].Umaban = MidB(bytes, 32 + 15 * i, 2);
                DMInfo[i].DMTime = MidB(bytes, 34 + 15 * i, 5);
            }
        }
    }

    public struct TM_INFO
    {
        public string Umaban;
        /// <summary>
        /// 予測スコア（0.1単位）
        /// </summary>
        public string TMScore;
    }

    /// <summary>
    /// TM：対戦型データマイニング予想
    /// </summary>
    public class CJV_TM_INFO
    {
        public TM_INFO[] TMInfo = new TM_INFO[18];

        public CJV_TM_INFO(ref string buff)
        {
            byte[] bytes = Encoding.GetEncoding("shift_jis").GetBytes(buff);
            // Each entry is 6 bytes from byte 32: the number, then a 4-character score. In 0.1
            // units, "0541" is 54.1. The last entry ends at byte 139.
            for (int i = 0; i < 18; i++)
            {
                TMInfo[i].Umaban = MidB(bytes, 32 + 6 * i, 2);
                TMInfo[i].TMScore = MidB(bytes, 34 + 6 * i, 4);
            }
        }
    }
}
