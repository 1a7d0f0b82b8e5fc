/*
 * Lets an operator check a stock count: on load it reads one count document's lines from SQL
 * Server into dgSpisak, selecting a row copies it into the text boxes, and btnIzmjeni writes the
 * typed quantity back to RTrebovS. btnZavrsi turns each article's gap between the JedCijena and
 * KolPoNorm columns into two new documents, marks the source document and exits the application.
 * Printing goes through printDocument, whose PrintPage handler draws a header, the grid rows and a
 * page number, carrying currentRowIndex and stranica from page to page. Every query builds its
 * connection from kontxt and fills its parameters from the strings given to the constructor.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using RJCodeAdvance.RJControls;

namespace quariZa
{
    public partial class ProvjeraInv : Form
    {
        #region KONSTRUKTOR

        private static Microsoft.Win32.RegistryKey rKey1 = Microsoft.Win32.Registry.CurrentUser;
        // open non-writable subkey
        private static Microsoft.Win32.RegistryKey rKey2 = rKey1.OpenSubKey(@"Software\VB and VBA Program Settings\Zalrelix\Settings");
        /// <summary>
        /// Server and database names are read from the ImeSQLServera and ImeSQLBaze values under
        /// rKey2 when the form is created, so changes to those values only take effect on the next
        /// form.
        /// </summary>
        private string kontxt = "user id=sa;password=YOUR_PASSWORD;server=" + rKey2.GetValue("ImeSQLServera").ToString() + ";Trusted_Connection=no;database=" + rKey2.GetValue("ImeSQLBaze").ToString() + "; connection timeout=10;";
        private string tempOperater, izabranaRadnja, brojTrebov, kategorija;
        private PrintDocument printDocument = new PrintDocument(); // Deklaracija printdocumenta
        /// <summary>
        /// Index of the next grid row to print. It is shared by successive PrintPage calls and set
        /// back to 0 by DrawRows once every row has been drawn.
        /// </summary>
        private int currentRowIndex = 0;
        /// <summary>
        /// Page counter shown in the footer. DrawHeader increments it once per page and
        /// btnPrint_Click resets it.
        /// </summary>
        int stranica = 0;
        /// <summary>
        /// The handlers are wired here, once per form, so repeated prints do not attach PrintPage a
        /// second time.
        /// </summary>
        public ProvjeraInv(string tempOperater, string izabranaRadnja, string brojTrebov, string kategorija)
        {
            InitializeComponent();
            this.tempOperater = tempOperater;
            this.izabranaRadnja = izabranaRadnja;
            this.brojTrebov = brojTrebov;
            this.kategorija = kategorija;
            InitializePrintDocument();
        }
        private void InitializePrintDocument()
        {
            printDocument.PrintPage += new PrintPageEventHandler(PrintDocument_PrintPage);
            printDocument.QueryPageSettings += new QueryPageSettingsEventHandler(PrintDocument_QueryPageSettings);

            // Postavljanje veličine margine
            printDocument.DefaultPageSettings.Margins = new Margins(30, 30, 20, 20);
        }

        /// <summary>
        /// Cancels the page and shows a message when the chosen printer reports itself as a
        /// plotter. Any other device prints normally.
        /// </summary>
        private void PrintDocument_QueryPageSettings(object sender, QueryPageSettingsEventArgs e)
        {
            if (e.PageSettings.PrinterSettings.IsPlotter)
            {
                e.Cancel = true;
                MessageBox.Show("Došlo je do problema s ispisivanjem na ovom uređaju.");
            }
        }
        private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            // RowTemplate.Height is 40 in the designer, so printed rows are 35 units high.
            int rowHeight = dgSpisak.RowTemplate.Height - 5; // Razmak između redaka

            // Header, table and footer are drawn in that order on every page. DrawHeader must run
            // first because it increments stranica, which DrawFooter prints.
            DrawHeader(g, e);
            DrawTable(g, e, rowHeight);
            DrawFooter(g, e);
        }
        private void DrawHeader(Graphics g, PrintPageEventArgs e) // nacrtaj podatke na vrhu stranice
        { stranica++;
            // The date and time come from the clock at the moment each page is drawn, not from
            // when the data was loaded.
            string header = "Inventura - C" + izabranaRadnja + " Kategorija: \"" + kategorija + "\", na dan: " + DateTime.Now.ToString("dd.MM.yyyy.") + " u " + DateTime.Now.ToShortTimeString() + "h";
            Font headerFont = new Font("Arial", 12, FontStyle.Bold);
            StringFormat headerFormat = new StringFormat();
            headerFormat.Alignment = StringAlignment.Center;
            g.DrawString(header, headerFont, Brushes.Black, e.MarginBounds.Left + 200, e.MarginBounds.Top-10, headerFormat);
        }
        private void DrawTable(Graphics g, PrintPageEventArgs e, int rowHeight)
        {
            // The table starts 50 units left of the margin and 30 below it, leaving room for the
            // header line above.
            float x = e.MarginBounds.Left-50;
            float y = e.MarginBounds.Top+30;

            DrawColumnHeaders(g, x, y, rowHeight);
            // The first data row starts one row height below the column headers.
            DrawRows(g, x, y + rowHeight, rowHeight, e);
        }
        private void DrawColumnHeaders(Graphics g, float x, float y, int rowHeight)
        {
            // These widths add up to 680 and must match the widths in DrawRows so that the header
            // cells line up with the data cells.
            float[] columnWidths = new float[] { 90f, 120f, 320f, 50f, 50f, 50f };
            string[] columnTexts = new string[] { "Oznaka", "BarCode", "Naziv", "MPC", "Inv", "Pro" };
            Font headerFont = new Font("Arial", 12, FontStyle.Bold);
            SolidBrush backgroundBrush = new SolidBrush(Color.LightGray);
            StringFormat columnHeaderFormat = new StringFormat()
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center,
            };

            for (int i = 0; i < columnWidths.Length; i++)
            {
                RectangleF cellRect = new RectangleF(x, y, columnWidths[i], rowHeight);
                g.FillRectangle(backgroundBrush, cellRect.X, cellRect.Y, cellRect.Width, cellRect.Height);
                g.DrawRectangle(Pens.Black, cellRect.X, cellRect.Y, cellRect.Width, cellRect.Height);
                g.DrawString(columnTexts[i], headerFont, Brushes.Black, cellRect, columnHeaderFormat);
                x += columnWidths[i];
            }
        }

        /// <summary>
        /// Draws rows from currentRowIndex onward until the page fills. Index 1 is centred, 2 stays
        /// left, and 3 to 5 are right-aligned as numbers.
        /// </summary>
        private void DrawRows(Graphics g, float x, float y, int rowHeight, PrintPageEventArgs e)
        {
            float[] columnWidths = new float[] { 90f, 120f, 320f, 50f, 50f, 50f };
            Font cellFont = new Font("Arial", 10);

            StringFormat[] cellFormats = new StringFormat[6];
            for (int i = 0; i < cellFormats.Length; i++)
            {
                cellFormats[i] = new StringFormat()
                {
                    Alignment = StringAlignment.Near,
                    LineAlignment = StringAlignment.Center,
                };
            }
            cellFormats[1].Alignment = StringAlignment.Center;
            cellFormats[2].Alignment = StringAlignment.Near;
            cellFormats[3].Alignment = StringAlignment.Far;
            cellFormats[4].Alignment = StringAlignment.Far;
            cellFormats[5].Alignment = StringAlignment.Far;
            while (currentRowIndex < dgSpisak.Rows.Count)
            {
                DataGridViewRow row = dgSpisak.Rows[currentRowIndex];
                x = e.MarginBounds.Left-50;

                // Every grid column is printed, including BarCode and MPC, which ProvjeraInv_Load
                // hides on screen. The six entries in columnWidths correspond to the six columns
                // returned by the load query.
                for (int i = 0; i < dgSpisak.Columns.Count; i++)
                {
                    RectangleF cellRect = new RectangleF(x, y, columnWidths[i], rowHeight);
                    g.DrawRectangle(Pens.Black, cellRect.X, cellRect.Y, cellRect.Width, cellRect.Height);
                    // MPC is printed with two decimals only when the cell holds a decimal, for
                    // example 12.5 becomes "12.50". Other values in that column fall through to
                    // plain ToString.
                    if (i == 3 && row.Cells[i].Value is decimal)
                    {
                        // Dohvati decimalnu vrijednost
                        decimal decimalValue = (decimal)row.Cells[i].Value;

                        // Formatiraj decimalnu vrijednost
                        string formattedValue = decimalValue.ToString("0.00");

                        g.DrawString(formattedValue, cellFont, Brushes.Black, cellRect, cellFormats[i]);
                    }
                    else if (i == 5)
                    {
                        // A counted quantity of 0 in the Pro column prints as an empty cell.
                        if (row.Cells[i].Value.ToString() == "0")
                        {
                            g.DrawString("", cellFont, Brushes.Black, cellRect, cellFormats[i]);
                        }
                        else
                        {
                            g.DrawString(row.Cells[i].Value.ToString(), cellFont, Brushes.Black, cellRect, cellFormats[i]);
                        }
                    }
                    else {
                        g.DrawString(row.Cells[i].Value.ToString(), cellFont, Brushes.Black, cellRect, cellFormats[i]);

                    }
                    x += columnWidths[i];
                }

                y += rowHeight;
                currentRowIndex++;

                // currentRowIndex survives between PrintPage calls, so the next page resumes at
                // the first row not yet printed. The page breaks when one more row would reach
                // past MarginBounds.Bottom + 20.
                if (y + rowHeight > e.MarginBounds.Bottom+20)
                {
                    e.HasMorePages = true;
                    return;
                }
            }

            // Reached only after the last row, so the next Print call starts again from row 0.
            currentRowIndex = 0;
            e.HasMorePages = false;
        }
        private void DrawFooter(Graphics g, PrintPageEventArgs e)
        {
            string footer = string.Format("Strana {0}", stranica);
            Font footerFont = new Font("Arial", 10);
            StringFormat footerFormat = new StringFormat();
            footerFormat.Alignment = StringAlignment.Far;
            // The page number is right-aligned at a point 40 units right of the margin and 20
            // below it.
            g.DrawString(footer, footerFont, Brushes.Black, e.MarginBounds.Right + 40, e.MarginBounds.Bottom + 20, footerFormat);
        }

        #endregion
        #region FUNKCIJE

        private void ProvjeraInv_Load(object sender, EventArgs e)
        {   
            string query = "DECLARE @BP smallint SET @BP = 1" + Environment.NewLine + "DECLARE @BS int SET @BS = @Radnja" + Environment.NewLine + "DECLARE @GR nvarchar(1) SET @GR = @Kategorija" + Environment.NewLine + "DECLARE @GK int SET @GK = YEAR(GETDATE())" + Environment.NewLine +
                            "DECLARE @BRD int SET @BRD = @Trebovanje" + Environment.NewLine +
                            "SELECT        InS.SifraMat AS Oznaka, SM.BarCode, SM.NazivMat AS Naziv, SM.MPC, CAST(InS.Količina AS int) AS Inv, CAST(InS.KolPoNorm AS int) AS Pro" + Environment.NewLine + "FROM            RTrebovS AS InS INNER JOIN" + Environment.NewLine + "SIFMAT AS SM ON InS.BrojPoduzeca = SM.BrojPoduzeca AND InS.SifraMat = SM.ŠifraMat" + Environment.NewLine + "WHERE        (InS.BrojPoduzeca = @BP) AND (InS.GodinaKnj = @GK) AND (InS.BrojSklad = @BS) AND (InS.Broj = @BRD) AND (InS.JedCijena - InS.Količina <> 0)";
            using (SqlConnection con = new SqlConnection(kontxt))
            using (SqlCommand cmd = new SqlCommand(query, con))
            {
                cmd.Parameters.AddWithValue("@Radnja", izabranaRadnja);
                cmd.Parameters.AddWithValue("@Kategorija", kategorija);
                cmd.Parameters.AddWithValue("@Trebovanje", brojTrebov);
                try
                {
                    SqlDataAdapter ad = new SqlDataAdapter(cmd);
                    DataTable sifret = new DataTable();
                    ad.Fill(sifret);
                    // Binding a new DataTable creates the grid columns, so the column settings
                    // that follow must come after this line.
                    dgSpisak.DataSource = sifret;
                    dgSpisak.Columns[1].Visible = false;
                    dgSpisak.Columns[3].Visible = false;
                    dgSpisak.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    dgSpisak.Columns[0].Width = 100;
                    dgSpisak.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    dgSpisak.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    dgSpisak.Columns[2].MinimumWidth = 200;
                    dgSpisak.Columns[2].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    dgSpisak.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgSpisak.Columns[4].Width = 40;
                    dgSpisak.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgSpisak.Columns[5].Width = 40;
                    // onemogući sortiranje 
                    foreach (DataGridViewColumn column in dgSpisak.Columns)
                    {
                        column.SortMode = DataGridViewColumnSortMode.NotSortable;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Greška Query: " + ex.Message);
                }
            }
            // With rows present, the first row's Naziv cell becomes current, which raises
            // CurrentCellChanged and fills the text boxes.
            if (dgSpisak.Rows.Count != 0)
            {
                dgSpisak.CurrentCell = dgSpisak.Rows[0].Cells[2];
                this.Text = this.Text + " - " + dgSpisak.Rows.Count.ToString() + " artikala";
            }
            else
            {
                // With nothing to check, editing and printing are disabled and the finish step is
                // offered right away, which can exit the application while the form is still
                // loading.
                txtKolic.Enabled = false;
                btnIzmjeni.Enabled = false;
                btnPrint.Enabled = false;
                btnZavrsi_Click(btnZavrsi, EventArgs.Empty);
            }



        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // The counter is reset before each print so page numbering restarts at 1.
            // currentRowIndex is not reset here; DrawRows itself sets it back to 0 after the last
            // row.
            stranica = 0;
            using (PrintDialog printDialog = new PrintDialog())
            {
                printDialog.UseEXDialog = true;

                if (printDialog.ShowDialog() == DialogResult.OK)
                {
                    printDocument.PrinterSettings = printDialog.PrinterSettings;
                    printDocument.Print();
                }
            }
        }
        /// <summary>
        /// With FullRowSelect and MultiSelect off, SelectedCells holds the current row's cells,
        /// which this code reads by position as Oznaka, BarCode, Naziv and Pro.
        /// </summary>
        private void dgSpisak_CurrentCellChanged(object sender, EventArgs e)
        {
            if (dgSpisak.SelectedCells.Count != 0)
            {
                txtOznaka.Text = dgSpisak.SelectedCells[0].Value.ToString();
                txtBC.Text = dgSpisak.SelectedCells[1].Value.ToString();
                txtNaziv.Text = dgSpisak.SelectedCells[2].Value.ToString();
                txtKolic.Text = dgSpisak.SelectedCells[5].Value.ToString();
                // Focusing txtKolic and selecting its whole text means the next keystrokes replace
                // the old count instead of adding to it.
                txtKolic.Focus();
                txtKolic.SelectionStart = 0;
                txtKolic.SelectionLength = txtKolic.Text.Length;

            }
        }

        /// <summary>
        /// Saves txtKolic as the counted quantity (KolPoNorm) for the selected article. An empty
        /// box does nothing.
        /// </summary>
        private void btnIzmjeni_Click(object sender, EventArgs e)
        {
            if (txtKolic.Text != "")
            {
                string sifra = dgSpisak.SelectedCells[0].Value.ToString();
                // If the article already has a line in the document, only KolPoNorm is updated.
                // Otherwise a line is inserted with Količina 0, JedCijena set to the article's
                // summed Količina from RSTANJES, and RedniBroj one above the document's current
                // highest. An article with no RSTANJES rows yields no row to insert.
                string query = "DECLARE @BP smallint SET @BP = 1" + Environment.NewLine + "DECLARE @BS int SET @BS = @Radnja" + Environment.NewLine + "DECLARE @GK int SET @GK = YEAR(GETDATE())" + Environment.NewLine + "DECLARE @BRD int SET @BRD = @Trebovanje" + Environment.NewLine +
                    "DECLARE @SM nvarchar(20) SET @SM = @Sifra" + Environment.NewLine +
                    "DECLARE @Kol int SET @Kol = @Kolicina" + Environment.NewLine +
                    "DECLARE @OP nvarchar(10) SET @OP = @Operater" + Environment.NewLine + "DECLARE @nov bigint SELECT @nov = ISNULL(MAX(RedniBroj), 0) + 1 FROM RTrebovS WHERE BrojPoduzeca = @BP AND GodinaKnj = @GK AND BrojSklad = @BS AND Broj = @BRD" + Environment.NewLine + "IF EXISTS (SELECT SifraMat FROM RTrebovS WHERE BrojPoduzeca = @BP AND GodinaKnj = @GK AND BrojSklad = @BS AND Broj = @BRD AND SifraMat = @SM)" + Environment.NewLine + "UPDATE RTrebovS SET KolPoNorm = @Kol WHERE BrojPoduzeca = @BP AND GodinaKnj = @GK AND BrojSklad = @BS AND Broj = @BRD AND SifraMat = @SM" + Environment.NewLine + "ELSE" + Environment.NewLine + "INSERT INTO RTrebovS (BrojPoduzeca, GodinaKnj, Broj, BrojSklad, SifraMat, Količina, JedCijena, KolPoNorm, Operater, RedniBroj)" + Environment.NewLine + "SELECT @BP, @GK, @BRD, @BS, @SM, 0, SUM(Količina) AS JedCijena, @Kol, @OP, @nov FROM RSTANJES WHERE BrojPoduzeca = @BP AND GodinaKnj = @GK AND BrojSklad = @BS AND SifraMat = @SM GROUP BY BrojPoduzeca, GodinaKnj, BrojSklad, SifraMat";
                using (SqlConnection conn = new SqlConnection(kontxt))
                using (SqlCommand cmd = new SqlCommand(query, conn))
                {
                    cmd.Parameters.AddWithValue("@Radnja", izabranaRadnja);
                    cmd.Parameters.AddWithValue("@Trebovanje", brojTrebov);
                    cmd.Parameters.AddWithValue("@Sifra", sifra);
                    // The quantity goes in as text and is converted to int by the SET in the
                    // batch, so an entry like "abc" raises a conversion error there.
                    cmd.Parameters.AddWithValue("@Kolicina", txtKolic.Text);
                    cmd.Parameters.AddWithValue("@Operater", tempOperater);
                    try
                    {
                        if (conn.State == ConnectionState.Closed)
                        {

                            conn.Open();
                        }
                    }

                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                    try
                    {
                 
                        cmd.ExecuteNonQuery();
                        // The grid cell is updated only after ExecuteNonQuery succeeds, because an
                        // exception skips this line.
                        dgSpisak.SelectedCells[5].Value = txtKolic.Text;

                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }

            }
        }

        /// <summary>
        /// PerformClick runs the save before the move, and the move raises CurrentCellChanged,
        /// which reloads txtKolic with the next row's count.
        /// </summary>
        private void txtKolic_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter saves the quantity and moves to the next row; on the last row the selection
            // stays where it is.
            if (e.KeyCode == Keys.Enter)
            {
                btnIzmjeni.PerformClick();
                int currentCell = dgSpisak.CurrentCell.RowIndex + 1;
                // Example: with 10 rows and row 9 current, currentCell is 10, which equals the
                // count, so the selection does not move.
                if (dgSpisak.Rows.Count != currentCell)
                {
                    dgSpisak.CurrentCell = dgSpisak.Rows[currentCell].Cells[0];
                }
            }
        }

        /// <summary>
        /// Finishes the count after a confirmation. The SQL runs unless Prompt.ShowDialog returns
        /// DialogResult.None.
        /// </summary>
        private void btnZavrsi_Click(object sender, EventArgs e)
        {
            if (Prompt.ShowDialog("Kraj inventure se radi samo kada ste upisali ispravke i potpuno zavrsili inventuru!" + Environment.NewLine + "Jeste li sigurni da želite završiti?", "Da, želim.", "Ne, ne želim.") != DialogResult.None)
            {
                // In one batch: a new RTrebov header with Opis ending '-I-M' gets a line for every
                // article where JedCijena exceeds KolPoNorm, then a second header ending '-I-V'
                // gets one for every article where KolPoNorm exceeds JedCijena. Each line carries
                // the positive difference. Example: JedCijena 10 and KolPoNorm 7 gives 3 on the
                // -I-M document, 5 and 8 gives 3 on -I-V, and equal values give no line. Finally
                // the source document's Opis is prefixed 'KNJ-' and Prebačeno is set to 1.
                string query = "DECLARE @BP smallint SET @BP = 1" + Environment.NewLine + "DECLARE @BS int SET @BS = @Radnja" + Environment.NewLine + "DECLARE @GR nvarchar(1) SET @GR = @Kategorija" + Environment.NewLine + "DECLARE @GK int SET @GK = YEAR(GETDATE())" + Environment.NewLine +
                "DECLARE @DT date SET @DT = '" + DateTime.Now.ToString("yyyy-MM-dd") + "'" + Environment.NewLine +
                 "DECLARE @BRD int SET @BRD = @Trebovanje" + Environment.NewLine +
                "DECLARE @OP nvarchar(10) SET @OP = @Operater" + Environment.NewLine +

                "DECLARE @Broj int SET @Broj = (SELECT ISNULL(MAX(Broj), 0) + 1 FROM RTrebov WHERE BrojPoduzeca = @BP AND GodinaKnj = @GK AND BrojSklad = @BS)" + Environment.NewLine +
                "INSERT INTO RTrebov (BrojPoduzeca, GodinaKnj, Broj, BrojSklad, ŠifraKom, Opis, Datum, Prebačeno, RadniNalog, Knjižen) VALUES (@BP, @GK, @Broj, @BS, @BS, @GR + '-I-M', @DT, 1, '', 0)" + Environment.NewLine +
                "INSERT INTO RTrebovS (BrojPoduzeca, GodinaKnj, Broj, BrojSklad, SifraMat, Količina, Operater, RedniBroj)" + Environment.NewLine +
                "SELECT @BP AS BrojPoduzeca, @GK AS GodinaKnj, @Broj AS Broj, @BS AS BrojSklad, SifraMat, JedCijena - KolPoNorm AS Količina, @OP AS Operater, ROW_NUMBER() OVER (ORDER BY SifraMat) AS RedniBroj" + Environment.NewLine +
                "FROM RTrebovS" + Environment.NewLine +
                "WHERE BrojPoduzeca = @BP AND GodinaKnj = @GK AND BrojSklad = @BS AND Broj = @BRD AND JedCijena - KolPoNorm > 0" + Environment.NewLine +
                "AND SifraMat IN (SELECT InS.SifraMat FROM RTrebovS AS InS INNER JOIN SIFMAT AS SM ON InS.BrojPoduzeca = SM.BrojPoduzeca AND InS.SifraMat = SM.ŠifraMat WHERE (InS.BrojPoduzeca = @BP) AND (InS.GodinaKnj = @GK) AND (InS.BrojSklad = @BS) AND (InS.Broj = @BRD) AND (InS.JedCijena - InS.Količina <> 0))" + Environment.NewLine +

                "SET @Broj = (SELECT ISNULL(MAX(Broj), 0) + 1 FROM RTrebov WHERE BrojPoduzeca = @BP AND GodinaKnj = @GK AND BrojSklad = @BS)" + Environment.NewLine +
                "INSERT INTO RTrebov (BrojPoduzeca, GodinaKnj, Broj, BrojSklad, ŠifraKom, Opis, Datum, Prebačeno, RadniNalog, Knjižen) VALUES (@BP, @GK, @Broj, @BS, @BS, @GR + '-I-V', @DT, 1, '', 0)" + Environment.NewLine +
                "INSERT INTO RTrebovS (BrojPoduzeca, GodinaKnj, Broj, BrojSklad, SifraMat, Količina, Operater, RedniBroj)" + Environment.NewLine +
                "SELECT @BP AS BrojPoduzeca, @GK AS GodinaKnj, @Broj AS Broj, @BS AS BrojSklad, SifraMat, KolPoNorm - JedCijena AS Količina, @OP AS Operater, ROW_NUMBER() OVER (ORDER BY SifraMat) AS RedniBroj" + Environment.NewLine +
                "FROM RTrebovS" + Environment.NewLine +
                "WHERE BrojPoduzeca = @BP AND GodinaKnj = @GK AND BrojSklad = @BS AND Broj = @BRD AND JedCijena - KolPoNorm < 0" + Environment.NewLine +
                "AND SifraMat IN (SELECT InS.SifraMat FROM RTrebovS AS InS INNER JOIN SIFMAT AS SM ON InS.BrojPoduzeca = SM.BrojPoduzeca AND InS.SifraMat = SM.ŠifraMat WHERE (InS.BrojPoduzeca = @BP) AND (InS.GodinaKnj = @GK) AND (InS.BrojSklad = @BS) AND (InS.Broj = @BRD) AND (InS.JedCijena - InS.Količina <> 0))" + Environment.NewLine +
                "UPDATE RTrebov SET Opis = 'KNJ-' + Opis, Prebačeno = 1 WHERE BrojPoduzeca = @BP AND GodinaKnj = @GK and BrojSklad = @BS and broj = @BRD";
                using (SqlConnection conn = new SqlConnection(kontxt))
                using (SqlCommand cmd = new SqlCommand(query, conn))
                {
                    cmd.Parameters.AddWithValue("@Radnja", izabranaRadnja);
                    cmd.Parameters.AddWithValue("@Kategorija", kategorija);
                    cmd.Parameters.AddWithValue("@Trebovanje", brojTrebov);
                    cmd.Parameters.AddWithValue("@Operater", tempOperater);
                    try
                    {
                        if (conn.State == ConnectionState.Closed)
                        {

                            conn.Open();
                        }
                    }

                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                    try
                    {
                        cmd.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                        // Returning here keeps the form open after a failed batch, so
                        // Application.Exit is not reached.
                        return;
                    }
                }
                // The application exits here once the query has run; after an error the form
                // stays open. The ApplicationExitCall reason lets FormClosing skip its
                // confirmation.
                Application.Exit();
            }
        }

        private void dgSpisak_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
        }
        /// <summary>
        /// Calls OnScreenKeyboard.Show, then puts focus back on txtKolic so the keyboard's input
        /// lands in the quantity box.
        /// </summary>
        private void btnTastatura_Click(object sender, EventArgs e)
        {
            OnScreenKeyboard.Show();
            txtKolic.Focus();
        }
        /// <summary>
        /// Closing by any route other than Application.Exit asks for confirmation, and any answer
        /// other than OK keeps the form open.
        /// </summary>
        private void ProvjeraInv_FormClosing(object sender, FormClosingEventArgs e)
        {
            // CloseReason.ApplicationExitCall is the reason set when btnZavrsi_Click calls
            // Application.Exit, so a completed count closes without the prompt.
            string kljuc = e.CloseReason.ToString();
            if (kljuc != "ApplicationExitCall")
            {
                if (Prompt.ShowDialog("Nije urađen kraj inventure želite li izići?", "Da, želim.", "Ne, ne želim.") != DialogResult.OK)
                {
                    e.Cancel = true;
                }

            }
        }

        #endregion
    }
}
