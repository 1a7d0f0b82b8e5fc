/*
 * Tests the ProvjeraInv inventory-check form, reached through PripremaInv's btnProvjera, against
 * local inventory document 9 in warehouse 5. The constructor adds that document on top of
 * Pomoc.Inventura's data, with items A1, A2 and A3, all at KolPoNorm 0. Each test passes handlers
 * to Provjera, which receive the forms the button opens in turn. Zatvori answers the closing
 * question so the form goes away. Results are read back from the grid, the detail boxes, a printed
 * PDF and the RTrebovS table.
 */
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace quariZa.Tests
{
    public class ProvjeraTests
    {
        public ProvjeraTests()
        {
            Pomoc.Pripremi();
            Pomoc.Inventura();
            int g = Pomoc.Godina;
            Pomoc.Sql("127.0.0.1", "INSERT INTO RTrebov (BrojPoduzeca, GodinaKnj, Broj, BrojSklad, Opis, Datum) VALUES (1, " + g + ", 9, 5, N'A-INV-SVE', GETDATE()) " +
                "INSERT INTO RTrebovS (BrojPoduzeca, GodinaKnj, Broj, BrojSklad, SifraMat, Količina, JedCijena, KolPoNorm, RedniBroj) VALUES (1, " + g + ", 9, 5, N'A1', 7, 10, 0, 1), (1, " + g + ", 9, 5, N'A2', 2, 2, 0, 2), (1, " + g + ", 9, 5, N'A3', 1, 0, 0, 3)");
        }

        /// <summary>
        /// dgSpisak holds the item list, and the tests address its columns by index.
        /// </summary>
        static DataGridView Mreza(Form f) => (DataGridView)Pomoc.Nadji(f, "dgSpisak");

        /// <summary>Opens ProvjeraInv from PripremaInv's button, as the program does, and hands it to rad.</summary>
        static void Provjera(params System.Action<Form>[] rad)
        {
            using (var priprema = new PripremaInv("op", "5", "", "A"))
            {
                priprema.Show();
                Pomoc.Odgovaraj(() => Pomoc.Klik(priprema, "btnProvjera"), rad);
            }
        }

        /// <summary>
        /// Closing the form raises a question, and btnDa answers it so the form actually closes.
        /// </summary>
        static void Zatvori(Form f) => Pomoc.Odgovaraj(f.Close, p => Pomoc.Klik(p, "btnDa"));

        /// <summary>
        /// Reads the KolPoNorm stored for one item of document 9, with the item code concatenated
        /// into the query text.
        /// </summary>
        static decimal Pro(string sifra) =>
            (decimal)Pomoc.Sql("127.0.0.1", "SELECT KolPoNorm FROM RTrebovS WHERE Broj = 9 AND SifraMat = N'" + sifra + "'").Rows[0][0];

        [Fact]
        public void ProvjeraPrikazujeRazlike()
        {
            Provjera(f =>
            {
                var mreza = Mreza(f);
                // Only A1 and A3 are expected; A2 is the one item whose Količina equals its
                // JedCijena.
                Assert.Equal(new[] { "A1", "A3" }, mreza.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value.ToString()));
                Assert.False(mreza.Columns[1].Visible);
                Assert.False(mreza.Columns[3].Visible);
                // Selecting a cell in the second row is expected to fill the detail boxes with
                // A3's mark, barcode, name and counted quantity 0.
                mreza.CurrentCell = mreza.Rows[1].Cells[2];
                Assert.Equal("A3|113|Šljiva|0", string.Join("|", new[] { "txtOznaka", "txtBC", "txtNaziv", "txtKolic" }.Select(i => Pomoc.Nadji(f, i).Text)));
                Zatvori(f);
            });
        }

        [Fact]
        public void IzmjeniUpisujeKolicinuIPrelaziNaSljedeci()
        {
            Provjera(f =>
            {
                var mreza = Mreza(f);
                var kolicina = (TextBox)Pomoc.Nadji(f, "txtKolic");
                kolicina.Text = "8";
                // The Enter handler is private, so reflection calls it with an Enter key event.
                // Afterwards 8 is expected in column 5 of row 0, with the selection moved to row
                // 1.
                typeof(ProvjeraInv).GetMethod("txtKolic_KeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { kolicina, new KeyEventArgs(Keys.Enter) });
                Assert.Equal(1, mreza.CurrentCell.RowIndex);
                Assert.Equal("8", mreza.Rows[0].Cells[5].Value.ToString());

                // A non-numeric quantity must produce a message box and leave row 1's column 5 at
                // 0.
                kolicina.Text = "pet";
                string poruka = null;
                Pomoc.Odgovaraj(() => Pomoc.Klik(f, "btnIzmjeni"), p => { poruka = Pomoc.Poruka(p); p.Close(); });
                Assert.NotNull(poruka);
                Assert.Equal("0", mreza.Rows[1].Cells[5].Value.ToString());
                Zatvori(f);
            });
            // The quantities entered in the form are expected in KolPoNorm after closing: 8 for
            // A1, while A3 stays 0.
            Assert.Equal(8, Pro("A1"));
            Assert.Equal(0, Pro("A3"));
        }

        [Fact]
        public void PrintDajePdfOdDvijeStrane()
        {
            // Forty more items, B10 to B49, each priced 1.25 in SIFMAT and listed with quantity 1
            // in document 9, make the list long enough for two printed pages.
            var dodatni = Enumerable.Range(10, 40);
            Pomoc.Sql("127.0.0.1", "INSERT INTO SIFMAT (BrojPoduzeca, ŠifraMat, BarCode, NazivMat, MPC, Grupa) VALUES " + string.Join(", ", dodatni.Select(i => "(1, N'B" + i + "', N'3" + i + "', N'Artikl " + i + "', 1.25, N'A" + i + "')")) +
                " INSERT INTO RTrebovS (BrojPoduzeca, GodinaKnj, Broj, BrojSklad, SifraMat, Količina, JedCijena, KolPoNorm, RedniBroj) VALUES " + string.Join(", ", dodatni.Select(i => "(1, " + Pomoc.Godina + ", 9, 5, N'B" + i + "', 1, 2, 0, " + i + ")")));
            string mapa = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile), "PDF");
            // Files already in ~/PDF are recorded so that the new print is the first file not in
            // prije.
            var prije = System.IO.Directory.Exists(mapa) ? System.IO.Directory.GetFiles(mapa) : new string[0];
            string[] pisaci = null;
            Provjera(f =>
            {
                Pomoc.Odgovaraj(() => Pomoc.Klik(f, "btnPrint"), d =>
                {
                    // Gathers the items of every ComboBox on the print dialog and its child
                    // controls to check that a PDF printer is offered, then confirms printing
                    // through AcceptButton.
                    pisaci = d.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>().Prepend(c)).OfType<ComboBox>().SelectMany(c => c.Items.Cast<object>()).Select(i => i.ToString()).ToArray();
                    ((Button)d.AcceptButton).PerformClick();
                });
                Zatvori(f);
            });
            Assert.Contains("PDF", pisaci);
            // cups-pdf writes the print into ~/PDF; pdftotext ends each page with a form feed.
            string tekst = null;
            // Retries until a new file exists and pdftotext reads it with exit code 0; tekst keeps
            // the last output read.
            Pomoc.Cekaj(() =>
            {
                string pdf = System.IO.Directory.Exists(mapa) ? System.IO.Directory.GetFiles(mapa).Except(prije).FirstOrDefault() : null;
                if (pdf == null) return false;
                var pdftotext = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("pdftotext", "\"" + pdf + "\" -") { RedirectStandardOutput = true, UseShellExecute = false });
                tekst = pdftotext.StandardOutput.ReadToEnd();
                pdftotext.WaitForExit();
                return pdftotext.ExitCode == 0;
            });
            Assert.NotNull(tekst);
            // The trailing form feed is trimmed first, so two pages split into two parts, not
            // three.
            var strane = tekst.TrimEnd('\f').Split('\f');
            Assert.Equal(2, strane.Length);
            // Every page is expected to repeat the title line and the Oznaka column heading.
            Assert.All(strane, s => Assert.Contains("Inventura - C5 Kategorija: \"A\"", s));
            Assert.All(strane, s => Assert.Contains("Oznaka", s));
        }

        [Fact]
        public void ZatvaranjeBezZavrsetkaPita()
        {
            Provjera(f =>
            {
                // Answering btnNe must keep the form open; only Zatvori's btnDa closes it.
                Pomoc.Odgovaraj(f.Close, p => Pomoc.Klik(p, "btnNe"));
                Assert.True(f.Visible);
                Zatvori(f);
                Assert.False(f.Visible);
            });
            // With JedCijena equal to Količina on every item, a question in lblPitanje is expected
            // before the check form. The first handler answers it with btnNe, and Zatvori then
            // closes the form that follows.
            Pomoc.Sql("127.0.0.1", "UPDATE RTrebovS SET JedCijena = Količina WHERE Broj = 9");
            string pitanje = null;
            Provjera(p => { pitanje = Pomoc.Nadji(p, "lblPitanje").Text; Pomoc.Klik(p, "btnNe"); }, Zatvori);
            Assert.StartsWith("Kraj inventure se radi samo", pitanje);
        }
    
        [Fact]
        public void ZavrsiKnjiziManjkoIVisak()
        {
            // A1 now has KolPoNorm 7 against JedCijena 10, and A3 has 1 against 0. Finishing is
            // expected to book 3 of A1 under an A-I-M header and 1 of A3 under an A-I-V header.
            Pomoc.Sql("127.0.0.1", "UPDATE RTrebovS SET KolPoNorm = 7 WHERE Broj = 9 AND SifraMat = N'A1' UPDATE RTrebovS SET KolPoNorm = 1 WHERE Broj = 9 AND SifraMat = N'A3'");
            Provjera(f => Pomoc.Odgovaraj(() => Pomoc.Klik(f, "btnZavrsi"), p => Pomoc.Klik(p, "btnDa")));
            var knjizeno = Pomoc.Sql("127.0.0.1", "SELECT R.Opis, S.SifraMat, S.Količina FROM RTrebov R INNER JOIN RTrebovS S ON R.Broj = S.Broj AND R.GodinaKnj = S.GodinaKnj WHERE R.Opis LIKE N'A-I-%' ORDER BY R.Opis");
            Assert.Equal(new[] { "A-I-M|A1|3", "A-I-V|A3|1" }, knjizeno.Rows.Cast<DataRow>().Select(r => r[0] + "|" + r[1] + "|" + (int)(decimal)r[2]));
            // The inventory header's Opis is expected to gain the KNJ- prefix once finishing has
            // booked it.
            Assert.Equal("KNJ-A-INV-SVE", Pomoc.Sql("127.0.0.1", "SELECT Opis FROM RTrebov WHERE Broj = 9").Rows[0][0]);
        }
    }
}
