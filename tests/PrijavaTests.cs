/*
 * Opens the Prijava and Sifarnici forms, presses their buttons and checks the dialogs they show
 * and the external process they start.
 */
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace quariZa.Tests
{
    public class PrijavaTests
    {
        public PrijavaTests() { Pomoc.Pripremi(); }

        [Fact]
        public void IzmjenaPokazujeUpisanuRadnju()
        {
            using (var prijava = new Prijava())
            {
                prijava.Show();
                Pomoc.Nadji(prijava, "tbRadnja").Text = "17";
                string poruka = null;
                // btnIzmjena is expected to open exactly two forms: the first shows the typed
                // tbRadnja value 17 as its message, and the second is just closed.
                var vidjene = Pomoc.Odgovaraj(() => ((Button)Pomoc.Nadji(prijava, "btnIzmjena")).PerformClick(),
                    f => { poruka = Pomoc.Poruka(f); f.Close(); },
                    f => f.Close());
                Assert.Equal("17", poruka);
                Assert.Equal(2, vidjene.Length);
            }
        }
    
        [Fact]
        public void TastaturaPokreceEkranskuTastaturu()
        {
            // Any running xvkbd is killed first, so the later lookup finds only a process started
            // by the button.
            foreach (var p in Process.GetProcessesByName("xvkbd")) p.Kill();
            Sifarnici sifarnici = null;
            Pomoc.Odgovaraj(() => sifarnici = new Sifarnici(), f => f.Close());
            using (sifarnici)
            {
                sifarnici.Show();
                ((Button)Pomoc.Nadji(sifarnici, "btnTastatura")).PerformClick();
                // The one-second pause gives the started process time to appear in the process
                // list.
                Thread.Sleep(1000);
                var tastature = Process.GetProcessesByName("xvkbd");
                Assert.NotEmpty(tastature);
                foreach (var p in tastature) p.Kill();
            }
        }
    }
}
