/*
 * Copies one document from the local SQL Server database named in the registry settings to a
 * remote server at the address typed into the form. A click first checks that the address accepts
 * a TCP connection. A BackgroundWorker then runs Prebaci, which creates a new RTrebov header on
 * the remote side with the next free number, reads the local RTrebovS rows under that number,
 * bulk-copies them across and finally sets PrebUKnjige on the local header. Each step records
 * failure in the shared Greska field, which gates later steps, triggers removal of the new remote
 * header and picks the message shown when the worker completes and the form closes.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Win32;
using quariZa.Properties;

namespace quariZa
{
    public class Prebacivanje : Form
    {
        /// <summary>
        /// Error flag for one run. "ne" means no step has failed yet and any catch sets "da".
        /// Prebaci resets it at its start, later sections run only while it is "ne", and
        /// bgwPrebaci_RunWorkerCompleted reads it to pick the final message.
        /// </summary>
        private string Greska = "ne";
        /// <summary>
        /// These six values come unchanged from the constructor. CM, LGK and Broj select the local
        /// document, Kategorija becomes the new header's Opis, Operater is passed as a query
        /// parameter, and Doc must be "rt" for Prebaci to build its read query.
        /// </summary>
        private string CM;
        private string Broj;
        private string LGK;
        private string Kategorija;
        private string Operater;
        private string Doc;
        private static RegistryKey rKey1 = Registry.CurrentUser;
        /// <summary>
        /// Static, so it is opened once per type. konl's connection string below calls ToString on
        /// this key's ImeSQLServera and ImeSQLBaze values, so both must exist.
        /// </summary>
        private static RegistryKey rKey2 = rKey1.OpenSubKey("Software\\VB and VBA Program Settings\\Zalrelix\\Settings");
        private static RegistryKey rKey3 = rKey1.OpenSubKey("Software\\VB and VBA Program Settings\\Zalrelix\\POS");
        private System.ComponentModel.IContainer components;
        private Button btnPrebaci;
        private Button btnIzlaz;
        private Panel pBar;
        private Label lblNaslov;
        private Label lblStatus;
        private ProgressBar pgbDokumenti;
        private Label lblPrebacujem;
        private BackgroundWorker bgwPrebaci;
        private TextBox tbIP;
        private Label lblIP;
        /// <summary>
        /// Local connection, built once per form from the registry settings. Prebaci opens and
        /// closes it twice: once to read the items and once to mark the header.
        /// </summary>
        private SqlConnection konl = new SqlConnection("user id=sa;password=<password>;server=" + rKey2.
            GetValue("ImeSQLServera").ToString() + ";Trusted_Connection=no;database=" + rKey2.GetValue("ImeSQLBaze").
                ToString() + "; connection timeout=10;");
        /// <summary>
        /// Holds the item rows read from the local server until the bulk copy step writes them to
        /// the remote one.
        /// </summary>
        private DataTable data = new DataTable();

        public Prebacivanje(string CM, string Broj, string LGK, string Kategorija, string Operater, string Doc)
        {
            InitializeComponent();
            this.CM = CM;
            this.Kategorija = Kategorija;
            this.Doc = Doc;
            this.Broj = Broj;
            this.LGK = LGK;
            this.Operater = Operater;
            // Runs after InitializeComponent because it writes into tbIP, which must already
            // exist.
            PopuniTB();
        }

        private void PopuniTB()
        {
            // When the config file exists, the remote address comes from Prijava.OServer and the
            // box is locked; otherwise the user may edit the text the designer put there.
            if (System.IO.File.Exists(Prijava.ConfigFile))
            {
                tbIP.ReadOnly = true;
                tbIP.Text = Prijava.OServer;
            }
        }

        private void btnIzlaz_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnPrebaci_Click(object sender, EventArgs e)
        {
            IPAddress adresa;
            // Text that does not parse as an IP address makes the click do nothing, with no
            // message.
            if (IPAddress.TryParse(tbIP.Text, out adresa))
            {
                Socket test = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                try
                {
                    // A plain TCP connect checks that the host is reachable before the longer
                    // background work starts. A refused or timed-out connect throws, and the catch
                    // shows the not-connected message.
                    test.Connect(adresa, 1433);
                    if (test.Connected)
                    {
                        test.Shutdown(SocketShutdown.Both);
                        test.Disconnect(true);

                        // The inputs are never re-enabled, because the completion handler closes
                        // the form.
                        tbIP.Enabled = false;
                        btnPrebaci.Enabled = false;
                        btnIzlaz.Enabled = false;

                        // Prebaci updates labels and the progress bar and shows its messages through
                        // Invoke, on the form's own thread.
                        bgwPrebaci.RunWorkerAsync();
                    }
                }
                catch (Exception)
                {
                    // The inputs stay enabled here, so the user can correct the address and try
                    // again.
                    MSG.ShowDialog("Niste povezani na server u radnji!", Resources.zabrana, Color.DarkRed, Resources.Error64, "Greška!!!");

                }
                finally
                {
                    // Runs on both paths, releasing the probe socket.
                    test.Close();
                }
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread, which is why Prebaci reaches every control through Invoke.
        /// </summary>
        private void bgwPrebaci_DoWork(object sender, DoWorkEventArgs e)
        {
            Prebaci();
        }

        /// <summary>
        /// Runs four stages in a fixed order: remote header, local read, remote bulk copy and local
        /// mark, with a clean-up of the new remote header between the third and fourth if anything
        /// failed. The remote connection is opened and closed around each stage rather than held.
        /// The same BrojP links the header, the copied rows and the clean-up delete.
        /// </summary>
        private void Prebaci()
        {
            Greska = "ne";
            string Godina;
            string Datum;
            string baza;
            SqlConnection konu;
            // Godina is the current year, not LGK, so the new remote document is numbered and
            // dated in the year of the transfer.
            Godina = (DateTime.Now.Year).ToString();
            Datum = (DateTime.Now.ToString("yyyy-MM-dd"));

            // The remote database name is "baza" unless the config file exists.
            baza = "baza";
            if (System.IO.File.Exists(Prijava.ConfigFile))
                baza = Prijava.OBaza;

            // tbIP belongs to the form's thread, so its text is fetched through Invoke and used as
            // the server name.
            konu = new SqlConnection("user id=sa;password=<password>;server=" + Invoke((Func<string>)delegate { return tbIP.Text; }) + ";Trusted_Connection=no;database=" + baza + "; connection timeout=10;");
            int BrojP = 0;
            bool zaglavlje = false;
            Invoke((MethodInvoker)delegate
            {
                // 24 equals the increments of a full successful run: four stages of six, with two
                // increments each for open, work and close. A failed step skips its second
                // increment, so the bar stops short.
                pgbDokumenti.Value = 0;
                pgbDokumenti.Maximum = 24;
            });
            //UDALJENI SERVER
            //OTVARANJE KONEKCIJE NA UDALJENOM SERVERU
            try
            {
                Invoke((MethodInvoker)delegate
                {
                    lblPrebacujem.Text = "Otvaram kono...";
                    pgbDokumenti.Value++;
                    lblStatus.Text = pgbDokumenti.Value.ToString() + "/" + pgbDokumenti.Maximum.ToString();
                });
                // Each open and close is guarded by the current state, so repeating a step does
                // not throw on an already open or closed connection.
                if (konu.State != ConnectionState.Open)
                {
                    konu.Open();
                }
                Invoke((MethodInvoker)delegate
                {
                    pgbDokumenti.Value++;
                    lblStatus.Text = pgbDokumenti.Value.ToString() + "/" + pgbDokumenti.Maximum.ToString();
                });
            }
            catch
            {
                // The header step below still runs and fails on the closed connection, showing its
                // own message as well.
                Greska = "da";
                Invoke((MethodInvoker)delegate { MSG.ShowDialog("Niste povezani na server u radnji!", Resources.zabrana, Color.DarkRed, Resources.Error64, "Greška!!!"); });
            }
            //PRVO POTREBNO DA SE UNESE ZAGLAVLJE NA UDALJENOM SERVERU
            try
            {
                Invoke((MethodInvoker)delegate
                {
                    lblPrebacujem.Text = "Broj i zaglavlje...";
                    pgbDokumenti.Value++;
                    lblStatus.Text = pgbDokumenti.Value.ToString() + "/" + pgbDokumenti.Maximum.ToString();
                });
                // Gets the next free number for this store and year on the remote server. With
                // existing numbers up to 41 it returns 42; with none, ISNULL turns the empty MAX
                // into 0, giving 1.
                BrojP = Convert.ToInt32(new SqlCommand("SELECT ISNULL(MAX(Broj), 0) + 1 AS Br FROM RTrebov WHERE BrojPoduzeca = 1 AND GodinaKnj = " + Godina + " AND BrojSklad = @pCM", konu) { CommandTimeout = 100, Parameters = { new SqlParameter("@pCM", CM) } }.ExecuteScalar());
                if (BrojP > 0)
                {
                    // The header takes the new number, today's date and Kategorija as Opis, uses
                    // CM for both BrojSklad and ŠifraKom, and sets amounts and flags to zero.
                    new SqlCommand("DECLARE @BP int SET @BP = 1" + Environment.NewLine
                                    + "DECLARE @BS int SET @BS = @pCM" + Environment.NewLine
                                    + "DECLARE @GK int SET @GK = " + Godina + Environment.NewLine
                                    + "DECLARE @DT date SET @DT = '" + Datum + "'" + Environment.NewLine
                                    + "DECLARE @OP1 nvarchar(250) SET @OP1 = @pKategorija" + Environment.NewLine
                                    + "DECLARE @Broj int SET @Broj = " + BrojP.ToString() + Environment.NewLine
                                    + "INSERT INTO RTrebov (BrojPoduzeca, Broj, GodinaKnj, BrojSklad, ŠifraKom, Datum, Iznos, Opis, RadniNalog, Prebačeno, Knjižen, PrebUKnjige, NabVrijednost, MjestoTr)" + Environment.NewLine
                                    + "VALUES (@BP, @Broj, @GK, @BS, @BS, @DT, 0.00, @OP1, '', 0, 0, 0, 0.00, 0)", konu) { CommandTimeout = 100, Parameters = { new SqlParameter("@pCM", CM), new SqlParameter("@pKategorija", Kategorija) } }.ExecuteNonQuery();
                    // Set only after the insert succeeds, so the clean-up below deletes a header
                    // only when this run created it.
                    zaglavlje = true;
                }
                else
                    Greska = "da";
                Invoke((MethodInvoker)delegate
                {
                    pgbDokumenti.Value++;
                    lblStatus.Text = pgbDokumenti.Value.ToString() + "/" + pgbDokumenti.Maximum.ToString();
                });
            }
            catch
            {
                Greska = "da";
                Invoke((MethodInvoker)delegate { MSG.ShowDialog("Desila se greška prilikom kreiranja zaglavlja novog dokumenta!", Resources.zabrana, Color.DarkRed, Resources.Error64, "Greška!!!"); });
            }


            //ZATVARANJE KONEKCIJE NA UDALJENOM SERVERU
            try
            {
                Invoke((MethodInvoker)delegate
                {
                    lblPrebacujem.Text = "Zatvaram kono...";
                    pgbDokumenti.Value++;
                    lblStatus.Text = pgbDokumenti.Value.ToString() + "/" + pgbDokumenti.Maximum.ToString();
                });
                if (konu.State != ConnectionState.Closed)
                {
                    // Closed between stages; the bulk copy stage reopens it.
                    konu.Close();
                }
                Invoke((MethodInvoker)delegate
                {
                    pgbDokumenti.Value++;
                    lblStatus.Text = pgbDokumenti.Value.ToString() + "/" + pgbDokumenti.Maximum.ToString();
                });
            }
            catch
            {
                Greska = "da";
                Invoke((MethodInvoker)delegate { MSG.ShowDialog("Greška pri raskidanju veze na udaljenu bazu!", Resources.zabrana, Color.DarkRed, Resources.Error64, "Greška!!!"); });
            }

            //LOKALNI SERVER

            if (Greska == "ne")
            {
                //OTVARANJE KONEKCIJE NA LOKALNOM SERVERU
                try
                {
                    Invoke((MethodInvoker)delegate
                    {
                        lblPrebacujem.Text = "Otvaram konl...";
                        pgbDokumenti.Value++;
                        lblStatus.Text = pgbDokumenti.Value.ToString() + "/" + pgbDokumenti.Maximum.ToString();
                    });
                    if (konl.State != ConnectionState.Open)
                    {
                        // Opened only if the remote header step succeeded, because this whole
                        // section checks Greska.
                        konl.Open();
                    }
                    Invoke((MethodInvoker)delegate
                    {
                        pgbDokumenti.Value++;
                        lblStatus.Text = pgbDokumenti.Value.ToString() + "/" + pgbDokumenti.Maximum.ToString();
                    });
                }
                catch (Exception)
                {
                    Greska = "da";
                    Invoke((MethodInvoker)delegate { MSG.ShowDialog("Greška pri povezivanju na lokalnu bazu!", Resources.zabrana, Color.DarkRed, Resources.Error64, "Greška!!!"); });
                }
                //POKUŠAJ DA SE NAPUNI DATA
                try
                {
                    Invoke((MethodInvoker)delegate
                    {
                        lblPrebacujem.Text = "Punim data...";
                        pgbDokumenti.Value++;
                        lblStatus.Text = pgbDokumenti.Value.ToString() + "/" + pgbDokumenti.Maximum.ToString();
                    });
                    string Upit = "";
                    // Only Doc "rt" gets a query. For any other value the command text stays
                    // empty, so Fill fails and the catch records the error.
                    if (Doc == "rt")
                    {
                        // Reads the local item rows of document Broj in store CM and year LGK.
                        // Broj is replaced by the new remote number BrojP and GodinaKnj by the
                        // current year, so the rows arrive ready to sit under the new remote
                        // header.
                        Upit = "DECLARE @BP int SET @BP = 1" + Environment.NewLine
                            + "DECLARE @GK int SET @GK = @pLGK" + Environment.NewLine
                            + "DECLARE @BS int SET @BS = @pCM" + Environment.NewLine
                            + "DECLARE @Broj int SET @Broj = @pBroj" + Environment.NewLine
                            + "DECLARE @BrojP int SET @BrojP = " + BrojP.ToString() + Environment.NewLine
                            + "DECLARE @GKP int SET @GKP = @pGodina" + Environment.NewLine
                            + "DECLARE @OP nvarchar(10) SET @OP = @pOperater" + Environment.NewLine
                            + "SELECT        BrojPoduzeca, @BrojP AS Broj, @GKP AS GodinaKnj, BrojSklad, SifraMat, Količina, JedCijena, Proknjizen, Storniran, Operater, RedniBroj, Normativ, Norm, Nivo, NabCijena, KolPoNorm, Opis" + Environment.NewLine
                            + "FROM            RTrebovS" + Environment.NewLine
                            + "WHERE BrojPoduzeca = @BP AND GodinaKnj = @GK AND BrojSklad = @BS AND Broj = @Broj";
                    }
                    SqlCommand cmd = new SqlCommand(Upit, konl);
                    // Zero removes the time limit for the read.
                    cmd.CommandTimeout = 0;
                    cmd.Parameters.AddWithValue("@pLGK", LGK);
                    cmd.Parameters.AddWithValue("@pCM", CM);
                    cmd.Parameters.AddWithValue("@pBroj", Broj);
                    cmd.Parameters.AddWithValue("@pOperater", Operater);
                    cmd.Parameters.AddWithValue("@pGodina", Godina);
                    // Skips the read if opening konl failed just above.
                    if (Greska == "ne")
                    {
                        // database query
                        using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                        {

                            // fill a data table with the results of the query
                            data.Clear();
                            // Clear first empties any rows left in the table. Fill then adds one
                            // row per selected item, with columns named as in the SELECT list, and
                            // the bulk copy relies on those names.
                            adapter.Fill(data);
                            // close the stuff
                            adapter.Dispose();
                        }
                    }
                    Invoke((MethodInvoker)delegate
                    {
                        pgbDokumenti.Value++;
                        lblStatus.Text = pgbDokumenti.Value.ToString() + "/" + pgbDokumenti.Maximum.ToString();
                    });
                }
                catch (Exception)
                {
                    Greska = "da";
                    Invoke((MethodInvoker)delegate { MSG.ShowDialog("Greška pri čitanju podataka iz lokalnog dokumenta!", Resources.zabrana, Color.DarkRed, Resources.Error64, "Greška!!!"); });
                }
                //ZATVARANJE KONEKCIJE NA LOKALNOM SERVERU
                try
                {
                    Invoke((MethodInvoker)delegate
                    {
                        lblPrebacujem.Text = "Zatvaram konl...";
                        pgbDokumenti.Value++;
                        lblStatus.Text = pgbDokumenti.Value.ToString() + "/" + pgbDokumenti.Maximum.ToString();
                    });
                    if (konl.State != ConnectionState.Closed)
                    {
                        konl.Close();
                    }
                    Invoke((MethodInvoker)delegate
                    {
                        pgbDokumenti.Value++;
                        lblStatus.Text = pgbDokumenti.Value.ToString() + "/" + pgbDokumenti.Maximum.ToString();
                    });
                }
                catch (Exception)
                {
                    Greska = "da";
                    Invoke((MethodInvoker)delegate { MSG.ShowDialog("Greška pri raskidanju veze na lokalnu bazu!", Resources.zabrana, Color.DarkRed, Resources.Error64, "Greška!!!"); });
                }
            }


            //UDALJENI SERVER

            if (Greska == "ne")
            {
                //OTVARANJE KONEKCIJE NA UDALJENOM SERVERU
                try
                {
                    Invoke((MethodInvoker)delegate
                    {
                        lblPrebacujem.Text = "Otvaram kono...";
                        pgbDokumenti.Value++;
                        lblStatus.Text = pgbDokumenti.Value.ToString() + "/" + pgbDokumenti.Maximum.ToString();
                    });
                    if (konu.State != ConnectionState.Open)
                    {
                        // Reopened for the bulk copy, since the first stage closed it.
                        konu.Open();
                    }
                    Invoke((MethodInvoker)delegate
                    {
                        pgbDokumenti.Value++;
                        lblStatus.Text = pgbDokumenti.Value.ToString() + "/" + pgbDokumenti.Maximum.ToString();
                    });
                }
                catch
                {
                    Greska = "da";
                    Invoke((MethodInvoker)delegate { MSG.ShowDialog("Greška pri povezivanju na udaljenu bazu!", Resources.zabrana, Color.DarkRed, Resources.Error64, "Greška!!!"); });
                }
                //KOPIRANJE PODATAKA U STAVKE UDALJENOG SERVERA
                try
                {
                    Invoke((MethodInvoker)delegate
                    {
                        lblPrebacujem.Text = "BulkCopy...";
                        pgbDokumenti.Value++;
                        lblStatus.Text = pgbDokumenti.Value.ToString() + "/" + pgbDokumenti.Maximum.ToString();
                    });
                    // The rows go to RTrebovS on the remote database, the same table they were
                    // read from locally.
                    string tabela = "dbo.RTrebovS";
                    using (SqlBulkCopy bc = new SqlBulkCopy(konu))
                    {
                        bc.DestinationTableName = tabela;
                        // With zero rows nothing is written and Greska stays "ne", so the run
                        // continues as a success and the remote header keeps no items.
                        if (data != null && data.Rows.Count > 0)
                        {
                            foreach (DataColumn dc in data.Columns)
                            {
                                // Mapping by name lets the SELECT column order differ from the
                                // destination's column order; every selected column name must
                                // exist in the remote table.
                                bc.ColumnMappings.Add(dc.ColumnName.ToString(), dc.ColumnName.ToString());
                            }
                            if (Greska == "ne")
                            {
                                try
                                {
                                    // The inner catch adds the server's own message to the dialog.
                                    bc.WriteToServer(data);
                                }
                                catch (Exception ew)
                                {
                                    Greska = "da";
                                    Invoke((MethodInvoker)delegate { MSG.ShowDialog("Desila se greška prilikom upisivanja novih podataka na udaljeni server!"+Environment.NewLine+ew.Message.ToString(), Resources.zabrana, Color.DarkRed, Resources.Error64, "Greška!!!"); });
                                }
                            }
                        }
                    }
                    Invoke((MethodInvoker)delegate
                    {
                        pgbDokumenti.Value++;
                        lblStatus.Text = pgbDokumenti.Value.ToString() + "/" + pgbDokumenti.Maximum.ToString();
                    });
                }
                catch
                {
                    Greska = "da";
                    Invoke((MethodInvoker)delegate { MSG.ShowDialog("Desila se greška prilikom kreiranja zaglavlja novog dokumenta!", Resources.zabrana, Color.DarkRed, Resources.Error64, "Greška!!!"); });
                }
                //ZATVARANJE KONEKCIJE NA UDALJENOM SERVERU
                try
                {
                    Invoke((MethodInvoker)delegate
                    {
                        lblPrebacujem.Text = "Zatvaram kono...";
                        pgbDokumenti.Value++;
                        lblStatus.Text = pgbDokumenti.Value.ToString() + "/" + pgbDokumenti.Maximum.ToString();
                    });
                    if (konu.State != ConnectionState.Closed)
                    {
                        konu.Close();
                    }
                    Invoke((MethodInvoker)delegate
                    {
                        pgbDokumenti.Value++;
                        lblStatus.Text = pgbDokumenti.Value.ToString() + "/" + pgbDokumenti.Maximum.ToString();
                    });
                }
                catch
                {
                    Greska = "da";
                    Invoke((MethodInvoker)delegate { MSG.ShowDialog("Greška pri raskidanju veze na udaljenu bazu!", Resources.zabrana, Color.DarkRed, Resources.Error64, "Greška!!!"); });
                }
            }

            //BRISANJE NOVOG ZAGLAVLJA NA UDALJENOM SERVERU KADA PREBACIVANJE NIJE USPJELO
            if (Greska == "da" && zaglavlje)
            {
                try
                {
                    // Earlier stages leave konu closed, so it is reopened for the delete.
                    if (konu.State != ConnectionState.Open)
                    {
                        konu.Open();
                    }
                    // Items are deleted first, then the header, both matched by the BrojP this run
                    // inserted. Greska stays "da", so the user still sees the failure message.
                    new SqlCommand("DELETE FROM RTrebovS WHERE BrojPoduzeca = 1 AND GodinaKnj = @pGodina AND BrojSklad = @pCM AND Broj = @pBrojP" + Environment.NewLine
                                    + "DELETE FROM RTrebov WHERE BrojPoduzeca = 1 AND GodinaKnj = @pGodina AND BrojSklad = @pCM AND Broj = @pBrojP", konu) { CommandTimeout = 100, Parameters = { new SqlParameter("@pGodina", Godina), new SqlParameter("@pCM", CM), new SqlParameter("@pBrojP", BrojP) } }.ExecuteNonQuery();
                    konu.Close();
                }
                catch
                {
                    // A failed delete only shows a message, and the remote header and any copied
                    // rows remain.
                    Invoke((MethodInvoker)delegate { MSG.ShowDialog("Desila se greška prilikom brisanja zaglavlja novog dokumenta!", Resources.zabrana, Color.DarkRed, Resources.Error64, "Greška!!!"); });
                }
            }

            //LOKALNI SERVER

            if (Greska == "ne")
            {
                // Reached only when every earlier step succeeded. It marks the local source header
                // with PrebUKnjige = 1, using the same LGK, CM and Broj keys the read used.
                SqlCommand cmdl = new SqlCommand("DECLARE @BP int SET @BP = 1" + Environment.NewLine
                        + "DECLARE @GK int SET @GK = @pLGK" + Environment.NewLine
                        + "DECLARE @BS int SET @BS = @pCM" + Environment.NewLine
                        + "DECLARE @Broj int SET @Broj = @pBroj" + Environment.NewLine
                        + "UPDATE RTrebov SET PrebUKnjige = 1" + Environment.NewLine
                        + "WHERE BrojPoduzeca = @BP AND GodinaKnj = @GK AND BrojSklad = @BS AND Broj = @Broj", konl);
                cmdl.Parameters.AddWithValue("@pLGK", LGK);
                cmdl.Parameters.AddWithValue("@pCM", CM);
                cmdl.Parameters.AddWithValue("@pBroj", Broj);
                try
                {
                    Invoke((MethodInvoker)delegate
                    {
                        lblPrebacujem.Text = "Otvaram konl...";
                        pgbDokumenti.Value++;
                        lblStatus.Text = pgbDokumenti.Value.ToString() + "/" + pgbDokumenti.Maximum.ToString();
                    });
                    if (konl.State != ConnectionState.Open)
                    {
                        konl.Open();
                    }
                    Invoke((MethodInvoker)delegate
                    {
                        pgbDokumenti.Value++;
                        lblStatus.Text = pgbDokumenti.Value.ToString() + "/" + pgbDokumenti.Maximum.ToString();
                    });
                }
                catch (Exception)
                {
                    Greska = "da";
                    Invoke((MethodInvoker)delegate { MSG.ShowDialog("Greška pri povezivanju na lokalnu bazu!", Resources.zabrana, Color.DarkRed, Resources.Error64, "Greška!!!"); });
                }
                try
                {
                    Invoke((MethodInvoker)delegate
                    {
                        lblPrebacujem.Text = "Obilježavam zaglavlje...";
                        pgbDokumenti.Value++;
                        lblStatus.Text = pgbDokumenti.Value.ToString() + "/" + pgbDokumenti.Maximum.ToString();
                    });
                    cmdl.ExecuteNonQuery();
                    Invoke((MethodInvoker)delegate
                    {
                        pgbDokumenti.Value++;
                        lblStatus.Text = pgbDokumenti.Value.ToString() + "/" + pgbDokumenti.Maximum.ToString();
                    });
                }
                catch (Exception)
                {
                    // A failure here comes after the clean-up block, so the copied remote document
                    // stays in place while the form reports failure.
                    Greska = "da";
                    Invoke((MethodInvoker)delegate { MSG.ShowDialog("Greška pri završavanju!", Resources.zabrana, Color.DarkRed, Resources.Error64, "Greška!!!"); });
                }
                try
                {
                    Invoke((MethodInvoker)delegate
                    {
                        lblPrebacujem.Text = "Zatvaram konl...";
                        pgbDokumenti.Value++;
                        lblStatus.Text = pgbDokumenti.Value.ToString() + "/" + pgbDokumenti.Maximum.ToString();
                    });
                    if (konl.State != ConnectionState.Closed)
                    {
                        konl.Close();
                    }
                    Invoke((MethodInvoker)delegate
                    {
                        pgbDokumenti.Value++;
                        lblStatus.Text = pgbDokumenti.Value.ToString() + "/" + pgbDokumenti.Maximum.ToString();
                    });
                }
                catch (Exception)
                {
                    Greska = "da";
                    Invoke((MethodInvoker)delegate { MSG.ShowDialog("Greška pri raskidanju veze na lokalnu bazu!", Resources.zabrana, Color.DarkRed, Resources.Error64, "Greška!!!"); });
                }
            }

        }

        /// <summary>
        /// Runs on the form's thread after Prebaci returns, and the form closes on both outcomes.
        /// </summary>
        private void bgwPrebaci_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if(Greska=="ne")
                MSG.ShowDialog("Uspješno je prebačen željeni dokument.", Resources.beep, Color.DarkBlue, Resources.Information64, "Informacija!");
            else
                MSG.ShowDialog("Greška, dokument nije prebačen!" + Environment.NewLine + "Provjerite konekciju pa probajte ponovo.", Resources.nobc1, Color.DarkRed, Resources.Error64, "Greška!!!");
            Close();
        }

        protected override void Dispose(bool disposing)
        {

            // Designer components are released only on explicit disposal; the base class disposes
            // the controls.
            if (disposing && (components != null))
            {

                components.Dispose();

            }

            base.Dispose(disposing);

        }
        /// <summary>
        /// Designer layout. Besides placing the controls, it wires both button clicks and the
        /// worker's DoWork and RunWorkerCompleted handlers. The progress Maximum of 8 set here is
        /// replaced by 24 in Prebaci, and tbIP's MaxLength of 15 fits the longest dotted IPv4 text,
        /// 255.255.255.255.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnPrebaci = new System.Windows.Forms.Button();
            this.btnIzlaz = new System.Windows.Forms.Button();
            this.pBar = new System.Windows.Forms.Panel();
            this.lblNaslov = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.pgbDokumenti = new System.Windows.Forms.ProgressBar();
            this.lblPrebacujem = new System.Windows.Forms.Label();
            this.bgwPrebaci = new System.ComponentModel.BackgroundWorker();
            this.tbIP = new System.Windows.Forms.TextBox();
            this.lblIP = new System.Windows.Forms.Label();
            this.pBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnPrebaci
            // 
            this.btnPrebaci.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnPrebaci.Font = new System.Drawing.Font("Microsoft Sans Serif", 35F, System.Drawing.FontStyle.Bold);
            this.btnPrebaci.Image = global::quariZa.Properties.Resources.Refresh64;
            this.btnPrebaci.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPrebaci.Location = new System.Drawing.Point(0, 389);
            this.btnPrebaci.Name = "btnPrebaci";
            this.btnPrebaci.Size = new System.Drawing.Size(720, 91);
            this.btnPrebaci.TabIndex = 131;
            this.btnPrebaci.Text = "Prebaci dokument";
            this.btnPrebaci.UseVisualStyleBackColor = true;
            this.btnPrebaci.Click += new System.EventHandler(this.btnPrebaci_Click);
            // 
            // btnIzlaz
            // 
            this.btnIzlaz.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnIzlaz.Font = new System.Drawing.Font("Microsoft Sans Serif", 35F, System.Drawing.FontStyle.Bold);
            this.btnIzlaz.Image = global::quariZa.Properties.Resources.Exit64;
            this.btnIzlaz.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnIzlaz.Location = new System.Drawing.Point(0, 480);
            this.btnIzlaz.Name = "btnIzlaz";
            this.btnIzlaz.Size = new System.Drawing.Size(720, 91);
            this.btnIzlaz.TabIndex = 130;
            this.btnIzlaz.Text = "Otkaži";
            this.btnIzlaz.UseVisualStyleBackColor = true;
            this.btnIzlaz.Click += new System.EventHandler(this.btnIzlaz_Click);
            // 
            // pBar
            // 
            this.pBar.BackColor = System.Drawing.Color.BlueViolet;
            this.pBar.Controls.Add(this.lblNaslov);
            this.pBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.pBar.ForeColor = System.Drawing.Color.White;
            this.pBar.Location = new System.Drawing.Point(0, 0);
            this.pBar.Name = "pBar";
            this.pBar.Size = new System.Drawing.Size(720, 55);
            this.pBar.TabIndex = 126;
            // 
            // lblNaslov
            // 
            this.lblNaslov.AutoSize = true;
            this.lblNaslov.Font = new System.Drawing.Font("Microsoft Sans Serif", 25F, System.Drawing.FontStyle.Bold);
            this.lblNaslov.Location = new System.Drawing.Point(10, 9);
            this.lblNaslov.Name = "lblNaslov";
            this.lblNaslov.Size = new System.Drawing.Size(227, 39);
            this.lblNaslov.TabIndex = 0;
            this.lblNaslov.Text = "Prebacivanje";
            // 
            // lblStatus
            // 
            this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 35.25F, System.Drawing.FontStyle.Bold);
            this.lblStatus.Location = new System.Drawing.Point(484, 308);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(224, 72);
            this.lblStatus.TabIndex = 129;
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pgbDokumenti
            // 
            this.pgbDokumenti.Location = new System.Drawing.Point(12, 246);
            this.pgbDokumenti.Maximum = 8;
            this.pgbDokumenti.Name = "pgbDokumenti";
            this.pgbDokumenti.Size = new System.Drawing.Size(696, 59);
            this.pgbDokumenti.Step = 1;
            this.pgbDokumenti.TabIndex = 128;
            // 
            // lblPrebacujem
            // 
            this.lblPrebacujem.Font = new System.Drawing.Font("Microsoft Sans Serif", 25F, System.Drawing.FontStyle.Bold);
            this.lblPrebacujem.Location = new System.Drawing.Point(12, 171);
            this.lblPrebacujem.Name = "lblPrebacujem";
            this.lblPrebacujem.Size = new System.Drawing.Size(696, 72);
            this.lblPrebacujem.TabIndex = 127;
            this.lblPrebacujem.Text = "Spreman za rad...";
            this.lblPrebacujem.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // bgwPrebaci
            // 
            this.bgwPrebaci.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwPrebaci_DoWork);
            this.bgwPrebaci.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwPrebaci_RunWorkerCompleted);
            // 
            // tbIP
            // 
            this.tbIP.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbIP.Font = new System.Drawing.Font("Microsoft Sans Serif", 40F, System.Drawing.FontStyle.Bold);
            this.tbIP.Location = new System.Drawing.Point(12, 100);
            this.tbIP.MaxLength = 15;
            this.tbIP.Name = "tbIP";
            this.tbIP.Size = new System.Drawing.Size(696, 68);
            this.tbIP.TabIndex = 132;
            this.tbIP.Text = "192.168.1.71";
            this.tbIP.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblIP
            // 
            this.lblIP.AutoSize = true;
            this.lblIP.Font = new System.Drawing.Font("Microsoft Sans Serif", 25F, System.Drawing.FontStyle.Bold);
            this.lblIP.Location = new System.Drawing.Point(12, 58);
            this.lblIP.Name = "lblIP";
            this.lblIP.Size = new System.Drawing.Size(549, 39);
            this.lblIP.TabIndex = 133;
            this.lblIP.Text = "Unesite adresu glavnog računara";
            // 
            // Prebacivanje
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(720, 571);
            this.Controls.Add(this.lblIP);
            this.Controls.Add(this.tbIP);
            this.Controls.Add(this.btnPrebaci);
            this.Controls.Add(this.btnIzlaz);
            this.Controls.Add(this.pBar);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.pgbDokumenti);
            this.Controls.Add(this.lblPrebacujem);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimumSize = new System.Drawing.Size(720, 475);
            this.Name = "Prebacivanje";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Prebacivanje";
            this.pBar.ResumeLayout(false);
            this.pBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
