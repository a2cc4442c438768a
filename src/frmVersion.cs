/*
 * About box that shows CurrentApp.NameWithVersion and closes on OK or on Enter, since btnOK is the
 * AcceptButton.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace OddsBoard
{
    /// <summary>
    /// バージョン情報
    /// </summary>
    class frmVersion : Form
    {
        private IContainer components = null;
        private Label lblName;
        private Button btnOK;

        public frmVersion()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates lblName with empty text.
            lblName.Text = CurrentApp.NameWithVersion;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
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
            this.lblName = new Label();
            this.btnOK = new Button();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.Font = new Font("MS UI Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.lblName.Location = new Point(12, 20);
            this.lblName.Name = "lblName";
            this.lblName.Size = new Size(320, 20);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "";
            this.lblName.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(135, 56);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // frmVersion
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(344, 91);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblName);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmVersion";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "バージョン情報";
            this.ResumeLayout(false);
        }
    }
}
