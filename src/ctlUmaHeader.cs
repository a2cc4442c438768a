/*
 * Header row of the runner list, placed at the rows' start position, that turns clicks into sort
 * and redraw requests on the owning frmRaceView. Each column label's Click calls one Sort method
 * on the form. The clear button and the margin spinner change the form's data and then call
 * DataUpdated. The spinner and the form's DiffTh hold one shared value: InitHeaderInfo pushes the
 * form's value into the spinner, and a user change pushes it back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace OddsBoard
{
    /// <summary>
    /// 出走馬一覧の見出し行。見出しのクリックでその列の順に並べ替える。
    /// </summary>
    class ctlUmaHeader : UserControl
    {
        frmRaceView m_View;
        private IContainer components;
        private ToolTip toolTip1;
        private Button btnClearYosou;
        private NumericUpDown numDiffTh;
        private Label lblUmaban;
        private Label lblYosou;
        private Label lblName;
        private Label lblBlinker;
        private Label lblSexBarei;
        private Label lblResults;
        private Label lblBataijyu;
        private Label lblKisyu;
        private Label lblFutan;
        private Label lblSenkouryoku;
        private Label lblKinsa;
        private Label lblOdds;
        private Label lblDM;
        private Label lblTM;
        private Label lblChaku;

        public ctlUmaHeader(frmRaceView view)
        {
            InitializeComponent();
            m_View = view;
            // 出走馬の行（ctlUmaPanel）の並びの先頭に置く
            this.Left = ctlUmaPanel.StartLeft;
            this.Top = ctlUmaPanel.StartTop;
        }

        /// <summary>
        /// レースが変わった時に画面の着差をフォームの値に合わせる
        /// </summary>
        public void InitHeaderInfo()
        {
            // Setting Value raises ValueChanged, whose handler finds DiffTh already equal and
            // returns. The value must lie within the spinner's 0–10 range, or NumericUpDown throws
            // ArgumentOutOfRangeException.
            numDiffTh.Value = m_View.DiffTh;
        }

        /// <summary>
        /// These handlers only forward to the form, which sorts and redraws. lblBlinker has no
        /// Click handler, so the B column cannot be sorted, and the weight column sorts by
        /// SortZogenSa.
        /// </summary>
        private void lblUmaban_Click(object sender, EventArgs e) { m_View.SortUmaban(); }
        private void lblYosou_Click(object sender, EventArgs e) { m_View.SortYosou(); }
        private void lblName_Click(object sender, EventArgs e) { m_View.SortName(); }
        private void lblSexBarei_Click(object sender, EventArgs e) { m_View.SortSeirei(); }
        private void lblResults_Click(object sender, EventArgs e) { m_View.SortResults(); }
        private void lblBataijyu_Click(object sender, EventArgs e) { m_View.SortZogenSa(); }
        private void lblKisyu_Click(object sender, EventArgs e) { m_View.SortKisyu(); }
        private void lblFutan_Click(object sender, EventArgs e) { m_View.SortFutan(); }
        private void lblSenkouryoku_Click(object sender, EventArgs e) { m_View.SortSenkoRyoku(); }
        private void lblKinsa_Click(object sender, EventArgs e) { m_View.SortKinsa(); }
        private void lblOdds_Click(object sender, EventArgs e) { m_View.SortOdds(); }
        private void lblDM_Click(object sender, EventArgs e) { m_View.SortDMTime(); }
        private void lblTM_Click(object sender, EventArgs e) { m_View.SortTMScore(); }
        private void lblChaku_Click(object sender, EventArgs e) { m_View.SortChaku(); }

        private void btnClearYosou_Click(object sender, EventArgs e)
        {
            // ClearYosouは表示を更新しないので、ここで再表示する
            m_View.ClearYosou();
            m_View.DataUpdated();
        }

        private void numDiffTh_ValueChanged(object sender, EventArgs e)
        {
            // InitHeaderInfoから（レース切り替え時）はShowListが再計算するので何もしない
            if (m_View.DiffTh == (int)numDiffTh.Value) return;
            // DiffTh is stored before SetChakusa and DataUpdated so the recount and redraw use the
            // new value. One step is 0.1 s, so 5 means 0.5 s.
            m_View.DiffTh = (int)numDiffTh.Value;
            m_View.SetChakusa(m_View.DiffTh);
            m_View.DataUpdated();
        }

        private void ctlUmaHeader_Paint(object sender, PaintEventArgs e)
        {
            ctlDrawing.DrawRuledline(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Maximum 10 with the default Minimum 0 limits the margin to 0–1.0 s. The clear button and
        /// spinner sit on a second line, under 予想 and 世代格差.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.toolTip1 = new ToolTip(this.components);
            this.btnClearYosou = new Button();
            this.numDiffTh = new NumericUpDown();
            this.lblUmaban = new Label();
            this.lblYosou = new Label();
            this.lblName = new Label();
            this.lblBlinker = new Label();
            this.lblSexBarei = new Label();
            this.lblResults = new Label();
            this.lblBataijyu = new Label();
            this.lblKisyu = new Label();
            this.lblFutan = new Label();
            this.lblSenkouryoku = new Label();
            this.lblKinsa = new Label();
            this.lblOdds = new Label();
            this.lblDM = new Label();
            this.lblTM = new Label();
            this.lblChaku = new Label();
            ((ISupportInitialize)(this.numDiffTh)).BeginInit();
            this.SuspendLayout();
            // 
            // lblUmaban
            // 
            this.lblUmaban.Location = new Point(10, 2);
            this.lblUmaban.Name = "lblUmaban";
            this.lblUmaban.Size = new Size(40, 18);
            this.lblUmaban.TabIndex = 0;
            this.lblUmaban.Text = "馬番";
            this.lblUmaban.TextAlign = ContentAlignment.MiddleCenter;
            this.lblUmaban.Click += new EventHandler(this.lblUmaban_Click);
            // 
            // lblYosou
            // 
            this.lblYosou.Location = new Point(60, 2);
            this.lblYosou.Name = "lblYosou";
            this.lblYosou.Size = new Size(46, 18);
            this.lblYosou.TabIndex = 1;
            this.lblYosou.Text = "予想";
            this.lblYosou.TextAlign = ContentAlignment.MiddleCenter;
            this.lblYosou.Click += new EventHandler(this.lblYosou_Click);
            // 
            // lblName
            // 
            this.lblName.Location = new Point(114, 2);
            this.lblName.Name = "lblName";
            this.lblName.Size = new Size(163, 18);
            this.lblName.TabIndex = 2;
            this.lblName.Text = "馬名";
            this.lblName.TextAlign = ContentAlignment.MiddleCenter;
            this.lblName.Click += new EventHandler(this.lblName_Click);
            // 
            // lblBlinker
            // 
            this.lblBlinker.Location = new Point(282, 2);
            this.lblBlinker.Name = "lblBlinker";
            this.lblBlinker.Size = new Size(24, 18);
            this.lblBlinker.TabIndex = 3;
            this.lblBlinker.Text = "B";
            this.lblBlinker.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblSexBarei
            // 
            this.lblSexBarei.Location = new Point(318, 2);
            this.lblSexBarei.Name = "lblSexBarei";
            this.lblSexBarei.Size = new Size(60, 18);
            this.lblSexBarei.TabIndex = 4;
            this.lblSexBarei.Text = "性齢";
            this.lblSexBarei.TextAlign = ContentAlignment.MiddleCenter;
            this.lblSexBarei.Click += new EventHandler(this.lblSexBarei_Click);
            // 
            // lblResults
            // 
            this.lblResults.Location = new Point(390, 2);
            this.lblResults.Name = "lblResults";
            this.lblResults.Size = new Size(109, 18);
            this.lblResults.TabIndex = 5;
            this.lblResults.Text = "成績";
            this.lblResults.TextAlign = ContentAlignment.MiddleCenter;
            this.lblResults.Click += new EventHandler(this.lblResults_Click);
            // 
            // lblBataijyu
            // 
            this.lblBataijyu.Location = new Point(512, 2);
            this.lblBataijyu.Name = "lblBataijyu";
            this.lblBataijyu.Size = new Size(110, 18);
            this.lblBataijyu.TabIndex = 6;
            this.lblBataijyu.Text = "馬体重";
            this.lblBataijyu.TextAlign = ContentAlignment.MiddleCenter;
            this.lblBataijyu.Click += new EventHandler(this.lblBataijyu_Click);
            // 
            // lblKisyu
            // 
            this.lblKisyu.Location = new Point(635, 2);
            this.lblKisyu.Name = "lblKisyu";
            this.lblKisyu.Size = new Size(150, 18);
            this.lblKisyu.TabIndex = 7;
            this.lblKisyu.Text = "騎手（連帯率）";
            this.lblKisyu.TextAlign = ContentAlignment.MiddleCenter;
            this.lblKisyu.Click += new EventHandler(this.lblKisyu_Click);
            // 
            // lblFutan
            // 
            this.lblFutan.Location = new Point(810, 2);
            this.lblFutan.Name = "lblFutan";
            this.lblFutan.Size = new Size(70, 18);
            this.lblFutan.TabIndex = 8;
            this.lblFutan.Text = "斤量";
            this.lblFutan.TextAlign = ContentAlignment.MiddleCenter;
            this.lblFutan.Click += new EventHandler(this.lblFutan_Click);
            // 
            // lblSenkouryoku
            // 
            this.lblSenkouryoku.Location = new Point(889, 2);
            this.lblSenkouryoku.Name = "lblSenkouryoku";
            this.lblSenkouryoku.Size = new Size(171, 18);
            this.lblSenkouryoku.TabIndex = 9;
            this.lblSenkouryoku.Text = "脚質（先行力）";
            this.lblSenkouryoku.TextAlign = ContentAlignment.MiddleCenter;
            this.lblSenkouryoku.Click += new EventHandler(this.lblSenkouryoku_Click);
            // 
            // lblKinsa
            // 
            this.lblKinsa.Location = new Point(1080, 2);
            this.lblKinsa.Name = "lblKinsa";
            this.lblKinsa.Size = new Size(51, 18);
            this.lblKinsa.TabIndex = 10;
            this.lblKinsa.Text = "世代格差";
            this.lblKinsa.TextAlign = ContentAlignment.MiddleCenter;
            this.lblKinsa.Click += new EventHandler(this.lblKinsa_Click);
            // 
            // lblOdds
            // 
            this.lblOdds.Location = new Point(1150, 2);
            this.lblOdds.Name = "lblOdds";
            this.lblOdds.Size = new Size(70, 18);
            this.lblOdds.TabIndex = 11;
            this.lblOdds.Text = "オッズ";
            this.lblOdds.TextAlign = ContentAlignment.MiddleCenter;
            this.lblOdds.Click += new EventHandler(this.lblOdds_Click);
            // 
            // lblDM
            // 
            this.lblDM.Location = new Point(1244, 2);
            this.lblDM.Name = "lblDM";
            this.lblDM.Size = new Size(86, 18);
            this.lblDM.TabIndex = 12;
            this.lblDM.Text = "タイム型";
            this.lblDM.TextAlign = ContentAlignment.MiddleCenter;
            this.lblDM.Click += new EventHandler(this.lblDM_Click);
            // 
            // lblTM
            // 
            this.lblTM.Location = new Point(1350, 2);
            this.lblTM.Name = "lblTM";
            this.lblTM.Size = new Size(80, 18);
            this.lblTM.TabIndex = 13;
            this.lblTM.Text = "対戦型";
            this.lblTM.TextAlign = ContentAlignment.MiddleCenter;
            this.lblTM.Click += new EventHandler(this.lblTM_Click);
            // 
            // lblChaku
            // 
            this.lblChaku.Location = new Point(1450, 2);
            this.lblChaku.Name = "lblChaku";
            this.lblChaku.Size = new Size(40, 18);
            this.lblChaku.TabIndex = 14;
            this.lblChaku.Text = "着順";
            this.lblChaku.TextAlign = ContentAlignment.MiddleCenter;
            this.lblChaku.Click += new EventHandler(this.lblChaku_Click);
            // 
            // btnClearYosou
            // 
            this.btnClearYosou.Font = new Font("MS UI Gothic", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.btnClearYosou.Location = new Point(60, 20);
            this.btnClearYosou.Name = "btnClearYosou";
            this.btnClearYosou.Size = new Size(46, 20);
            this.btnClearYosou.TabIndex = 15;
            this.btnClearYosou.Text = "クリア";
            this.toolTip1.SetToolTip(this.btnClearYosou, "予想をすべて消す");
            this.btnClearYosou.UseVisualStyleBackColor = true;
            this.btnClearYosou.Click += new EventHandler(this.btnClearYosou_Click);
            // 
            // numDiffTh
            // 
            this.numDiffTh.Location = new Point(1084, 20);
            this.numDiffTh.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numDiffTh.Name = "numDiffTh";
            this.numDiffTh.Size = new Size(43, 19);
            this.numDiffTh.TabIndex = 16;
            this.toolTip1.SetToolTip(this.numDiffTh, "着差（0.1秒単位）");
            this.numDiffTh.ValueChanged += new EventHandler(this.numDiffTh_ValueChanged);
            // 
            // ctlUmaHeader
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.numDiffTh);
            this.Controls.Add(this.btnClearYosou);
            this.Controls.Add(this.lblUmaban);
            this.Controls.Add(this.lblYosou);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblBlinker);
            this.Controls.Add(this.lblSexBarei);
            this.Controls.Add(this.lblResults);
            this.Controls.Add(this.lblBataijyu);
            this.Controls.Add(this.lblKisyu);
            this.Controls.Add(this.lblFutan);
            this.Controls.Add(this.lblSenkouryoku);
            this.Controls.Add(this.lblKinsa);
            this.Controls.Add(this.lblOdds);
            this.Controls.Add(this.lblDM);
            this.Controls.Add(this.lblTM);
            this.Controls.Add(this.lblChaku);
            this.Name = "ctlUmaHeader";
            this.Size = new Size(1500, 42);
            this.Paint += new PaintEventHandler(this.ctlUmaHeader_Paint);
            ((ISupportInitialize)(this.numDiffTh)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
