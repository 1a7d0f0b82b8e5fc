namespace quariZa
{
    partial class Sifarnici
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Sifarnici));
            this.gbKonfiguracija = new System.Windows.Forms.GroupBox();
            this.tbBaza = new System.Windows.Forms.TextBox();
            this.lblBaza = new System.Windows.Forms.Label();
            this.btnPrebaci = new System.Windows.Forms.Button();
            this.tbRemoteServer = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbPass = new System.Windows.Forms.TextBox();
            this.lblLozinka = new System.Windows.Forms.Label();
            this.bgwSifarnici = new System.ComponentModel.BackgroundWorker();
            this.btnTastatura = new System.Windows.Forms.Button();
            this.gbKonfiguracija.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbKonfiguracija
            // 
            this.gbKonfiguracija.Controls.Add(this.tbBaza);
            this.gbKonfiguracija.Controls.Add(this.lblBaza);
            this.gbKonfiguracija.Controls.Add(this.btnPrebaci);
            this.gbKonfiguracija.Controls.Add(this.tbRemoteServer);
            this.gbKonfiguracija.Controls.Add(this.label1);
            this.gbKonfiguracija.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gbKonfiguracija.Location = new System.Drawing.Point(0, 84);
            this.gbKonfiguracija.Name = "gbKonfiguracija";
            this.gbKonfiguracija.Size = new System.Drawing.Size(704, 227);
            this.gbKonfiguracija.TabIndex = 12;
            this.gbKonfiguracija.TabStop = false;
            // 
            // tbBaza
            // 
            this.tbBaza.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbBaza.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tbBaza.Location = new System.Drawing.Point(3, 116);
            this.tbBaza.Name = "tbBaza";
            this.tbBaza.Size = new System.Drawing.Size(698, 38);
            this.tbBaza.TabIndex = 3;
            // 
            // lblBaza
            // 
            this.lblBaza.AutoSize = true;
            this.lblBaza.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblBaza.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblBaza.Location = new System.Drawing.Point(3, 85);
            this.lblBaza.Name = "lblBaza";
            this.lblBaza.Size = new System.Drawing.Size(84, 31);
            this.lblBaza.TabIndex = 11;
            this.lblBaza.Text = "Baza:";
            // 
            // btnPrebaci
            // 
            this.btnPrebaci.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnPrebaci.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F);
            this.btnPrebaci.Image = ((System.Drawing.Image)(resources.GetObject("btnPrebaci.Image")));
            this.btnPrebaci.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPrebaci.Location = new System.Drawing.Point(3, 164);
            this.btnPrebaci.Name = "btnPrebaci";
            this.btnPrebaci.Size = new System.Drawing.Size(698, 60);
            this.btnPrebaci.TabIndex = 6;
            this.btnPrebaci.Text = "Prebaci";
            this.btnPrebaci.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnPrebaci.UseVisualStyleBackColor = true;
            this.btnPrebaci.Click += new System.EventHandler(this.btnPrebaci_Click);
            // 
            // tbRemoteServer
            // 
            this.tbRemoteServer.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbRemoteServer.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tbRemoteServer.Location = new System.Drawing.Point(3, 47);
            this.tbRemoteServer.Name = "tbRemoteServer";
            this.tbRemoteServer.Size = new System.Drawing.Size(698, 38);
            this.tbRemoteServer.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.Location = new System.Drawing.Point(3, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(102, 31);
            this.label1.TabIndex = 3;
            this.label1.Text = "Server:";
            // 
            // tbPass
            // 
            this.tbPass.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F);
            this.tbPass.Location = new System.Drawing.Point(125, 19);
            this.tbPass.Name = "tbPass";
            this.tbPass.PasswordChar = '*';
            this.tbPass.Size = new System.Drawing.Size(406, 38);
            this.tbPass.TabIndex = 10;
            this.tbPass.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbPass_KeyDown);
            // 
            // lblLozinka
            // 
            this.lblLozinka.AutoSize = true;
            this.lblLozinka.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F);
            this.lblLozinka.Location = new System.Drawing.Point(3, 22);
            this.lblLozinka.Name = "lblLozinka";
            this.lblLozinka.Size = new System.Drawing.Size(116, 31);
            this.lblLozinka.TabIndex = 11;
            this.lblLozinka.Text = "Lozinka:";
            // 
            // bgwSifarnici
            // 
            this.bgwSifarnici.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwSifarnici_DoWork);
            this.bgwSifarnici.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwSifarnici_RunWorkerCompleted);
            // 
            // btnTastatura
            // 
            this.btnTastatura.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTastatura.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold);
            this.btnTastatura.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnTastatura.Image = ((System.Drawing.Image)(resources.GetObject("btnTastatura.Image")));
            this.btnTastatura.Location = new System.Drawing.Point(537, 9);
            this.btnTastatura.Name = "btnTastatura";
            this.btnTastatura.Size = new System.Drawing.Size(155, 69);
            this.btnTastatura.TabIndex = 129;
            this.btnTastatura.TabStop = false;
            this.btnTastatura.UseVisualStyleBackColor = true;
            this.btnTastatura.Click += new System.EventHandler(this.btnTastatura_Click);
            // 
            // Sifarnici
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(704, 311);
            this.Controls.Add(this.btnTastatura);
            this.Controls.Add(this.gbKonfiguracija);
            this.Controls.Add(this.tbPass);
            this.Controls.Add(this.lblLozinka);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(720, 350);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(720, 350);
            this.Name = "Sifarnici";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Šifarnici";
            this.gbKonfiguracija.ResumeLayout(false);
            this.gbKonfiguracija.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox gbKonfiguracija;
        private System.Windows.Forms.TextBox tbBaza;
        private System.Windows.Forms.Label lblBaza;
        private System.Windows.Forms.Button btnPrebaci;
        private System.Windows.Forms.TextBox tbRemoteServer;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbPass;
        private System.Windows.Forms.Label lblLozinka;
        private System.ComponentModel.BackgroundWorker bgwSifarnici;
        private System.Windows.Forms.Button btnTastatura;
    }
}
