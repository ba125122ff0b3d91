namespace C3PLmC_Manager2
{
    partial class dlgChangeExxNetParams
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
            this.lblHostnameExx = new System.Windows.Forms.Label();
            this.edtHostnameExx = new System.Windows.Forms.TextBox();
            this.lblIPExx = new System.Windows.Forms.Label();
            this.edtIPExx = new System.Windows.Forms.MaskedTextBox();
            this.lblNetmaskExx = new System.Windows.Forms.Label();
            this.edtNetmaskExx = new System.Windows.Forms.MaskedTextBox();
            this.lblServerExx = new System.Windows.Forms.Label();
            this.edtServerExx = new System.Windows.Forms.MaskedTextBox();
            this.lblDnsExx = new System.Windows.Forms.Label();
            this.edtDnsExx = new System.Windows.Forms.MaskedTextBox();
            this.lblGatewayE2xx = new System.Windows.Forms.Label();
            this.edtGatewayE2xx = new System.Windows.Forms.MaskedTextBox();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnWrite = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblHostnameExx
            // 
            this.lblHostnameExx.Location = new System.Drawing.Point(12, 15);
            this.lblHostnameExx.Name = "lblHostnameExx";
            this.lblHostnameExx.Size = new System.Drawing.Size(90, 20);
            this.lblHostnameExx.Text = "hostname";
            // 
            // edtHostnameExx
            // 
            this.edtHostnameExx.Location = new System.Drawing.Point(110, 12);
            this.edtHostnameExx.Name = "edtHostnameExx";
            this.edtHostnameExx.Size = new System.Drawing.Size(150, 20);
            this.edtHostnameExx.TabIndex = 0;
            // 
            // lblIPExx
            // 
            this.lblIPExx.Location = new System.Drawing.Point(12, 43);
            this.lblIPExx.Name = "lblIPExx";
            this.lblIPExx.Size = new System.Drawing.Size(90, 20);
            this.lblIPExx.Text = "ipaddr";
            // 
            // edtIPExx
            // 
            this.edtIPExx.Location = new System.Drawing.Point(110, 40);
            this.edtIPExx.Name = "edtIPExx";
            this.edtIPExx.Size = new System.Drawing.Size(150, 20);
            this.edtIPExx.TabIndex = 1;
            this.edtIPExx.Mask = "000.000.000.000";
            // 
            // lblNetmaskExx
            // 
            this.lblNetmaskExx.Location = new System.Drawing.Point(12, 71);
            this.lblNetmaskExx.Name = "lblNetmaskExx";
            this.lblNetmaskExx.Size = new System.Drawing.Size(90, 20);
            this.lblNetmaskExx.Text = "netmask";
            // 
            // edtNetmaskExx
            // 
            this.edtNetmaskExx.Location = new System.Drawing.Point(110, 68);
            this.edtNetmaskExx.Name = "edtNetmaskExx";
            this.edtNetmaskExx.Size = new System.Drawing.Size(150, 20);
            this.edtNetmaskExx.TabIndex = 2;
            this.edtNetmaskExx.Mask = "000.000.000.000";
            // 
            // lblServerExx
            // 
            this.lblServerExx.Location = new System.Drawing.Point(12, 99);
            this.lblServerExx.Name = "lblServerExx";
            this.lblServerExx.Size = new System.Drawing.Size(90, 20);
            this.lblServerExx.Text = "serverip";
            // 
            // edtServerExx
            // 
            this.edtServerExx.Location = new System.Drawing.Point(110, 96);
            this.edtServerExx.Name = "edtServerExx";
            this.edtServerExx.Size = new System.Drawing.Size(150, 20);
            this.edtServerExx.TabIndex = 3;
            this.edtServerExx.Mask = "000.000.000.000";
            // 
            // lblDnsExx
            // 
            this.lblDnsExx.Location = new System.Drawing.Point(12, 127);
            this.lblDnsExx.Name = "lblDnsExx";
            this.lblDnsExx.Size = new System.Drawing.Size(90, 20);
            this.lblDnsExx.Text = "dnsip";
            // 
            // edtDnsExx
            // 
            this.edtDnsExx.Location = new System.Drawing.Point(110, 124);
            this.edtDnsExx.Name = "edtDnsExx";
            this.edtDnsExx.Size = new System.Drawing.Size(150, 20);
            this.edtDnsExx.TabIndex = 4;
            this.edtDnsExx.Mask = "000.000.000.000";
            // 
            // lblGatewayE2xx
            // 
            this.lblGatewayE2xx.Location = new System.Drawing.Point(12, 155);
            this.lblGatewayE2xx.Name = "lblGatewayE2xx";
            this.lblGatewayE2xx.Size = new System.Drawing.Size(90, 20);
            this.lblGatewayE2xx.Text = "gatewayip";
            // 
            // edtGatewayE2xx
            // 
            this.edtGatewayE2xx.Location = new System.Drawing.Point(110, 152);
            this.edtGatewayE2xx.Name = "edtGatewayE2xx";
            this.edtGatewayE2xx.Size = new System.Drawing.Size(150, 20);
            this.edtGatewayE2xx.TabIndex = 5;
            this.edtGatewayE2xx.Mask = "000.000.000.000";
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(280, 12);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(120, 27);
            this.btnRefresh.TabIndex = 10;
            this.btnRefresh.Text = "Refresh";
            // 
            // btnWrite
            // 
            this.btnWrite.Location = new System.Drawing.Point(280, 45);
            this.btnWrite.Name = "btnWrite";
            this.btnWrite.Size = new System.Drawing.Size(120, 27);
            this.btnWrite.TabIndex = 11;
            this.btnWrite.Text = "Write";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(280, 78);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(120, 27);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "Cancel";
            // 
            // dlgChangeExxNetParams
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(412, 184);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnWrite);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.edtGatewayE2xx);
            this.Controls.Add(this.lblGatewayE2xx);
            this.Controls.Add(this.edtDnsExx);
            this.Controls.Add(this.lblDnsExx);
            this.Controls.Add(this.edtServerExx);
            this.Controls.Add(this.lblServerExx);
            this.Controls.Add(this.edtNetmaskExx);
            this.Controls.Add(this.lblNetmaskExx);
            this.Controls.Add(this.edtIPExx);
            this.Controls.Add(this.lblIPExx);
            this.Controls.Add(this.edtHostnameExx);
            this.Controls.Add(this.lblHostnameExx);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Exx PowerPLmC network settings";
            this.Name = "dlgChangeExxNetParams";
            this.ResumeLayout(false);
        }

        #endregion

        public System.Windows.Forms.Label lblHostnameExx;
        public System.Windows.Forms.TextBox edtHostnameExx;
        public System.Windows.Forms.Label lblIPExx;
        public System.Windows.Forms.MaskedTextBox edtIPExx;
        public System.Windows.Forms.Label lblNetmaskExx;
        public System.Windows.Forms.MaskedTextBox edtNetmaskExx;
        public System.Windows.Forms.Label lblServerExx;
        public System.Windows.Forms.MaskedTextBox edtServerExx;
        public System.Windows.Forms.Label lblDnsExx;
        public System.Windows.Forms.MaskedTextBox edtDnsExx;
        public System.Windows.Forms.Label lblGatewayE2xx;
        public System.Windows.Forms.MaskedTextBox edtGatewayE2xx;
        public System.Windows.Forms.Button btnRefresh;
        public System.Windows.Forms.Button btnWrite;
        public System.Windows.Forms.Button btnCancel;
    }
}
