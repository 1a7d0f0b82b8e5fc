using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace quariZa
{
    public partial class MSG : Form
    {
        public MSG()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Plays the sound, then shows the message with its icon and the title in the given colour
        /// until the button is pressed.
        /// </summary>
        public static void ShowDialog(string poruka, Stream zvuk, Color boja, Bitmap ikona, string naslov)
        {
            using (MSG msg = new MSG())
            {
                msg.Text = naslov;
                msg.lblNaslov.Text = naslov;
                msg.pNaslov.BackColor = boja;
                msg.pbIkona.Image = ikona;
                msg.lblPoruka.Text = poruka;
                Svirac.startaj(zvuk);
                msg.ShowDialog();
            }
        }
    }
}
