namespace OddsBoard
{
    partial class ctlUmaPanel
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblName = new System.Windows.Forms.Label();
            this.lblSenkouryoku = new System.Windows.Forms.Label();
            this.lblUmaban = new System.Windows.Forms.Label();
            this.lblFutan = new System.Windows.Forms.Label();
            this.lblBataijyu = new System.Windows.Forms.Label();
            this.pictKyakusitu = new System.Windows.Forms.PictureBox();
            this.lblOdds = new System.Windows.Forms.Label();
            this.lblDM = new System.Windows.Forms.Label();
            this.lblTM = new System.Windows.Forms.Label();
            this.lblBlinker = new System.Windows.Forms.Label();
            this.lblKisyu = new System.Windows.Forms.Label();
            this.lblSexBarei = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.lblRentai = new System.Windows.Forms.Label();
            this.lblChaku = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.lblKinsa = new System.Windows.Forms.Label();
            this.lblResults = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictKyakusitu)).BeginInit();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblName.Location = new System.Drawing.Point(114, 2);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(163, 36);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "＿＿＿＿＿＿＿";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSenkouryoku
            // 
            this.lblSenkouryoku.BackColor = System.Drawing.Color.Black;
            this.lblSenkouryoku.Font = new System.Drawing.Font("MS UI Gothic", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblSenkouryoku.ForeColor = System.Drawing.Color.Transparent;
            this.lblSenkouryoku.Location = new System.Drawing.Point(964, 26);
            this.lblSenkouryoku.Name = "lblSenkouryoku";
            this.lblSenkouryoku.Size = new System.Drawing.Size(100, 11);
            this.lblSenkouryoku.TabIndex = 0;
            this.lblSenkouryoku.Text = "999.9";
            this.lblSenkouryoku.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblSenkouryoku.Visible = false;
            // 
            // lblUmaban
            // 
            this.lblUmaban.BackColor = System.Drawing.Color.Yellow;
            this.lblUmaban.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblUmaban.Font = new System.Drawing.Font("ＭＳ ゴシック", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblUmaban.Location = new System.Drawing.Point(10, 2);
            this.lblUmaban.Name = "lblUmaban";
            this.lblUmaban.Size = new System.Drawing.Size(40, 36);
            this.lblUmaban.TabIndex = 0;
            this.lblUmaban.Text = "1";
            this.lblUmaban.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblFutan
            // 
            this.lblFutan.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblFutan.Location = new System.Drawing.Point(810, 2);
            this.lblFutan.Name = "lblFutan";
            this.lblFutan.Size = new System.Drawing.Size(70, 36);
            this.lblFutan.TabIndex = 0;
            this.lblFutan.Text = "55.0★";
            this.lblFutan.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBataijyu
            // 
            this.lblBataijyu.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblBataijyu.Location = new System.Drawing.Point(512, 2);
            this.lblBataijyu.Name = "lblBataijyu";
            this.lblBataijyu.Size = new System.Drawing.Size(110, 36);
            this.lblBataijyu.TabIndex = 0;
            this.lblBataijyu.Text = "498(-22)";
            this.lblBataijyu.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pictKyakusitu
            // 
            this.pictKyakusitu.BackColor = System.Drawing.Color.Black;
            this.pictKyakusitu.Location = new System.Drawing.Point(889, 2);
            this.pictKyakusitu.Name = "pictKyakusitu";
            this.pictKyakusitu.Size = new System.Drawing.Size(171, 36);
            this.pictKyakusitu.TabIndex = 1;
            this.pictKyakusitu.TabStop = false;
            // 
            // lblOdds
            // 
            this.lblOdds.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblOdds.Location = new System.Drawing.Point(1150, 2);
            this.lblOdds.Name = "lblOdds";
            this.lblOdds.Size = new System.Drawing.Size(70, 36);
            this.lblOdds.TabIndex = 0;
            this.lblOdds.Text = "999.9";
            this.lblOdds.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDM
            // 
            this.lblDM.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDM.Location = new System.Drawing.Point(1244, 2);
            this.lblDM.Name = "lblDM";
            this.lblDM.Size = new System.Drawing.Size(86, 36);
            this.lblDM.TabIndex = 0;
            this.lblDM.Text = "3.33.3";
            this.lblDM.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTM
            // 
            this.lblTM.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTM.Location = new System.Drawing.Point(1350, 2);
            this.lblTM.Name = "lblTM";
            this.lblTM.Size = new System.Drawing.Size(80, 36);
            this.lblTM.TabIndex = 0;
            this.lblTM.Text = "88.8";
            this.lblTM.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblBlinker
            // 
            this.lblBlinker.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblBlinker.Location = new System.Drawing.Point(282, 2);
            this.lblBlinker.Name = "lblBlinker";
            this.lblBlinker.Size = new System.Drawing.Size(24, 36);
            this.lblBlinker.TabIndex = 0;
            this.lblBlinker.Text = "B";
            this.lblBlinker.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblKisyu
            // 
            this.lblKisyu.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblKisyu.Location = new System.Drawing.Point(635, 2);
            this.lblKisyu.Name = "lblKisyu";
            this.lblKisyu.Size = new System.Drawing.Size(150, 30);
            this.lblKisyu.TabIndex = 0;
            this.lblKisyu.Text = "ルメール";
            this.lblKisyu.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSexBarei
            // 
            this.lblSexBarei.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblSexBarei.Location = new System.Drawing.Point(318, 2);
            this.lblSexBarei.Name = "lblSexBarei";
            this.lblSexBarei.Size = new System.Drawing.Size(60, 36);
            this.lblSexBarei.TabIndex = 0;
            this.lblSexBarei.Text = "せん9";
            this.lblSexBarei.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRentai
            // 
            this.lblRentai.BackColor = System.Drawing.Color.Transparent;
            this.lblRentai.Font = new System.Drawing.Font("MS UI Gothic", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblRentai.Location = new System.Drawing.Point(635, 29);
            this.lblRentai.Name = "lblRentai";
            this.lblRentai.Size = new System.Drawing.Size(150, 11);
            this.lblRentai.TabIndex = 0;
            this.lblRentai.Text = "999--------------";
            this.lblRentai.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblChaku
            // 
            this.lblChaku.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblChaku.Location = new System.Drawing.Point(1450, 2);
            this.lblChaku.Name = "lblChaku";
            this.lblChaku.Size = new System.Drawing.Size(40, 36);
            this.lblChaku.TabIndex = 0;
            this.lblChaku.Text = "--";
            this.lblChaku.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBox1
            // 
            this.comboBox1.BackColor = System.Drawing.Color.White;
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.comboBox1.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "",
            "◎",
            "〇",
            "▲",
            "△",
            "☆",
            "注"});
            this.comboBox1.Location = new System.Drawing.Point(60, 8);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(46, 27);
            this.comboBox1.TabIndex = 2;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // lblKinsa
            // 
            this.lblKinsa.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblKinsa.Location = new System.Drawing.Point(1080, 3);
            this.lblKinsa.Name = "lblKinsa";
            this.lblKinsa.Size = new System.Drawing.Size(51, 36);
            this.lblKinsa.TabIndex = 0;
            this.lblKinsa.Text = "5/5";
            this.lblKinsa.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblResults
            // 
            this.lblResults.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblResults.Location = new System.Drawing.Point(390, 2);
            this.lblResults.Name = "lblResults";
            this.lblResults.Size = new System.Drawing.Size(109, 36);
            this.lblResults.TabIndex = 0;
            this.lblResults.Text = "99戦 99勝";
            this.lblResults.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctlUmaPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.lblRentai);
            this.Controls.Add(this.lblChaku);
            this.Controls.Add(this.lblTM);
            this.Controls.Add(this.lblDM);
            this.Controls.Add(this.lblOdds);
            this.Controls.Add(this.lblKisyu);
            this.Controls.Add(this.lblResults);
            this.Controls.Add(this.lblSexBarei);
            this.Controls.Add(this.lblBataijyu);
            this.Controls.Add(this.lblBlinker);
            this.Controls.Add(this.lblKinsa);
            this.Controls.Add(this.lblFutan);
            this.Controls.Add(this.lblUmaban);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblSenkouryoku);
            this.Controls.Add(this.pictKyakusitu);
            this.Name = "ctlUmaPanel";
            this.Size = new System.Drawing.Size(1500, 42);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ctlUmaPanel_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.pictKyakusitu)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblSenkouryoku;
        private System.Windows.Forms.Label lblUmaban;
        private System.Windows.Forms.Label lblFutan;
        private System.Windows.Forms.Label lblBataijyu;
        private System.Windows.Forms.PictureBox pictKyakusitu;
        private System.Windows.Forms.Label lblOdds;
        private System.Windows.Forms.Label lblDM;
        private System.Windows.Forms.Label lblTM;
        private System.Windows.Forms.Label lblBlinker;
        private System.Windows.Forms.Label lblKisyu;
        private System.Windows.Forms.Label lblSexBarei;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label lblRentai;
        private System.Windows.Forms.Label lblChaku;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label lblKinsa;
        private System.Windows.Forms.Label lblResults;
    }
}
