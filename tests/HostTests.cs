/*
 * Drives the plug-in through the example host as a user would: click the ribbon's Connect button,
 * answer the database dialog, wait for the history list, then format, read or open its items. Each
 * test shows a new host main form and disposes it afterwards. Modal dialogs are answered by
 * Ui.WhenShown callbacks registered before the click that opens them. Tests run one at a time
 * because they share the open-forms list and the static FileNameListViewItem.TokenFormatString.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CalroVex.CommonComponents.ResultsHandler;
using CalroVex.CommonComponents.ResultsHandler.InstrumentGeneral;
using CalroVex.CommonComponents.Variables;
using CalroVex.Instruments.Rheology.Meldavio.RPA;
using CalroVex.UI;
using ExampleHost;
using Xunit;
using siDataType = CalroVex.Instruments.Rheology.Meldavio.RPA.JalsalixDataConnector.siDataType;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Meldavio.RPA.Tests
{
    /// <summary>The plug-in's jobs in the example host, as a user starts them.</summary>
    public class HostTests : IDisposable
    {
        private readonly ExampleHostApp _host = new ExampleHostApp();

        public HostTests()
        {
            _host.MainForm.Show();
        }

        public void Dispose()
        {
            _host.MainForm.Dispose();
        }

        /// <summary>Clicks the ribbon's Connect button and answers the dialog with answer.</summary>
        private void ClickConnect(Action<Form> answer)
        {
            // The callback must be registered first, because PerformClick blocks in the dialog's
            // modal loop, and the timer tick inside that loop is what answers the dialog.
            bool shown = false;
            Ui.WhenShown(form => form is DatabaseConectorDialog, form => { shown = true; answer(form); });
            Ui.Find<Button>(_host.MainForm, button => button.Text == "Connect").PerformClick();
            Assert.True(shown);
        }

        private ListBox Connect(string database, int expectedItems)
        {
            ClickConnect(dialog =>
            {
                dialog.Controls["textBoxDatabaseName"].Text = database;
                dialog.DialogResult = DialogResult.OK;
            });
            // The list may fill after Connect returns, so WaitFor pumps messages until the
            // expected count is reached. WaitFor does not fail on timeout, which leaves that check
            // to the caller's assertions.
            ListBox list = Ui.Find<DatabaseHistoryPanel>(_host.MainForm).ListBoxFileNames;
            Ui.WaitFor(() => list.Items.Count == expectedItems);
            return list;
        }

        /// <summary>A measurement the listing shows: one with G' values.</summary>
        private static void AddListed(TestDatabase db, int id, string date, string comment)
        {
            // Only measurements with G' values are listed, so one point with one G' value in set 1
            // is enough.
            db.AddMeasurement(id, date, comment, 1);
            db.AddValues(id, siDataType.GPrimekPa, 1, 1f);
        }

        [Fact]
        public void RibbonConnectOpensTheDialogAndCancelLeavesAllAsItWas()
        {
            ClickConnect(dialog => dialog.DialogResult = DialogResult.Cancel);
            Assert.Null(Ui.Find<DatabaseHistoryPanel>(_host.MainForm));
        }

        [Fact]
        public void HistoryPaneComesWithItsListBoxAndFormatFilenameMenu()
        {
            Assert.True(_host.HandleCmd(new MenuItemWrapper("ViewHistoryManager")));
            ListBox list = Ui.Find<DatabaseHistoryPanel>(_host.MainForm).ListBoxFileNames;
            Assert.NotNull(list.ContextMenuStrip.Items["Format Filename"]);
            Assert.StartsWith("<DATE><COMMENT>", FileNameListViewItem.TokenFormatString);
        }

        [Fact]
        public void ConnectListsMeasurementsWithGPrimeNewestFirst()
        {
            using (TestDatabase db = new TestDatabase())
            {
                AddListed(db, 1, "2026-01-05", "older");
                AddListed(db, 2, "2026-03-07", "newer");
                // A second G' set for measurement 2 must not give it a second entry. Measurement 3
                // has only time values and is left out, so the list has two items.
                db.AddValues(2, siDataType.GPrimekPa, 2, 1f);
                db.AddMeasurement(3, "2026-02-01", "no G'", 1);
                db.AddValues(3, siDataType.Timemin, 1, 1f);
                // These company and first-integer values exist for measurement 2 only. The
                // company's trailing space is expected to be trimmed, and measurement 1 gives
                // empty tokens.
                db.Execute("INSERT INTO FIN001 VALUES (?, ?)", 2, "Acme ");
                db.Execute("INSERT INTO FIN006 VALUES (?, ?)", 2, 42);

                ListBox list = Connect(db.FilePath, 2);

                // The template is static and read when each item is turned into text, so setting
                // it after loading still changes the strings compared below, where newest first
                // puts 2 before 1.
                FileNameListViewItem.TokenFormatString = "<COMMENT>|<COMPANYNAME>|<INT1>|<INTERNALID>";
                Assert.Equal(new[] { "newer|Acme|42|2", "older|||1" }, list.Items.Cast<object>().Select(item => item.ToString()));
            }
        }

        [Fact]
        public void FormatFilenameShowsTheItemAndAppliesTheNewTemplateToEveryItem()
        {
            using (TestDatabase db = new TestDatabase())
            {
                AddListed(db, 1, "2026-01-05", "first");
                AddListed(db, 2, "2026-03-07", "second");
                ListBox list = Connect(db.FilePath, 2);
                FileNameListViewItem.TokenFormatString = "<COMMENT>";
                // Because the list is newest first, index 1 is the older measurement, "first", and
                // the dialog's sample shows it under the current template.
                list.SelectedIndex = 1;
                string sample = null;
                Ui.WhenShown(form => form is FormatFileNameDisplayDialog, form =>
                {
                    sample = form.Controls["labelSample"].Text;
                    form.Controls["textBoxTemplate"].Text = "<INTERNALID>:<COMMENT>";
                    form.DialogResult = DialogResult.OK;
                });

                list.ContextMenuStrip.Items["Format Filename"].PerformClick();

                Assert.Equal("first", sample);
                // OK applies the new template to every item, not only the selected one.
                Assert.Equal(new[] { "2:second", "1:first" }, list.Items.Cast<object>().Select(item => item.ToString()));
            }
        }

        [Fact]
        public void DoubleClickHandsTheMeasurementToTheHostAsAResultsFile()
        {
            using (TestDatabase db = new TestDatabase())
            {
                // The comment "run.1" becomes the file name "run_1". Every type gets 1.5 and 2.5,
                // so point 1 holds 2.5 kPa of G', expected as 2500 Pa.
                db.AddMeasurement(1, "2026-01-05", "run.1", 2);
                db.AddAllValues(1, 1, type => new[] { 1.5f, 2.5f });
                db.AddPressure(1, 1, 100, 200);
                ListBox list = Connect(db.FilePath, 1);
                FileNameListViewItem.TokenFormatString = "<COMMENT>";
                ResultsFile file = null;
                _host.Instrument.NewResults += (sender, e) => file = e.Results;
                list.SelectedIndex = 0;

                // OnMouseDoubleClick is protected, so the test calls it through reflection to
                // raise the list's double-click as a left double click would.
                typeof(Control).GetMethod("OnMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(list, new object[] { new MouseEventArgs(MouseButtons.Left, 2, 1, 1, 0) });

                Assert.Equal("run_1", file.Name);
                Assert.Equal(InstrumentType.DiamondRPA, file.InstrumentType);
                ResultsZone zone = Assert.Single(file.Zones);
                Assert.Equal("Database Entry", zone.Name);
                Assert.Equal(2, zone.Matrix.PointCount);
                Assert.Equal(2500f, zone.Matrix.GetValue(VariableConstants.GPrime, 1));
                Assert.Equal(200f, zone.Matrix.GetValue(JalsalixVariableConstants.Pressure, 1));
            }
        }

        [Fact]
        public void AFailedConnectionIsReportedAndListedAsNotConnected()
        {
            bool reported = false;
            // The error box is matched by its type name and closed so the connection attempt can
            // go on.
            Ui.WhenShown(form => form.GetType().Name == "MessageBoxForm", form => { reported = true; form.Close(); });

            ListBox list = Connect("/nonexistent/rpa.db", 1);

            Assert.True(reported);
            Assert.Equal("NOT CONNECTED", list.Items[0]);
        }
    }
}
