using System.Windows.Forms;

namespace CalroVex.Instruments.Rheology.Meldavio.RPA
{
    /// <summary>
    /// The History pane: a list of the database's measurements.
    /// </summary>
    public partial class DatabaseHistoryPanel : UserControl
    {
        public DatabaseHistoryPanel()
        {
            InitializeComponent();
        }

        public ListBox ListBoxFileNames
        {
            get { return listBoxFileNames; }
        }
    }
}
