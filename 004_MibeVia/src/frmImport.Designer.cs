namespace MibeVia
{
    partial class frmImport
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
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.btnImport = new System.Windows.Forms.Button();
            this.btnListI20T20 = new System.Windows.Forms.Button();
            this.btnListAll = new System.Windows.Forms.Button();
            this.btnCopy = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listBox1
            // 
            this.listBox1.Font = new System.Drawing.Font("Courier New", 9F);
            this.listBox1.HorizontalScrollbar = true;
            this.listBox1.Location = new System.Drawing.Point(12, 12);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(760, 400);
            this.listBox1.TabIndex = 0;
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(12, 422);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(180, 27);
            this.btnImport.TabIndex = 1;
            this.btnImport.Text = "Import";
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnListI20T20
            // 
            this.btnListI20T20.Location = new System.Drawing.Point(202, 422);
            this.btnListI20T20.Name = "btnListI20T20";
            this.btnListI20T20.Size = new System.Drawing.Size(180, 27);
            this.btnListI20T20.TabIndex = 2;
            this.btnListI20T20.Text = "List I20T20";
            this.btnListI20T20.Click += new System.EventHandler(this.btnListI20T20_Click);
            // 
            // btnListAll
            // 
            this.btnListAll.Location = new System.Drawing.Point(392, 422);
            this.btnListAll.Name = "btnListAll";
            this.btnListAll.Size = new System.Drawing.Size(180, 27);
            this.btnListAll.TabIndex = 3;
            this.btnListAll.Text = "List all";
            this.btnListAll.Click += new System.EventHandler(this.btnListAll_Click);
            // 
            // btnCopy
            // 
            this.btnCopy.Location = new System.Drawing.Point(582, 422);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(190, 27);
            this.btnCopy.TabIndex = 4;
            this.btnCopy.Text = "Copy to clipboard";
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // frmImport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 461);
            this.Controls.Add(this.btnCopy);
            this.Controls.Add(this.btnListAll);
            this.Controls.Add(this.btnListI20T20);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.listBox1);
            this.Text = "PD import";
            this.Name = "frmImport";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        #endregion

        internal System.Windows.Forms.ListBox listBox1;
        internal System.Windows.Forms.Button btnImport;
        internal System.Windows.Forms.Button btnListI20T20;
        internal System.Windows.Forms.Button btnListAll;
        internal System.Windows.Forms.Button btnCopy;
    }
}
