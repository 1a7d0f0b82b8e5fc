namespace quariZa
{
    partial class ProvjeraInv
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProvjeraInv));
            this.dgSpisak = new System.Windows.Forms.DataGridView();
            this.txtOznaka = new System.Windows.Forms.TextBox();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.txtBC = new System.Windows.Forms.TextBox();
            this.txtNaziv = new System.Windows.Forms.TextBox();
            this.txtKolic = new System.Windows.Forms.TextBox();
            this.btnIzmjeni = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnZavrsi = new System.Windows.Forms.Button();
            this.btnTastatura = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgSpisak)).BeginInit();
            this.SuspendLayout();
            // 
            // dgSpisak
            // 
            this.dgSpisak.AllowUserToAddRows = false;
            this.dgSpisak.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
            dataGridViewCellStyle1.NullValue = null;
            this.dgSpisak.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgSpisak.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgSpisak.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgSpisak.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dgSpisak.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgSpisak.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgSpisak.ColumnHeadersHeight = 40;
            this.dgSpisak.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgSpisak.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgSpisak.Location = new System.Drawing.Point(12, 166);
            this.dgSpisak.MultiSelect = false;
            this.dgSpisak.Name = "dgSpisak";
            this.dgSpisak.ReadOnly = true;
            this.dgSpisak.RowHeadersVisible = false;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgSpisak.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgSpisak.RowTemplate.DefaultCellStyle.NullValue = null;
            this.dgSpisak.RowTemplate.Height = 40;
            this.dgSpisak.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgSpisak.Size = new System.Drawing.Size(680, 413);
            this.dgSpisak.TabIndex = 0;
            this.dgSpisak.TabStop = false;
            this.dgSpisak.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgSpisak_CellFormatting);
            this.dgSpisak.CurrentCellChanged += new System.EventHandler(this.dgSpisak_CurrentCellChanged);
            // 
            // txtOznaka
            // 
            this.txtOznaka.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F);
            this.txtOznaka.Location = new System.Drawing.Point(12, 43);
            this.txtOznaka.Name = "txtOznaka";
            this.txtOznaka.ReadOnly = true;
            this.txtOznaka.Size = new System.Drawing.Size(219, 38);
            this.txtOznaka.TabIndex = 12;
            this.txtOznaka.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtBC
            // 
            this.txtBC.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F);
            this.txtBC.Location = new System.Drawing.Point(238, 43);
            this.txtBC.Name = "txtBC";
            this.txtBC.ReadOnly = true;
            this.txtBC.Size = new System.Drawing.Size(336, 38);
            this.txtBC.TabIndex = 14;
            this.txtBC.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtNaziv
            // 
            this.txtNaziv.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNaziv.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F);
            this.txtNaziv.Location = new System.Drawing.Point(12, 122);
            this.txtNaziv.Name = "txtNaziv";
            this.txtNaziv.ReadOnly = true;
            this.txtNaziv.Size = new System.Drawing.Size(562, 38);
            this.txtNaziv.TabIndex = 15;
            // 
            // txtKolic
            // 
            this.txtKolic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtKolic.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F);
            this.txtKolic.Location = new System.Drawing.Point(580, 43);
            this.txtKolic.Name = "txtKolic";
            this.txtKolic.Size = new System.Drawing.Size(111, 38);
            this.txtKolic.TabIndex = 1;
            this.txtKolic.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtKolic.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtKolic_KeyDown);
            // 
            // btnIzmjeni
            // 
            this.btnIzmjeni.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnIzmjeni.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F);
            this.btnIzmjeni.Location = new System.Drawing.Point(581, 88);
            this.btnIzmjeni.Name = "btnIzmjeni";
            this.btnIzmjeni.Size = new System.Drawing.Size(110, 72);
            this.btnIzmjeni.TabIndex = 17;
            this.btnIzmjeni.Text = "Izmjeni";
            this.btnIzmjeni.UseVisualStyleBackColor = true;
            this.btnIzmjeni.Click += new System.EventHandler(this.btnIzmjeni_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F);
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(116, 31);
            this.label1.TabIndex = 18;
            this.label1.Text = "Oznaka:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F);
            this.label2.Location = new System.Drawing.Point(232, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(136, 31);
            this.label2.TabIndex = 19;
            this.label2.Text = "Bar Code:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F);
            this.label3.Location = new System.Drawing.Point(6, 88);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(91, 31);
            this.label3.TabIndex = 20;
            this.label3.Text = "Naziv:";
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F);
            this.label4.Location = new System.Drawing.Point(574, 7);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(117, 31);
            this.label4.TabIndex = 21;
            this.label4.Text = "Količina:";
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold);
            this.btnPrint.Image = global::quariZa.Properties.Resources.print;
            this.btnPrint.Location = new System.Drawing.Point(12, 589);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(180, 60);
            this.btnPrint.TabIndex = 13;
            this.btnPrint.Text = "Print";
            this.btnPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnZavrsi
            // 
            this.btnZavrsi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnZavrsi.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold);
            this.btnZavrsi.Location = new System.Drawing.Point(431, 589);
            this.btnZavrsi.Name = "btnZavrsi";
            this.btnZavrsi.Size = new System.Drawing.Size(260, 60);
            this.btnZavrsi.TabIndex = 22;
            this.btnZavrsi.Text = "Završi Inventuru";
            this.btnZavrsi.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnZavrsi.UseVisualStyleBackColor = true;
            this.btnZavrsi.Click += new System.EventHandler(this.btnZavrsi_Click);
            // 
            // btnTastatura
            // 
            this.btnTastatura.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTastatura.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold);
            this.btnTastatura.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnTastatura.Image = ((System.Drawing.Image)(resources.GetObject("btnTastatura.Image")));
            this.btnTastatura.Location = new System.Drawing.Point(296, 589);
            this.btnTastatura.Name = "btnTastatura";
            this.btnTastatura.Size = new System.Drawing.Size(129, 60);
            this.btnTastatura.TabIndex = 129;
            this.btnTastatura.TabStop = false;
            this.btnTastatura.UseVisualStyleBackColor = true;
            this.btnTastatura.Click += new System.EventHandler(this.btnTastatura_Click);
            // 
            // ProvjeraInv
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(704, 661);
            this.Controls.Add(this.btnTastatura);
            this.Controls.Add(this.btnZavrsi);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnIzmjeni);
            this.Controls.Add(this.txtKolic);
            this.Controls.Add(this.txtNaziv);
            this.Controls.Add(this.txtBC);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.txtOznaka);
            this.Controls.Add(this.dgSpisak);
            this.MinimumSize = new System.Drawing.Size(720, 700);
            this.Name = "ProvjeraInv";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Provjera inventure";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProvjeraInv_FormClosing);
            this.Load += new System.EventHandler(this.ProvjeraInv_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgSpisak)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dgSpisak;
        private System.Windows.Forms.TextBox txtOznaka;
        private System.Windows.Forms.Button btnPrint;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.TextBox txtBC;
        private System.Windows.Forms.TextBox txtNaziv;
        private System.Windows.Forms.TextBox txtKolic;
        private System.Windows.Forms.Button btnIzmjeni;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnZavrsi;
        private System.Windows.Forms.Button btnTastatura;
    }
}
