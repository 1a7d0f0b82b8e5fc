namespace quariZa
{
    partial class Prompt
    {
        private System.ComponentModel.IContainer components = null;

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
            this.lblPitanje = new System.Windows.Forms.Label();
            this.btnDa = new System.Windows.Forms.Button();
            this.btnNe = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblPitanje
            // 
            this.lblPitanje.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblPitanje.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F);
            this.lblPitanje.Location = new System.Drawing.Point(0, 0);
            this.lblPitanje.Name = "lblPitanje";
            this.lblPitanje.Padding = new System.Windows.Forms.Padding(10);
            this.lblPitanje.Size = new System.Drawing.Size(600, 150);
            this.lblPitanje.TabIndex = 0;
            this.lblPitanje.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnDa
            // 
            this.btnDa.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnDa.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold);
            this.btnDa.Location = new System.Drawing.Point(12, 160);
            this.btnDa.Name = "btnDa";
            this.btnDa.Size = new System.Drawing.Size(280, 60);
            this.btnDa.TabIndex = 1;
            this.btnDa.UseVisualStyleBackColor = true;
            // 
            // btnNe
            // 
            this.btnNe.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnNe.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold);
            this.btnNe.Location = new System.Drawing.Point(308, 160);
            this.btnNe.Name = "btnNe";
            this.btnNe.Size = new System.Drawing.Size(280, 60);
            this.btnNe.TabIndex = 2;
            this.btnNe.UseVisualStyleBackColor = true;
            // 
            // Prompt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnNe;
            this.ClientSize = new System.Drawing.Size(600, 232);
            this.Controls.Add(this.btnNe);
            this.Controls.Add(this.btnDa);
            this.Controls.Add(this.lblPitanje);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Prompt";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Pitanje";
            this.TopMost = true;
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label lblPitanje;
        private System.Windows.Forms.Button btnDa;
        private System.Windows.Forms.Button btnNe;
    }
}
