/*
 * Checks the inventory preparation forms against the store's database. xUnit builds a new instance
 * for each test, so the constructor reseeds articles, stock and sheets for store 5 every time.
 * Each test drives Prijava or PripremaInv through controls found by name, answers modal boxes
 * through Pomoc.Odgovaraj, and reads results back by SQL on 127.0.0.1.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace quariZa.Tests
{
    public class InventuraTests
    {
        public InventuraTests()
        {
            // Pripremi does nothing itself; calling it runs Pomoc's static constructor, which has
            // to write the registry settings and quariZa.cfg before Prijava is first used.
            Pomoc.Pripremi();
            Pomoc.Inventura();
        }

        static ListView Spisak(Form f) => (ListView)Pomoc.Nadji(f, "lvSpisak");

        static DataGridView Mreza(Form f, string ime) => (DataGridView)Pomoc.Nadji(f, ime);

        [Fact]
        public void PripremaPrikazujeListeKategorijeOveGodine()
        {
            Pomoc.Sql("127.0.0.1", "INSERT INTO RTrebov (BrojPoduzeca, GodinaKnj, Broj, BrojSklad, Opis, Datum) VALUES (1, " + Pomoc.Godina + ", 9, 5, N'A-INV-SVE', GETDATE())");
            using (var prijava = new Prijava())
            {
                prijava.Show();
                Pomoc.Nadji(prijava, "tbOperater").Text = "op";
                Pomoc.Nadji(prijava, "tbRadnja").Text = "5";
                Pomoc.Nadji(prijava, "tbKategorija").Text = "A";
                string[] liste = null;
                DataTable svi = null;
                Pomoc.Odgovaraj(() => ((Button)Pomoc.Nadji(prijava, "btnInventura")).PerformClick(), f =>
                {
                    liste = Spisak(f).Items.Cast<ListViewItem>().Select(i => i.SubItems[3].Text).ToArray();
                    svi = (DataTable)Mreza(f, "dgvSpisak").DataSource;
                    f.Close();
                });
                // Of the seeded sheets, only this year's category A lists are expected here: 'A-A
                // lani' is from last year and 'I-Inventura 1' belongs to category I.
                Assert.Equal(new[] { "A-A lista 1", "A-A lista 2" }, liste.OrderBy(x => x));
                Assert.Equal("A-INV-SVE", svi.Rows.Cast<DataRow>().Single()["Opis"]);
            }
        }

        [Fact]
        public void KnjiziSpajaOznaceneListe()
        {
            using (var priprema = new PripremaInv("op", "5", "", "A"))
            {
                priprema.Show();
                foreach (ListViewItem i in Spisak(priprema).Items) i.Checked = true;
                ((Button)Pomoc.Nadji(priprema, "btnKnjizi")).PerformClick();
                Assert.Empty(Spisak(priprema).Items);
                Assert.Equal(1, Mreza(priprema, "dgvSpisak").Rows.Count);
            }
            var stavke = Pomoc.Sql("127.0.0.1", "SELECT S.SifraMat, S.Količina, S.JedCijena, S.RedniBroj FROM RTrebovS S INNER JOIN RTrebov R ON R.Broj = S.Broj AND R.GodinaKnj = S.GodinaKnj WHERE R.Opis = N'A-INV-SVE' ORDER BY S.SifraMat");
            // A1 counts 7, from 3 on list 1 plus 4 on list 2. A3 gets 1 from list 1, and A2, which
            // is stocked but on no list, gets 0. The expected JedCijena values match the seeded
            // RSTANJES stock: 10, 2, and none for A3.
            Assert.Equal(new[] { "A1|7|10|1", "A2|0|2|2", "A3|1|0|3" },
                stavke.Rows.Cast<DataRow>().Select(r => r[0] + "|" + (int)(decimal)r[1] + "|" + (int)(decimal)r[2] + "|" + r[3]));
            Assert.Equal(2, Pomoc.Sql("127.0.0.1", "SELECT Opis FROM RTrebov WHERE Opis LIKE N'KNJ-A-A%'").Rows.Count);
        }

        [Fact]
        public void KnjiziBezOznacenihUpozorava()
        {
            using (var priprema = new PripremaInv("op", "5", "", "A"))
            {
                priprema.Show();
                string poruka = null;
                Pomoc.Odgovaraj(() => ((Button)Pomoc.Nadji(priprema, "btnKnjizi")).PerformClick(), f => { poruka = Pomoc.Poruka(f); f.Close(); });
                Assert.Equal("Ne postoji ili nije izabrana inventura za knjižiti!", poruka);
            }
            // With no list checked, the warning has to come before any sheet is written.
            Assert.Equal(0, Pomoc.Sql("127.0.0.1", "SELECT Broj FROM RTrebov WHERE Opis = N'A-INV-SVE'").Rows.Count);
        }
    }
}
