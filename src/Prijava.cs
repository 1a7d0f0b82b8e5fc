/*
 * Reads the head office's server and database once from the config file, and opens the other forms
 * modally. It passes those forms the text typed into its operator, Radnja, category and document
 * boxes.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace quariZa
{
    public partial class Prijava : Form
    {
        /// <summary>
        /// Config file beside the program: first line the head office's server, second line its
        /// database.
        /// </summary>
        public static string ConfigFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "quariZa.cfg");
        public static string OServer, OBaza;
        public static string Radnja = "";

        static Prijava()
        {
            // When the file is missing, OServer and OBaza stay null. A file with fewer than two
            // lines makes the indexing throw during type initialisation.
            if (File.Exists(ConfigFile))
            {
                string[] redovi = File.ReadAllLines(ConfigFile);
                OServer = redovi[0].Trim();
                OBaza = redovi[1].Trim();
            }
        }

        public Prijava()
        {
            InitializeComponent();
        }

        private void tbRadnja_TextChanged(object sender, EventArgs e)
        {
            // Updated on every keystroke, so Radnja can be read statically without a reference to
            // this form.
            Radnja = tbRadnja.Text;
        }

        private void btnInventura_Click(object sender, EventArgs e)
        {
            new PripremaInv(tbOperater.Text, tbRadnja.Text, "", tbKategorija.Text).ShowDialog();
        }

        private void btnPrebacivanje_Click(object sender, EventArgs e)
        {
            new Prebacivanje(tbRadnja.Text, tbBroj.Text, DateTime.Now.Year.ToString(), tbKategorija.Text, tbOperater.Text, "rt").ShowDialog();
        }

        private void btnSifarnici_Click(object sender, EventArgs e)
        {
            new Sifarnici().ShowDialog();
        }

        private void btnIzmjena_Click(object sender, EventArgs e)
        {
            new Izmjena().ShowDialog();
        }
    }
}
