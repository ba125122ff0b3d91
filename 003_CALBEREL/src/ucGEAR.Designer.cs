namespace CALBEREL
{
    partial class ucGEAR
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

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbxGEARTYPE = new System.Windows.Forms.ComboBox();
            this.gbxRatio = new System.Windows.Forms.GroupBox();
            this.edtRatio = new System.Windows.Forms.TextBox();
            this.cbxRatio = new System.Windows.Forms.ComboBox();
            this.gbxInertia = new System.Windows.Forms.GroupBox();
            this.edtInertia = new System.Windows.Forms.TextBox();
            this.gbxMaxSpeed = new System.Windows.Forms.GroupBox();
            this.edtMaxSpeed = new System.Windows.Forms.TextBox();
            this.lblHint = new System.Windows.Forms.Label();
            this.gbxRatio.SuspendLayout();
            this.gbxInertia.SuspendLayout();
            this.gbxMaxSpeed.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbxGEARTYPE
            // 
            this.cbxGEARTYPE.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxGEARTYPE.FormattingEnabled = true;
            this.cbxGEARTYPE.Location = new System.Drawing.Point(10, 8);
            this.cbxGEARTYPE.Name = "cbxGEARTYPE";
            this.cbxGEARTYPE.Size = new System.Drawing.Size(380, 21);
            this.cbxGEARTYPE.TabIndex = 0;
            // 
            // gbxRatio
            // 
            this.gbxRatio.Controls.Add(this.edtRatio);
            this.gbxRatio.Controls.Add(this.cbxRatio);
            this.gbxRatio.Location = new System.Drawing.Point(10, 40);
            this.gbxRatio.Name = "gbxRatio";
            this.gbxRatio.Size = new System.Drawing.Size(380, 50);
            this.gbxRatio.TabIndex = 1;
            this.gbxRatio.TabStop = false;
            // 
            // edtRatio
            // 
            this.edtRatio.Location = new System.Drawing.Point(10, 19);
            this.edtRatio.Name = "edtRatio";
            this.edtRatio.Size = new System.Drawing.Size(120, 20);
            this.edtRatio.TabIndex = 0;
            // 
            // cbxRatio
            // 
            this.cbxRatio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxRatio.FormattingEnabled = true;
            this.cbxRatio.Location = new System.Drawing.Point(10, 19);
            this.cbxRatio.Name = "cbxRatio";
            this.cbxRatio.Size = new System.Drawing.Size(120, 21);
            this.cbxRatio.TabIndex = 1;
            // 
            // gbxInertia
            // 
            this.gbxInertia.Controls.Add(this.edtInertia);
            this.gbxInertia.Location = new System.Drawing.Point(10, 96);
            this.gbxInertia.Name = "gbxInertia";
            this.gbxInertia.Size = new System.Drawing.Size(380, 50);
            this.gbxInertia.TabIndex = 2;
            this.gbxInertia.TabStop = false;
            // 
            // edtInertia
            // 
            this.edtInertia.Location = new System.Drawing.Point(10, 19);
            this.edtInertia.Name = "edtInertia";
            this.edtInertia.Size = new System.Drawing.Size(120, 20);
            this.edtInertia.TabIndex = 0;
            // 
            // gbxMaxSpeed
            // 
            this.gbxMaxSpeed.Controls.Add(this.edtMaxSpeed);
            this.gbxMaxSpeed.Location = new System.Drawing.Point(10, 152);
            this.gbxMaxSpeed.Name = "gbxMaxSpeed";
            this.gbxMaxSpeed.Size = new System.Drawing.Size(380, 50);
            this.gbxMaxSpeed.TabIndex = 3;
            this.gbxMaxSpeed.TabStop = false;
            // 
            // edtMaxSpeed
            // 
            this.edtMaxSpeed.Location = new System.Drawing.Point(10, 19);
            this.edtMaxSpeed.Name = "edtMaxSpeed";
            this.edtMaxSpeed.Size = new System.Drawing.Size(120, 20);
            this.edtMaxSpeed.TabIndex = 0;
            // 
            // lblHint
            // 
            this.lblHint.Location = new System.Drawing.Point(10, 212);
            this.lblHint.Name = "lblHint";
            this.lblHint.Size = new System.Drawing.Size(380, 60);
            this.lblHint.TabIndex = 4;
            this.lblHint.Visible = false;
            // 
            // ucGEAR
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblHint);
            this.Controls.Add(this.gbxMaxSpeed);
            this.Controls.Add(this.gbxInertia);
            this.Controls.Add(this.gbxRatio);
            this.Controls.Add(this.cbxGEARTYPE);
            this.Name = "ucGEAR";
            this.Size = new System.Drawing.Size(420, 310);
            this.gbxRatio.ResumeLayout(false);
            this.gbxRatio.PerformLayout();
            this.gbxInertia.ResumeLayout(false);
            this.gbxInertia.PerformLayout();
            this.gbxMaxSpeed.ResumeLayout(false);
            this.gbxMaxSpeed.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        public System.Windows.Forms.ComboBox cbxGEARTYPE;
        public System.Windows.Forms.GroupBox gbxRatio;
        public System.Windows.Forms.TextBox edtRatio;
        public System.Windows.Forms.ComboBox cbxRatio;
        public System.Windows.Forms.GroupBox gbxInertia;
        public System.Windows.Forms.TextBox edtInertia;
        public System.Windows.Forms.GroupBox gbxMaxSpeed;
        public System.Windows.Forms.TextBox edtMaxSpeed;
        public System.Windows.Forms.Label lblHint;
    }
}
