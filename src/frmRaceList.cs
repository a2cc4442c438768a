/*
 * Main window that loads the race program through a modal progress dialog, fills a date picker
 * with the race days and draws one panel per race for the chosen day. Loading starts from the
 * Shown event: frmProgress calls formShownCallBack, which connects the ActiveX link, fetches the
 * program and weather, and selects a date. Selecting a date rebuilds the layout in ShowRaces,
 * which then starts two timers. timer1 refreshes every panel every 3 seconds, and timer2 refreshes
 * the weather labels every minute. m_CourseLabelDic is the state shared between the layout and the
 * weather refresh.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace OddsBoard
{
    /// <summary>
    /// Race list window: picks a race day, lays out one panel per race with a column per course, and
    /// refreshes scratchings and weather on timers.
    /// </summary>
    internal class frmRaceList : Form
    {
        static frmRaceList m_Instance = null;         // 自身のインスタンス
        /// <summary>
        /// Maps a course name to its weather label; filled only when the shown date is
        /// CurrentApp.DateID, and emptied by ClearRaces because its labels are disposed there.
        /// </summary>
        Dictionary<string, Label> m_CourseLabelDic = new Dictionary<string, Label>();
        RaceProgram m_RaceProgram = null;

        private IContainer components = null;
        private ComboBox cboDate;
        private AxJVDTLabLib.AxJVLink axJVLink1;
        private Timer timer1;
        private Button btnGetAllData;
        private Button btnCheckDM;
        private ToolTip toolTip1;
        private Label lblResult;
        private NumericUpDown numOdds;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem jVLinkToolStripMenuItem;
        private ToolStripMenuItem バージョンToolStripMenuItem;
        private ToolStripMenuItem マニュアルMToolStripMenuItem;
        private ToolStripMenuItem バージョン情報VToolStripMenuItem;
        private Timer timer2;

        public frmRaceList()
        {
            InitializeComponent();
            // GetInstance returns the most recently constructed window, or null before any is
            // built.
            m_Instance = this;
            this.Text = CurrentApp.NameWithVersion + "  レース一覧";
            // The scoring button and odds threshold are shown only in debug runs.
            this.btnCheckDM.Visible = this.numOdds.Visible = CurrentApp.IsDebug;
        }
        public static frmRaceList GetInstance()
        {
            return m_Instance;
        }

        private void frmRaceList_Shown(object sender, EventArgs e)
        {
            // Loading runs inside the dialog's callback so progress can be drawn; ShowDialog
            // returns once the callback closes the dialog.
            frmProgress progress = new frmProgress(new ProgressCallBack(this.formShownCallBack));
            progress.ShowDialog();
        }
        public void formShownCallBack(frmProgress progress)
        {
            try
            {
                progress.SetMain(10);
                // JRAから情報を初期取得
                JRA jra = JRA.GetInstance();
                jra.Connect(axJVLink1);
                progress.SetMain(20);
                m_RaceProgram = jra.GetRaceProgram(progress);        // プログラム取得

                progress.SetMain(50);
                WeatherInfo.GetInstance().Update();                    // 天候情報取得

                progress.InitSub(m_RaceProgram.RaceDates.Values.Count);
                List<string> dateList = new List<string>();          // 日付一覧
                foreach (RaceDate date in m_RaceProgram.RaceDates.Values)
                {
                    // The first 8 characters are treated as yyyyMMdd, so a plain string sort of
                    // these keys gives calendar order.
                    string key = date.DateID.Substring(0, 8);
                    dateList.Add(key);
                    progress.IncSub();
                }
                dateList.Sort();

                progress.SetMain(80);
                progress.InitSub(dateList.Count);
                foreach (string key in dateList)
                {
                    // Digits 0-3 are the year, 4-5 the month and 6-7 the day; int formatting drops
                    // leading zeros, so the text matches the "yyyy年M月d日" pattern used for today
                    // below.
                    int year = int.Parse(key.Substring(0, 4));
                    int month = int.Parse(key.Substring(4, 2));
                    int day = int.Parse(key.Substring(6, 2));

                    string text = year.ToString() + "年" + month.ToString() + "月" + day.ToString() + "日";
                    this.cboDate.Items.Add(text);
                    progress.IncSub();
                }

                // 本日があるなら、それを選択する
                progress.SetMain(90);
                // Formatted the same way as the combo items so IndexOf finds an exact string
                // match.
                String today = CurrentApp.Now.ToString("yyyy年M月d日");
                int index = this.cboDate.Items.IndexOf(today);
                // Selecting an item raises SelectedIndexChanged, so ShowRaces runs here, still
                // inside the dialog; without today in the list, the earliest date is chosen.
                if (index >= 0)
                {
                    cboDate.SelectedIndex = index;
                }
                else
                {
                    if (this.cboDate.Items.Count > 0)
                    {
                        this.cboDate.SelectedIndex = 0;
                    }
                }
            }
            catch (EzdmJVLinkException ex)
            {
                Common.ShowErrorMessage("データ取得に失敗しました。" + Environment.NewLine + "以下の可能性があります。" + Environment.NewLine + "・ネットワークが接続されていない" + Environment.NewLine + "・JRA-VAN DataLab. 利用キーが設定されていない" + Environment.NewLine + "・JRA-VAN DataLab. からデータが配信されていない" + Environment.NewLine + Environment.NewLine + "出馬表が発表されている日以外は本エラーが出ることがあります。" + Environment.NewLine + "開催日にもかかわらず本エラーが出る場合は本プログラムを再起動してください。" + Environment.NewLine + Environment.NewLine + "エラー詳細：" + Environment.NewLine + ex.Message + ex.ErrorNo.ToString());
            }
            finally
            {
                progress.SetMain(100);
                System.Threading.Thread.Sleep(100);
                // Closing the dialog is what lets ShowDialog in frmRaceList_Shown return.
                progress.Close();
            }
        }


        /// <summary>
        /// レースの描画を全て削除
        /// </summary>
        private void ClearRaces()
        {
            // Controls are collected first and removed afterwards because the Controls collection
            // is being enumerated; course labels are recognised by their "course" tag.
            List<Control> removeList = new List<Control>();
            foreach (Control con in this.Controls)
            {
                if (con is ctlRacePanel)
                {
                    removeList.Add(con);
                }
                if (((string)con.Tag) == "course")
                {
                    removeList.Add(con);
                }
            }

            foreach (Control con in removeList)
            {
                this.Controls.Remove(con);
                // Removing a control does not dispose it, so each one is disposed here.
                con.Dispose();
            }
            m_CourseLabelDic.Clear();
        }
        /// <summary> レース一覧表示 </summary>
        private void ShowRaces(string dateID)
        {
            ClearRaces();

            // 日付(dateID) で取り出し
            RaceDate hitDate = null;
            // Linear scan over all dates; if several share the ID, the last one wins.
            foreach (RaceDate date in this.m_RaceProgram.RaceDates.Values)
            {
                if (date.DateID == dateID)
                {
                    hitDate = date;
                }
            }
            if (hitDate == null)
            {
                throw new EzdmException("日付の取得に失敗しました");
            }

            // パネル配置
            int tate = 0;
            // tate is the row (race index within a course), yoko the column (course index);
            // ctlRacePanel positions itself from these.
            int yoko = 0;
            // Holds the last panel placed, which sets the window size after the loop.
            ctlRacePanel prePanel = null;
            foreach (RaceCourse course in hitDate.RaceCourses.Values)
            {
                foreach (Race race in course.Races)
                {
                    ctlRacePanel panel = new ctlRacePanel(race, tate, yoko);
                    this.Controls.Add(panel);
                    prePanel = panel;
                    // Only the first race of each course gets a heading, 32 px above the top of
                    // its column.
                    if (tate <= 0)
                    {
                        Label lblCourse = new Label();
                        lblCourse.Text = course.Name;
                        lblCourse.Left = panel.Left;
                        lblCourse.Top = panel.Top - 32;
                        lblCourse.Font = new Font("MS UI Gothic", 18);
                        lblCourse.AutoSize = true;
                        lblCourse.Tag = "course";
                        this.Controls.Add(lblCourse);

                        // A weather label for the course is added only for the current day; timer2
                        // fills in its text.
                        if (dateID == CurrentApp.DateID)
                        {
                            lblCourse = new Label();
                            lblCourse.Text = "";
                            lblCourse.Left = panel.Left + 160;
                            lblCourse.Top = panel.Top - 28;
                            lblCourse.Font = new Font("MS UI Gothic", 14);
                            lblCourse.AutoSize = true;
                            lblCourse.Tag = "course";
                            this.Controls.Add(lblCourse);
                            m_CourseLabelDic[course.Name] = lblCourse;
                        }
                    }
                    tate++;
                }

                // Each course starts a new column at row 0.
                tate = 0;
                yoko++;
            }
            if (prePanel != null)
            {
                // The window grows to the right edge and bottom of the last panel plus a margin.
                this.Width = prePanel.Left + prePanel.Width + 40;
                this.Height = prePanel.Top + prePanel.Height + 80;
            }

            // 即時出走取消チェック実行
            this.timer1.Enabled = true;
            // Both handlers are called once directly so the new panels do not wait 3 seconds and
            // 60 seconds for their first refresh.
            timer1_Tick(null, null);
            timer2.Enabled = true;
            timer2_Tick(null, null);
        }
        private void cboDate_SelectedIndexChanged(object sender, EventArgs e)
        {
            string[] splitter = new string[] { "年", "月", "日" };
            // Splitting on 年, 月 and 日 gives year, month, day and a trailing empty entry; padding
            // month and day to two digits rebuilds the 8-character ID that ShowRaces compares with
            // RaceDate.DateID.
            string[] ret = this.cboDate.SelectedItem.ToString().Split(splitter, StringSplitOptions.None);
            string dateID = ret[0] + ret[1].PadLeft(2, '0') + ret[2].PadLeft(2, '0');
            this.ShowRaces(dateID);
        }

        /// <summary>
        /// Asks each race panel to check for scratchings and refresh its prediction state.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            foreach (Control con in Controls)
            {
                if (con is ctlRacePanel)
                {
                    ((ctlRacePanel)con).HassouCheck();        // 発走取消チェック
                    ((ctlRacePanel)con).UpdateYosouzumi();
                }
            }
        }
        /// <summary>
        /// Set while a tick is running so overlapping ticks return at once; reset in finally so an
        /// exception cannot leave it set.
        /// </summary>
        bool timer2_executing = false;
        private void timer2_Tick(object sender, EventArgs e)
        {
            // Skips this tick if the previous one has not finished.
            if (timer2_executing) { return; }

            // 天気情報取得
            timer2_executing = true;
            try
            {
                WeatherInfo info = WeatherInfo.GetInstance();
                // If Update throws, the outer catch swallows it and the labels keep their previous
                // text.
                info.Update();
                foreach (string courseName in m_CourseLabelDic.Keys)
                {
                    try
                    {
                        m_CourseLabelDic[courseName].Text = info.GetStringInfo(courseName, "指定なし");
                    }
                    catch
                    {
                        // 天気一覧に競馬場がない場合は無視
                    }
                }
            }
            catch
            {
            }
            finally
            {
                timer2_executing = false;
            }
        }
        private void frmRaceList_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any answer other than Yes cancels the close and keeps the window open.
            DialogResult ret = Common.ShowWarningMessage("終了します。よろしいですか？");
            if (ret != DialogResult.Yes)
            {
                e.Cancel = true;
            }
        }

        private void btnGetAllData_Click(object sender, EventArgs e)
        {
            frmProgress progress = new frmProgress(new ProgressCallBack(this.ProgressCallback));
            progress.ShowDialog();
        }

        public void ProgressCallback(frmProgress progress)
        {
            try
            {
                // 検証用
                int max = 0;
                // Panels are counted first so the sub bar's maximum equals the number of IncSub
                // calls in the next loop.
                foreach (Control con in this.Controls)
                {
                    if (con is ctlRacePanel)
                    {
                        max++;
                    }
                }

                progress.SetMain(50);
                progress.InitSub(max);

                // 全レース検証用
                foreach (Control con in this.Controls)
                {
                    if (con is ctlRacePanel)
                    {
                        ((ctlRacePanel)con).CompOddsDM();
                        progress.IncSub();
                    }
                }
            }
            catch (EzdmException exp)
            {
                // Only EzdmException is reported; the finally block still closes the dialog.
                Common.ShowErrorMessage(exp.Message);
            }
            finally
            {
                progress.SetMain(100);
                System.Threading.Thread.Sleep(100);
                progress.Close();
            }
        }

        private void btnCheckDM_Click(object sender, EventArgs e)
        {
            // The threshold is stored before any panel is checked.
            Common.BetEnableOdds = (double)(numOdds.Value);

            double dmTotal = 0;
            int dmBet = 0;
            double dmScore = 0;
            int dmScoreBet = 0;

            // Sums the odds and bet counts of each panel for the two methods; for example, panels
            // with DMTimeOdds 3.5 and 0 and one time bet each show "DM1=3.5/2".
            foreach (Control con in this.Controls)
            {
                if (!(con is ctlRacePanel)) { continue; }

                ctlRacePanel panel = (ctlRacePanel)con;
                panel.CheckDM();

                dmTotal += panel.DMTimeOdds;
                dmBet += panel.DMTimeBetCount;
                dmScore += panel.DMScoreOdds;
                dmScoreBet += panel.DMScoreBetCount;
            }
            this.lblResult.Text = "DM1=" + dmTotal.ToString("F1") + "/" + dmBet.ToString() +
                                ", DM2=" + dmScore.ToString("F1") + "/" + dmScoreBet.ToString();
            this.lblResult.Visible = true;
        }

        private void jVLinkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // A nonzero return code is reported as an error, and any exception from the
                // control is caught and shown the same way.
                long iRet = this.axJVLink1.JVSetUIProperties();
                if (iRet != 0)
                {
                    MessageBox.Show("JVSetUIProperties()エラーコード：" + iRet.ToString() + "：",
                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("JVSetUIProperties() 例外：" + ex.Message + "：",
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void マニュアルMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // CurrentApp.Path is joined to the file name directly, so it must already end with
                // a directory separator; any failure to open the file shows the message below.
                System.Diagnostics.Process.Start(CurrentApp.Path + "簡単！データマイニングの使い方.pdf");
            }
            catch
            {
                Common.ShowErrorMessage("マニュアルのオープンに失敗。" + Environment.NewLine + "PDFファイルを表示可能かを確認してください。");
            }
        }

        private void バージョン情報VToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmVersion version = new frmVersion();
            version.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmRaceList));
            this.cboDate = new ComboBox();
            this.axJVLink1 = new AxJVDTLabLib.AxJVLink();
            this.timer1 = new Timer(this.components);
            this.btnGetAllData = new Button();
            this.btnCheckDM = new Button();
            this.toolTip1 = new ToolTip(this.components);
            this.lblResult = new Label();
            this.numOdds = new NumericUpDown();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.label7 = new Label();
            this.label8 = new Label();
            this.menuStrip1 = new MenuStrip();
            this.jVLinkToolStripMenuItem = new ToolStripMenuItem();
            this.バージョンToolStripMenuItem = new ToolStripMenuItem();
            this.マニュアルMToolStripMenuItem = new ToolStripMenuItem();
            this.バージョン情報VToolStripMenuItem = new ToolStripMenuItem();
            this.timer2 = new Timer(this.components);
            ((ISupportInitialize)(this.axJVLink1)).BeginInit();
            ((ISupportInitialize)(this.numOdds)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cboDate
            // 
            this.cboDate.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboDate.Font = new Font("MS UI Gothic", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.cboDate.FormattingEnabled = true;
            this.cboDate.Location = new Point(24, 35);
            this.cboDate.Name = "cboDate";
            this.cboDate.Size = new Size(185, 27);
            this.cboDate.TabIndex = 0;
            this.cboDate.SelectedIndexChanged += new EventHandler(this.cboDate_SelectedIndexChanged);
            // 
            // axJVLink1
            // 
            this.axJVLink1.Enabled = true;
            this.axJVLink1.Location = new Point(0, 15);
            this.axJVLink1.Name = "axJVLink1";
            this.axJVLink1.OcxState = ((AxHost.State)(resources.GetObject("axJVLink1.OcxState")));
            this.axJVLink1.Size = new Size(192, 192);
            this.axJVLink1.TabIndex = 3;
            // 
            // timer1
            // 
            this.timer1.Interval = 3000;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // btnGetAllData
            // 
            this.btnGetAllData.Location = new Point(232, 35);
            this.btnGetAllData.Name = "btnGetAllData";
            this.btnGetAllData.Size = new Size(173, 27);
            this.btnGetAllData.TabIndex = 4;
            this.btnGetAllData.Text = "１番人気とデータマイニング比較";
            this.btnGetAllData.UseVisualStyleBackColor = true;
            this.btnGetAllData.Click += new EventHandler(this.btnGetAllData_Click);
            // 
            // btnCheckDM
            // 
            this.btnCheckDM.Location = new Point(1032, 65);
            this.btnCheckDM.Name = "btnCheckDM";
            this.btnCheckDM.Size = new Size(158, 27);
            this.btnCheckDM.TabIndex = 4;
            this.btnCheckDM.Text = "データマイニングの成績チェック";
            this.toolTip1.SetToolTip(this.btnCheckDM, "各データマイニングの成績を色で表します。\r\n黄色：ランク１位が１着\r\n水色：ランク２位が１着\r\n緑色：ランク３位が１着");
            this.btnCheckDM.UseVisualStyleBackColor = true;
            this.btnCheckDM.Visible = false;
            this.btnCheckDM.Click += new EventHandler(this.btnCheckDM_Click);
            // 
            // lblResult
            // 
            this.lblResult.AutoSize = true;
            this.lblResult.Location = new Point(1073, 44);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new Size(29, 12);
            this.lblResult.TabIndex = 5;
            this.lblResult.Text = "結果";
            this.lblResult.Visible = false;
            // 
            // numOdds
            // 
            this.numOdds.Location = new Point(1123, 40);
            this.numOdds.Name = "numOdds";
            this.numOdds.Size = new Size(67, 19);
            this.numOdds.TabIndex = 6;
            this.numOdds.Value = new decimal(new int[] { 9, 0, 0, 0 });
            this.numOdds.Visible = false;
            // 
            // label1
            // 
            this.label1.BackColor = Color.LightGreen;
            this.label1.Location = new Point(421, 35);
            this.label1.Name = "label1";
            this.label1.Size = new Size(40, 14);
            this.label1.TabIndex = 7;
            this.label1.Text = "DM1";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.BackColor = Color.Pink;
            this.label2.Location = new Point(421, 50);
            this.label2.Name = "label2";
            this.label2.Size = new Size(40, 14);
            this.label2.TabIndex = 7;
            this.label2.Text = "DM1";
            this.label2.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.BackColor = Color.LightGreen;
            this.label3.Location = new Point(633, 35);
            this.label3.Name = "label3";
            this.label3.Size = new Size(40, 14);
            this.label3.TabIndex = 7;
            this.label3.Text = "DM2";
            this.label3.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            this.label4.BackColor = Color.Pink;
            this.label4.Location = new Point(633, 50);
            this.label4.Name = "label4";
            this.label4.Size = new Size(40, 14);
            this.label4.TabIndex = 7;
            this.label4.Text = "DM2";
            this.label4.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = SystemColors.Control;
            this.label5.Location = new Point(464, 35);
            this.label5.Name = "label5";
            this.label5.Size = new Size(118, 12);
            this.label5.TabIndex = 7;
            this.label5.Text = "タイム型１位が１番人気";
            this.label5.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = SystemColors.Control;
            this.label6.Location = new Point(464, 50);
            this.label6.Name = "label6";
            this.label6.Size = new Size(158, 12);
            this.label6.TabIndex = 7;
            this.label6.Text = "タイム型１位が１番人気ではない";
            this.label6.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = SystemColors.Control;
            this.label7.Location = new Point(679, 35);
            this.label7.Name = "label7";
            this.label7.Size = new Size(115, 12);
            this.label7.TabIndex = 7;
            this.label7.Text = "対戦型１位が１番人気";
            this.label7.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = SystemColors.Control;
            this.label8.Location = new Point(679, 50);
            this.label8.Name = "label8";
            this.label8.Size = new Size(155, 12);
            this.label8.TabIndex = 7;
            this.label8.Text = "対戦型１位が１番人気ではない";
            this.label8.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.jVLinkToolStripMenuItem,
            this.バージョンToolStripMenuItem});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(1219, 24);
            this.menuStrip1.TabIndex = 8;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // jVLinkToolStripMenuItem
            // 
            this.jVLinkToolStripMenuItem.Name = "jVLinkToolStripMenuItem";
            this.jVLinkToolStripMenuItem.Size = new Size(102, 20);
            this.jVLinkToolStripMenuItem.Text = "JV-Linkの設定(&J)";
            this.jVLinkToolStripMenuItem.Click += new EventHandler(this.jVLinkToolStripMenuItem_Click);
            // 
            // バージョンToolStripMenuItem
            // 
            this.バージョンToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.マニュアルMToolStripMenuItem,
            this.バージョン情報VToolStripMenuItem});
            this.バージョンToolStripMenuItem.Name = "バージョンToolStripMenuItem";
            this.バージョンToolStripMenuItem.Size = new Size(65, 20);
            this.バージョンToolStripMenuItem.Text = "ヘルプ(&H)";
            // 
            // マニュアルMToolStripMenuItem
            // 
            this.マニュアルMToolStripMenuItem.Name = "マニュアルMToolStripMenuItem";
            this.マニュアルMToolStripMenuItem.Size = new Size(157, 22);
            this.マニュアルMToolStripMenuItem.Text = "マニュアル(&M)";
            this.マニュアルMToolStripMenuItem.Click += new EventHandler(this.マニュアルMToolStripMenuItem_Click);
            // 
            // バージョン情報VToolStripMenuItem
            // 
            this.バージョン情報VToolStripMenuItem.Name = "バージョン情報VToolStripMenuItem";
            this.バージョン情報VToolStripMenuItem.Size = new Size(157, 22);
            this.バージョン情報VToolStripMenuItem.Text = "バージョン情報(&V)";
            this.バージョン情報VToolStripMenuItem.Click += new EventHandler(this.バージョン情報VToolStripMenuItem_Click);
            // 
            // timer2
            // 
            this.timer2.Interval = 60000;
            this.timer2.Tick += new EventHandler(this.timer2_Tick);
            // 
            // frmRaceList
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1219, 851);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.numOdds);
            this.Controls.Add(this.lblResult);
            this.Controls.Add(this.btnCheckDM);
            this.Controls.Add(this.btnGetAllData);
            this.Controls.Add(this.axJVLink1);
            this.Controls.Add(this.cboDate);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.MinimumSize = new Size(890, 885);
            this.Name = "frmRaceList";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "簡単！データマイニング  Ver.1.0.0  レース一覧";
            this.FormClosing += new FormClosingEventHandler(this.frmRaceList_FormClosing);
            this.Shown += new EventHandler(this.frmRaceList_Shown);
            ((ISupportInitialize)(this.axJVLink1)).EndInit();
            ((ISupportInitialize)(this.numOdds)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
