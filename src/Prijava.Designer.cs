namespace quariZa
{
    partial class Prijava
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
            this.lblOperater = new System.Windows.Forms.Label();
            this.tbOperater = new System.Windows.Forms.TextBox();
            this.lblRadnja = new System.Windows.Forms.Label();
            this.tbRadnja = new System.Windows.Forms.TextBox();
            this.lblKategorija = new System.Windows.Forms.Label();
            this.tbKategorija = new System.Windows.Forms.TextBox();
            this.lblBroj = new System.Windows.Forms.Label();
            this.tbBroj = new System.Windows.Forms.TextBox();
            this.btnInventura = new System.Windows.Forms.Button();
            this.btnPrebacivanje = new System.Windows.Forms.Button();
            this.btnSifarnici = new System.Windows.Forms.Button();
            this.btnIzmjena = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblOperater
            // 
            this.lblOperater.AutoSize = true;
            this.lblOperater.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F);
            this.lblOperater.Location = new System.Drawing.Point(12, 15);
            this.lblOperater.Name = "lblOperater";
            this.lblOperater.TabIndex = 10;
            this.lblOperater.Text = "Operater:";
            // 
            // tbOperater
            // 
            this.tbOperater.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F);
            this.tbOperater.Location = new System.Drawing.Point(250, 12);
            this.tbOperater.Name = "tbOperater";
            this.tbOperater.Size = new System.Drawing.Size(250, 38);
            this.tbOperater.TabIndex = 0;
            // 
            // lblRadnja
            // 
            this.lblRadnja.AutoSize = true;
            this.lblRadnja.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F);
            this.lblRadnja.Location = new System.Drawing.Point(12, 63);
            this.lblRadnja.Name = "lblRadnja";
            this.lblRadnja.TabIndex = 11;
            this.lblRadnja.Text = "Radnja:";
            // 
            // tbRadnja
            // 
            this.tbRadnja.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F);
            this.tbRadnja.Location = new System.Drawing.Point(250, 60);
            this.tbRadnja.Name = "tbRadnja";
            this.tbRadnja.Size = new System.Drawing.Size(250, 38);
            this.tbRadnja.TabIndex = 1;
            this.tbRadnja.TextChanged += new System.EventHandler(this.tbRadnja_TextChanged);
            // 
            // lblKategorija
            // 
            this.lblKategorija.AutoSize = true;
            this.lblKategorija.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F);
            this.lblKategorija.Location = new System.Drawing.Point(12, 111);
            this.lblKategorija.Name = "lblKategorija";
            this.lblKategorija.TabIndex = 12;
            this.lblKategorija.Text = "Kategorija:";
            // 
            // tbKategorija
            // 
            this.tbKategorija.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F);
            this.tbKategorija.Location = new System.Drawing.Point(250, 108);
            this.tbKategorija.Name = "tbKategorija";
            this.tbKategorija.Size = new System.Drawing.Size(250, 38);
            this.tbKategorija.TabIndex = 2;
            // 
            // lblBroj
            // 
            this.lblBroj.AutoSize = true;
            this.lblBroj.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F);
            this.lblBroj.Location = new System.Drawing.Point(12, 159);
            this.lblBroj.Name = "lblBroj";
            this.lblBroj.TabIndex = 13;
            this.lblBroj.Text = "Broj dokumenta:";
            // 
            // tbBroj
            // 
            this.tbBroj.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F);
            this.tbBroj.Location = new System.Drawing.Point(250, 156);
            this.tbBroj.Name = "tbBroj";
            this.tbBroj.Size = new System.Drawing.Size(250, 38);
            this.tbBroj.TabIndex = 3;
            // 
            // btnInventura
            // 
            this.btnInventura.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F);
            this.btnInventura.Location = new System.Drawing.Point(12, 212);
            this.btnInventura.Name = "btnInventura";
            this.btnInventura.Size = new System.Drawing.Size(488, 60);
            this.btnInventura.TabIndex = 4;
            this.btnInventura.Text = "Priprema inventure";
            this.btnInventura.UseVisualStyleBackColor = true;
            this.btnInventura.Click += new System.EventHandler(this.btnInventura_Click);
            // 
            // btnPrebacivanje
            // 
            this.btnPrebacivanje.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F);
            this.btnPrebacivanje.Location = new System.Drawing.Point(12, 278);
            this.btnPrebacivanje.Name = "btnPrebacivanje";
            this.btnPrebacivanje.Size = new System.Drawing.Size(488, 60);
            this.btnPrebacivanje.TabIndex = 5;
            this.btnPrebacivanje.Text = "Prebacivanje";
            this.btnPrebacivanje.UseVisualStyleBackColor = true;
            this.btnPrebacivanje.Click += new System.EventHandler(this.btnPrebacivanje_Click);
            // 
            // btnSifarnici
            // 
            this.btnSifarnici.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F);
            this.btnSifarnici.Location = new System.Drawing.Point(12, 344);
            this.btnSifarnici.Name = "btnSifarnici";
            this.btnSifarnici.Size = new System.Drawing.Size(488, 60);
            this.btnSifarnici.TabIndex = 6;
            this.btnSifarnici.Text = "Šifarnici";
            this.btnSifarnici.UseVisualStyleBackColor = true;
            this.btnSifarnici.Click += new System.EventHandler(this.btnSifarnici_Click);
            // 
            // btnIzmjena
            // 
            this.btnIzmjena.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F);
            this.btnIzmjena.Location = new System.Drawing.Point(12, 410);
            this.btnIzmjena.Name = "btnIzmjena";
            this.btnIzmjena.Size = new System.Drawing.Size(488, 60);
            this.btnIzmjena.TabIndex = 7;
            this.btnIzmjena.Text = "Izmjena";
            this.btnIzmjena.UseVisualStyleBackColor = true;
            this.btnIzmjena.Click += new System.EventHandler(this.btnIzmjena_Click);
            // 
            // Prijava
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(512, 482);
            this.Controls.Add(this.btnIzmjena);
            this.Controls.Add(this.btnSifarnici);
            this.Controls.Add(this.btnPrebacivanje);
            this.Controls.Add(this.btnInventura);
            this.Controls.Add(this.tbBroj);
            this.Controls.Add(this.lblBroj);
            this.Controls.Add(this.tbKategorija);
            this.Controls.Add(this.lblKategorija);
            this.Controls.Add(this.tbRadnja);
            this.Controls.Add(this.lblRadnja);
            this.Controls.Add(this.tbOperater);
            this.Controls.Add(this.lblOperater);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Prijava";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Prijava";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lblOperater;
        private System.Windows.Forms.TextBox tbOperater;
        private System.Windows.Forms.Label lblRadnja;
        private System.Windows.Forms.TextBox tbRadnja;
        private System.Windows.Forms.Label lblKategorija;
        private System.Windows.Forms.TextBox tbKategorija;
        private System.Windows.Forms.Label lblBroj;
        private System.Windows.Forms.TextBox tbBroj;
        private System.Windows.Forms.Button btnInventura;
        private System.Windows.Forms.Button btnPrebacivanje;
        private System.Windows.Forms.Button btnSifarnici;
        private System.Windows.Forms.Button btnIzmjena;
    }
}
