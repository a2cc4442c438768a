/*
 * Runs the application's jobs through its real forms and controls, with the JV-Link stub reading
 * sample records from the data folder. Tests reach private fields and handlers through Sample and
 * check what a user would see: label texts, colors and control positions. Tests that redirect
 * JVLINK_DATA or flip CurrentApp.IsDebug restore them in finally. The stub's DataPath reads the
 * variable on every access, and later tests expect the sample data and normal mode.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace OddsBoard.Tests
{
    /// <summary>
    /// JOBS.md の仕事をプログラムのつなぎ方のままたどる
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// Each test takes its list form from Sample.RaceList. Tests that depend on the shown date
        /// set cboDate.SelectedIndex themselves before checking.
        /// </summary>
        readonly frmRaceList m_List = Sample.RaceList;

        static ctlRacePanel[] Panels(frmRaceList list) => list.Controls.OfType<ctlRacePanel>().ToArray();

        /// <summary>
        /// Single finds the panel through its private m_Race and also asserts that exactly one
        /// panel shows that race.
        /// </summary>
        static ctlRacePanel Panel(frmRaceList list, string id) => Panels(list).Single(p => Sample.Get<Race>(p, "m_Race").ID == id);

        [Fact]
        public void J1_起動でデータフォルダとコード表を用意する()
        {
            Assert.True(Directory.Exists(CurrentApp.DataPath));
            Assert.Equal("中山", CodeConverter.GetInstance().Convert("2001", "06", 2));
            Assert.Equal(CurrentApp.Name + "  " + CurrentApp.Version + "  レース一覧", m_List.Text);
        }

        [Fact]
        public void J2_開催日とレース_出走馬_前走_騎手成績を読み込む()
        {
            Assert.Equal(new[] { "20261212", "20261213" }, Sample.Program.RaceDates.Keys.OrderBy(k => k));
            // Horse counts are given per race in program order: five races over the two dates. The
            // second date holds one of them, as J3 checks.
            Assert.Equal(new[] { 6, 6, 5, 5, 5 }, Sample.Program.Races.Select(r => r.UmaList.UmabanJyun.Count));

            Uma[] umas = Sample.Race(Sample.Nakayama11R).UmaList.UmabanJyun.ToArray();
            Assert.Equal("スターダストロード", umas[0].Name);
            Assert.Equal(2, umas[0].RaceCount);
            Assert.Equal(1, umas[0].WinCount);
            // 前走の脚質：先行1回、逃げ1回
            Assert.Equal(new[] { 1, 1, 0, 0 }, umas[0].Kyakusitu5);
            // 騎手（井上大輔）の本年と前年の連対率
            Assert.Equal((60 + 58 + 60 + 57) / (563.0 + 560), umas[0].HeichiRentai, 6);
            Assert.Equal(new[] { "2026年12月12日", "2026年12月13日" }, Sample.Get<ComboBox>(m_List, "cboDate").Items.Cast<string>());
        }

        [Fact]
        public void J2_データがなければJVLinkの例外()
        {
            // This folder has no data file, so the stub's JVOpen returns -1, which the test
            // expects to come back as the exception's ErrorNo.
            string empty = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "jvdata-empty")).FullName;
            var jvlink = Sample.Get<AxJVDTLabLib.AxJVLink>(m_List, "axJVLink1");
            Environment.SetEnvironmentVariable("JVLINK_DATA", empty);
            try
            {
                JRA.GetInstance().Connect(jvlink);
                var ex = Assert.Throws<EzdmJVLinkException>(() => JRA.GetInstance().GetRaceProgram(new frmProgress(p => { })));
                Assert.Equal(-1, ex.ErrorNo);
            }
            finally
            {
                Environment.SetEnvironmentVariable("JVLINK_DATA", null);
            }
        }

        [Fact]
        public void J2_前走の読み込みに失敗してもJVLinkを閉じる()
        {
            // Starts from a copy of every sample file, so only RCOV.txt, overwritten below,
            // differs from the normal data.
            string data = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "jvdata-bad-rcov")).FullName;
            foreach (string file in Directory.GetFiles(AxJVDTLabLib.AxJVLink.DataPath))
            {
                File.Copy(file, Path.Combine(data, Path.GetFileName(file)), true);
            }
            // 日付のないRAレコードの後に、読まれずに残るレコード
            File.WriteAllText(Path.Combine(data, "RCOV.txt"), Sample.Record("RA7", 1272) + Sample.Record("KS1", 4173), System.Text.Encoding.GetEncoding("shift_jis"));
            Environment.SetEnvironmentVariable("JVLINK_DATA", data);
            try
            {
                Assert.Throws<EzdmException>(() => JRA.GetInstance().GetRaceProgram(new frmProgress(p => { })));
                // Null means the KS record left behind the failing RA record can no longer be
                // read. That is how the test checks that the link was closed.
                Assert.Null(JRA.GetInstance().JVLink.JVReadLine());
            }
            finally
            {
                Environment.SetEnvironmentVariable("JVLINK_DATA", null);
            }
        }

        [Fact]
        public void J3_日付を選ぶとコースごとの列にレースを並べる()
        {
            var cboDate = Sample.Get<ComboBox>(m_List, "cboDate");
            cboDate.SelectedIndex = 1;
            // On the second date one race panel and one course label remain.
            Assert.Single(Panels(m_List));
            Assert.Equal(new[] { "中山" }, m_List.Controls.OfType<Label>().Where(l => (string)l.Tag == "course").Select(l => l.Text));

            // 本日（土曜日）：列ごとにコース名と天候
            cboDate.SelectedIndex = 0;
            ctlRacePanel r1 = Panel(m_List, Sample.Nakayama1R), r11 = Panel(m_List, Sample.Nakayama11R), h1 = Panel(m_List, Sample.Hanshin1R);
            Assert.Equal(4, Panels(m_List).Length);
            // Races of one course share a column (same Left) and go down in race order. Another
            // course gets a column further right.
            Assert.Equal(r1.Left, r11.Left);
            Assert.True(r11.Top > r1.Top);
            Assert.True(h1.Left > r1.Left);
            var course = m_List.Controls.OfType<Label>().Where(l => (string)l.Tag == "course").Select(l => l.Text).ToArray();
            // Labels tagged "course" alternate course name and weather line; a course with no
            // weather record shows 情報なし.
            Assert.Equal(new[] { "中山", "天候：曇  芝：良  ダ：稍重", "阪神", "天候：晴  芝：良  ダ：良", "中京", "情報なし" }, course);
            // 発走済みは灰色
            Assert.Equal(Color.Silver, r1.BackColor);
            Assert.Equal(Color.White, r11.BackColor);
        }

        [Fact]
        public void J4_1番人気とデータマイニングを比較する()
        {
            Sample.Get<ComboBox>(m_List, "cboDate").SelectedIndex = 0;
            // The comparison labels are read only after ProgressCallback has run for the selected
            // date.
            m_List.ProgressCallback(new frmProgress(p => { }));

            // For each race the list gives the colors of lblDM1 and lblDM2, the ＝/≠ mark and the
            // odds text. Only the race with both labels LightGreen shows ＝.
            var expected = new Dictionary<string, object[]>
            {
                { Sample.Nakayama1R, new object[] { Color.LightGreen, Color.LightGreen, "＝", "2.5" } },
                { Sample.Nakayama11R, new object[] { Color.LightGreen, Color.Pink, "≠", "3.1" } },
                { Sample.Hanshin1R, new object[] { Color.Pink, Color.LightGreen, "≠", "2.8" } },
                { Sample.Chukyo1R, new object[] { Color.Pink, Color.LightGreen, "≠", "3.2" } },
            };
            foreach (var e in expected)
            {
                ctlRacePanel panel = Panel(m_List, e.Key);
                // Assert.Equal on object arrays compares element by element, so each Color and
                // string must match in its position.
                Assert.Equal(e.Value, new object[] {
                    Sample.Get<Label>(panel, "lblDM1").BackColor, Sample.Get<Label>(panel, "lblDM2").BackColor,
                    Sample.Text(panel, "lblEqual"), Sample.Text(panel, "lblOdds") });
            }
        }

        [Fact]
        public void J5_デバッグ起動で成績チェックを出し_結果を色と合計で示す()
        {
            var isDebug = typeof(CurrentApp).GetProperty("IsDebug");
            isDebug.SetValue(null, true);
            try
            {
                using (var debug = new frmRaceList())
                {
                    Button button = Sample.Get<Button>(debug, "btnCheckDM");
                    // Control.Visible is true only when every parent is visible too. Under the
                    // never-shown form it would read false, so the button is detached to test its
                    // own flag.
                    button.Parent = null;
                    Assert.True(button.Visible);
                }
            }
            finally
            {
                // Restored so later tests build the list form in normal mode.
                isDebug.SetValue(null, false);
            }

            Sample.Get<ComboBox>(m_List, "cboDate").SelectedIndex = 0;
            // The private handler is invoked directly, so the button being hidden on m_List does
            // not matter.
            Sample.Call(m_List, "btnCheckDM_Click", null, EventArgs.Empty);

            Assert.Equal("DM1=10.5/1, DM2=0.0/0", Sample.Text(m_List, "lblResult"));
            // Local function that returns the colors of the two result labels of one race panel.
            Color[] Result(string id) => new[] { "lblDM1Result", "lblDM2Result" }.Select(n => Sample.Get<Label>(Panel(m_List, id), n).BackColor).ToArray();
            Assert.Equal(new[] { Color.Yellow, Color.Yellow }, Result(Sample.Nakayama1R));
            // 取消馬（スコア0、順位なし）やタイムのない馬（中京の5番）がいても判定する
            Assert.Equal(new[] { Color.Aquamarine, Color.LimeGreen }, Result(Sample.Nakayama11R));
            Assert.Equal(new[] { Color.Yellow, Color.LimeGreen }, Result(Sample.Hanshin1R));
            Assert.Equal(new[] { Color.Yellow, Color.Aquamarine }, Result(Sample.Chukyo1R));
        }

        [Fact]
        public void J6_出走馬一覧に馬ごとの値を表示する()
        {
            var view = new frmRaceView(Sample.Race(Sample.Nakayama11R));

            Assert.Equal("中山11R  冬至ステークス (GⅢ) サラ系３歳以上 オープン 芝1600m ［ハンデ］ 15時25分   天候：曇  馬場：良",
                Sample.Text(view, "lblRaceName"));
            // Rows come in umaban order on opening; the fifth row is the scratched horse.
            ctlUmaPanel row1 = ctlUmaPanel.Panels[0], row5 = ctlUmaPanel.Panels[4];
            // Texts are compared exactly, including padding such as the trailing space in the
            // results and the leading spaces in the weight.
            Assert.Equal(new[] { "1", "スターダストロード", "牡5", "2戦 1勝 ", "  512(+2)", "井上大輔", "57.0", "1/1", "3.1", "1.33.12", "54.1", "4" },
                new[] { "lblUmaban", "lblName", "lblSexBarei", "lblResults", "lblBataijyu", "lblKisyu", "lblFutan", "lblKinsa", "lblOdds", "lblDM", "lblTM", "lblChaku" }
                .Select(n => Sample.Text(row1, n)));
            Assert.Equal(Color.Yellow, Sample.Get<Label>(row1, "lblOdds").BackColor);
            // 取消
            Assert.Equal("-----", Sample.Text(row5, "lblOdds"));
            Assert.Equal(Color.Silver, row5.BackColor);
            Assert.Equal(6, Sample.Rows.Length);
        }

        [Fact]
        public void J7_前後のレースは同じコースの中で移り_離れるレースの予想を保存する()
        {
            var view = new frmRaceView(Sample.Race(Sample.Nakayama1R));
            view.Show();
            try
            {
                // A pick is made in row 1 before PageDown, so the test can check that leaving the
                // race writes it to YosouFile.
                Sample.Get<ComboBox>(ctlUmaPanel.Panels[0], "comboBox1").SelectedIndex = 2;
                Sample.Call(view, "frmRaceView_KeyDown", view, new KeyEventArgs(Keys.PageDown));

                Assert.StartsWith("中山11R", Sample.Text(view, "lblRaceName"));
                Assert.Equal(2, new YosouFile().Read(Sample.Nakayama1R)[0]);
                // 次は阪神なので進まない
                Assert.False(Sample.Get<Button>(view, "btnNext").Enabled);
                // A second PageDown must leave the view on 11R.
                Sample.Call(view, "frmRaceView_KeyDown", view, new KeyEventArgs(Keys.PageDown));
                Assert.StartsWith("中山11R", Sample.Text(view, "lblRaceName"));

                Sample.Call(view, "frmRaceView_KeyDown", view, new KeyEventArgs(Keys.PageUp));
                Assert.StartsWith("中山 1R", Sample.Text(view, "lblRaceName"));
                // 1R is the course's first race, so btnPrev is disabled.
                Assert.False(Sample.Get<Button>(view, "btnPrev").Enabled);
            }
            finally
            {
                // Hidden in finally even when an assertion fails.
                view.Hide();
            }
        }

        [Fact]
        public void J8_見出しで並べ替え_予想を消し_着差を変える()
        {
            var view = new frmRaceView(Sample.Race(Sample.Nakayama11R));
            var header = Sample.Get<ctlUmaHeader>(view, "m_Header");

            // 見出しごとの並び（昇順はそのまま、降順は符号を反転）
            var keys = new Dictionary<string, Func<Uma, IComparable>>
            {
                { "lblUmaban", u => u.Umaban }, { "lblYosou", u => u.YosouSort }, { "lblName", u => u.Name },
                { "lblSexBarei", u => u.SeireiForSort }, { "lblResults", u => -u.WinCount }, { "lblBataijyu", u => u.ZogenSa },
                { "lblKisyu", u => -u.HeichiRentai }, { "lblFutan", u => u.Futan }, { "lblSenkouryoku", u => -u.SenkoRyoku5 },
                { "lblKinsa", u => -u.KinsaForSort }, { "lblOdds", u => u.Ninki }, { "lblDM", u => u.DMTime },
                { "lblTM", u => -u.TMScore }, { "lblChaku", u => u.KakuteiJyuni },
            };
            foreach (var k in keys)
            {
                Sample.Click(Sample.Get<Label>(header, k.Key));
                var shown = Sample.Rows.Select(k.Value).ToArray();
                // OrderBy is stable and SequenceEqual compares position by position, so this
                // passes only if the shown keys are already nondecreasing. Equal keys may appear
                // in any order.
                Assert.True(shown.OrderBy(x => x).SequenceEqual(shown), k.Key);
            }
            Sample.Click(Sample.Get<Label>(header, "lblOdds"));
            // Sorting by Ninki pins the exact row order, which the ordering check above cannot do
            // when keys tie.
            Assert.Equal(new[] { 1, 3, 2, 4, 6, 5 }, Sample.Rows.Select(u => u.Umaban));

            // 予想を消す
            Sample.Get<ComboBox>(ctlUmaPanel.Panels[0], "comboBox1").SelectedIndex = 1;
            Sample.Click(Sample.Get<Button>(header, "btnClearYosou"));
            // Clearing sets every Yosou to -1 and also empties the row's combo (SelectedIndex -1).
            Assert.All(Sample.Rows, u => Assert.Equal(-1, u.Yosou));
            Assert.Equal(-1, Sample.Get<ComboBox>(ctlUmaPanel.Panels[0], "comboBox1").SelectedIndex);

            // 着差 0.2秒 → 0.5秒で、0.3秒差の前走（イナズマキング）が数に入る
            Sample.Click(Sample.Get<Label>(header, "lblUmaban"));
            Assert.Equal("0/1", Sample.Text(ctlUmaPanel.Panels[2], "lblKinsa"));
            // Setting Value raises ValueChanged, which updates DiffTh and recounts before the
            // label is read again.
            Sample.Get<NumericUpDown>(header, "numDiffTh").Value = 5;
            Assert.Equal(5, view.DiffTh);
            Assert.Equal("1/1", Sample.Text(ctlUmaPanel.Panels[2], "lblKinsa"));
        }

        [Fact]
        public void J10_バージョン情報に名前とバージョンを出す()
        {
            using (var version = new frmVersion())
            {
                Assert.Equal(CurrentApp.NameWithVersion, Sample.Text(version, "lblName"));
                // Button.PerformClick raises Click only when the button can be selected, which
                // needs a visible form, so the form is shown first.
                version.Show();
                Sample.Get<Button>(version, "btnOK").PerformClick();
                Assert.False(version.Visible);
            }
        }
    }
}
