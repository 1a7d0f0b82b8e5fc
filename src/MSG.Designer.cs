namespace quariZa
{
    partial class MSG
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
            this.pNaslov = new System.Windows.Forms.Panel();
            this.lblNaslov = new System.Windows.Forms.Label();
            this.pbIkona = new System.Windows.Forms.PictureBox();
            this.lblPoruka = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.pNaslov.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbIkona)).BeginInit();
            this.SuspendLayout();
            // 
            // pNaslov
            // 
            this.pNaslov.Controls.Add(this.lblNaslov);
            this.pNaslov.Dock = System.Windows.Forms.DockStyle.Top;
            this.pNaslov.ForeColor = System.Drawing.Color.White;
            this.pNaslov.Location = new System.Drawing.Point(0, 0);
            this.pNaslov.Name = "pNaslov";
            this.pNaslov.Size = new System.Drawing.Size(600, 55);
            this.pNaslov.TabIndex = 0;
            // 
            // lblNaslov
            // 
            this.lblNaslov.AutoSize = true;
            this.lblNaslov.Font = new System.Drawing.Font("Microsoft Sans Serif", 25F, System.Drawing.FontStyle.Bold);
            this.lblNaslov.Location = new System.Drawing.Point(10, 9);
            this.lblNaslov.Name = "lblNaslov";
            this.lblNaslov.TabIndex = 0;
            // 
            // pbIkona
            // 
            this.pbIkona.Location = new System.Drawing.Point(12, 70);
            this.pbIkona.Name = "pbIkona";
            this.pbIkona.Size = new System.Drawing.Size(64, 64);
            this.pbIkona.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbIkona.TabIndex = 1;
            this.pbIkona.TabStop = false;
            // 
            // lblPoruka
            // 
            this.lblPoruka.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F);
            this.lblPoruka.Location = new System.Drawing.Point(90, 62);
            this.lblPoruka.Name = "lblPoruka";
            this.lblPoruka.Size = new System.Drawing.Size(498, 150);
            this.lblPoruka.TabIndex = 2;
            this.lblPoruka.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold);
            this.btnOK.Location = new System.Drawing.Point(0, 220);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(600, 60);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "U redu";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // MSG
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 280);
            this.Controls.Add(this.lblPoruka);
            this.Controls.Add(this.pbIkona);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.pNaslov);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MSG";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.pNaslov.ResumeLayout(false);
            this.pNaslov.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbIkona)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel pNaslov;
        private System.Windows.Forms.Label lblNaslov;
        private System.Windows.Forms.PictureBox pbIkona;
        private System.Windows.Forms.Label lblPoruka;
        private System.Windows.Forms.Button btnOK;
    }
}
