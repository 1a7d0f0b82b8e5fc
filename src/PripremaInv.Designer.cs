namespace quariZa
{
    partial class PripremaInv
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PripremaInv));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.lvSpisak = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.btnKnjizi = new System.Windows.Forms.Button();
            this.btnProvjera = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.dgvSpisak = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSpisak)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(704, 92);
            this.label1.TabIndex = 0;
            this.label1.Text = resources.GetString("label1.Text");
            // 
            // lvSpisak
            // 
            this.lvSpisak.CheckBoxes = true;
            this.lvSpisak.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this.lvSpisak.Dock = System.Windows.Forms.DockStyle.Top;
            this.lvSpisak.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lvSpisak.GridLines = true;
            this.lvSpisak.HideSelection = false;
            this.lvSpisak.Location = new System.Drawing.Point(0, 92);
            this.lvSpisak.Name = "lvSpisak";
            this.lvSpisak.Size = new System.Drawing.Size(704, 200);
            this.lvSpisak.TabIndex = 1;
            this.lvSpisak.UseCompatibleStateImageBehavior = false;
            this.lvSpisak.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Broj";
            this.columnHeader1.Width = 90;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Radnja";
            this.columnHeader2.Width = 110;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Datum";
            this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader3.Width = 300;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Opis";
            this.columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader4.Width = 200;
            // 
            // btnKnjizi
            // 
            this.btnKnjizi.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.btnKnjizi.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnKnjizi.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F);
            this.btnKnjizi.Location = new System.Drawing.Point(0, 292);
            this.btnKnjizi.Name = "btnKnjizi";
            this.btnKnjizi.Size = new System.Drawing.Size(704, 60);
            this.btnKnjizi.TabIndex = 2;
            this.btnKnjizi.Text = "Knjiži Inventuru";
            this.btnKnjizi.UseVisualStyleBackColor = false;
            this.btnKnjizi.Click += new System.EventHandler(this.btnPrikazi_Click);
            // 
            // btnProvjera
            // 
            this.btnProvjera.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.btnProvjera.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnProvjera.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F);
            this.btnProvjera.Location = new System.Drawing.Point(0, 601);
            this.btnProvjera.Name = "btnProvjera";
            this.btnProvjera.Size = new System.Drawing.Size(704, 60);
            this.btnProvjera.TabIndex = 4;
            this.btnProvjera.Text = "Provjera Inventure";
            this.btnProvjera.UseVisualStyleBackColor = false;
            this.btnProvjera.Click += new System.EventHandler(this.btnProvjera_Click);
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Top;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.label2.Location = new System.Drawing.Point(0, 352);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(704, 55);
            this.label2.TabIndex = 5;
            this.label2.Text = "Kada kliknete na \"Knjiži inventuru\" iznad, ovdje će vam se pojaviti gotova sastavljena inventura. Kliknite na \"Provjera Inventure\" da započnete.\r\n";
            // 
            // dgvSpisak
            // 
            this.dgvSpisak.AllowUserToAddRows = false;
            this.dgvSpisak.AllowUserToDeleteRows = false;
            this.dgvSpisak.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.dgvSpisak.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvSpisak.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.NullValue = null;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvSpisak.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvSpisak.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.NullValue = null;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvSpisak.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvSpisak.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSpisak.Location = new System.Drawing.Point(0, 407);
            this.dgvSpisak.MultiSelect = false;
            this.dgvSpisak.Name = "dgvSpisak";
            this.dgvSpisak.ReadOnly = true;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvSpisak.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvSpisak.RowHeadersVisible = false;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvSpisak.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvSpisak.RowTemplate.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvSpisak.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSpisak.Size = new System.Drawing.Size(704, 194);
            this.dgvSpisak.TabIndex = 22;
            this.dgvSpisak.TabStop = false;
            // 
            // PripremaInv
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(704, 661);
            this.Controls.Add(this.dgvSpisak);
            this.Controls.Add(this.btnProvjera);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnKnjizi);
            this.Controls.Add(this.lvSpisak);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PripremaInv";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Piprema Inventure";
            this.Load += new System.EventHandler(this.PripremaInv_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSpisak)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListView lvSpisak;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.Button btnKnjizi;
        private System.Windows.Forms.Button btnProvjera;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridView dgvSpisak;
    }
}
