/*
 * Shows one row per horse, using a fixed pool of 18 panels held in static members. Callers go in
 * this order: Initialize builds the pool once and hides every panel, Set binds an Uma to a 1-based
 * row and marks that panel valid, Update refreshes the valid panels, and SetVisible shows them.
 * The DM and TM values are drawn as bar graphs in picture boxes laid over hidden labels. Those
 * labels still hold the text and rank colour that DrawGraph copies. Paint redraws the ruled lines
 * and an arrow positioned by SenkoRyoku5.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace OddsBoard
{
    partial class ctlUmaPanel : UserControl
    {
        /// <summary>
        /// Shared by every panel and created by the first constructor. FontSmall replaces
        /// FontNormal when the sex and age text reaches four characters.
        /// </summary>
        static Font FontNormal;
        static Font FontSmall;

        /// <summary>
        /// Public so callers can move the whole board before calling Set.
        /// </summary>
        public static int StartTop = 80;
        public static int StartLeft = 10;
        /// <summary>
        /// Null until Initialize runs. Row 1 maps to index 0, and there are 18 entries.
        /// </summary>
        public static ctlUmaPanel[] Panels;

        /// <summary>
        /// Both widths are captured once, from the first panel constructed.
        /// </summary>
        static int DMWidth;
        static int TMWidth;

        public static void Initialize()
        {
            // The guard makes later calls reuse the existing panels and only clear them.
            if (Panels == null)
            {
                Panels = new ctlUmaPanel[18];
                for (int i = 0; i < Panels.Length; i++)
                {
                    Panels[i] = new ctlUmaPanel();
                }
            }
            Clear();
        }

        public static void Set(Uma uma, int row)
        {
            // Rows are 1-based, so row must be between 1 and 18; any other value falls outside the
            // array.
            int rowindex = row - 1;
            Panels[rowindex].SetUma(uma, row);
        }

        public static void Clear()
        {
            for (int i = 0; i < Panels.Length; i++)
            {
                // Update, GetLastPanel and SetVisible all skip invalid panels, so a panel from an
                // earlier race stays out of use until Set binds it again.
                Panels[i].isValid = false;
                Panels[i].Visible = false;
            }
        }

        public static void Update(bool isSyogai)
        {
            foreach (var p in Panels)
            {
                if (p.isValid)
                    p.DataUpdated(isSyogai);
            }
        }

        /// <summary>
        /// Returns the valid panel with the highest index, or null when no panel is valid; with
        /// rows 1 to 12 set, it returns Panels[11].
        /// </summary>
        public static ctlUmaPanel GetLastPanel()
        {
            ctlUmaPanel ret = null;
            foreach (var p in Panels)
            {
                if (p.isValid)
                {
                    ret = p;
                }
            }
            return ret;
        }

        /// <summary>
        /// Only shows panels; hiding is left to Clear.
        /// </summary>
        public static void SetVisible()
        {
            foreach (var p in Panels)
            {
                if (p.isValid)
                {
                    p.Visible = true;
                }
            }
        }


        /// <summary>
        /// Set by SetUma and read by DataUpdated, the Paint handler and the combo box handler.
        /// </summary>
        Uma m_Uma;
        bool isValid;

        /// <summary>
        /// Created on the first arrow draw, then reused.
        /// </summary>
        System.Drawing.Bitmap Canvas;

        System.Windows.Forms.PictureBox DMPic;
        System.Drawing.Bitmap DMPicCanvas;
        System.Windows.Forms.PictureBox TMPic;
        System.Drawing.Bitmap TMPicCanvas;


        /// <summary>
        /// Private, so panels come only from Initialize.
        /// </summary>
        private ctlUmaPanel()
        {
            InitializeComponent();
            if (FontNormal == null)
            {
                FontNormal = new Font(lblSexBarei.Font.FontFamily, 14, FontStyle.Bold);
            }
            if (FontSmall == null)
            {
                FontSmall = new Font(lblSexBarei.Font.FontFamily, 13, FontStyle.Bold);
            }

            if (DMWidth == 0)
            {
                DMWidth = this.lblDM.Width;
            }

            if (TMWidth == 0)
            {
                TMWidth = this.lblTM.Width;
            }

            // The picture box copies lblDM's bounds. lblDM is hidden, but its Text and BackColor
            // are still set and act as the input for DrawGraph.
            DMPic = new System.Windows.Forms.PictureBox();
            DMPic.Width = this.lblDM.Width;
            DMPic.Height = this.lblDM.Height;
            DMPic.Left = this.lblDM.Left;
            DMPic.Top = this.lblDM.Top;
            DMPicCanvas = new System.Drawing.Bitmap(DMPic.Width, DMPic.Height);
            DMPic.Image = DMPicCanvas;
            lblDM.Visible = false;
            DMPic.Parent = this;
            this.Controls.Add(lblDM);

            TMPic = new System.Windows.Forms.PictureBox();
            TMPic.Width = this.lblTM.Width;
            TMPic.Height = this.lblTM.Height;
            TMPic.Left = this.lblTM.Left;
            TMPic.Top = this.lblTM.Top;
            TMPicCanvas = new System.Drawing.Bitmap(TMPic.Width, TMPic.Height);
            TMPic.Image = TMPicCanvas;
            lblTM.Visible = false;
            TMPic.Parent = this;
            this.Controls.Add(lblTM);


        }




        /// <summary>
        /// Top is StartTop plus row times the panel height; with the designer height of 42, row 1
        /// lands at 122 and row 2 at 164. Visibility is left to SetVisible.
        /// </summary>
        private void SetUma(Uma uma, int row)
        {
            m_Uma = uma;
            this.Left = StartLeft;
            this.Top = StartTop + row * this.Height;
            isValid = true;
        }

        private void DataUpdated(bool isSyogai)
        {
            //バックカラー
            if (m_Uma.isTorikeshi)
            {
                // When isTorikeshi is set, the whole row turns silver, and DrawGraph also fills
                // both bars with silver.
                BackColor = Color.Silver;
            }
            else
            {
                BackColor = Color.White;
            }

            //馬番・枠色
            Color forecolor = Color.White;
            Color backcolor = Color.White;
            // Wakuban values 1 to 8 pick a colour pair, and any other value leaves white on white.
            // The pair is applied crosswise: forecolor becomes the label background, so case 5
            // gives a yellow box with black text.
            switch (m_Uma.Wakuban)
            {
                case 1: forecolor = Color.White; backcolor = Color.Black; break;
                case 2: forecolor = Color.Black; backcolor = Color.White; break;
                case 3: forecolor = Color.Red; backcolor = Color.White; break;
                case 4: forecolor = Color.Blue; backcolor = Color.White; break;
                case 5: forecolor = Color.Yellow; backcolor = Color.Black; break;
                case 6: forecolor = Color.Green; backcolor = Color.White; break;
                case 7: forecolor = Color.Orange; backcolor = Color.Black; break;
                case 8: forecolor = Color.Pink; backcolor = Color.Black; break;
            }
            lblUmaban.Text = m_Uma.Umaban.ToString();
            lblUmaban.BackColor = forecolor;
            lblUmaban.ForeColor = backcolor;

            //予想結果
            comboBox1.SelectedIndex = m_Uma.Yosou;

            //馬名
            lblName.Text = m_Uma.Name;

            //ブリンカー
            lblBlinker.Text = (m_Uma.Blinker) ? "B" : "";
            // Highlighted only when the blinker is on now and was off in the previous race.
            if (m_Uma.Blinker && m_Uma.BlinkerPrev == false)
            {
                lblBlinker.BackColor = Color.Pink;
            }
            else
            {
                lblBlinker.BackColor = Color.Transparent;
            }

            //性別年齢
            lblSexBarei.Text = m_Uma.Sex + m_Uma.Barei;
            // An empty SexPrev means there is no previous value, so no highlight is applied.
            if (m_Uma.SexPrev != ""
                && m_Uma.Sex != m_Uma.SexPrev)
            {
                lblSexBarei.BackColor = Color.Pink;
            }
            else
            {
                lblSexBarei.BackColor = Color.Transparent;
            }

            if (m_Uma.Sex == "牝")
            {
                lblSexBarei.ForeColor = Color.Red;
            }
            else
            {
                lblSexBarei.ForeColor = Color.Black;
            }

            // Combined text of four or more characters switches to the 13-point font so it fits
            // the 60-pixel label.
            if (lblSexBarei.Text.Length >= 4)
            {
                lblSexBarei.Font = FontSmall;
            }
            else
            {
                lblSexBarei.Font = FontNormal;
            }

            //成績
            lblResults.Text = m_Uma.RaceCount.ToString() + "戦 " + m_Uma.WinCount.ToString() + "勝 ";

            //騎手
            lblKisyu.Text = m_Uma.KisyuRyakusyo;
            // The tooltip shows the previous jockey abbreviation; when there is no change, an
            // empty string clears any earlier tooltip.
            if (m_Uma.KisyuChange)
            {
                lblKisyu.BackColor = Color.Pink;
                toolTip1.SetToolTip(lblKisyu, "前走：" + m_Uma.KisyuRyakusyoPrev);
            }
            else
            {
                lblKisyu.BackColor = Color.Transparent;
                toolTip1.SetToolTip(lblKisyu, "");
            }

            //騎手連帯率
            lblRentai.Text = isSyogai ? m_Uma.SyogaiRentaiDetail : m_Uma.HeichiRentaiDetail;
            Common.SetLabelRankColor(lblRentai, isSyogai ? m_Uma.KisyuSyogaiRank : m_Uma.KisyuHeichiRank, false);

            //脚質
            string s1 = m_Uma.Kyakusitu5[0].ToString() + ",";
            string s2 = m_Uma.Kyakusitu5[1].ToString() + ",";
            string s3 = m_Uma.Kyakusitu5[2].ToString() + ",";
            string s4 = m_Uma.Kyakusitu5[3].ToString() + ",";
            lblSenkouryoku.Text = m_Uma.SenkoRyoku5.ToString("F1") + " (" + s1 + s2 + s3 + s4 + ")";

            //世代格差
            lblKinsa.Text = m_Uma.KinsaDisp;
            // A horse with no races, where RaceCount is 0, is never highlighted here.
            if (m_Uma.KinsaCount == 0 && m_Uma.RaceCount > 0)
            {
                lblKinsa.BackColor = Color.Pink;
                toolTip1.SetToolTip(lblKinsa, "近５走にクラス経験なし");
            }
            else
            {
                lblKinsa.BackColor = Color.Transparent;
                toolTip1.SetToolTip(lblKinsa, "");
            }

            //斤量
            lblFutan.Text = m_Uma.Futan.ToString("F1") + m_Uma.Minarai;
            // Weights of 52 or less are shown in red.
            if (m_Uma.Futan <= 52)
            {
                lblFutan.ForeColor = Color.Red;
            }
            else
            {
                lblFutan.ForeColor = Color.Black;
            }
            // The magnitude and the sign are built separately, so a ZogenSa of -12 gives "-12".
            int zp = Math.Abs(m_Uma.ZogenSa);
            string fugo = "";
            if (m_Uma.ZogenSa > 0) fugo = "+";
            if (m_Uma.ZogenSa < 0) fugo = "-";
            // 999 in ZogenSa marks no weight-change value and shows "-", with no pink highlight.
            string ztaijyu = (m_Uma.ZogenSa == 999) ? "-" : fugo + zp.ToString();
            lblBataijyu.BackColor = Color.Transparent;
            // A BaTaijyu of 0 means no weight, and the label is left empty.
            if (m_Uma.BaTaijyu == 0)
            {
                lblBataijyu.Text = "";
            }
            else
            {
                lblBataijyu.Text = "  " + m_Uma.BaTaijyu.ToString() + "(" + ztaijyu + ")";
                // A change of 10 or more either way turns the label pink; for example, 498 with
                // ZogenSa -12 shows "498(-12)" in pink.
                if (zp >= 10 && m_Uma.ZogenSa != 999)
                {
                    lblBataijyu.BackColor = Color.LightPink;
                }
                else
                {
                    lblBataijyu.BackColor = Color.Transparent;
                }
            }

            //オッズ
            if (m_Uma.Odds != double.MaxValue)
            {
                lblOdds.Text = m_Uma.OddsDisp;
            }
            else
            {
                lblOdds.Text = "-----";
            }
            Common.SetLabelRankColor(lblOdds, m_Uma.Ninki, false);
            // Only odds strictly between 0 and 10 turn red, so the MaxValue placeholder stays
            // black.
            if (0.0 < m_Uma.Odds && m_Uma.Odds < 10.0)
            {
                lblOdds.ForeColor = Color.Red;
            }
            else
            {
                lblOdds.ForeColor = Color.Black;
            }

            //ＤＭ
            lblDM.Text = m_Uma.DMTime;
            // The rank colour must be set before DrawGraph, which uses the label's BackColor as
            // the bar colour. The label is then reset to Transparent.
            Common.SetLabelRankColor(lblDM, m_Uma.DMTimeRank, true);
            DrawGraph(DMPic, m_Uma.DMTimeGraph, lblDM, m_Uma.isTorikeshi);
            lblDM.BackColor = Color.Transparent;

            //TM
            if (m_Uma.TMScore != 0.0)
            {
                lblTM.Text = m_Uma.TMScore.ToString("F1");
                Common.SetLabelRankColor(lblTM, m_Uma.TMScoreRank, true);
            }
            else
            {
                lblTM.Text = "-";
            }

            DrawGraph(TMPic, m_Uma.TMScoreGraph, lblTM, m_Uma.isTorikeshi);
            lblTM.BackColor = Color.Transparent;

            //着順
            if (m_Uma.KakuteiJyuni < 100)
            {
                lblChaku.Text = m_Uma.KakuteiJyuni.ToString();
            }
            else
            {
                lblChaku.Text = "--";
            }
            Common.SetLabelRankColor(lblChaku, m_Uma.KakuteiJyuni, false);
        }

        private void ctlUmaPanel_Paint(object sender, PaintEventArgs e)
        {
            // Runs on every repaint, so the arrow is redrawn each time the panel paints.
            ctlDrawing.DrawRuledline(this);

            DrawSenkoRyoku(m_Uma.SenkoRyoku5);
        }


        private void DrawSenkoRyoku(double senko)
        {
            if (Canvas == null)
            {
                Canvas = new System.Drawing.Bitmap(pictKyakusitu.Width, pictKyakusitu.Height);
                pictKyakusitu.Image = Canvas;
            }

            using (var g = Graphics.FromImage(Canvas))
            {
                g.FillRectangle(Brushes.Black, 0, 0, Canvas.Width, Canvas.Height);
                // NaN leaves the box plain black with no arrow.
                if (double.IsNaN(senko))
                {
                    return;
                }

                double l = 5;
                double r = pictKyakusitu.Width - 10;
                // Higher senko moves the arrow left. With width 171, l is 5 and r is 161, so senko
                // 100 puts the tip at x 5, senko 50 at x 83, and senko 0 at x 161.
                double d = (100.0 - senko) / 100.0;
                float xl = (float)((r - l) * d + l);
                // Integer division: a height of 36 gives a y of 18.
                float y1 = pictKyakusitu.Height / 2;
                float llen = 30.0f;
                using (var p = new Pen(Color.White, 9))
                {
                    p.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
                    // The line runs from 30 pixels right of xl back to xl, so the arrowhead sits
                    // at xl.
                    g.DrawLine(p, xl + llen, y1, xl, y1);
                }
            }
        }



        /// <summary>
        /// percent is the filled fraction of the width; for example, 0.5 on an 86-pixel image fills
        /// 43 pixels. The label text is drawn in black at (7, 8). For a row marked isTorikeshi,
        /// only a silver fill is drawn.
        /// </summary>
        private void DrawGraph(PictureBox pic, double percent, Label lbl, bool isTorikeshi)
        {
            using (Graphics g = Graphics.FromImage(pic.Image))
            {
                if (isTorikeshi)
                {
                    g.FillRectangle(Brushes.Silver, 0, 0, pic.Image.Width, pic.Image.Height);
                    return;
                }
                g.FillRectangle(Brushes.White, 0, 0, pic.Image.Width, pic.Image.Height);
                using (SolidBrush b = new SolidBrush(lbl.BackColor))
                {
                    g.FillRectangle(b, 0, 0, (int)(pic.Image.Width * percent), pic.Image.Height);
                    g.DrawString(lbl.Text, ctlUmaPanel.FontNormal, Brushes.Black, 7f, 8f);
                }
            }

        }


        /// <summary>
        /// Also fires when DataUpdated sets SelectedIndex, so the user's choice and m_Uma.Yosou
        /// stay equal.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_Uma.Yosou = comboBox1.SelectedIndex;
        }

    }
}
