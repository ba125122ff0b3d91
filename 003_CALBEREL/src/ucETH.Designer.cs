namespace CALBEREL
{
    partial class ucETH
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
            this.cbx1 = new System.Windows.Forms.ComboBox();
            this.cbx2 = new System.Windows.Forms.ComboBox();
            this.cbx3 = new System.Windows.Forms.ComboBox();
            this.cbx4 = new System.Windows.Forms.ComboBox();
            this.cbx5 = new System.Windows.Forms.ComboBox();
            this.cbx6 = new System.Windows.Forms.ComboBox();
            this.cbx7 = new System.Windows.Forms.ComboBox();
            this.cbx8 = new System.Windows.Forms.ComboBox();
            this.cbx9 = new System.Windows.Forms.ComboBox();
            this.cbx10 = new System.Windows.Forms.ComboBox();
            this.cbx11 = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // cbx1
            // 
            this.cbx1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbx1.FormattingEnabled = true;
            this.cbx1.Location = new System.Drawing.Point(10, 8);
            this.cbx1.Name = "cbx1";
            this.cbx1.Size = new System.Drawing.Size(380, 21);
            this.cbx1.TabIndex = 0;
            // 
            // cbx2
            // 
            this.cbx2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbx2.FormattingEnabled = true;
            this.cbx2.Location = new System.Drawing.Point(10, 35);
            this.cbx2.Name = "cbx2";
            this.cbx2.Size = new System.Drawing.Size(380, 21);
            this.cbx2.TabIndex = 1;
            // 
            // cbx3
            // 
            this.cbx3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbx3.FormattingEnabled = true;
            this.cbx3.Location = new System.Drawing.Point(10, 62);
            this.cbx3.Name = "cbx3";
            this.cbx3.Size = new System.Drawing.Size(380, 21);
            this.cbx3.TabIndex = 2;
            // 
            // cbx4
            // 
            this.cbx4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbx4.FormattingEnabled = true;
            this.cbx4.Location = new System.Drawing.Point(10, 89);
            this.cbx4.Name = "cbx4";
            this.cbx4.Size = new System.Drawing.Size(380, 21);
            this.cbx4.TabIndex = 3;
            // 
            // cbx5
            // 
            this.cbx5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbx5.FormattingEnabled = true;
            this.cbx5.Location = new System.Drawing.Point(10, 116);
            this.cbx5.Name = "cbx5";
            this.cbx5.Size = new System.Drawing.Size(380, 21);
            this.cbx5.TabIndex = 4;
            // 
            // cbx6
            // 
            this.cbx6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbx6.FormattingEnabled = true;
            this.cbx6.Location = new System.Drawing.Point(10, 143);
            this.cbx6.Name = "cbx6";
            this.cbx6.Size = new System.Drawing.Size(380, 21);
            this.cbx6.TabIndex = 5;
            // 
            // cbx7
            // 
            this.cbx7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbx7.FormattingEnabled = true;
            this.cbx7.Location = new System.Drawing.Point(10, 170);
            this.cbx7.Name = "cbx7";
            this.cbx7.Size = new System.Drawing.Size(380, 21);
            this.cbx7.TabIndex = 6;
            // 
            // cbx8
            // 
            this.cbx8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbx8.FormattingEnabled = true;
            this.cbx8.Location = new System.Drawing.Point(10, 197);
            this.cbx8.Name = "cbx8";
            this.cbx8.Size = new System.Drawing.Size(380, 21);
            this.cbx8.TabIndex = 7;
            // 
            // cbx9
            // 
            this.cbx9.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbx9.FormattingEnabled = true;
            this.cbx9.Location = new System.Drawing.Point(10, 224);
            this.cbx9.Name = "cbx9";
            this.cbx9.Size = new System.Drawing.Size(380, 21);
            this.cbx9.TabIndex = 8;
            // 
            // cbx10
            // 
            this.cbx10.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbx10.FormattingEnabled = true;
            this.cbx10.Location = new System.Drawing.Point(10, 251);
            this.cbx10.Name = "cbx10";
            this.cbx10.Size = new System.Drawing.Size(380, 21);
            this.cbx10.TabIndex = 9;
            // 
            // cbx11
            // 
            this.cbx11.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbx11.FormattingEnabled = true;
            this.cbx11.Location = new System.Drawing.Point(10, 278);
            this.cbx11.Name = "cbx11";
            this.cbx11.Size = new System.Drawing.Size(380, 21);
            this.cbx11.TabIndex = 10;
            // 
            // ucETH
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.cbx11);
            this.Controls.Add(this.cbx10);
            this.Controls.Add(this.cbx9);
            this.Controls.Add(this.cbx8);
            this.Controls.Add(this.cbx7);
            this.Controls.Add(this.cbx6);
            this.Controls.Add(this.cbx5);
            this.Controls.Add(this.cbx4);
            this.Controls.Add(this.cbx3);
            this.Controls.Add(this.cbx2);
            this.Controls.Add(this.cbx1);
            this.Name = "ucETH";
            this.Size = new System.Drawing.Size(420, 310);
            this.ResumeLayout(false);
        }

        #endregion

        public System.Windows.Forms.ComboBox cbx1;
        public System.Windows.Forms.ComboBox cbx2;
        public System.Windows.Forms.ComboBox cbx3;
        public System.Windows.Forms.ComboBox cbx4;
        public System.Windows.Forms.ComboBox cbx5;
        public System.Windows.Forms.ComboBox cbx6;
        public System.Windows.Forms.ComboBox cbx7;
        public System.Windows.Forms.ComboBox cbx8;
        public System.Windows.Forms.ComboBox cbx9;
        public System.Windows.Forms.ComboBox cbx10;
        public System.Windows.Forms.ComboBox cbx11;
    }
}
