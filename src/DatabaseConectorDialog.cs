using System.Windows.Forms;

namespace CalroVex.Instruments.Rheology.Meldavio.RPA
{
    /// <summary>
    /// Asks for the database server and the database to connect to.
    /// </summary>
    public partial class DatabaseConectorDialog : Form
    {
        public DatabaseConectorDialog()
        {
            InitializeComponent();
        }

        public string ServerName
        {
            get { return textBoxServerName.Text; }
        }

        public string DatabaseName
        {
            get { return textBoxDatabaseName.Text; }
        }
    }
}
