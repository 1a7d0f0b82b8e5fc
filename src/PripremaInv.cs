/*
 * Lists the current year's inventory entries in RTrebov for one store and category, lets the user
 * tick some of them, and books them into one combined '<category>-INV-SVE' document, which can
 * then be opened for checking. OsvjeziListe runs on Load and after every booking. It fills the
 * checkbox list with unbooked inventory entries, fills the grid with the combined documents and
 * enables the check button only when the grid has rows. Booking sends one transactional T-SQL
 * batch with a parameter for each ticked number, and the check button hands the selected grid
 * row's number to ProvjeraInv.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using Microsoft.Win32;

namespace quariZa
{
    public partial class PripremaInv : Form
    {
        /// <summary>
        /// Set by the constructor and sent as query parameters; brojTrebov is overwritten when the
        /// check button is pressed.
        /// </summary>
        private string tempOperater, izabranaRadnja, brojTrebov, kategorija;
        private static RegistryKey rKey1 = Registry.CurrentUser;
        /// <summary>
        /// Static, so the key is opened once, when the class is first used. If the key is absent,
        /// rKey2 is null and building kontxt below throws while the form is being constructed.
        /// </summary>
        private static RegistryKey rKey2 = rKey1.OpenSubKey(@"Software\VB and VBA Program Settings\Zalrelix" + "\\" + @"Settings");
        /// <summary>
        /// Server and database names come from the registry values; if either value is missing,
        /// ToString on null throws during construction.
        /// </summary>
        string kontxt = "user id=sa;"
                        + "password=DB_PASSWORD_PLACEHOLDER;"
                        + "server=" + rKey2.GetValue("ImeSQLServera").ToString() + ";Trusted_Connection=no;"
                        + "database=" + rKey2.GetValue("ImeSQLBaze").ToString() + "; "
                        + "connection timeout=10;";
        /// <summary>
        /// Only stores the arguments; no database work happens until Load calls OsvjeziListe.
        /// </summary>
        public PripremaInv(string tempOperater, string izabranaRadnja, string brojTrebov, string kategorija)
        {
            InitializeComponent();
            this.tempOperater = tempOperater;
            this.izabranaRadnja = izabranaRadnja;
            this.brojTrebov = brojTrebov;
            this.kategorija = kategorija;
        }

        /// <summary>
        /// Wired to the "Knjiži Inventuru" button in the designer.
        /// </summary>
        private void btnPrikazi_Click(object sender, EventArgs e)
        {
            int brojacProvjera = 0;
            string checkedBroj = "";
            List<string> brojevi = new List<string>();
            foreach (ListViewItem litem in lvSpisak.Items)
            {
                if (litem.Checked == true)
                {
                    // Builds a placeholder list alongside the values. With three ticked items,
                    // checkedBroj becomes "@Broj0, @Broj1, @Broj2, " and brojevi holds their
                    // numbers in the same order, so index i belongs to @Broj i.
                    checkedBroj = checkedBroj + "@Broj" + brojacProvjera + ", ";
                    // SubItems[0] is the item's own text, the Broj column.
                    brojevi.Add(litem.SubItems[0].Text);
                    brojacProvjera++;
                }
            }
            if (brojacProvjera != 0)
            {
                // Drops the trailing ", ". This runs only after at least one item was ticked, so
                // those two characters are always there.
                checkedBroj = checkedBroj.Remove(checkedBroj.Length -2);
                using (SqlConnection baza = new SqlConnection(kontxt))
                {
                    try
                    {
                        // If Open fails, the message is shown and nothing is booked.
                        if (baza.State == ConnectionState.Closed)
                        {
                            baza.Open();
                        }
                    }
                    catch (Exception greska)
                    {
                        System.Windows.Forms.MessageBox.Show("Greška: " + greska.Message);
                        return;
                    }


                    // Company is fixed at 1 and the year comes from the server's GETDATE, while
                    // the date literal comes from the client clock. The new Broj is the highest
                    // one for that year, store and company plus one; for example, existing numbers
                    // 1 to 7 give 8. Per material, the UNION gives a zero row for every material
                    // in the category, the stock from RSTANJES in the JedCijena column, and the
                    // ticked documents' quantities in Količina. If material X was counted 5 and 3
                    // with stock 6, its line gets Količina 8 and JedCijena 6. Materials where both
                    // sums are zero are dropped. Any error rolls back and is re-raised, so
                    // ExecuteNonQuery throws.
                    string upit = @"BEGIN TRY
BEGIN TRANSACTION
DECLARE @BP smallint SET @BP = 1
DECLARE @BS int SET @BS = @Radnja
DECLARE @GR nvarchar(1) SET @GR = @Kategorija
DECLARE @GK int SET @GK = YEAR(GETDATE())
DECLARE @DT date SET @DT = '" + DateTime.Now.ToString("yyyy-MM-dd") + @"'
DECLARE @OP nvarchar(10) SET @OP = @Operater
DECLARE @BRD int SET @BRD = (SELECT ISNULL(MAX(Broj), 0) + 1 FROM RTrebov WHERE GodinaKnj = @GK AND BrojSklad = @BS AND BrojPoduzeca = @BP)
INSERT INTO RTrebov (BrojPoduzeca, GodinaKnj, Broj, BrojSklad, ŠifraKom, Opis, Datum, RadniNalog, Knjižen) VALUES (@BP, @GK, @BRD, @BS, @BS, @GR + '-INV-SVE', @DT, '', 0)
INSERT INTO RTrebovS(BrojPoduzeca, GodinaKnj, Broj, BrojSklad, SifraMat, Količina, JedCijena, KolPoNorm, Operater, RedniBroj)
SELECT @BP AS BrojPoduzeca, @GK AS GodinaKnj, @BRD AS Broj, @BS AS BrojSklad, SifraMat, SUM(Količina) AS Količina, SUM(JedCijena) AS JedCijena, 0 AS KolPoNorm, @OP AS Operater, ROW_NUMBER() OVER(ORDER BY SifraMat) RedniBroj FROM(
SELECT ŠifraMat AS SifraMat, 0 AS Količina, 0 AS JedCijena FROM SIFMAT WHERE LEFT(Grupa, 1) = @GR
UNION ALL
SELECT ST.SifraMat, 0 AS Količina, SUM(ISNULL(ST.Količina, 0)) AS JedCijena FROM RSTANJES AS ST INNER JOIN SIFMAT AS SM ON ST.BrojPoduzeca = SM.BrojPoduzeca AND ST.SifraMat = SM.ŠifraMat WHERE ST.BrojPoduzeca = @BP AND ST.GodinaKnj = @GK AND ST.BrojSklad = @BS AND LEFT(SM.Grupa, 1) = @GR GROUP BY SifraMat
UNION ALL
SELECT SifraMat, SUM(Količina) AS Količina, 0 AS JedCijena FROM RTrebovS WHERE BrojPoduzeca = @BP AND GodinaKnj = @GK AND BrojSklad = @BS AND Broj IN(" + checkedBroj + @") GROUP BY BrojPoduzeca, BrojSklad, GodinaKnj, SifraMat)m
GROUP BY SifraMat
HAVING SUM(Količina) != 0 OR SUM(JedCijena) != 0
ORDER BY SifraMat
UPDATE RTrebov SET Opis = 'KNJ-' + Opis WHERE BrojPoduzeca = @BP AND GodinaKnj = @GK AND BrojSklad = @BS AND Broj IN(" + checkedBroj + @")
COMMIT TRANSACTION
END TRY
BEGIN CATCH
IF @@TRANCOUNT > 0
ROLLBACK TRANSACTION
DECLARE @ErrorMessage NVARCHAR(4000), @ErrorSeverity INT, @ErrorState INT
SELECT
@ErrorMessage = ERROR_MESSAGE(), @ErrorSeverity = ERROR_SEVERITY(), @ErrorState = ERROR_STATE()
RAISERROR(@ErrorMessage, @ErrorSeverity, @ErrorState)
END CATCH";


                    using (SqlCommand komanda = new SqlCommand(upit, baza))
                    {
                        // Passed as a string and assigned to the int variable @BS in the batch, so
                        // the server does the conversion.
                        komanda.Parameters.AddWithValue("@Radnja", izabranaRadnja ?? "");
                        komanda.Parameters.AddWithValue("@Kategorija", kategorija ?? "");
                        komanda.Parameters.AddWithValue("@Operater", tempOperater ?? "");
                        for (int i = 0; i < brojevi.Count; i++)
                        {
                            // Names must match the placeholders built in the loop above.
                            komanda.Parameters.AddWithValue("@Broj" + i, brojevi[i] ?? "");
                        }
                        try
                        {
                            komanda.ExecuteNonQuery();
                        }
                        catch (Exception greska)
                        {
                            // The error is only shown; the list is still refreshed afterwards.
                            System.Windows.Forms.MessageBox.Show("Greška: " + greska.Message);
                        }
                    }
                }
                // Booked source entries now start with 'KNJ-', so neither LIKE pattern in
                // OsvjeziListe matches them and they leave the checkbox list.
                OsvjeziListe();
                return;
            }
            // Reached when no item is ticked, including when the list is empty.
            System.Windows.Forms.MessageBox.Show("Ne postoji ili nije izabrana inventura za knjižiti!", "Upozorenje", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Uses two separate queries on one connection. A failure in the first is shown with the
        /// prefix "1" and the second still runs.
        /// </summary>
        public void OsvjeziListe()
        {
            lvSpisak.Items.Clear();

            using (SqlConnection baza = new SqlConnection(kontxt))
            {
                try
                {
                    if (baza.State == ConnectionState.Closed)
                    {
                        baza.Open();
                    }
                }
                catch (Exception greska)
                {
                    System.Windows.Forms.MessageBox.Show(greska.Message);
                    return;
                }

                try
                {
                    string upit = "";
                    // Category "I" entries match 'I-Inventura%'. Any other category matches
                    // '<cat>-<cat>%'; for example, category "M" matches entries whose Opis begins
                    // with "M-M". The year is inlined from the client clock.
                    if (kategorija == "I")
                    {
                        upit = "SELECT Broj, BrojSklad AS Radnja, Datum, Opis AS Opis FROM RTrebov WHERE Opis LIKE @Kategorija + '-Inventura%' AND GodinaKnj = " + DateTime.Now.Year.ToString() + " AND BrojSklad = @Radnja";
                    }
                    else
                    {
                        upit = "SELECT Broj, BrojSklad AS Radnja, Datum, Opis AS Opis FROM RTrebov WHERE Opis LIKE @Kategorija + '-' + @Kategorija + '%' AND GodinaKnj = " + DateTime.Now.Year.ToString() + " AND BrojSklad = @Radnja";
                    }

                    using (SqlCommand komanda = new SqlCommand(upit, baza))
                    {
                        komanda.Parameters.AddWithValue("@Kategorija", kategorija ?? "");
                        komanda.Parameters.AddWithValue("@Radnja", izabranaRadnja ?? "");
                        using (SqlDataReader citaj = komanda.ExecuteReader())
                        {
                            while (citaj.Read())
                            {
                                ListViewItem listItem1 = new ListViewItem(citaj["Broj"].ToString());
                                listItem1.SubItems.Add(citaj["Radnja"].ToString());
                                listItem1.SubItems.Add(citaj["Datum"].ToString());
                                listItem1.SubItems.Add(citaj["Opis"].ToString());
                                lvSpisak.Items.Add(listItem1);
                            }
                        }
                    }
                }
                catch (Exception greska)
                {
                    System.Windows.Forms.MessageBox.Show("1 " +greska.Message);
                }

                try
                {
                    // An exact match on the combined document created by booking; booking more
                    // than once in a year gives several rows.
                    using (SqlCommand komanda = new SqlCommand("SELECT Broj, BrojSklad AS Radnja, Datum, Opis AS Opis FROM RTrebov WHERE Opis = @Kategorija + '-INV-SVE' AND GodinaKnj = " + DateTime.Now.Year.ToString() + " and brojsklad = @Radnja", baza))
                    {
                        komanda.Parameters.AddWithValue("@Kategorija", kategorija ?? "");
                        komanda.Parameters.AddWithValue("@Radnja", izabranaRadnja ?? "");
                        using (SqlDataAdapter adapter = new SqlDataAdapter(komanda))
                        {
                            using (DataTable dt = new DataTable())
                            {
                                adapter.Fill(dt);
                                // Cleared first so that an empty result leaves the grid empty
                                // instead of keeping earlier rows.
                                dgvSpisak.DataSource = null;

                                if (dt.Rows.Count > 0)
                                {
                                    dgvSpisak.DataSource = dt;
                                }
                            }
                        }
                    }
                    // Column indexes follow the SELECT order Broj, Radnja, Datum, Opis. The check
                    // button is enabled only when the grid has rows, so its handler runs only when
                    // there is a row to pick.
                    if (dgvSpisak.Rows.Count > 0)
                    {
                        dgvSpisak.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgvSpisak.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgvSpisak.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgvSpisak.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        dgvSpisak.Columns[0].Width = 100;
                        dgvSpisak.Columns[1].Width = 100;
                        dgvSpisak.Columns[2].Width = 180;
                        dgvSpisak.Columns[3].MinimumWidth = 200;
                        dgvSpisak.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        // Shows Datum as day.month.year.
                        dgvSpisak.Columns[2].DefaultCellStyle.Format = "dd.MM.yyyy";
                        btnProvjera.Enabled = true;
                    }
                    else
                    {
                        btnProvjera.Enabled = false;
                    }
                }
                catch (Exception greska)
                {
                    System.Windows.Forms.MessageBox.Show("2 " + greska.Message);
                    return;
                }
            }
        }

        private void btnProvjera_Click(object sender, EventArgs e)
        {
            // Reads Broj from the first cell of the row holding the current cell, keeps it in
            // brojTrebov, and opens ProvjeraInv modally with it.
            brojTrebov = dgvSpisak.Rows[dgvSpisak.CurrentCell.RowIndex].Cells[0].Value.ToString();
            ProvjeraInv provjeraInv = new ProvjeraInv(tempOperater, izabranaRadnja, brojTrebov, kategorija);
            provjeraInv.ShowDialog();
        }

        private void PripremaInv_Load(object sender, EventArgs e)
        {
            // Fills both the checkbox list and the grid as soon as the form loads.
            OsvjeziListe();
        }
    }
}
