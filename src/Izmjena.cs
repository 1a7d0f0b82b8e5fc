/*
 * Form that builds a SQL Server connection string from server and database names in the current
 * user's registry settings, and shows Prijava.Radnja in a message box when created.
 */
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using Microsoft.Win32;
using System.Data.OleDb;

namespace quariZa
{
    public partial class Izmjena : Form
    {
        static RegistryKey rKey1 = Registry.CurrentUser;
        static RegistryKey rKey2 = rKey1.OpenSubKey(@"Software\VB and VBA Program Settings\Zalrelix\Settings");
        /// <summary>
        /// A missing registry key or value makes this throw when the form is created.
        /// </summary>
        private string kontxt = "user id=sa;password=YOUR_PASSWORD;server=" + rKey2.GetValue("ImeSQLServera").ToString() + ";Trusted_Connection=no;database=" + rKey2.GetValue("ImeSQLBaze").ToString() + 
            "; connection timeout=10;";

        public Izmjena()
        {
            InitializeComponent();
            MessageBox.Show(Prijava.Radnja.ToString());
        }
    }
}
