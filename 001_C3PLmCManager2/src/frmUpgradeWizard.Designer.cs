namespace C3PLmC_Manager2
{
    partial class frmUpgradeWizard
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.bmpTop = new System.Windows.Forms.PictureBox();
            this.lblTxt = new System.Windows.Forms.Label();
            this.btn1 = new System.Windows.Forms.Button();
            this.btn2 = new System.Windows.Forms.Button();
            this.btn3 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // bmpTop
            // 
            this.bmpTop.Location = new System.Drawing.Point(12, 12);
            this.bmpTop.Name = "bmpTop";
            this.bmpTop.Size = new System.Drawing.Size(460, 120);
            this.bmpTop.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // lblTxt
            // 
            this.lblTxt.Location = new System.Drawing.Point(12, 144);
            this.lblTxt.Name = "lblTxt";
            this.lblTxt.Size = new System.Drawing.Size(460, 150);
            this.lblTxt.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            // 
            // btn1
            // 
            this.btn1.Location = new System.Drawing.Point(12, 306);
            this.btn1.Name = "btn1";
            this.btn1.Size = new System.Drawing.Size(145, 27);
            this.btn1.TabIndex = 0;
            this.btn1.DialogResult = System.Windows.Forms.DialogResult.No;
            // 
            // btn2
            // 
            this.btn2.Location = new System.Drawing.Point(167, 306);
            this.btn2.Name = "btn2";
            this.btn2.Size = new System.Drawing.Size(145, 27);
            this.btn2.TabIndex = 1;
            this.btn2.DialogResult = System.Windows.Forms.DialogResult.OK;
            // 
            // btn3
            // 
            this.btn3.Location = new System.Drawing.Point(327, 306);
            this.btn3.Name = "btn3";
            this.btn3.Size = new System.Drawing.Size(145, 27);
            this.btn3.TabIndex = 2;
            this.btn3.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // frmUpgradeWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 345);
            this.Controls.Add(this.btn3);
            this.Controls.Add(this.btn2);
            this.Controls.Add(this.btn1);
            this.Controls.Add(this.lblTxt);
            this.Controls.Add(this.bmpTop);
            this.AcceptButton = this.btn2;
            this.CancelButton = this.btn3;
            this.TopMost = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Name = "frmUpgradeWizard";
            this.ResumeLayout(false);
        }

        #endregion

        public System.Windows.Forms.PictureBox bmpTop;
        public System.Windows.Forms.Label lblTxt;
        public System.Windows.Forms.Button btn1;
        public System.Windows.Forms.Button btn2;
        public System.Windows.Forms.Button btn3;
    }
}
