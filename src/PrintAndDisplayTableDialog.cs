/*
 * Displays the table passed to its constructor in a grid, by binding the table as the grid's data
 * source.
 */
using System.Data;
using System.Windows.Forms;

namespace CalroVex.Instruments.Rheology.Meldavio.RPA
{
    public partial class PrintAndDisplayTableDialog : Form
    {


        public PrintAndDisplayTableDialog(DataTable dtbl)
        {
            InitializeComponent();
            dataGridViewDataTable.DataSource = dtbl;
        }

        private void buttonPrint_Click(object sender, System.EventArgs e)
        {

        }
    }
}
