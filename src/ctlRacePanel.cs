/*
 * Shows one race as a clickable tile in a grid; clicking the tile or most of its labels opens a
 * modal race view. The host calls HassouCheck, CompOddsDM, UpdateYosouzumi and CheckDM to refresh
 * the colours and marks from the wrapped Race object.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace OddsBoard
{
	class ctlRacePanel : UserControl
	{
		Race m_Race;
		private IContainer components;
		private Label lblRaceNum;
		private Label lblRaceName;
		private Label lblHassou;
		private Label lblDM1;
		private Label lblDM2;
		private Label lblOdds;
		private Label lblEqual;
		private Label lblYosou;
		private Label lblDM1Result;
		private Label lblDM2Result;
		private ToolTip toolTip1;
		private Label lblUmaNum;

		public bool IsYosouzumi {get{ return m_Race.IsYosouzumi;}}
		public double DMTimeOdds		{get{ return m_Race.DMTimeOdds;}}
		public int DMTimeBetCount		{get{ return m_Race.DMTimeBetCount;}}
		public double DMScoreOdds		{get{ return m_Race.DMScoreOdds;}}
		public int DMScoreBetCount	{get{ return m_Race.DMScoreBetCount;}}

		public ctlRacePanel(Race race, int row, int col)
		{
			// Layout needs the designer size, so InitializeComponent runs first. With Height 50
			// and Width 407, row 2 gives Top 110 + 2 × 60 = 230, and column 1 gives Left 20 + 417
			// = 437.
			InitializeComponent();
			m_Race = race;

			lblRaceNum.Text = race.RaceNum;
			lblRaceName.Text = race.NameForRacePanel;
			lblHassou.Text = "発走 " + race.HassouDisp;
			this.Top = 110 + row * (this.Height + 10);
			this.Left = 20 + col * (this.Width + 10);

			// Tracks other than the two listed keep the designer's dark green.
			if (race.TrackRyakusyo == "芝") {
				lblRaceNum.BackColor = Color.DarkGreen;
			} else if (race.TrackRyakusyo == "ダ") {
				lblRaceNum.BackColor = Color.SaddleBrown;
			}

			lblUmaNum.Text = m_Race.UmaList.UmabanJyun.Count.ToString() + " 頭";
			lblYosou.Visible = IsYosouzumi;
		}

		private void ctlRacePanel_Click(object sender, EventArgs e)
		{
			var frm = new frmRaceView( m_Race );
			frm.ShowDialog( );
		}

		public void HassouCheck()
		{
			// Past the start time the whole tile turns grey. Otherwise, within ten minutes of the
			// start (for example, start 15:45 at 15:37), only the start label turns pink. Neither
			// colour is reset here.
			if (CurrentApp.Now >= m_Race.Hassou) {
				BackColor = Color.Silver;
				lblHassou.BackColor = Color.Transparent;
			} else if ((m_Race.Hassou - CurrentApp.Now).TotalMinutes <= 10.0) {
				lblHassou.BackColor = Color.Pink;
			}
		}

		public void CompOddsDM()
		{
			m_Race.UpdateRealtimeData();	// リアルタイムデータ更新
			m_Race.CompOddDM();				// 比較

			// DM1
			lblDM1.BackColor = Color.Transparent;
			// A null flag leaves the label transparent; true shows green and false shows pink.
			if (m_Race.IsMatchDM != null) lblDM1.BackColor = (bool)m_Race.IsMatchDM ? Color.LightGreen : Color.Pink;

			// DM2
			lblDM2.BackColor = Color.Transparent;
			if (m_Race.IsMatchTM != null) lblDM2.BackColor = (bool)m_Race.IsMatchTM ? Color.LightGreen : Color.Pink;

			// =/≠
			lblEqual.BackColor = Color.Transparent;
			// When the flag is null, the mark keeps its previous text and visibility.
			if (m_Race.IsEqualsDM != null) {
				lblEqual.Text = (bool)m_Race.IsEqualsDM ? "＝" : "≠";
				lblEqual.Visible = true;
			}

			// オッズ
			lblOdds.Text = m_Race.OddsNo1.ToString("F1");

		}

		public void UpdateYosouzumi()
		{
			lblYosou.Visible = IsYosouzumi;
		}

		public void CheckDM()
		{
			m_Race.CheckDM();
			// Each result rank colours its label, and the text is cleared so that only the colour
			// shows.
			Common.SetLabelRankColor(lblDM1Result, m_Race.DMTimeResult);
			Common.SetLabelRankColor(lblDM2Result, m_Race.DMScoreResult);
			lblDM1Result.Text = "";
			lblDM1Result.Visible = true;
			lblDM2Result.Text = "";
			lblDM2Result.Visible = true;

		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			this.lblRaceNum = new Label();
			this.lblRaceName = new Label();
			this.lblHassou = new Label();
			this.lblDM1 = new Label();
			this.lblDM2 = new Label();
			this.lblOdds = new Label();
			this.lblEqual = new Label();
			this.lblYosou = new Label();
			this.lblDM1Result = new Label();
			this.lblDM2Result = new Label();
			this.toolTip1 = new ToolTip(this.components);
			this.lblUmaNum = new Label();
			this.SuspendLayout();
			// 
			// lblRaceNum
			// 
			this.lblRaceNum.BackColor = Color.DarkGreen;
			this.lblRaceNum.Font = new Font("MS UI Gothic", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
			this.lblRaceNum.ForeColor = Color.White;
			this.lblRaceNum.Location = new Point(0, 0);
			this.lblRaceNum.Name = "lblRaceNum";
			this.lblRaceNum.Size = new Size(48, 50);
			this.lblRaceNum.TabIndex = 0;
			this.lblRaceNum.Text = "11R";
			this.lblRaceNum.TextAlign = ContentAlignment.MiddleCenter;
			this.lblRaceNum.Click += new EventHandler(this.ctlRacePanel_Click);
			// 
			// lblRaceName
			// 
			this.lblRaceName.AutoSize = true;
			this.lblRaceName.Font = new Font("MS UI Gothic", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
			this.lblRaceName.Location = new Point(54, 4);
			this.lblRaceName.Name = "lblRaceName";
			this.lblRaceName.Size = new Size(126, 19);
			this.lblRaceName.TabIndex = 1;
			this.lblRaceName.Text = "エプソムC GⅢ";
			this.lblRaceName.TextAlign = ContentAlignment.MiddleLeft;
			this.lblRaceName.Click += new EventHandler(this.ctlRacePanel_Click);
			// 
			// lblHassou
			// 
			this.lblHassou.AutoSize = true;
			this.lblHassou.Font = new Font("MS UI Gothic", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
			this.lblHassou.Location = new Point(55, 32);
			this.lblHassou.Name = "lblHassou";
			this.lblHassou.Size = new Size(70, 14);
			this.lblHassou.TabIndex = 3;
			this.lblHassou.Text = "発走 15:45";
			this.lblHassou.TextAlign = ContentAlignment.MiddleLeft;
			this.lblHassou.Click += new EventHandler(this.ctlRacePanel_Click);
			// 
			// lblDM1
			// 
			this.lblDM1.Font = new Font("MS UI Gothic", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
			this.lblDM1.Location = new Point(306, 32);
			this.lblDM1.Name = "lblDM1";
			this.lblDM1.Size = new Size(37, 14);
			this.lblDM1.TabIndex = 2;
			this.lblDM1.Text = "DM1";
			this.lblDM1.TextAlign = ContentAlignment.MiddleCenter;
			this.lblDM1.Click += new EventHandler(this.ctlRacePanel_Click);
			// 
			// lblDM2
			// 
			this.lblDM2.BackColor = Color.Transparent;
			this.lblDM2.Font = new Font("MS UI Gothic", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
			this.lblDM2.Location = new Point(364, 32);
			this.lblDM2.Name = "lblDM2";
			this.lblDM2.Size = new Size(37, 14);
			this.lblDM2.TabIndex = 2;
			this.lblDM2.Text = "DM2";
			this.lblDM2.TextAlign = ContentAlignment.MiddleCenter;
			this.lblDM2.Click += new EventHandler(this.ctlRacePanel_Click);
			// 
			// lblOdds
			// 
			this.lblOdds.AutoSize = true;
			this.lblOdds.Font = new Font("MS UI Gothic", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
			this.lblOdds.Location = new Point(269, 32);
			this.lblOdds.Name = "lblOdds";
			this.lblOdds.Size = new Size(28, 14);
			this.lblOdds.TabIndex = 2;
			this.lblOdds.Text = "---";
			this.lblOdds.TextAlign = ContentAlignment.MiddleCenter;
			this.lblOdds.Click += new EventHandler(this.ctlRacePanel_Click);
			// 
			// lblEqual
			// 
			this.lblEqual.Font = new Font("MS UI Gothic", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
			this.lblEqual.Location = new Point(344, 33);
			this.lblEqual.Name = "lblEqual";
			this.lblEqual.Size = new Size(20, 14);
			this.lblEqual.TabIndex = 2;
			this.lblEqual.Text = "＝";
			this.lblEqual.TextAlign = ContentAlignment.MiddleCenter;
			this.lblEqual.Visible = false;
			this.lblEqual.Click += new EventHandler(this.ctlRacePanel_Click);
			// 
			// lblYosou
			// 
			this.lblYosou.BackColor = Color.Blue;
			this.lblYosou.Font = new Font("MS UI Gothic", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
			this.lblYosou.ForeColor = Color.White;
			this.lblYosou.Location = new Point(170, 32);
			this.lblYosou.Name = "lblYosou";
			this.lblYosou.Size = new Size(58, 14);
			this.lblYosou.TabIndex = 5;
			this.lblYosou.Text = "予想済";
			this.lblYosou.TextAlign = ContentAlignment.MiddleCenter;
			this.lblYosou.Visible = false;
			// 
			// lblDM1Result
			// 
			this.lblDM1Result.Font = new Font("MS UI Gothic", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
			this.lblDM1Result.Location = new Point(306, 23);
			this.lblDM1Result.Name = "lblDM1Result";
			this.lblDM1Result.Size = new Size(37, 8);
			this.lblDM1Result.TabIndex = 6;
			this.lblDM1Result.Text = "---";
			this.lblDM1Result.TextAlign = ContentAlignment.MiddleCenter;
			this.lblDM1Result.Visible = false;
			this.lblDM1Result.Click += new EventHandler(this.ctlRacePanel_Click);
			// 
			// lblDM2Result
			// 
			this.lblDM2Result.BackColor = Color.Transparent;
			this.lblDM2Result.Font = new Font("MS UI Gothic", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
			this.lblDM2Result.Location = new Point(364, 23);
			this.lblDM2Result.Name = "lblDM2Result";
			this.lblDM2Result.Size = new Size(37, 8);
			this.lblDM2Result.TabIndex = 7;
			this.lblDM2Result.Text = "---";
			this.lblDM2Result.TextAlign = ContentAlignment.MiddleCenter;
			this.lblDM2Result.Visible = false;
			this.lblDM2Result.Click += new EventHandler(this.ctlRacePanel_Click);
			// 
			// lblUmaNum
			// 
			this.lblUmaNum.Font = new Font("MS UI Gothic", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
			this.lblUmaNum.Location = new Point(346, 8);
			this.lblUmaNum.Name = "lblUmaNum";
			this.lblUmaNum.Size = new Size(52, 15);
			this.lblUmaNum.TabIndex = 8;
			this.lblUmaNum.Text = "18頭";
			this.lblUmaNum.TextAlign = ContentAlignment.MiddleRight;
			// 
			// ctlRacePanel
			// 
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.White;
			this.Controls.Add(this.lblUmaNum);
			this.Controls.Add(this.lblDM2Result);
			this.Controls.Add(this.lblDM1Result);
			this.Controls.Add(this.lblYosou);
			this.Controls.Add(this.lblHassou);
			this.Controls.Add(this.lblDM2);
			this.Controls.Add(this.lblOdds);
			this.Controls.Add(this.lblEqual);
			this.Controls.Add(this.lblDM1);
			this.Controls.Add(this.lblRaceName);
			this.Controls.Add(this.lblRaceNum);
			this.Name = "ctlRacePanel";
			this.Size = new Size(407, 50);
			this.Click += new EventHandler(this.ctlRacePanel_Click);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

	}
}
