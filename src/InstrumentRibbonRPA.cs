/*
 * Hosts the ribbon that InstrumentRPA takes from this hidden form, and passes each tagged widget's
 * activation to the main application as a menu command.
 */
using Divelements.SandRibbon;
using System;
using System.Windows.Forms;
using CalroVex.RibbonSupport;
using CalroVex.UI;
using CalroVex.Utils;

namespace CalroVex.Instruments.Rheology.Meldavio.RPA
{
    public partial class InstrumentRibbonRPA : Form
    {
        public InstrumentRibbonRPA()
        {
            InitializeComponent();
        }

        private void item_Activate(object sender, EventArgs e)
        {
            MenuItemSandRibbonWrapper miw;
            WidgetBase mi;

            mi = sender as WidgetBase;
            // Widgets without a Tag send no command.
            if (mi != null && mi.Tag != null)
            {
                miw = new MenuItemSandRibbonWrapper(mi);
                ((ICmdConsumer)MainApp.App).HandleCmd(miw);
            }
        }
    }
}
