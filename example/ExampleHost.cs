// Example host: does the host application's part for the RPA plug-in and no more. It shows the
// plug-in's ribbon, routes ribbon commands to the instrument, docks the History pane when asked
// and prints each results file the instrument hands over.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CalroVex.CommonComponents.ResultsHandler;
using CalroVex.CommonComponents.ResultsHandler.InstrumentGeneral;
using CalroVex.CommonComponents.Variables;
using CalroVex.Instruments.Rheology.Meldavio.RPA;
using CalroVex.UI;

namespace ExampleHost
{
    /// <summary>
    /// Owns the window and the one instrument for the whole run. The instrument's command,
    /// navigation and UI roles are reached by casting it, so an instrument that lacks ICmdConsumer
    /// or INavigationProvider throws InvalidCastException on the first command.
    /// </summary>
    public class ExampleHostApp : MainApplication
    {
        private readonly Panel _paneContainer = new Panel { Dock = DockStyle.Fill };
        private Control _historyPane;

        public ExampleHostApp()
        {
            MainApp.App = this;
            Instrument = new InstrumentRPA();
            MainForm = new Form { Text = "Example host", ClientSize = new Size(900, 600) };
            // The fill panel is added before the ribbon. WinForms docks controls from the back of
            // the z-order forward, so the ribbon claims the top strip first and the panel fills
            // what is left. In the reverse order the panel would cover the ribbon.
            MainForm.Controls.Add(_paneContainer);
            // Only the first UI request is taken. It is cast to Control so that it can be docked.
            Control ribbon = (Control)Instrument.GetUIRequest();
            ribbon.Dock = DockStyle.Top;
            MainForm.Controls.Add(ribbon);
            Instrument.NewResults += (sender, e) => Print(e.Results);
        }

        public IInstrument Instrument { get; }

        public override bool TweakMenuItem(MenuItemWrapper mi)
        {
            return ((ICmdConsumer)Instrument).TweakMenuItem(mi);
        }

        public override bool HandleCmd(MenuItemWrapper mi)
        {
            // The host handles this command itself, so it never reaches the instrument.
            if (mi.MenuCmd == "ViewHistoryManager")
                return ShowHistoryPane();
            ICmdConsumer consumer = (ICmdConsumer)Instrument;
            // Every other command gets a tweak pass before it is handled, and the result of that
            // pass is ignored.
            consumer.TweakMenuItem(mi);
            return consumer.HandleCmd(mi);
        }

        private bool ShowHistoryPane()
        {
            INavigationProvider navigation = (INavigationProvider)Instrument;
            // Returns false, leaving the command unhandled, unless the instrument both wants the
            // History context shown and draws its pane itself.
            if (!navigation.ShouldShowContext("History") || !navigation.IsPaneOwnerDrawn("History"))
                return false;
            // The pane is built once and cached, so later requests just return true.
            if (_historyPane == null)
            {
                bool addedByOwner;
                object toolStrip;
                _historyPane = (Control)navigation.GetOwnerDrawnPane(_paneContainer, "History", out addedByOwner, out toolStrip);
                _historyPane.Dock = DockStyle.Fill;
                // The pane is added to the container only when the owner has not already placed it
                // there.
                if (!addedByOwner)
                    _paneContainer.Controls.Add(_historyPane);
            }
            return true;
        }

        private static void Print(ResultsFile file)
        {
            Console.WriteLine("Results file: " + file.Name);
            // For example, a zone named "Cure" with 2 points prints Zone "Cure": 2 points, then
            // one line per variable: its display name, then its values in point order, joined by
            // ", ".
            foreach (ResultsZone zone in file.Zones)
            {
                Console.WriteLine("Zone \"{0}\": {1} points", zone.Name, zone.Matrix.PointCount);
                foreach (Guid variable in zone.Matrix.Variables)
                    Console.WriteLine("  {0}: {1}", VariableRegistry.GetDisplayName(variable),
                        string.Join(", ", Enumerable.Range(0, zone.Matrix.PointCount).Select(i => zone.Matrix.GetValue(variable, i))));
            }
        }

        /// <summary>
        /// Windows Forms needs a single-threaded apartment on its UI thread.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.Run(new ExampleHostApp().MainForm);
        }
    }
}
