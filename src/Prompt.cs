using System.Windows.Forms;

namespace quariZa
{
    public partial class Prompt : Form
    {
        public Prompt()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Asks the question with two buttons: the first answers OK, the second None.
        /// </summary>
        public static DialogResult ShowDialog(string pitanje, string da, string ne)
        {
            using (Prompt prompt = new Prompt())
            {
                prompt.lblPitanje.Text = pitanje;
                prompt.btnDa.Text = da;
                prompt.btnNe.Text = ne;
                return prompt.ShowDialog() == DialogResult.OK ? DialogResult.OK : DialogResult.None;
            }
        }
    }
}
