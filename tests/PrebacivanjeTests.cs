using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace quariZa.Tests
{
    public class PrebacivanjeTests
    {
        /// <summary>
        /// g is read from Pomoc.Godina and used as the book year for every inserted row, so headers
        /// and items agree on GodinaKnj.
        /// </summary>
        readonly int g = Pomoc.Godina;

        public PrebacivanjeTests()
        {
            Pomoc.Pripremi();
            // Local document 4 starts with PrebUKnjige 0, and its items are A1 (quantity 3 at 1.5)
            // and A2 (quantity 2 at 2), numbered 1 and 2.
            Pomoc.Sql("127.0.0.1", "DELETE FROM RTrebovS DELETE FROM RTrebov " +
                "INSERT INTO RTrebov (BrojPoduzeca, GodinaKnj, Broj, BrojSklad, Opis, Datum, PrebUKnjige) VALUES (1, " + g + ", 4, 5, N'rt', GETDATE(), 0) " +
                "INSERT INTO RTrebovS (BrojPoduzeca, GodinaKnj, Broj, BrojSklad, SifraMat, Količina, JedCijena, Operater, RedniBroj) VALUES (1, " + g + ", 4, 5, N'A1', 3, 1.5, N'op', 1), (1, " + g + ", 4, 5, N'A2', 2, 2, N'op', 2)");
            // The target holds one header numbered 41, so the transferred document is expected as
            // 42, and the failure test counts exactly one row here.
            Pomoc.Sql("127.0.0.2", "DELETE FROM RTrebovS DELETE FROM RTrebov " +
                "INSERT INTO RTrebov (BrojPoduzeca, GodinaKnj, Broj, BrojSklad, Opis, Datum) VALUES (1, " + g + ", 41, 5, N'staro', GETDATE())");
        }

        /// <summary>
        /// Returns the text of the message box read after pressing btnPrebaci, or null if none was
        /// read before the transfer form closed.
        /// </summary>
        string Prebaci(string adresa)
        {
            string poruka = null;
            using (var prijava = new Prijava())
            {
                prijava.Show();
                Pomoc.Nadji(prijava, "tbOperater").Text = "op";
                // Values 5 and 4 match BrojSklad and Broj of the local header inserted by the
                // constructor.
                Pomoc.Nadji(prijava, "tbRadnja").Text = "5";
                Pomoc.Nadji(prijava, "tbKategorija").Text = "A";
                Pomoc.Nadji(prijava, "tbBroj").Text = "4";
                Pomoc.Odgovaraj(() => Pomoc.Klik(prijava, "btnPrebacivanje"), f =>
                {
                    Assert.Equal("127.0.0.2", Pomoc.Nadji(f, "tbIP").Text);
                    Pomoc.Nadji(f, "tbIP").Text = adresa;
                    // Cekaj keeps the click's action open until the transfer form is hidden or a
                    // message has been captured, so either outcome ends the wait.
                    Pomoc.Odgovaraj(() => { Pomoc.Klik(f, "btnPrebaci"); Pomoc.Cekaj(() => !f.Visible || poruka != null); }, m => { poruka = Pomoc.Poruka(m); m.Close(); });
                    // Closes the transfer form only if it is still shown after the message was
                    // handled.
                    if (f.Visible) f.Close();
                });
            }
            return poruka;
        }

        [Fact]
        public void PrebacujeDokumentUCentralu()
        {
            // With this flag on, WinForms throws when a control is touched from another thread;
            // the check after the transfer expects the flag to still be set.
            Control.CheckForIllegalCrossThreadCalls = true;
            Assert.Equal("Uspješno je prebačen željeni dokument.", Prebaci("127.0.0.2"));
            Assert.True(Control.CheckForIllegalCrossThreadCalls);
            // Header 42 is the number after 41, and its Opis is expected to be A, the tbKategorija
            // value, not the local text rt.
            Assert.Equal("A", Pomoc.Sql("127.0.0.2", "SELECT Opis FROM RTrebov WHERE Broj = 42 AND BrojSklad = 5").Rows[0][0]);
            var stavke = Pomoc.Sql("127.0.0.2", "SELECT SifraMat, Količina FROM RTrebovS WHERE Broj = 42 ORDER BY RedniBroj");
            // Quantities come back as decimal, so they pass through decimal to int to compare as
            // "A1|3".
            Assert.Equal(new[] { "A1|3", "A2|2" }, stavke.Rows.Cast<DataRow>().Select(r => r[0] + "|" + (int)(decimal)r[1]));
            // PrebUKnjige comes back as a short and is expected to change from 0 to 1 after a
            // successful transfer.
            Assert.Equal((short)1, Pomoc.Sql("127.0.0.1", "SELECT PrebUKnjige FROM RTrebov WHERE Broj = 4").Rows[0][0]);
        }

        [Fact]
        public void BezServeraJaviGreskuINistaNePise()
        {
            Assert.Equal("Niste povezani na server u radnji!", Prebaci("127.0.0.3"));
            Assert.Equal(1, Pomoc.Sql("127.0.0.2", "SELECT Broj FROM RTrebov").Rows.Count);
            Assert.Equal((short)0, Pomoc.Sql("127.0.0.1", "SELECT PrebUKnjige FROM RTrebov WHERE Broj = 4").Rows[0][0]);
        }

        [Fact]
        public void NeuspjehBriseNovoZaglavljeAStavkeImajuGodinuZaglavlja()
        {
            // A second local document 4 for the previous year, with one item, makes the year given
            // to the form (g - 1) differ from g.
            Pomoc.Sql("127.0.0.1", "INSERT INTO RTrebov (BrojPoduzeca, GodinaKnj, Broj, BrojSklad, Opis, Datum, PrebUKnjige) VALUES (1, " + (g - 1) + ", 4, 5, N'rt', GETDATE(), 0) " +
                "INSERT INTO RTrebovS (BrojPoduzeca, GodinaKnj, Broj, BrojSklad, SifraMat, Količina, RedniBroj) VALUES (1, " + (g - 1) + ", 4, 5, N'A1', 1, 1)");
            var poruke = new System.Collections.Generic.List<string>();
            Action<Form> zatvori = m => { poruke.Add(Pomoc.Poruka(m)); m.Close(); };
            // The run with document type "xx" is expected to fail and the one with "rt" to
            // succeed, one after the other against the same target.
            foreach (string doc in new[] { "xx", "rt" })
                using (var f = new Prebacivanje("5", "4", (g - 1).ToString(), "A", "op", doc))
                {
                    f.Show();
                    // zatvori is passed three times so each run can read and close up to three
                    // message boxes in turn.
                    Pomoc.Odgovaraj(() => { Pomoc.Klik(f, "btnPrebaci"); Pomoc.Cekaj(() => !f.Visible); }, zatvori, zatvori, zatvori);
                }
            // The failure text is expected as the second captured message, and the success text as
            // the last.
            Assert.StartsWith("Greška, dokument nije prebačen!", poruke[1]);
            Assert.Equal("Uspješno je prebačen željeni dokument.", poruke.Last());
            // Only 41 and 42 remain on the target, so a header created by the failed run must not
            // be left behind.
            Assert.Equal(new[] { 41, 42 }, Pomoc.Sql("127.0.0.2", "SELECT Broj FROM RTrebov ORDER BY Broj").Rows.Cast<DataRow>().Select(r => (int)r[0]));
            // The items land under year g although the form was opened with g - 1.
            Assert.Equal(g, Pomoc.Sql("127.0.0.2", "SELECT GodinaKnj FROM RTrebovS WHERE Broj = 42").Rows[0][0]);
        }

        /// <summary>
        /// Both strings name database baza with a 10-second connection timeout; DataTransfer takes
        /// the source first and the target second.
        /// </summary>
        const string Lokalna = "user id=sa;password=x;server=127.0.0.1;database=baza;connection timeout=10;";
        const string Centrala = "user id=sa;password=x;server=127.0.0.2;database=baza;connection timeout=10;";

        [Fact]
        public void DataTransferZamjenjujeRedove()
        {
            Pomoc.Sql("127.0.0.1", "DELETE FROM DRZAVE INSERT INTO DRZAVE VALUES (N'XX', N'Staro')");
            Pomoc.Sql("127.0.0.2", "DELETE FROM DRZAVE INSERT INTO DRZAVE VALUES (N'BA', N'Bosna i Hercegovina'), (N'HR', N'Hrvatska')");
            new DataTransfer(Centrala, Lokalna, "SELECT DRZAVA, Naziv FROM DRZAVE", "DRZAVE").TransferData();
            // The local XX row is gone, so the target table's rows are replaced rather than added
            // to.
            Assert.Equal(new[] { "BA", "HR" }, Pomoc.Sql("127.0.0.1", "SELECT DRZAVA FROM DRZAVE ORDER BY DRZAVA").Rows.Cast<DataRow>().Select(r => r[0]));
        }

        [Fact]
        public void DataTransferNeuspjehOstavljaStareRedove()
        {
            Pomoc.Sql("127.0.0.1", "DELETE FROM DRZAVE INSERT INTO DRZAVE VALUES (N'XX', N'Staro')");
            Pomoc.Sql("127.0.0.2", "DELETE FROM DRZAVE INSERT INTO DRZAVE VALUES (N'BA', N'Bosna i Hercegovina')");
            // A query with an extra column must not throw out of TransferData, and together with
            // the next call it must leave XX in place.
            Assert.Null(Record.Exception(() => new DataTransfer(Centrala, Lokalna, "SELECT DRZAVA, Naziv, 1 AS Visak FROM DRZAVE", "DRZAVE").TransferData()));
            string poruka = null;
            // Reading from a missing table is expected to show a fetch-error message box, which
            // the handler reads and closes.
            Pomoc.Odgovaraj(() => new DataTransfer(Centrala, Lokalna, "SELECT DRZAVA, Naziv FROM NEMA", "DRZAVE").TransferData(), f => { poruka = Pomoc.Poruka(f); f.Close(); });
            Assert.StartsWith("Došlo je do greške prilikom dohvaćanja podataka", poruka);
            Assert.Equal(new[] { "XX" }, Pomoc.Sql("127.0.0.1", "SELECT DRZAVA FROM DRZAVE").Rows.Cast<DataRow>().Select(r => r[0]));
        }
    }
}
