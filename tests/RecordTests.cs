/*
 * Checks that hand-built JV-Data records, laid out by Sample.Record at Shift_JIS byte positions,
 * are parsed into Race, Uma, Weather and the CJV_* structs. It also checks the display strings,
 * ranks and rates derived from them. The SE helper builds the runner record that most tests reuse.
 * The setters SetOdds, SetBataijyu, SetDM and SetTM then update an Uma after construction, and
 * Race.UpdateRank runs only after every runner's data is set.
 */
using System;
using System.Linq;
using JVData_Struct_C;
using Xunit;

namespace OddsBoard.Tests
{
    /// <summary>
    /// JV-Dataのレコード（Shift_JISのバイト位置）から、レースと出走馬の規則まで
    /// </summary>
    public class RecordTests
    {
        /// <summary>
        /// Touching RaceList runs the one-time load, which reads CodeTable.csv, so course, grade
        /// and sex codes can be resolved.
        /// </summary>
        public RecordTests()
        {
            // コード表を読み込んでおく
            Assert.NotNull(Sample.RaceList);
        }

        /// <summary>
        /// The registration number ends with the horse number, so each runner differs. The weight
        /// is in tenths ("520" becomes 52.0), and the short jockey name keeps a trailing full-width
        /// space.
        /// </summary>
        static string SE(string umaban, string waku, string bamei, string sex, string futan, string minarai, string kisyu = "00000")
        {
            return Sample.Record("SE7", 555, 12, "2027010506010111", 28, waku, 29, umaban, 31, "20231000" + umaban, 41, bamei,
                79, sex, 83, "03", 289, futan, 295, "1", 297, kisyu, 307, "山田　", 323, minarai, 335, "00", 532, "+000", 553, "2");
        }

        [Fact]
        public void RAの全角のレース名の後ろもバイト位置で読む()
        {
            // The name at byte 33 is full-width, two bytes per character, so the fields after it
            // are read correctly only by byte offset, not by character index.
            string ra = Sample.Record("RA2", 1272, 12, "2027010506010111", 33, "新春障害ステークス", 593, "新春障Ｓ",
                615, "F", 617, "18", 622, "2", 623, "000000000000703", 698, "3200", 706, "54", 874, "1540", 882, "14");
            var race = new Race(ra);

            Assert.Equal("2027010506010111", race.ID);
            Assert.Equal("20270105", race.DateID);
            Assert.Equal("中山", race.Course);
            Assert.Equal(new DateTime(2027, 1, 5, 15, 40, 0), race.Hassou);
            Assert.Equal("(J・GⅠ)", race.Grade);
            Assert.Equal("障", race.TrackRyakusyo);
            Assert.Equal(1, race.JyokenID);
            Assert.True(race.IsSyogai);
            Assert.Equal("中山11R  新春障害ステークス (J・GⅠ) サラ障害３歳以上 未勝利 障3200m ［別定］ 15時40分", race.NameForRaceView);
        }

        [Fact]
        public void SEから馬番_枠_性齢_斤量_見習を読む()
        {
            string se = SE("07", "4", "ハナノサクラコ", "2", "520", "3");
            var uma = new Uma(ref se);

            // Sex "2" gives 牝, "03" gives age 3, 見習 "3" gives ▲, byte 295 "1" sets Blinker, and
            // the full-width space is trimmed from 山田.
            Assert.Equal(new object[] { 7, 4, "ハナノサクラコ", "牝", 3, 52.0, "▲", true, "山田" },
                new object[] { uma.Umaban, uma.Wakuban, uma.Name, uma.Sex, uma.Barei, uma.Futan, uma.Minarai, uma.Blinker, uma.KisyuRyakusyo });
        }

        [Fact]
        public void O1のオッズと取消_WHの増減()
        {
            // 2番は「----」、3番は空白で取消
            string o1 = Sample.Record("O11", 962, 12, "2027010506010111", 36, "03", 44, "01012301", 52, "02------", 60, "03");
            // "01012301" gives odds 12.3 and popularity 1.
            var odds = new CJV_O1_ODDS_TANFUKUWAKU(ref o1);
            Uma[] umas = new[] { "01", "02", "03" }.Select(no => { string se = SE(no, "1", "ウマ", "1", "550", "0"); return new Uma(ref se); }).ToArray();
            for (int i = 0; i < 3; i++)
            {
                umas[i].SetOdds(odds.OddsTansyoInfo[i].Odds, odds.OddsTansyoInfo[i].Ninki);
            }
            Uma uma1 = umas[0];

            Assert.Equal(new object[] { 12.3, 1, false, "12.3" }, new object[] { uma1.Odds, uma1.Ninki, uma1.isTorikeshi, uma1.OddsDisp });
            // The dashed entry and the blank entry both count as scratched, with odds of
            // double.MaxValue.
            Assert.All(umas.Skip(1), u => Assert.Equal(new object[] { true, double.MaxValue }, new object[] { u.isTorikeshi, u.Odds }));

            string wh = Sample.Record("WH1", 847, 12, "2027010506010111", 36, "01", 74, "480-012", 81, "02", 119, "466+004", 126, "03", 164, "470    ");
            var bataijyu = new CJV_WH_BATAIJYU(ref wh);
            // Each call overwrites the same horse: "-012" gives -12, "+004" gives 4 and a blank
            // change gives 0, leaving a weight of 470.
            Assert.Equal(new[] { -12, 4, 0 }, bataijyu.BataijyuInfo.Take(3).Select(b => { uma1.SetBataijyu(b); return uma1.ZogenSa; }));
            Assert.Equal(470, uma1.BaTaijyu);
        }

        [Fact]
        public void DMのタイムとTMのスコアから順位とグラフを出す()
        {
            string ra = Sample.Record("RA2", 1272, 12, "2027010506010112", 617, "13", 622, "3", 623, "000000000000005", 698, "1800", 706, "17", 874, "1600", 882, "03");
            var race = new Race(ra) { UmaList = new UmaList() };
            // 4番はタイムもスコアもない
            foreach (var no in new[] { "01", "02", "03", "04" })
            {
                string se = SE(no, no.Substring(1), "ウマ" + no, "1", "550", "0");
                var uma = new Uma(ref se);
                uma.SetOdds("0050", "0" + no.Substring(1));
                race.UmaList.UmabanJyun.Add(uma);
            }
            // "14950" is shown as 1.49.50. Horse 4 has no entry, so it keeps a blank time and rank
            // 0.
            string dm = Sample.Record("DM1", 303, 12, "2027010506010112", 32, "0114950", 47, "0214800", 62, "0315100", 77, "00");
            string tm = Sample.Record("TM1", 141, 12, "2027010506010112", 32, "010480", 38, "020550", 44, "030612", 50, "00");
            var dmInfo = new CJV_DM_INFO(ref dm);
            var tmInfo = new CJV_TM_INFO(ref tm);
            for (int i = 0; i < 3; i++)
            {
                race.UmaList.UmabanJyun[i].SetDM(dmInfo.DMInfo[i]);
                race.UmaList.UmabanJyun[i].SetTM(tmInfo.TMInfo[i]);
            }
            race.UpdateRank();

            Uma[] umas = race.UmaList.UmabanJyun.ToArray();
            Assert.Equal(new[] { "1.49.50", "1.48.00", "1.51.00", "" }, umas.Select(u => u.DMTime));
            Assert.Equal(new[] { 2, 1, 3, 0 }, umas.Select(u => u.DMTimeRank));
            // The graph is linear from slowest to fastest: (151.00-149.50)/(151.00-148.00) = 0.5,
            // with the fastest at 1.0 and the slowest at 0.0.
            Assert.Equal(new[] { 0.5, 1.0, 0.0, 0.0 }, umas.Select(u => u.DMTimeGraph));
            Assert.Equal(new[] { 48.0, 55.0, 61.2, 0.0 }, umas.Select(u => u.TMScore));
            Assert.Equal(new[] { 3, 2, 1, 0 }, umas.Select(u => u.TMScoreRank));
        }

        [Fact]
        public void KSから騎手の連対率()
        {
            // Each block at offsets 1016 and 2068 holds six six-digit counts, flat at +44 and jump
            // at +80.
            var fields = new object[] { 12, "09999" };
            // 本年（平地 10,5,5,5,5,70  障害 1,0,0,0,0,3）と前年（平地 5,5,0,0,0,40）
            fields = fields.Concat(new object[] { 1016 + 44, "000010000005000005000005000005000070", 1016 + 80, "000001000000000000000000000000000003",
                2068 + 44, "000005000005000000000000000000000040", 2068 + 80, "000000000000000000000000000000000000" }).ToArray();
            string ks = Sample.Record("KS1", 4173, fields);
            // KisyuMaster is a shared instance, so this jockey stays registered for later tests.
            KisyuMaster.GetInstance().Set(new CJV_KS_KISYU(ref ks));
            string se = SE("01", "1", "キシュ", "1", "550", "0", "09999");
            var uma = new Uma(ref se);

            // Flat results add both years: 15, 10, 5 and 120 others make 150 starts, so 25/150 is
            // shown as .167. Jump is 1 of 4, which gives 0.25.
            Assert.Equal(25.0 / 150, uma.HeichiRentai, 6);
            Assert.Equal(".167 (15, 10, 5, 120)", uma.HeichiRentaiDetail);
            Assert.Equal(0.25, uma.SyogaiRentai, 6);
        }

        [Fact]
        public void 同じ場の天候は後の発表で上書きし_古い発表は無視する()
        {
            string early = Sample.Record("WE1", 42, 12, "20270105060101", 26, "01050800", 35, "111");
            string late = Sample.Record("WE1", 42, 12, "20270105060101", 26, "01051030", 35, "334");
            var weather = new Weather(new CJV_WE_WEATHER(ref early));
            // Merging the later announcement replaces the values, and merging the earlier one
            // again is ignored.
            weather.Merge(new Weather(new CJV_WE_WEATHER(ref late)));
            weather.Merge(new Weather(new CJV_WE_WEATHER(ref early)));

            Assert.Equal("20270105", weather.DateID);
            // Given a turf label, only the turf going is shown, as 馬場. With no argument, both turf
            // and dirt are listed.
            Assert.Equal("天候：雨  馬場：重", weather.GetStringInfo("芝・右"));
            Assert.Equal("天候：雨  芝：重  ダ：不良", weather.GetStringInfo());
        }
    }
}
