/*
 * Copies reference tables from a remote SQL Server database into the local database, behind a
 * password step. The constructor shows a warning and picks the accepted code; tbPass_KeyDown
 * unlocks the server and database fields; btnPrebaci_Click checks them, pings the server and
 * starts bgwSifarnici. On the worker thread, PSifarnici uses the shared connection kon to make
 * sure a linked server exists. Then, in one transaction, it empties several document tables,
 * merges most reference tables by key, and replaces the articles, barcodes and taxes. When the
 * worker finishes, the completion handler reports and restarts the application.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RJCodeAdvance.RJControls;
using System.IO;
using quariZa.Properties;
using System.Net.NetworkInformation;
using System.Data.SqlClient;

namespace quariZa
{
    public partial class Sifarnici : Form
    {
        /// <summary>
        /// Every command built in PSifarnici uses this one connection. PSifarnici opens it at the
        /// start and closes it at the end, so each run reuses the same object.
        /// </summary>
        System.Data.SqlClient.SqlConnection kon = new System.Data.SqlClient.SqlConnection();

        /// <summary>
        /// Points at the local server with a 300-second connection timeout. The remote database is
        /// never opened directly; it is reached only through the linked-server names built into the
        /// SQL text.
        /// </summary>
        string konLtxt = "user id=sa;password=YOUR_PASSWORD;server=(local);Trusted_Connection=no;database=baza;connection timeout=300;";

        /// <summary>
        /// Default accepted code. Podesi may replace it, and tbPass_KeyDown also accepts one more
        /// fixed code besides whatever this field holds.
        /// </summary>
        string lozinka = "2212";

        public Sifarnici()
        {
            InitializeComponent();
            kon.ConnectionString = konLtxt;

            // Keeps the server and database fields and the Prebaci button unusable until
            // tbPass_KeyDown accepts a code.
            gbKonfiguracija.Enabled = false;

            // Runs before the form is shown, so the warning dialog appears every time the form is
            // opened.
            Podesi();
        }

        private void Podesi()
        {
            MSG.ShowDialog("Ova procedura će pobrisati sve postojeće dokumente i prebaciti nove šifarnike. Lozinka je 1111.", Resources.nobc1, Color.DarkRed, Resources.Warning64, "O P R E Z !!!");

            // The same configuration file later decides whether the server field is prefilled from
            // Prijava.OServer, so both choices follow from one file check.
            if (File.Exists(Prijava.ConfigFile))
            {
                lozinka = "1111";
            }
        }

        /// <summary>
        /// Enter accepts either the current lozinka value or the fixed code compared below. Any
        /// other input shows an error and closes the form. Escape closes the form without doing
        /// anything.
        /// </summary>
        private void tbPass_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Enter)
            {
                if (tbPass.Text != lozinka)
                {
                    if (tbPass.Text != "2212")
                    {
                        MSG.ShowDialog("Lozinka nije ispravna!", Resources.zabrana, Color.DarkRed, Resources.Stop64, "Stop!!!");
                        Close();
                        return;
                    }
                }

                gbKonfiguracija.Enabled = true;
                tbPass.Enabled = false;

                // These are the defaults. The server value is replaced below when the
                // configuration file exists; the database value is kept either way.
                tbRemoteServer.Text = "192.168.1.11";
                tbBaza.Text = "BAZA";

                if (File.Exists(Prijava.ConfigFile))
                {
                    tbRemoteServer.Text = Prijava.OServer;

                    // Entering the code that Podesi assigns locks both fields, so the import runs
                    // against the configured server and the default database name. The other
                    // accepted code leaves both fields editable.
                    if (tbPass.Text == "1111")
                    {
                        tbRemoteServer.ReadOnly = true;
                        tbBaza.ReadOnly = true;
                    }
                }

                tbRemoteServer.Focus();
                // Selecting the prefilled text lets the user type over the suggested server at
                // once.
                tbRemoteServer.SelectAll();
                return;
            }

            if (e.KeyCode == Keys.Escape)
            {
                Close();
                return;
            }
        }

        private void btnPrebaci_Click(object sender, EventArgs e)
        {
            // Trimmed text is checked, so input of only spaces counts as empty. The server is
            // checked before the database, so with both empty only the server message appears.
            if (tbRemoteServer.Text.Trim() != "")
            {
                if (tbBaza.Text.Trim() != "")
                {
                    // The server has to answer a ping before anything runs. Hosts that block ICMP
                    // are rejected here even if SQL Server on them is reachable, and so is a name
                    // that does not resolve.
                    Ping p = new Ping();
                    PingReply reply = null;
                    try
                    {
                        reply = p.Send(tbRemoteServer.Text.Trim());
                    }
                    catch (Exception)
                    {
                    }
                    if (reply != null && reply.Status == IPStatus.Success)
                    {
                        // Locking the fields and unhooking the Click handler stop a second run
                        // from starting while the worker is busy. bgwSifarnici_RunWorkerCompleted
                        // hooks the handler back on.
                        tbRemoteServer.ReadOnly = true;
                        tbBaza.ReadOnly = true;
                        btnPrebaci.Click -= new EventHandler(btnPrebaci_Click);
                        Control.CheckForIllegalCrossThreadCalls = false;
                        bgwSifarnici.RunWorkerAsync();
                    }
                    else
                    {
                        MSG.ShowDialog("Server nije dostupan!", Resources.zabrana, Color.DarkRed, Resources.Error64, "Greška!!!");
                        tbRemoteServer.Focus();
                    }
                }
                else
                {
                    MSG.ShowDialog("Ime baze ne smije biti prazno!", Resources.zabrana, Color.DarkRed, Resources.Error64, "Greška!!!");
                    tbBaza.Focus();
                }
            }
            else
            {
                MSG.ShowDialog("Adresa servera ne smije biti prazna!", Resources.zabrana, Color.DarkRed, Resources.Error64, "Greška!!!");
                tbRemoteServer.Focus();
            }
        }

        private void bgwSifarnici_DoWork(object sender, DoWorkEventArgs e)
        {
            // PSifarnici reports its own failures through dialogs, so the worker's result carries
            // no error information that the completion handler uses.
            PSifarnici();
        }

        private void bgwSifarnici_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // This message and the restart follow any run, whatever PSifarnici did. The button and
            // field resets below only matter until Application.Restart ends this instance.
            MSG.ShowDialog("Završeno prebacivanje šifarnika.", Resources.beep, Color.DarkBlue, Resources.Information64, "Obavijest!");
            btnPrebaci.Text = "Prebaci";
            btnPrebaci.Click += new EventHandler(btnPrebaci_Click);
            tbRemoteServer.ReadOnly = false;
            tbBaza.ReadOnly = false;
            // Application.Restart closes the running application and starts a new instance, so
            // this form and its worker are gone afterwards.
            Application.Restart();
        }

        private void btnTastatura_Click(object sender, EventArgs e)
        {
            OnScreenKeyboard.Show();
        }

        private void PSifarnici()
        {
            btnPrebaci.Text = "Radim!!!";

            // Builds a bracketed linked-server.database prefix, doubling any ']' so the names stay
            // quoted. For example, server "srv]1" and database "BAZA" give "[srv]]1].[BAZA]",
            // which the commands below follow with ".dbo.TABLE".
            string izvor = "[" + tbRemoteServer.Text.Trim().Replace("]", "]]") + "].[" + tbBaza.Text.Trim().Replace("]", "]]") + "]";

            // The four-part names below need a linked server whose name is the server text.
            // sp_addlinkedserver with only that argument creates a SQL Server linked server of
            // that name; the data_source check skips creation when one already points at the same
            // text.
            SqlCommand tLinkServer = new SqlCommand(
                "IF NOT EXISTS(SELECT TOP(1) * FROM sys.servers WHERE data_source = @IP) " +
                Environment.NewLine +
                "EXEC sp_addlinkedserver @IP"
                , kon);
            tLinkServer.Parameters.AddWithValue("@IP", tbRemoteServer.Text.Trim());

            btnPrebaci.Text = "Radim!!!";

            // Same merge pattern as the following reference tables: copy the source into a temp
            // table, insert rows whose key is missing locally, update rows whose key matches, then
            // drop the temp table. Example: source keys 1,2,3 and local keys 2,4 insert 1 and 3,
            // update 2, and leave 4 untouched.
            SqlCommand tMjesta = new SqlCommand(
                "select PTTBROJKOM, MJESTOKOM, JedSifra into #Mjesta from " + izvor + ".dbo.PTTMJESTA " + Environment.NewLine +
                "INSERT INTO PTTMJESTA " + Environment.NewLine +
                "(PTTBROJKOM, MJESTOKOM, JedSifra) " + Environment.NewLine +
                "SELECT Src.PTTBROJKOM, Src.MJESTOKOM, Src.JedSifra " + Environment.NewLine +
                "FROM #Mjesta Src " + Environment.NewLine +
                "LEFT JOIN PTTMJESTA trg ON Src.PTTBROJKOM = trg.PTTBROJKOM " + Environment.NewLine +
                "WHERE trg.PTTBROJKOM IS NULL " + Environment.NewLine +
                "UPDATE PTTMJESTA " + Environment.NewLine +
                "SET MJESTOKOM = src.MJESTOKOM " + Environment.NewLine +
                "FROM #Mjesta src " + Environment.NewLine +
                "INNER JOIN PTTMJESTA trg ON src.PTTBROJKOM = trg.PTTBROJKOM " + Environment.NewLine +
                "drop table #Mjesta"
                , kon);
            SqlCommand tDrzave = new SqlCommand(
                "select DRZAVA, Naziv into #Drzave from " + izvor + ".dbo.DRZAVE " + Environment.NewLine +
                "INSERT INTO DRZAVE " + Environment.NewLine +
                "(DRZAVA, Naziv) " + Environment.NewLine +
                "SELECT Src.DRZAVA, Src.Naziv " + Environment.NewLine +
                "FROM #Drzave Src " + Environment.NewLine +
                "LEFT JOIN DRZAVE trg ON Src.DRZAVA = trg.DRZAVA " + Environment.NewLine +
                "WHERE trg.DRZAVA IS NULL " + Environment.NewLine +
                "UPDATE DRZAVE " + Environment.NewLine +
                "SET Naziv = src.Naziv " + Environment.NewLine +
                "FROM #Drzave src " + Environment.NewLine +
                "INNER JOIN DRZAVE trg ON src.DRZAVA = trg.DRZAVA " + Environment.NewLine +
                "drop table #Drzave"
                , kon);
            SqlCommand tTrgPut = new SqlCommand(
                "select Šifra, ImeIPrezime, Funkcija into #TrgPut from " + izvor + ".dbo.TrgPutnici " + Environment.NewLine +
                "INSERT INTO TrgPutnici " + Environment.NewLine +
                "(Šifra, ImeIPrezime, Funkcija) " + Environment.NewLine +
                "SELECT Src.Šifra, Src.ImeIPrezime, Src.Funkcija " + Environment.NewLine +
                "FROM #TrgPut Src " + Environment.NewLine +
                "LEFT JOIN TrgPutnici trg ON Src.Šifra = trg.Šifra " + Environment.NewLine +
                "WHERE trg.Šifra IS NULL " + Environment.NewLine +
                "UPDATE TrgPutnici " + Environment.NewLine +
                "SET Šifra = src.Šifra " + Environment.NewLine +
                "FROM #TrgPut src " + Environment.NewLine +
                "INNER JOIN TrgPutnici trg ON src.Šifra = trg.Šifra " + Environment.NewLine +
                "drop table #TrgPut"
                , kon);
            SqlCommand tGrupe = new SqlCommand(
                "select Sifra, Naziv into #Grupe from " + izvor + ".dbo.mgrupe " + Environment.NewLine +
                "INSERT INTO mgrupe " + Environment.NewLine +
                "(Sifra, Naziv) " + Environment.NewLine +
                "SELECT Src.Sifra, Src.Naziv " + Environment.NewLine +
                "FROM #Grupe Src " + Environment.NewLine +
                "LEFT JOIN mgrupe trg ON Src.Sifra = trg.Sifra " + Environment.NewLine +
                "WHERE trg.Sifra IS NULL " + Environment.NewLine +
                "UPDATE mgrupe " + Environment.NewLine +
                "SET Naziv = src.Naziv " + Environment.NewLine +
                "FROM #Grupe src " + Environment.NewLine +
                "INNER JOIN mgrupe trg ON src.Sifra = trg.Sifra " + Environment.NewLine +
                "drop table #Grupe"
                , kon);
            SqlCommand tRabatneGrupe = new SqlCommand(
                "select Sifra, Postotak into #RabatneGrupe from " + izvor + ".dbo.MRABGRUP " + Environment.NewLine +
                "INSERT INTO MRABGRUP " + Environment.NewLine +
                "(Sifra, Postotak) " + Environment.NewLine +
                "SELECT Mrg.Sifra, Mrg.Postotak " + Environment.NewLine +
                "FROM #RabatneGrupe Mrg " + Environment.NewLine +
                "LEFT JOIN MRABGRUP trg ON Mrg.Sifra = trg.Sifra " + Environment.NewLine +
                "WHERE trg.Sifra IS NULL " + Environment.NewLine +
                "UPDATE MRABGRUP " + Environment.NewLine +
                "SET Postotak = Mrg.Postotak " + Environment.NewLine +
                "FROM #RabatneGrupe Mrg " + Environment.NewLine +
                "INNER JOIN MRABGRUP trg ON Mrg.Sifra = trg.Sifra " + Environment.NewLine +
                "drop table #RabatneGrupe"
                , kon);
            SqlCommand tRegije = new SqlCommand(
                "select REGIJA, Naziv into #regtbl from " + izvor + ".dbo.REGIJA " + Environment.NewLine +
                "INSERT INTO REGIJA " + Environment.NewLine +
                "(REGIJA, Naziv) " + Environment.NewLine +
                "SELECT Src.REGIJA, Src.Naziv " + Environment.NewLine +
                "FROM #regtbl Src " + Environment.NewLine +
                "LEFT JOIN REGIJA trg ON Src.REGIJA = trg.REGIJA " + Environment.NewLine +
                "WHERE trg.REGIJA IS NULL " + Environment.NewLine +
                "UPDATE REGIJA " + Environment.NewLine +
                "SET Naziv = src.Naziv " + Environment.NewLine +
                "FROM #regtbl src " + Environment.NewLine +
                "INNER JOIN REGIJA trg ON src.REGIJA = trg.REGIJA " + Environment.NewLine +
                "drop table #regtbl"
                , kon);
            // New partners get every listed column. Partners that already exist locally get only
            // ImeKomit1 and ADRESAKOM refreshed; all their other columns keep their local values.
            SqlCommand tKomit = new SqlCommand(
                "select SifKomit, ImeKomit1, PTTBROJKOM, ADRESAKOM, MATBROJ, PORBROJ, DRZAVA, REGIJA, POSTRABATA, MALOPRODAJA, SKLADIŠTE, TIPCIJENA, DozvolitiMinus, BrojDecKoličina, BrojDecCijena, Porez, MaxDug, RegIRn, RokPl, RabSkupina, Neaktivan, OrgJed, PDVPodručje, ProsjMaržaVelep, ProsjMaržaMalop, BezOgraničenja, UgKamatnaStopa, UgPopust, TrgPutnik, PDVObveznik, PDVID, VrCjenika, KrovnaOrg, MinMarzaVel, MinMarzaMal, GenPopust, Operater, OpisServera, ImeServera, ImeBaze, Ugovor, MjesIznos, OgrPoRN, Divizija, ProsNabCijene, Prefix, AktivanMj into #komit from " + izvor + ".dbo.KOMITENT " + Environment.NewLine +
                "INSERT INTO KOMITENT " + Environment.NewLine +
                "(SifKomit, ImeKomit1, PTTBROJKOM, ADRESAKOM, MATBROJ, PORBROJ, DRZAVA, REGIJA, POSTRABATA, MALOPRODAJA, SKLADIŠTE, TIPCIJENA, DozvolitiMinus, BrojDecKoličina, BrojDecCijena, Porez, MaxDug, RegIRn, RokPl, RabSkupina, Neaktivan, OrgJed, PDVPodručje, ProsjMaržaVelep, ProsjMaržaMalop, BezOgraničenja, UgKamatnaStopa, UgPopust, TrgPutnik, PDVObveznik, PDVID, VrCjenika, KrovnaOrg, MinMarzaVel, MinMarzaMal, GenPopust, Operater, OpisServera, ImeServera, ImeBaze, Ugovor, MjesIznos, OgrPoRN, Divizija, ProsNabCijene, Prefix, AktivanMj) " + Environment.NewLine +
                "SELECT Src.SifKomit, Src.ImeKomit1, Src.PTTBROJKOM, Src.ADRESAKOM, Src.MATBROJ, Src.PORBROJ, Src.DRZAVA, Src.REGIJA, Src.POSTRABATA, Src.MALOPRODAJA, Src.SKLADIŠTE, Src.TIPCIJENA, Src.DozvolitiMinus, Src.BrojDecKoličina, Src.BrojDecCijena, Src.Porez, Src.MaxDug, Src.RegIRn, Src.RokPl, Src.RabSkupina, Src.Neaktivan, Src.OrgJed, Src.PDVPodručje, Src.ProsjMaržaVelep, Src.ProsjMaržaMalop, Src.BezOgraničenja, Src.UgKamatnaStopa, Src.UgPopust, Src.TrgPutnik, Src.PDVObveznik, Src.PDVID, Src.VrCjenika, Src.KrovnaOrg, Src.MinMarzaVel, Src.MinMarzaMal, Src.GenPopust, Src.Operater, Src.OpisServera, Src.ImeServera, Src.ImeBaze, Src.Ugovor, Src.MjesIznos, Src.OgrPoRN, Src.Divizija, Src.ProsNabCijene, Src.Prefix, Src.AktivanMj " + Environment.NewLine +
                "FROM #komit Src " + Environment.NewLine +
                "LEFT JOIN KOMITENT trg ON Src.SifKomit = trg.SifKomit " + Environment.NewLine +
                "WHERE trg.SifKomit IS NULL " + Environment.NewLine +
                "UPDATE KOMITENT " + Environment.NewLine +
                "SET ImeKomit1 = src.ImeKomit1, ADRESAKOM = src.ADRESAKOM " + Environment.NewLine +
                "FROM #komit src " + Environment.NewLine +
                "INNER JOIN KOMITENT trg ON src.SifKomit = trg.SifKomit " + Environment.NewLine +
                "drop table #komit"
                , kon);

            // For rows matched on ŠifraMat, the update copies BarCode, NazivMat, FiskNaziv, Grupa,
            // MPC, Neaktivan, KartPopust, Proizvođač and Dobavljač. Columns such as CijenaMat,
            // KatalBroj, T_Broj and FiskPLU are written only by the insert.
            SqlCommand tSifremat = new SqlCommand(
                "SELECT BrojPoduzeca, ŠifraMat, BarCode, KatalBroj, NazivMat, FiskNaziv, CijenaMat, MPC, T_Broj, Usluga, RabSkupina, Grupa, Proizvođač, Dobavljač, FiskPLU, KartPopust, Neaktivan into #sifremat from " + izvor + ".dbo.sifmat " + Environment.NewLine +
                "INSERT INTO sifmat " + Environment.NewLine +
                "(BrojPoduzeca, ŠifraMat, BarCode, KatalBroj, NazivMat, FiskNaziv, CijenaMat, MPC, T_Broj, Usluga, RabSkupina, Grupa, Proizvođač, Dobavljač, FiskPLU, Neaktivan) " + Environment.NewLine +
                "SELECT Src.BrojPoduzeca, Src.ŠifraMat, Src.BarCode, Src.KatalBroj, Src.NazivMat, Src.FiskNaziv, Src.CijenaMat, Src.MPC, Src.T_Broj, Src.Usluga, Src.RabSkupina, Src.Grupa, Src.Proizvođač, Src.Dobavljač, Src.FiskPLU, Src.Neaktivan " + Environment.NewLine +
                "FROM #sifremat Src " + Environment.NewLine +
                "LEFT JOIN sifmat trg ON Src.ŠifraMat = trg.ŠifraMat " + Environment.NewLine +
                "WHERE trg.ŠifraMat IS NULL " + Environment.NewLine +
                "UPDATE sifmat " + Environment.NewLine +
                "SET BarCode = src.BarCode, NazivMat = src.NazivMat, FiskNaziv = src.FiskNaziv, Grupa = src.Grupa, MPC = src.MPC, Neaktivan = src.Neaktivan, KartPopust = src.KartPopust, Proizvođač = src.Proizvođač, Dobavljač = src.Dobavljač " + Environment.NewLine +
                "FROM #sifremat src " + Environment.NewLine +
                "INNER JOIN sifmat trg ON src.ŠifraMat = trg.ŠifraMat " + Environment.NewLine +
                "drop table #sifremat"
                , kon);

            // A full replace using select *, so the local and remote SifmatBC need the same
            // columns in the same order. trBcOld has already emptied the table earlier in the same
            // transaction, so the delete here finds it empty.
            SqlCommand tBarKod = new SqlCommand(
                "select * into #bc from " + izvor + ".dbo.SifmatBC " + Environment.NewLine +
                "delete from SifmatBC " + Environment.NewLine +
                "insert into SifmatBC " + Environment.NewLine +
                "select * from #bc " + Environment.NewLine +
                "drop table #bc"
                , kon);

            // tPorezi and tPorezi2 together replace POREZI. The insert uses SELECT * without a
            // column list, so both sides must match column for column.
            SqlCommand tPorezi = new SqlCommand(
                "DELETE FROM POREZI"
                , kon);

            SqlCommand tPorezi2 = new SqlCommand(
                "INSERT INTO POREZI SELECT * FROM " + izvor + ".dbo.POREZI"
                , kon);

            SqlCommand trBcOld = new SqlCommand(
                "DELETE FROM SifmatBC"
                , kon);

            // Raised from the default 30 seconds because deleting every row of these tables can
            // take longer.
            trBcOld.CommandTimeout = 180;

            SqlCommand trSifOld = new SqlCommand(
                "DELETE FROM SIFMAT"
                , kon);

            trSifOld.CommandTimeout = 180;

            // These four document tables are emptied wholesale with no filter. They are the first
            // steps inside the transaction, before any reference table is touched.
            SqlCommand rBTrebovS = new SqlCommand(
                "delete from RTrebovS"
                , kon);

            SqlCommand rBTrebov = new SqlCommand(
                "delete from RTrebov"
                , kon);

            SqlCommand rBPrenosS = new SqlCommand(
                "delete from MPrenosS"
                , kon);

            SqlCommand rBPrenos = new SqlCommand(
                "delete from MPrenos"
                , kon);

            try
            {
                // After this message, execution still continues. If the open failed, the first
                // ExecuteNonQuery below throws on the closed connection and ends up in the command
                // error dialog.
                if (kon.State != ConnectionState.Open)
                    kon.Open();
            }
            catch (Exception)
            {
                MSG.ShowDialog("Greška u povezivanju na lokalni server!", Resources.zabrana, Color.DarkRed, Resources.Error64, "Greška!!!");
            }

            // The steps run strictly in this order on one connection. The first exception stops
            // every later step, and the steps after the linked server check, which run in one
            // transaction, are rolled back. Whatever happens, the worker completes and the
            // application restarts afterwards.
            SqlTransaction transakcija = null;
            try
            {
                btnPrebaci.Text = "Provjeravam LinkServer";
                // Runs before BeginTransaction, so a linked server added here stays in place even
                // when a later step fails.
                tLinkServer.ExecuteNonQuery();
                transakcija = kon.BeginTransaction();
                // Once a connection has a pending local transaction, each command on it must carry
                // that transaction or ExecuteNonQuery throws. The array lists all 17 commands
                // executed after this point.
                foreach (SqlCommand komanda in new[] { rBTrebovS, rBTrebov, rBPrenosS, rBPrenos, tMjesta, tDrzave, tTrgPut, tGrupe, tRabatneGrupe, tRegije, tKomit, trBcOld, trSifOld, tPorezi, tPorezi2, tSifremat, tBarKod })
                    komanda.Transaction = transakcija;
                // The button caption serves as a progress label and is changed from the worker
                // thread before each step.
                btnPrebaci.Text = "Brišem RTrebovS";
                rBTrebovS.ExecuteNonQuery();
                btnPrebaci.Text = "Brišem RTrebov";
                rBTrebov.ExecuteNonQuery();
                btnPrebaci.Text = "Brišem MPrenosS";
                rBPrenosS.ExecuteNonQuery();
                btnPrebaci.Text = "Brišem MPrenos";
                rBPrenos.ExecuteNonQuery();
                btnPrebaci.Text = "Prebacujem PTTMJESTA";
                // The reference-table merges run before the article steps. Each merge reads the
                // remote table through the linked server inside the same local transaction.
                tMjesta.ExecuteNonQuery();
                btnPrebaci.Text = "Prebacujem DRZAVE";
                tDrzave.ExecuteNonQuery();
                btnPrebaci.Text = "Prebacujem TrgPutnici";
                tTrgPut.ExecuteNonQuery();
                btnPrebaci.Text = "Prebacujem MGrupe";
                tGrupe.ExecuteNonQuery();
                btnPrebaci.Text = "Prebacujem MRABGRUP";
                tRabatneGrupe.ExecuteNonQuery();
                btnPrebaci.Text = "Prebacujem REGIJE";
                tRegije.ExecuteNonQuery();
                btnPrebaci.Text = "Prebacujem KOMITENTE";
                tKomit.ExecuteNonQuery();
                btnPrebaci.Text = "Brišem dodatne BC";
                // Barcodes are deleted before articles, and the local SIFMAT is emptied before the
                // article copy. Because of that, the insert in tSifremat adds every source row and
                // its update step then sets KartPopust on each of them.
                trBcOld.ExecuteNonQuery();
                btnPrebaci.Text = "Brišem stari šifarnik";
                trSifOld.ExecuteNonQuery();
                btnPrebaci.Text = "Brišem POREZE";
                tPorezi.ExecuteNonQuery();
                btnPrebaci.Text = "Prebacujem POREZE";
                // Each copy from the remote server gets 300 seconds, the same as the connection
                // timeout; the command before it keeps the default timeout.
                tPorezi2.CommandTimeout = 300;
                tPorezi2.ExecuteNonQuery();
                btnPrebaci.Text = "Prebacujem SIFMAT";
                tSifremat.CommandTimeout = 300;
                tSifremat.ExecuteNonQuery();
                btnPrebaci.Text = "Prebacujem SifmatBC";
                tBarKod.CommandTimeout = 300;
                tBarKod.ExecuteNonQuery();
                // Nothing done after BeginTransaction is kept unless this commit is reached.
                transakcija.Commit();
            }
            catch (Exception ee)
            {
                // transakcija is still null when the failure came from tLinkServer or from
                // BeginTransaction itself, so there is nothing to dispose in that case.
                if (transakcija != null)
                    transakcija.Dispose();
                // The whole exception object is appended, so the dialog shows its type, message
                // and stack trace, not just the message.
                MSG.ShowDialog("Greška u komandi!" + Environment.NewLine + ee, Resources.zabrana, Color.DarkRed, Resources.Error64, "Greška!!!");
            }

            try
            {
                // Runs after success and after failure alike. It is skipped when the connection
                // never opened at the start.
                if (kon.State != ConnectionState.Closed)
                    kon.Close();
            }
            catch (Exception)
            {
                MSG.ShowDialog("Greška u prekidu veze s lokalnim serverom!", Resources.zabrana, Color.DarkRed, Resources.Error64, "Greška!!!");
            }
        }
    }
}
