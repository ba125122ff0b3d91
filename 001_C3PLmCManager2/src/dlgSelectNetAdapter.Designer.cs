namespace C3PLmC_Manager2
{
    partial class dlgSelectNetAdapter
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
            this.bmp = new System.Windows.Forms.PictureBox();
            this.cbxNetcards = new System.Windows.Forms.ComboBox();
            this.chkUseCrossover = new System.Windows.Forms.CheckBox();
            this.btnCloseOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // bmp
            // 
            this.bmp.Location = new System.Drawing.Point(12, 12);
            this.bmp.Name = "bmp";
            this.bmp.Size = new System.Drawing.Size(160, 120);
            this.bmp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // cbxNetcards
            // 
            this.cbxNetcards.Location = new System.Drawing.Point(184, 12);
            this.cbxNetcards.Name = "cbxNetcards";
            this.cbxNetcards.Size = new System.Drawing.Size(380, 21);
            this.cbxNetcards.TabIndex = 0;
            this.cbxNetcards.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxNetcards.SelectedIndexChanged += new System.EventHandler(this.cbxNetcards_SelectedIndexChanged);
            // 
            // chkUseCrossover
            // 
            this.chkUseCrossover.Location = new System.Drawing.Point(184, 45);
            this.chkUseCrossover.Name = "chkUseCrossover";
            this.chkUseCrossover.Size = new System.Drawing.Size(380, 20);
            this.chkUseCrossover.TabIndex = 1;
            this.chkUseCrossover.Text = "connect via crossover";
            // 
            // btnCloseOK
            // 
            this.btnCloseOK.Location = new System.Drawing.Point(384, 105);
            this.btnCloseOK.Name = "btnCloseOK";
            this.btnCloseOK.Size = new System.Drawing.Size(180, 27);
            this.btnCloseOK.TabIndex = 2;
            this.btnCloseOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnCloseOK.Enabled = false;
            // 
            // dlgSelectNetAdapter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(576, 144);
            this.Controls.Add(this.btnCloseOK);
            this.Controls.Add(this.chkUseCrossover);
            this.Controls.Add(this.cbxNetcards);
            this.Controls.Add(this.bmp);
            this.AcceptButton = this.btnCloseOK;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Name = "dlgSelectNetAdapter";
            this.ResumeLayout(false);
        }

        #endregion

        public System.Windows.Forms.PictureBox bmp;
        public System.Windows.Forms.ComboBox cbxNetcards;
        public System.Windows.Forms.CheckBox chkUseCrossover;
        public System.Windows.Forms.Button btnCloseOK;
    }
}
