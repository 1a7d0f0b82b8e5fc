using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace quariZa.Tests
{
    public class SifarniciTests
    {
        public SifarniciTests() { Pomoc.Pripremi(); }

        static Sifarnici Otvori()
        {
            Sifarnici sifarnici = null;
            Pomoc.Odgovaraj(() => sifarnici = new Sifarnici(), f => f.Close());
            sifarnici.Show();
            return sifarnici;
        }

        static void Lozinka(Sifarnici s, string lozinka)
        {
            Pomoc.Nadji(s, "tbPass").Text = lozinka;
            // The handler is private, so reflection calls it with an Enter key event, as a key
            // press would.
            typeof(Sifarnici).GetMethod("tbPass_KeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(s, new object[] { s, new KeyEventArgs(Keys.Enter) });
        }

        /// <summary>
        /// Joins each row's values with "|" so whole tables compare as string arrays; decimals keep
        /// their scale, as "17.00" shows.
        /// </summary>
        static string[] Redovi(string sql) =>
            Pomoc.Sql("127.0.0.1", sql).Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)).ToArray();

        [Fact]
        public void PrenosiSifarnikeIzCentrale()
        {
            // The source gets one or two rows per table; its KOMITENT 1 carries a new name and
            // address.
            Pomoc.Sql("127.0.0.2", "DELETE FROM PTTMJESTA DELETE FROM DRZAVE DELETE FROM TrgPutnici DELETE FROM mgrupe DELETE FROM MRABGRUP DELETE FROM REGIJA DELETE FROM KOMITENT DELETE FROM POREZI DELETE FROM SIFMAT DELETE FROM SifmatBC " +
                "INSERT INTO PTTMJESTA VALUES (71000, N'Sarajevo', 1), (88000, N'Mostar', 2) INSERT INTO DRZAVE VALUES (N'BA', N'BiH') INSERT INTO TrgPutnici VALUES (1, N'Ana Anić', N'prodaja') " +
                "INSERT INTO mgrupe VALUES (N'A', N'Voće') INSERT INTO MRABGRUP VALUES (1, 5) INSERT INTO REGIJA VALUES (1, N'Sjever') " +
                "INSERT INTO KOMITENT (SifKomit, ImeKomit1, ADRESAKOM, MATBROJ) VALUES (1, N'Novi naziv', N'Nova adresa', N'M1'), (2, N'Drugi', N'Adresa 2', N'M2') " +
                "INSERT INTO POREZI VALUES (1, N'PDV', 17) INSERT INTO SIFMAT (BrojPoduzeca, ŠifraMat, NazivMat, Grupa, MPC) VALUES (1, N'B1', N'Banana', N'A1', 2.5) INSERT INTO SifmatBC VALUES (N'B1', N'999')");
            // The local side has PTTMJESTA 71000 under an old name plus 75000, which the source
            // lacks, an old KOMITENT 1 with MATBROJ LOK, an SIFMAT row S1, and one RTrebov and one
            // MPrenos document.
            Pomoc.Sql("127.0.0.1", "DELETE FROM PTTMJESTA DELETE FROM DRZAVE DELETE FROM KOMITENT DELETE FROM SIFMAT DELETE FROM RTrebovS DELETE FROM RTrebov DELETE FROM MPrenos " +
                "INSERT INTO PTTMJESTA VALUES (71000, N'Staro ime', 1), (75000, N'Tuzla', 3) INSERT INTO KOMITENT (SifKomit, ImeKomit1, ADRESAKOM, MATBROJ) VALUES (1, N'Stari', N'Stara adresa', N'LOK') " +
                "INSERT INTO SIFMAT (BrojPoduzeca, ŠifraMat, NazivMat) VALUES (1, N'S1', N'Staro') INSERT INTO RTrebov (BrojPoduzeca, GodinaKnj, Broj, BrojSklad) VALUES (1, 2020, 1, 5) INSERT INTO MPrenos (BrojPoduzeca, GodinaKnj, Broj) VALUES (1, 2020, 1)");
            var pSifarnici = typeof(Sifarnici).GetMethod("PSifarnici", BindingFlags.Instance | BindingFlags.NonPublic);
            using (var s = Otvori())
            {
                // With code 2212 and database nema, PSifarnici must fail with a command-error
                // message, and the local RTrebov row must survive.
                Lozinka(s, "2212");
                Pomoc.Nadji(s, "tbBaza").Text = "nema";
                string poruka = null;
                Pomoc.Odgovaraj(() => pSifarnici.Invoke(s, null), f => { poruka = Pomoc.Poruka(f); f.Close(); });
                Assert.StartsWith("Greška u komandi!", poruka);
            }
            Assert.Single(Redovi("SELECT Broj FROM RTrebov"));
            using (var s = Otvori())
            {
                // The run with code 1111 is expected to succeed, leaving btnPrebaci's text naming
                // SifmatBC.
                Lozinka(s, "1111");
                pSifarnici.Invoke(s, null);
                Assert.Equal("Prebacujem SifmatBC", Pomoc.Nadji(s, "btnPrebaci").Text);
            }
            // PTTMJESTA is merged: 71000 takes the source name, 88000 is added, and 75000, absent
            // from the source, stays.
            Assert.Equal(new[] { "71000|Sarajevo|1", "75000|Tuzla|3", "88000|Mostar|2" }, Redovi("SELECT * FROM PTTMJESTA ORDER BY PTTBROJKOM"));
            // For existing code 1, KOMITENT takes the source name and address but keeps the local
            // MATBROJ; new code 2 brings its own values.
            Assert.Equal(new[] { "1|Novi naziv|Nova adresa|LOK", "2|Drugi|Adresa 2|M2" }, Redovi("SELECT SifKomit, ImeKomit1, ADRESAKOM, MATBROJ FROM KOMITENT ORDER BY SifKomit"));
            // SIFMAT holds only the source row, so the local S1 is gone.
            Assert.Equal(new[] { "B1|Banana" }, Redovi("SELECT ŠifraMat, NazivMat FROM SIFMAT"));
            Assert.Equal(new[] { "B1|999" }, Redovi("SELECT * FROM SifmatBC"));
            Assert.Equal(new[] { "1|PDV|17.00" }, Redovi("SELECT * FROM POREZI"));
            Assert.Equal(new[] { "BA|BiH" }, Redovi("SELECT * FROM DRZAVE"));
            // Both local document tables are expected to end empty.
            Assert.Empty(Redovi("SELECT Broj FROM RTrebov"));
            Assert.Empty(Redovi("SELECT Broj FROM MPrenos"));
        }

        [Fact]
        public void LozinkaOdredjujeServerIBazu()
        {
            using (var s = Otvori())
            {
                string poruka = null;
                // An unknown code shows an error and hides the form.
                Pomoc.Odgovaraj(() => Lozinka(s, "0000"), f => { poruka = Pomoc.Poruka(f); f.Close(); });
                Assert.Equal("Lozinka nije ispravna!", poruka);
                Assert.False(s.Visible);
            }
            using (var s = Otvori())
            {
                Lozinka(s, "1111");
                Assert.Equal("127.0.0.2", Pomoc.Nadji(s, "tbRemoteServer").Text);
                Assert.True(((TextBox)Pomoc.Nadji(s, "tbBaza")).ReadOnly);
            }
            using (var s = Otvori())
            {
                Lozinka(s, "2212");
                Assert.False(((TextBox)Pomoc.Nadji(s, "tbRemoteServer")).ReadOnly);
                // An empty address is refused with its own message.
                Pomoc.Nadji(s, "tbRemoteServer").Text = "";
                string poruka = null;
                Pomoc.Odgovaraj(() => Pomoc.Klik(s, "btnPrebaci"), f => { poruka = Pomoc.Poruka(f); f.Close(); });
                Assert.Equal("Adresa servera ne smije biti prazna!", poruka);
                // Refused before any ping is sent, as a name that does not resolve is.
                Pomoc.Nadji(s, "tbRemoteServer").Text = "0.0.0.0";
                Pomoc.Odgovaraj(() => Pomoc.Klik(s, "btnPrebaci"), f => { poruka = Pomoc.Poruka(f); f.Close(); });
                Assert.Equal("Server nije dostupan!", poruka);
            }
        }
    }
}
