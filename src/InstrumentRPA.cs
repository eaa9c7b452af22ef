/*
 * Exposes the instrument to the host application, which runs nothing on hardware but loads results
 * from a database. The ribbon's Connect command reaches HandleCmd(MenuItemWrapper), which shows a
 * connection dialog, asks the host for its history view, then connects and fills the history list
 * box. That list box is only set once GetOwnerDrawnPane has built the History panel.
 * Double-clicking a listed file fetches its table by id and raises NewResults with a new results
 * file. Whether a test is running depends only on whether RunTest has stored a document that
 * StopTest has not yet cleared.
 */
namespace CalroVex.Instruments.Rheology.Meldavio.RPA
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    using CalroVex.Utils;
    using CalroVex.CommonComponents.ResultsHandler;
    using CalroVex.CommonComponents.ResultsHandler.InstrumentGeneral;
    using CalroVex.CommonComponents.Variables;
    using System.Data;
    using CalroVex.CommonComponents.General;
    using System.Linq;
    using CalroVex.UI;

    /// <summary>
    /// Represents the Jalsalix insturment.
    /// </summary>
    public class InstrumentRPA : IInstrument, IInstrumentProcedure, ICmdConsumer, INavigationProvider
    {
        /// <summary>
        /// queue of CmdStruct objects for UI asynchrous activity
        /// </summary>
        private List<object> _uiRequestQue;

        /// <summary>
        /// file being run
        /// </summary>
        private IAppDoc _runningFile;

        #region public IInstrument interface.

        /// <summary>
        /// results file (currently being run)
        /// </summary>
        public ResultsFile Results
        {
            get
            {
                // Only a running document that implements IResultsDoc exposes results; any other
                // document, or none, yields null.
                if (_runningFile != null && _runningFile is IResultsDoc)
                    return ((IResultsDoc)_runningFile).Results;
                else
                    return null;
            }
        }

        /// <summary>
        /// Raised only from the list box double-click handler, and only when a subscriber is
        /// attached.
        /// </summary>
        public event EventHandler<NewResultsEventArgs> NewResults;
        #region UIRequests
        /// <summary>
        /// handle ribbon/UI activities
        /// the object returned is instrument-specific
        /// object returned in instrument's library must implement a known interface if it is to be cast and used
        /// </summary>
        public object RibbonAdditions
        {
            get
            {
                // have to cast Ribbon as object here.
                // if want to pass in something not of object base type to a object parameter, it cannot be null and thus
                // don't allow MainApp.ExecuteInvoke to be called if get null
                InstrumentRibbonRPA ribbon = new InstrumentRibbonRPA();
                // Zero opacity keeps the brief Show below from appearing on screen.
                ribbon.Opacity = 0.0;
                ribbon.Show();
                ribbon.Hide();
                // Only the ribbon control leaves this getter; every read builds a new form and so
                // a separate ribbon.
                Divelements.SandRibbon.Ribbon retVal = ribbon.ribbonMirenorRPA;

                return retVal;
            }
        }

        /// <summary>
        /// Hands out queued UI requests one per call and returns null once the queue is empty.
        /// </summary>
        public object GetUIRequest()
        {
            object retVal = null;

            //UI request gets created when app wants to setup UI
            //
            if (_uiRequestQue == null)
            {
                //add ribbons to QUE
                //
                _uiRequestQue = new List<object>() { RibbonAdditions };
            }

            // Requests leave from the front, in the order they were queued.
            if (_uiRequestQue.Count > 0)
            {
                retVal = _uiRequestQue[0];
                _uiRequestQue.RemoveAt(0);
            }
            return retVal;
        }
        #endregion

        #region experiments
        /// <summary>
        /// returns true if instrument can create new experiments
        /// </summary>
        public bool CanCreateExperiments
        {
            get
            {
                // no
                return false;
            }
        }

        /// <summary>
        /// call this to creat a new experiment, should check CanCreateExperiments first
        /// </summary>
        /// <returns>new file with default geometry, procedure and sample</returns>
        public ResultsFile CreateExperiment()
        {
            // CanCreateExperiments is not consulted here, so this builds a file even though that
            // flag is false.
            ResultsFile retVal = new ResultsFile();

            retVal.Geometry = new Geometry();
            retVal.Procedure = new Procedure();
            retVal.CreateDefaultSample();
            return retVal;
        }
        #endregion

        /// <summary>
        /// type of instrument
        /// </summary>
        public InstrumentType InstrumentType => InstrumentType.DiamondRPA;

        [Localizable(false)]
        public string InstrumentTypeName => "RPA";

        public string Name => "RPA";

        public string SerialNumber => "NONE";

        public string ConnectionPoint => "192.168.1.1";

        public void CloseConnection()
        {
            return;
        }

        public IAppViewFactory AppViewFactory { get; set; }

        public bool CanRun
        {
            get
            {
                // not while running already
                return (_runningFile == null);
            }
        }

        /// <summary>
        /// Stores the document as the running file without checking CanRun, so a second call
        /// overwrites the first document without ending its run.
        /// </summary>
        public bool RunTest(IAppDoc runDoc)
        {
            _runningFile = runDoc;
            return true;
        }

        /// <summary>
        /// With nothing running, only true is returned; stopOnError is not used.
        /// </summary>
        public bool StopTest(bool stopOnError = false)
        {
            if (_runningFile != null)
            {
                // kill the dataset
                ((IResultsDocEx)_runningFile).EndRun(true);
                _runningFile = null;
            }
            return true;
        }

        public bool IsRunning
        {
            get
            {
                return (_runningFile != null);
            }
        }

        public bool IsOnline => true;

        public bool IsMaster => true;

        public UserLevels UserLevel { get; set; }
        public RunState RunState
        {
            get
            {
                if (_runningFile != null)
                    return RunState.RunContinuousForever;    // fake this to keep controls from going to configure

                else
                    return RunState.Configuring;
            }
        }

        public bool IsBusy
        {
            // Always false; assignments are discarded.
            get { return false; }
            set { }
        }

        /// <summary>
        /// Handlers are neither stored nor raised, so subscribing has no effect.
        /// </summary>
        public event EventHandler<RunStateEventArgs> RunStateChanged
        {
            add { }
            remove { }
        }

        public bool SingleInstanceOnly => false;

        public void ProcedureGeometryChanged(Procedure procedure)
        {
            return;
        }

        /// <summary>
        /// Each read constructs a new factory with its own list of procedures.
        /// </summary>
        public IProcedureFactory ProcedureFactory => new ProcedureFactoryJalsalix();

        public void ProcedureCreated(Procedure procedure)
        {
            return;
        }

        /// <summary>
        /// Returns true only for ConnectDataBase, after enabling it; any other command is left
        /// unchanged and false is returned.
        /// </summary>
        public bool TweakMenuItem(MenuItemWrapper mi)
        {
            bool retVal = false;
            switch (mi.MenuCmd)
            {
                case "ConnectDataBase":
                    mi.Enabled = true;
                    retVal = true;
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Handles no string commands: false for every input.
        /// </summary>
        public bool HandleCmd(string command, string parameter)
        {
            bool retVal = false;

            return retVal;
        }

        public bool HandleCmd(MenuItemWrapper mi)
        {
            bool retVal = false;
            switch (mi.MenuCmd)
            {
                // This string matches the Tag of the ribbon's Connect button.
                case "ConnectDataBase":
                    DatabaseConectorDialog dbConnectDialog = new DatabaseConectorDialog();
                    // Cancelling leaves the result false and connects nothing.
                    if (DialogResult.OK == dbConnectDialog.ShowDialog())
                    {
                        // The history view is requested before the list box check below, which
                        // only passes once GetOwnerDrawnPane has built the History panel.
                        ICmdConsumer handler = MainApp.App as ICmdConsumer;
                        if (handler != null)
                            handler.HandleCmd(new MenuItemWrapper("ViewHistoryManager"));

                        // True only when the list box exists and the connection and fill have both
                        // run.
                        if (_listBoxFileNames != null)
                        {
                            _dbConnect.ConnectToDatabase(dbConnectDialog.ServerName, dbConnectDialog.DatabaseName);
                            _dbConnect.FillListViewWithFileNames(_listBoxFileNames);
                            retVal = true;
                        }
                    }
                    break;
                    
            }
            return retVal;
        }

        public bool ShouldShowContext(string contextKey)
        {
            bool retVal = false;

             // String switches compare ordinally and case-sensitively, so only exactly History is
             // shown.
             switch (contextKey)
            {
                case "History":
                    retVal = true;
                    break;
                 }

            return retVal;
        }

        public bool IsPaneOwnerDrawn(string contextKey)
        {
            bool retVal = false;

             switch (contextKey)
            {
                case "History":
                    retVal = true;
                    break;
            }
            
            return retVal;
        }

        /// <summary>
        /// Built with the instrument and reused for every connection and every lookup by id.
        /// </summary>
        private JalsalixDataConnector _dbConnect = new JalsalixDataConnector();
        #region private members
        /// <summary>
        /// Null until GetOwnerDrawnPane builds a History panel; each such call points it at the
        /// newest panel's list.
        /// </summary>
        private ListBox _listBoxFileNames;
        #endregion


        /// <summary>
        /// Each History call builds a new panel and rebinds the list box field, so an earlier
        /// panel's list box keeps its handlers but no longer receives connection fills.
        /// </summary>
        public object GetOwnerDrawnPane(object container, string contextKey, out bool addedByOwner, out object toolStrip)
        {
            object retVal = null;
            // For every key, including unknown ones, the pane is not added by the owner and no
            // tool strip is supplied.
            addedByOwner = false;
            toolStrip = null;

            switch (contextKey)
            {
                case "History":
                    DatabaseHistoryPanel dbhistoryPanel = new DatabaseHistoryPanel();
                    _listBoxFileNames = dbhistoryPanel.ListBoxFileNames;
                    _listBoxFileNames.MouseDoubleClick += _listBoxFileNames_MouseDoubleClick;
                    System.Windows.Forms.ContextMenuStrip contextMenuStripHistory = new System.Windows.Forms.ContextMenuStrip();
                    System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemFormat = new System.Windows.Forms.ToolStripMenuItem("Format Filename");

                    ToolStripMenuItemFormat.Click += menuItem_Click;
                    ToolStripMenuItemFormat.Name = "Format Filename";
                    contextMenuStripHistory.Items.Add(ToolStripMenuItemFormat);
                    _listBoxFileNames.ContextMenuStrip = contextMenuStripHistory;
                    // The template is static on FileNameListViewItem, so it governs the text of
                    // every item in every panel at once.
                    FileNameListViewItem.TokenFormatString = MainApp.App.Prefs.GetUserSetting("JalsalixRPA", "FileNameTemplate", "<DATE><COMMENT><INT1><INT2><INT3><INT4><INT5><NUMBEROFPOINTS><INTERNALID><COMPANYNAME><INSTRUMENTTYPE><COMP><UNKNOWN1><REDDY>").ToString();
                    retVal = dbhistoryPanel;
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Acts only when the last item is a FileNameListViewItem; otherwise the click does
        /// nothing.
        /// </summary>
        private void menuItem_Click(object sender, EventArgs e)
        {
            if (_listBoxFileNames.Items.Count > 0 && _listBoxFileNames.Items[_listBoxFileNames.Items.Count - 1] is FileNameListViewItem)
            {
                // The dialog previews the selected item if it is a FileNameListViewItem, otherwise
                // the last item; with three items and none selected, the third is used.
                FormatFileNameDisplayDialog dlg = new FormatFileNameDisplayDialog( _listBoxFileNames.SelectedItem != null && _listBoxFileNames.SelectedItem is FileNameListViewItem ? _listBoxFileNames.SelectedItem as FileNameListViewItem
                                             : _listBoxFileNames.Items[_listBoxFileNames.Items.Count - 1] as FileNameListViewItem);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    FileNameListViewItem.TokenFormatString = dlg.FileNameTemplate;
                    // Clearing and re-adding the same items makes the list box take each entry's
                    // text again under the new template; the selection is lost.
                    var items = _listBoxFileNames.Items.Cast<Object>().ToList();
                    _listBoxFileNames.Items.Clear();

                    foreach (var item in items)
                        _listBoxFileNames.Items.Add(item);
                }

            }
        }

        private void _listBoxFileNames_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // The sender check ignores double-clicks on list boxes from earlier panels, which no
            // longer match the field.
            if (sender == _listBoxFileNames && _listBoxFileNames.SelectedItem != null && _dbConnect != null)
            {
                FileNameListViewItem FSelectedItem = _listBoxFileNames.SelectedItem as FileNameListViewItem;

                // The Tag must be a boxed int for the cast below; any other type throws inside the
                // try, so the cursor is still restored.
                if (FSelectedItem != null && FSelectedItem.Tag != null)
                {
                    var cursorSave = MainApp.App.MainForm.Cursor;
                    MainApp.App.MainForm.Cursor = Cursors.WaitCursor;
                    try
                    {
                        // Runs on the UI thread under a wait cursor, which is restored even if it
                        // throws.
                        DataTable dTable = _dbConnect.GetDataFromInterID((int)FSelectedItem.Tag);

                        // Plain Shift only: Shift held with Ctrl does not match, and either way
                        // the results are still raised below.
                        if (Control.ModifierKeys == Keys.Shift)
                        {
                            PrintAndDisplayTableDialog TempTableViewer = new PrintAndDisplayTableDialog(dTable);
                            TempTableViewer.Show();
                        }

                        // With no subscriber the table is fetched, and shown under Shift, but no
                        // results file is built.
                        if (NewResults != null)
                        {
                            ResultsDocDefaultViewType viewType = ResultsDocDefaultViewType.Graph;
                            // Tagged with the DiamondRPA type the instrument reports.
                            ResultsFileJalsalix resultsFile = new ResultsFileJalsalix(InstrumentType.DiamondRPA);
                            // Dots become underscores before invalid path characters are removed,
                            // so an item shown as run.01 is named run_01.
                            resultsFile.Name = FileUtils.RemoveInvalidPathChars(FSelectedItem.ToString().Replace('.', '_'), false);
                            resultsFile.DataTable = dTable;
                            NewResults(this, new NewResultsEventArgs(resultsFile, viewType, true, false, false, true));
                        }
                    }
                    finally
                    {
                        MainApp.App.MainForm.Cursor = cursorSave;
                    }
                }
            }
        }

        #endregion
    }
}
