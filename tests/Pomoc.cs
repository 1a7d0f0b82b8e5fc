using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;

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
            File.WriteAllLines(Prijava.ConfigFile, new[] { "127.0.0.2", "baza" });
        }

        public static void Pripremi() { }

        public static Control Nadji(Form forma, string ime)
        {
            return forma.Controls.Find(ime, true)[0];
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
                Form nova = Application.OpenForms.Cast<Form>().LastOrDefault(f => !pocetne.Contains(f) && !vidjene.Contains(f) && f.Visible);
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
