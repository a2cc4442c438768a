/*
 * A modal progress dialog that runs a caller-supplied callback once, shortly after it opens, and
 * lets that callback report progress on two bars. The timer is enabled at construction, so its
 * first tick comes from ShowDialog's message loop; the tick hands the form to the callback, which
 * runs on the UI thread and must close the form itself. The main bar tracks overall stages and
 * each SetMain resets the sub bar; InitSub and IncSub track items within one stage.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace OddsBoard
{
    class frmProgress : Form
    {
        ProgressCallBack m_Callback = null;
        int debugSubCount = 0;

        private IContainer components = null;
        private Label label1;
        private ProgressBar pbrProgressMain;
        private ProgressBar pbrProgressSub;
        private Timer timer1;

        public frmProgress(ProgressCallBack callback)
        {
            InitializeComponent();
            this.m_Callback = callback;
        }
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabled before the callback runs because the setters call DoEvents, which could
            // otherwise deliver another tick and re-enter the callback.
            this.timer1.Enabled = false;
            m_Callback(this);
        }
        /// <summary>
        /// 進捗設定。値超過対策あり。
        /// </summary>
        public void SetMain(int progress)
        {
            progress = (progress > this.pbrProgressMain.Maximum) ? this.pbrProgressMain.Maximum : progress;
            this.pbrProgressMain.Value = progress;
            this.pbrProgressSub.Value = 0;
            // Pumps pending messages so the bars repaint while the callback keeps the UI thread
            // busy.
            Application.DoEvents();
        }
        public void InitSub(int max)
        {
            this.pbrProgressSub.Value = 0;
            this.pbrProgressSub.Maximum = max;
            Application.DoEvents();
        }
        public void IncSub()
        {
            debugSubCount++;
            if (this.pbrProgressSub.Value < this.pbrProgressSub.Maximum)
            {
                this.pbrProgressSub.Value++;
            }
            Application.DoEvents();
        }
        public void SetSub(int progress)
        {
            this.pbrProgressSub.Value = progress;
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmProgress));
            this.label1 = new Label();
            this.pbrProgressMain = new ProgressBar();
            this.pbrProgressSub = new ProgressBar();
            this.timer1 = new Timer(this.components);
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("MS UI Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new Point(13, 16);
            this.label1.Name = "label1";
            this.label1.Size = new Size(246, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "データ取得中。しばらくお待ちください。";
            // 
            // pbrProgressMain
            // 
            this.pbrProgressMain.Location = new Point(16, 44);
            this.pbrProgressMain.Name = "pbrProgressMain";
            this.pbrProgressMain.Size = new Size(380, 14);
            this.pbrProgressMain.TabIndex = 1;
            // 
            // pbrProgressSub
            // 
            this.pbrProgressSub.Location = new Point(16, 64);
            this.pbrProgressSub.Name = "pbrProgressSub";
            this.pbrProgressSub.Size = new Size(380, 14);
            this.pbrProgressSub.TabIndex = 1;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // frmProgress
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(419, 95);
            this.Controls.Add(this.pbrProgressSub);
            this.Controls.Add(this.pbrProgressMain);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmProgress";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "簡単！データマイニング";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
