/*
 * Shows the runners of one race using the shared ctlUmaPanel panels and a single ctlUmaHeader.
 * ShowList switches races: it saves the outgoing race's prediction, resets the margin threshold,
 * reads prediction and live data, redraws, hides the race list, and enables prev/next only for a
 * neighbouring race at the same course. Each Sort method sorts a copy of the umaban-ordered list
 * and redraws it without resetting the header. A 3-second timer refreshes the title, and closing
 * the form saves the prediction and shows the race list again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace OddsBoard
{
    internal partial class frmRaceView : Form
    {
        /// <summary>
        /// False until the first ShowList, when m_Race is still null and there is no earlier
        /// prediction to save.
        /// </summary>
        private bool m_Shown;
        private Race m_Race;
        private ctlUmaHeader m_Header;
        /// <summary>
        /// The margin threshold passed to SetChakusa; it is public and is reset to 2 on every race
        /// switch.
        /// </summary>
        public int DiffTh = 2;

        public frmRaceView(Race race)
        {
            InitializeComponent();
            this.Text = CurrentApp.NameWithVersion + "  出走馬一覧";

            ctlUmaPanel.Initialize();
            // ctlUmaPanel is static and keeps its panels itself; this form only adds them to its
            // own Controls.
            this.Controls.AddRange(ctlUmaPanel.Panels);

            ShowList(race);
        }

        /// <summary>
        /// 出走馬一覧を表示
        /// </summary>
        /// <param name="race"></param>
        private void ShowList(Race race)
        {
            // Stops the title timer during the switch; the finally block restarts it even after an
            // error.
            timer1.Enabled = false;

            try
            {
                // Saves the prediction of the race being left before m_Race is replaced.
                if (m_Shown)
                {
                    m_Race.WriteYosou();
                }
                m_Shown = true;
            
                // Both buttons stay disabled if any later step throws, because they are only
                // re-enabled at the end of the try.
                btnNext.Enabled = false;
                btnPrev.Enabled = false;

                // レース切り替え
                m_Race = race;
                lblRaceName.Text = GetRaceTitle();

                DiffTh = 2;
                m_Race.SetChakusa(DiffTh);

                // 予想データを読込み
                m_Race.ReadYosou();

                // 時系列データを更新、和暦、ランキングを格納
                m_Race.UpdateRealtimeData();

                // Passing true re-initialises the header, which the Sort methods do not do.
                ShowUmaList(m_Race.UmaList.UmabanJyun, true);

                // 出馬一覧を非表示
                frmRaceList.GetInstance().Visible = false;

                // 次レース取得
                btnNext.Enabled = m_Race.Next != null && m_Race.Course == m_Race.Next.Course;

                // 前レース取得
                btnPrev.Enabled = m_Race.Prev != null && m_Race.Course == m_Race.Prev.Course;
            }
            catch (Exception ex)
            {
                // Only the message is shown; the form stays open with whatever was set up before
                // the error.
                Common.ShowErrorMessage(ex.Message);
            }
            finally
            {
                timer1.Enabled = true;
            }
        }

        // レースのタイトルを取得
        private string GetRaceTitle()
        {
            string weather = "";
            // Weather is fetched only for today's races whose Hassou time is still in the future;
            // otherwise the title ends with three spaces.
            if (m_Race.DateID == CurrentApp.DateID && m_Race.Hassou > CurrentApp.Now)
            {
                weather = WeatherInfo.GetInstance().GetStringInfo(m_Race.Course, m_Race.Track);
            }
            return m_Race.NameForRaceView + "   " + weather;
        }

        private void ClearListItems()
        {
            ctlUmaPanel.Clear();
        }

        private void frmRaceView_Shown(object sender, EventArgs e)
        {
            // A race flagged with an error shows its message and closes the form as soon as it is
            // first displayed.
            if (m_Race.IsError)
            {
                Common.ShowErrorMessage(m_Race.ErrorMessage);
                Close();
            }
        }

        #region ソート関連

        public void SortUmaban() { ShowUmaList(m_Race.UmaList.UmabanJyun, false); }
        /// <summary>
        /// Sorts a copy, so UmabanJyun keeps its order; List.Sort is unstable, so ties may come out
        /// in any order.
        /// </summary>
        public void SortYosou() { var umas = new List<Uma>(); umas.AddRange(m_Race.UmaList.UmabanJyun); umas.Sort((a, b) => a.YosouSort.CompareTo(b.YosouSort)); ShowUmaList(umas, false); }
        public void SortName() { var umas = new List<Uma>(); umas.AddRange(m_Race.UmaList.UmabanJyun); umas.Sort((a, b) => a.Name.CompareTo(b.Name)); ShowUmaList(umas, false); }
        public void SortSeirei() { var umas = new List<Uma>(); umas.AddRange(m_Race.UmaList.UmabanJyun); umas.Sort((a, b) => a.SeireiForSort.CompareTo(b.SeireiForSort)); ShowUmaList(umas, false); }
        /// <summary>
        /// Comparing b to a sorts in descending order, so the most wins come first; the other sorts
        /// that compare b first work the same way.
        /// </summary>
        public void SortResults() { var umas = new List<Uma>(); umas.AddRange(m_Race.UmaList.UmabanJyun); umas.Sort((a, b) => b.WinCount.CompareTo(a.WinCount)); ShowUmaList(umas, false); }
        public void SortZogenSa() { var umas = new List<Uma>(); umas.AddRange(m_Race.UmaList.UmabanJyun); umas.Sort((a, b) => a.ZogenSa.CompareTo(b.ZogenSa)); ShowUmaList(umas, false); }
        /// <summary>
        /// IsSyogai selects which rentai value sets the order, both in descending order.
        /// </summary>
        public void SortKisyu() { var umas = new List<Uma>(); umas.AddRange(m_Race.UmaList.UmabanJyun); if (!m_Race.IsSyogai) umas.Sort((a, b) => b.HeichiRentai.CompareTo(a.HeichiRentai)); else umas.Sort((a, b) => b.SyogaiRentai.CompareTo(a.SyogaiRentai)); ShowUmaList(umas, false); }
        public void SortSenkoRyoku() { var umas = new List<Uma>(); umas.AddRange(m_Race.UmaList.UmabanJyun); umas.Sort((a, b) => b.SenkoRyoku5.CompareTo(a.SenkoRyoku5)); ShowUmaList(umas, false); }
        public void SortKinsa() { var umas = new List<Uma>(); umas.AddRange(m_Race.UmaList.UmabanJyun); umas.Sort((a, b) => b.KinsaForSort.CompareTo(a.KinsaForSort)); ShowUmaList(umas, false); }
        public void SortFutan() { var umas = new List<Uma>(); umas.AddRange(m_Race.UmaList.UmabanJyun); umas.Sort((a, b) => a.Futan.CompareTo(b.Futan)); ShowUmaList(umas, false); }
        public void SortOdds() { var umas = new List<Uma>(); umas.AddRange(m_Race.UmaList.UmabanJyun); umas.Sort((a, b) => a.Ninki.CompareTo(b.Ninki)); ShowUmaList(umas, false); }
        public void SortDMTime() { var umas = new List<Uma>(); umas.AddRange(m_Race.UmaList.UmabanJyun); umas.Sort((a, b) => a.DMTime.CompareTo(b.DMTime)); ShowUmaList(umas, false); }
        public void SortTMScore() { var umas = new List<Uma>(); umas.AddRange(m_Race.UmaList.UmabanJyun); umas.Sort((a, b) => b.TMScore.CompareTo(a.TMScore)); ShowUmaList(umas, false); }
        public void SortChaku() { var umas = new List<Uma>(); umas.AddRange(m_Race.UmaList.UmabanJyun); umas.Sort((a, b) => a.KakuteiJyuni.CompareTo(b.KakuteiJyuni)); ShowUmaList(umas, false); }

        /// <summary>
        /// Sets -1 on every horse but does not redraw; the caller must refresh the display.
        /// </summary>
        public void ClearYosou() { foreach (Uma uma in m_Race.UmaList.UmabanJyun) { uma.Yosou = -1; } }

        public void SetChakusa(int diffTh) { m_Race.SetChakusa(diffTh); }

        #endregion

        /// <summary>
        /// 出馬情報表示を更新
        /// </summary>
        /// <param name="umas"></param>
        /// <param name="isRaceChanged"></param>
        private void ShowUmaList(List<Uma> umas, bool isRaceChanged = false)
        {
            ClearListItems();

            // The header is created once, on the first draw, and reused for every later race and
            // sort.
            if (m_Header == null)
            {
                m_Header = new ctlUmaHeader(this);
                this.Controls.Add(m_Header);
            }

            if (isRaceChanged) m_Header.InitHeaderInfo();

            ctlUmaPanel.Clear();

            // Rows are numbered from 1 in display order, not by umaban.
            var i = 1;
            foreach (Uma uma in umas)
            {
                ctlUmaPanel.Set(uma, i++);
            }

            var last = ctlUmaPanel.GetLastPanel();
            if (last != null)
            {
                // Fits the form to the last panel. For example, Top 600 and Height 30 give a form
                // height of 710.
                this.Height = last.Top + last.Height + 80;
                this.Width = last.Width + 40;
            }

            // Recalculates ranks and refreshes the panels before they are made visible.
            DataUpdated();
            ctlUmaPanel.SetVisible();
        }

        private void frmRaceView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
            {
                Close();
            }

            if (e.KeyData == Keys.PageUp)
            {
                // PerformClick does nothing on a disabled button, so PageUp and PageDown follow
                // the same-course rule.
                btnPrev.PerformClick();
            }

            if (e.KeyData == Keys.PageDown)
            {
                btnNext.PerformClick();
            }
        }

        /// <summary>
        /// データを更新したので再計算して表示する
        /// </summary>
        public void DataUpdated()
        {

            // Ranks must be updated before the panels draw them.
            m_Race.UpdateRank();

            ctlUmaPanel.Update(m_Race.IsSyogai);
        }

        /// <summary>
        /// レース一覧表示画面を再表示
        /// </summary>
        private void frmRaceView_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Saves the prediction on every close path, including Escape and the close that
            // follows an error.
            m_Race.WriteYosou();

            frmRaceList.GetInstance().Visible = true;
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                UpdateList();
            }
            catch (EzdmException ex)
            {
                Common.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// -ボタンクリックによるリスト更新
        /// </summary>
        public void UpdateList()
        {
            // Refreshes live data and recalculates in place, keeping the current order and header.
            m_Race.UpdateRealtimeData();
            DataUpdated();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // Guards against a missing next race even when the button state is bypassed.
            if (m_Race.Next != null)
            {
                ShowList(m_Race.Next);
            }
        }

        private void btnPrev_Click(object sender, EventArgs e)
        {
            if (m_Race.Prev != null)
            {
                ShowList(m_Race.Prev);
            }
        }

        /// <summary>
        /// Runs every 3000 ms while the form is open; any error is swallowed so the timer keeps
        /// running.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // 天候の更新をチェック
            try
            {
                var title = GetRaceTitle();
                // Assigns the label only when the text changed, so an unchanged title is not set
                // again.
                if (title != lblRaceName.Text)
                {
                    lblRaceName.Text = title;
                }
            }
            catch { }
        }
    }
}
