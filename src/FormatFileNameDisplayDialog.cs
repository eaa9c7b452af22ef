using System;
using System.Windows.Forms;

namespace CalroVex.Instruments.Rheology.Meldavio.RPA
{
    /// <summary>
    /// Edits the file name display template, showing a sample item under the edited template.
    /// </summary>
    public partial class FormatFileNameDisplayDialog : Form
    {
        private readonly FileNameListViewItem _sampleItem;

        public FormatFileNameDisplayDialog(FileNameListViewItem sampleItem)
        {
            InitializeComponent();
            _sampleItem = sampleItem;
            textBoxTemplate.Text = FileNameListViewItem.TokenFormatString;
        }

        public string FileNameTemplate
        {
            get { return textBoxTemplate.Text; }
        }

        private void textBoxTemplate_TextChanged(object sender, EventArgs e)
        {
            labelSample.Text = _sampleItem.Format(textBoxTemplate.Text);
        }
    }
}
