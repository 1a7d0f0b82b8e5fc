using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace quariZa.Tests
{
    /// <summary>
    /// Writes the settings the forms read, and answers the modal boxes that a step opens.
    /// </summary>
    public static class Pomoc
    {
        static Pomoc()
        {
            RegistryKey kljuc = Registry.CurrentUser.CreateSubKey(@"Software\VB and VBA Program Settings\Zalrelix\Settings");
            kljuc.SetValue("ImeSQLServera", "127.0.0.1");
            kljuc.SetValue("ImeSQLBaze", "baza");
            // Written before Prijava is first used: its static constructor reads the file.
            File.WriteAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "quariZa.cfg"), new[] { "127.0.0.2", "baza" });
        }

        public static void Pripremi() { }

        public static readonly int Godina = DateTime.Now.Year;

        /// <summary>Runs SQL on the store's (127.0.0.1) or the head office's (127.0.0.2) server.</summary>
        public static DataTable Sql(string server, string sql)
        {
            using (var veza = new SqlConnection("user id=sa;password=x;server=" + server + ";database=baza;connection timeout=10;"))
            {
                var tabela = new DataTable();
                new SqlDataAdapter(new SqlCommand(sql, veza)).Fill(tabela);
                return tabela;
            }
        }

        /// <summary>Two categories of articles with stock in store 5, and this year's sheets.</summary>
        public static void Inventura()
        {
            int g = Godina;
            Sql("127.0.0.1", "DELETE FROM RTrebovS DELETE FROM RTrebov DELETE FROM SIFMAT DELETE FROM RSTANJES " +
                "INSERT INTO SIFMAT (BrojPoduzeca, ŠifraMat, BarCode, NazivMat, MPC, Grupa) VALUES (1, N'A1', N'111', N'Jabuka', 1.50, N'A1'), (1, N'A2', N'112', N'Kruška', 2.00, N'A2'), (1, N'A3', N'113', N'Šljiva', 2.50, N'A3'), (1, N'I1', N'211', N'Ostalo', 3.00, N'I1') " +
                "INSERT INTO RSTANJES VALUES (1, " + g + ", 5, N'A1', 10), (1, " + g + ", 5, N'A2', 2), (1, " + g + ", 5, N'I1', 4) " +
                "INSERT INTO RTrebov (BrojPoduzeca, GodinaKnj, Broj, BrojSklad, Opis, Datum) VALUES (1, " + g + ", 1, 5, N'A-A lista 1', GETDATE()), (1, " + g + ", 2, 5, N'A-A lista 2', GETDATE()), (1, " + g + ", 3, 5, N'I-Inventura 1', GETDATE()), (1, " + (g - 1) + ", 1, 5, N'A-A lani', GETDATE()) " +
                "INSERT INTO RTrebovS (BrojPoduzeca, GodinaKnj, Broj, BrojSklad, SifraMat, Količina, RedniBroj) VALUES (1, " + g + ", 1, 5, N'A1', 3, 1), (1, " + g + ", 1, 5, N'A3', 1, 2), (1, " + g + ", 2, 5, N'A1', 4, 1), (1, " + g + ", 3, 5, N'I1', 4, 1)");
        }

        public static Control Nadji(Form forma, string ime)
        {
            return forma.Controls.Find(ime, true)[0];
        }

        // Mono marks a form whose Shown event has been raised, that is, one that has fully opened.
        static bool Prikazana(Form f) =>
            (bool)typeof(Form).GetField("shown_raised", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(f);

        /// <summary>Lets the forms run until uslov holds (at most 30 s).</summary>
        public static void Cekaj(Func<bool> uslov)
        {
            var kraj = DateTime.Now.AddSeconds(30);
            while (!uslov() && DateTime.Now < kraj)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        public static void Klik(Form forma, string ime)
        {
            ((Button)Nadji(forma, ime)).PerformClick();
        }

        /// <summary>
        /// The text of a MessageBox (Mono keeps it in msgbox_text) or of the program's MSG.
        /// </summary>
        public static string Poruka(Form forma)
        {
            if (forma is MSG) return Nadji(forma, "lblPoruka").Text;
            var polje = forma.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            return (string)polje.GetValue(forma);
        }

        /// <summary>
        /// Runs korak; each modal form that opens meanwhile is handed to odgovor in turn, which
        /// closes it. Returns the forms it saw.
        /// </summary>
        public static Form[] Odgovaraj(Action korak, params Action<Form>[] odgovori)
        {
            var vidjene = new System.Collections.Generic.List<Form>();
            var pocetne = Application.OpenForms.Cast<Form>().ToList();
            var tajmer = new Timer { Interval = 100 };
            tajmer.Tick += (s, e) =>
            {
                Form nova = Application.OpenForms.Cast<Form>().LastOrDefault(f => !pocetne.Contains(f) && !vidjene.Contains(f) && f.Visible && Prikazana(f));
                if (nova == null || vidjene.Count >= odgovori.Length) return;
                vidjene.Add(nova);
                odgovori[vidjene.Count - 1](nova);
            };
            tajmer.Start();
            try { korak(); }
            finally { tajmer.Stop(); tajmer.Dispose(); }
            return vidjene.ToArray();
        }
    }
}
