/*
 * Connects to a database over ODBC, lists its measurement entries in a WinForms ListBox from a
 * lowest-priority background thread, and turns one entry's stored binary blobs into a DataTable of
 * scaled values. ConnectToDatabase must succeed first, because every query runs on the single
 * connection it opens. FillListViewWithFileNames keeps the target list box and the loader thread
 * in static fields, so a later fill or the destruction of the list box's handle can stop an
 * earlier load. GetDataFromInterID reads one series per siDataType through GetValuesOfType, scales
 * some of them and writes each cell at the position DataOrder gives, the same map the results file
 * uses to read the cells back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CalroVex.Utils.MainApp;

namespace CalroVex.Instruments.Rheology.Meldavio.RPA
{
    /// <summary>
    /// Reads Jalsalix measurements over ODBC, lists them in a ListBox from a background thread,
    /// and converts raw blobs to SI units.
    /// </summary>
    public class JalsalixDataConnector
    {
        /// <summary>
        /// Values are sent as integers in queries and counted from 1 (Timemin = 1, GPrimekPa = 11,
        /// Pressure = 18); Pressure's number is never sent, since that series comes from a
        /// different table.
        /// </summary>
        public enum siDataType
        {
            Timemin = 1, FrequenzyHz, KreisfrequenzOmega1ps, AmplitudeGrad, AmplitudePercent, AmplitudeGamma0,
            ShearRatePersec, SPrimedNm, SDoublePrimedNm, SStardNm, GPrimekPa, GDoublePrimekPa, GStarkPa, TanDelta,
            PhaseangleGrad, UpperTemp, LowerTemp, Pressure
        }

        /// <summary>
        /// Shared by every query in this class; it stays null until ConnectToDatabase is called and
        /// is replaced on each call.
        /// </summary>
        private OdbcConnection _connPervasive = null;

        /// <summary>
        /// Static, so all instances share one target list box and one loader; the loader compares
        /// itself with backgroundLoadThread to tell whether a later fill has replaced it.
        /// </summary>
        private static ListBox lvUsing;
        private static Thread backgroundLoadThread = null;

        /// <summary>
        /// Each column index has two keys: the series name used when GetDataFromInterID writes a
        /// row, and the variable name ResultsFileJalsalix uses when it reads that row. The indices
        /// 0 to 19 must match the order in which GetDataFromInterID adds columns. For example,
        /// "gPrimeValues" and "GPrime" both map to 1, which is "Column B".
        /// </summary>
        public static Dictionary<string, int> DataOrder = new Dictionary<string, int>()
        {
            {"kreisfrequenzOmega1ps", 0 },{"AngularFrequency", 0 },
            {"gPrimeValues", 1 },{"GPrime", 1 },
            {"gDobulePrimeValues", 2 }, {"GDoublePrime", 2 },
            {"tanDelta", 3 },{"TanDelta", 3 },
            {"amplitudePercent", 4 },{"PercentStrain", 4 },
            {"sStarValues", 5 },{"OscillatoryTorque", 5 },
            {"gStaralues", 6 },{"GStar", 6 },
            {"phaseangleGrad", 7 }, {"Delta", 7 },
            {"freakValues", 8 }, {"Frequency", 8 },
            {"timeValues", 9 }, {"ZoneTimeSeconds", 9 },
            {"shearRatePersec", 10 }, {"ShearRate", 10 },
            {"sPrimeValues", 11 },{"SPrime", 11 },
            {"sDoublePrimeValues", 12 }, {"SDoublePrime", 12 },
            {"amplitudeGrad", 13 }, {"AmplitudeGrad", 13 },
            {"amplitudeGamma0",14 }, {"OscillationStrain", 14 },
            {"temperatureAverage", 15 }, {"Temperature", 15 },
            {"axialForce", 16 }, {"NormalForce", 16 },
            {"uppertemp",17 }, {"UpperTemp",17 },
            {"lowertemp",18 }, {"LowerTemp",18 },
            {"pressure",19 }, {"Pressure",19 }
        
        };

        /// <summary>
        /// Returns true only when Open succeeds; on failure the exception text is shown in a
        /// message box and false is returned.
        /// </summary>
        public bool ConnectToDatabase(string serverName, string databaseName)
        {
            bool successful = false;
            string connectionString;
            // The ODBC driver name in the connection string depends on whether the process is
            // 64-bit.
            if (Environment.Is64BitProcess)
                connectionString = string.Format("Driver={{Pervasive ODBC Interface}}; ServerName={0}; DBQ={1}; TransportHint=TCP:SPX; ", serverName, databaseName);
            else
                connectionString = string.Format("Driver={{Pervasive ODBC Client Interface}}; ServerName={0}; DBQ={1}; TransportHint=TCP:SPX; ", serverName, databaseName);

            DbProviderFactory factory = DbProviderFactories.GetFactory("System.Data.Odbc");
            // Each call creates a new connection object and replaces the field, even when the open
            // later fails.
            _connPervasive = factory.CreateConnection() as OdbcConnection;
            if (!string.IsNullOrEmpty(connectionString.Trim()))
            {
                if (_connPervasive != null)
                {
                    _connPervasive.ConnectionString = connectionString;

                    try
                    {
                        _connPervasive.Open();
                        successful = true;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Failed to connect to Database with: " + ex.ToString());
                    }
                }
            }
            return successful;
        }

        /// <summary>
        /// Runs a text query and copies the whole result into a new DataTable, whose columns take
        /// their names and .NET types from the reader's schema table. Returns null when there is no
        /// connection; any exception from ExecuteReader reaches the caller.
        /// </summary>
        private DataTable Filltable(string stringQuery)
        {
            DataTable dataTableToReturn = null;
            if ( _connPervasive != null)
            {
                OdbcCommand cmdSource = _connPervasive.CreateCommand();

                cmdSource.CommandType = CommandType.Text;
                cmdSource.CommandText = stringQuery;
                using (OdbcDataReader rdr = cmdSource.ExecuteReader())
                {
                    DataTable dataTableTypes = rdr.GetSchemaTable();

                    dataTableToReturn = new DataTable();
                    // Build the columns
                    if (dataTableTypes != null)
                    {
                        if (dataTableTypes.Rows.Count > 0)
                        {
                            for (int iIndex = 0; iIndex < dataTableTypes.Rows.Count; iIndex++)
                            {                                
                                DataColumn dc = new DataColumn(dataTableTypes.Rows[iIndex]["ColumnName"].ToString(), (Type)(dataTableTypes.Rows[iIndex]["DataType"]));                      
                                // Columns allow DBNull, so null cells from the database are copied
                                // unchanged.
                                dc.AllowDBNull = true;
                                dc.Unique = false;
                                dc.AutoIncrement = false;
                                dataTableToReturn.Columns.Add(dc);
                            }
                        }
                    }
                    // populate the GRID
                    while (rdr.Read())
                    {
                        DataRow drRow = dataTableToReturn.NewRow();
                        for (int colIndex = 0; colIndex < dataTableToReturn.Columns.Count; colIndex++)
                        {
                            // Cells are copied by ordinal, which relies on the built columns
                            // matching the reader's columns one to one.
                            drRow[colIndex] = rdr[colIndex];
                        }                        
                        dataTableToReturn.Rows.Add(drRow);
                    }
                }
                cmdSource.Dispose();
            }            
            return dataTableToReturn;
        }
        
        /// <summary>
        /// Returns at once; the rows appear later, as the background thread adds them through
        /// Invoke. A null list box is ignored.
        /// </summary>
        public void FillListViewWithFileNames(ListBox lv)
        {
            if (lv != null)
            {
                lvUsing = lv;
                // A load still running from an earlier fill is stopped, so its rows are not added
                // a second time.
                if (backgroundLoadThread != null && backgroundLoadThread.IsAlive)
                    backgroundLoadThread.Abort();
                lv.Items.Clear();
                // The load starts only when the connection is open; otherwise the list shows a
                // single text item in place of entries.
                if (_connPervasive != null && (ConnectionState.Open == _connPervasive.State))
                {
                    // Cleanup the background thread when done; subscribed once however often the
                    // same list box is filled.
                    lv.HandleDestroyed -= lv_HandleDestroyed;
                    lv.HandleDestroyed += lv_HandleDestroyed;
                    // Perform the population in a background thread, and attach it to the global thread.
                    // This way it can be cancelled.
                    backgroundLoadThread = new Thread(BackgroundPopulateListView)
                    {
                        Priority = ThreadPriority.Lowest
                    };
                    // The thread runs BackgroundPopulateListView, which uses the static lvUsing
                    // rather than the lv parameter.
                    backgroundLoadThread.Start();

                }
                else
                    lv.Items.Add("NOT CONNECTED");
                // Leaves nothing selected after each refill.
                lv.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Clears lvUsing, which makes the loader skip any further Invoke, and stops the loader if
        /// it is still running.
        /// </summary>
        private void lv_HandleDestroyed(object sender, EventArgs e)
        {
            lvUsing.HandleDestroyed -= lv_HandleDestroyed;
            lvUsing = null;
            if ( backgroundLoadThread != null && backgroundLoadThread.IsAlive)
            {
                backgroundLoadThread.Abort();
                backgroundLoadThread = null;
            }
        }

        /// <summary>
        /// Reads the entry list, then builds one list item per row, running ten more lookups for
        /// each row before handing the item to the UI thread.
        /// </summary>
        private void BackgroundPopulateListView(object obj)
        {
            DataTable dt = null;
            // Captured so the queued UI action can check that this thread is still the current
            // loader.
            Thread loader = Thread.CurrentThread;
            // A stored LimitRange of 1 turns on the date filter; any other value lists every
            // entry.
            object value = App.Prefs.GetUserSetting("JalsalixRPA", "LimitRange", 0);
            if ((int)value == 1)
            {
                DateTime date1 = DateTime.Parse(App.Prefs.GetUserSetting("JalsalixRPA", "DateFrom", "1/1/2013").ToString());
                DateTime date2 = DateTime.Parse(App.Prefs.GetUserSetting("JalsalixRPA", "DateTo", DateTime.Now.ToString()).ToString());

                // If the stored From date is later than the To date, the two are swapped so that
                // BETWEEN still matches the range.
                if (DateTime.Compare(date1, date2) > 0)
                {
                    DateTime m2 = date1;
                    date1 = date2;
                    date2 = m2;
                }

                // Dates are sent as yyyy-MM-dd, and BETWEEN includes both end days. The sidatatype
                // = 11 condition (GPrimekPa) lists only entries that have that series. Newest
                // entries come first, and column 0 is iinterid.
                dt = Filltable("Select DISTINCT p13002.iinterid as iinterid, dtdate, smaster1, sitimetags FROM stt000, p13002, dma002, rda023 WHERE stt000.idIdentcode = p13002.iidentnumber AND p13002.sitag = 7 AND p13002.iinterid = dma002.iinterid AND dma002.iinterid = rda023.iinterid AND rda023.sidatatype = 11 AND dtdate BETWEEN CONVERT('" + date1.ToString("yyyy-MM-dd") + "', SQL_DATE) AND CONVERT('" + date2.ToString("yyyy-MM-dd") + "', SQL_DATE) ORDER BY dtdate DESC");
            }
            else
            {
                // Same query without the date condition.
                dt = Filltable("Select DISTINCT p13002.iinterid as iinterid, dtdate, smaster1, sitimetags FROM stt000, p13002, dma002, rda023 WHERE stt000.idIdentcode = p13002.iidentnumber AND p13002.sitag = 7 AND p13002.iinterid = dma002.iinterid AND dma002.iinterid = rda023.iinterid AND rda023.sidatatype = 11 ORDER BY dtdate DESC");
            }

            if (dt.Rows.Count > 0)
            {
                foreach(DataRow dr in dt.Rows)
                {
                    // The (int) cast requires column 0 to arrive as an Int32. The ten name tokens
                    // come from separate queries, so each row costs ten round trips.
                    FileNameListViewItem listViewItem = new FileNameListViewItem(GetFileNameTokensFromiinterid((int)dr[0]), dr);
                    // Items are added on the UI thread through Invoke; the check skips rows once
                    // the list box is gone, and a row still queued from a load that a later fill
                    // replaced is dropped.
                    if (lvUsing != null && !lvUsing.IsDisposed)
                        lvUsing.Invoke(new Action(() =>
                        {
                            if (backgroundLoadThread == loader)
                                lvUsing.Items.Add(listViewItem);
                        }));
                }
            }
        }

        /// <summary>
        /// Reads one name token from each of ten tables. index.ToString("D2") pads the number, so 1
        /// gives FIN001 and 10 gives FIN010. Tables 1 to 5 supply the column sindex and tables 6 to
        /// 10 supply iindex. Only the first matching row is used and its text is trimmed, and a
        /// table with no row leaves null in that slot. The array always has 10 slots, all null when
        /// there is no connection.
        /// </summary>
        private string[] GetFileNameTokensFromiinterid(int iinterid)
        {
            string[] tokens = new string[10];
            if (_connPervasive != null)
            {
                for (int index = 1; index <= 10; index++)
                {
                    OdbcCommand cmdSource = _connPervasive.CreateCommand();
                    cmdSource.CommandType = CommandType.Text;
                    if (index<6)
                        cmdSource.CommandText = "select sindex from FIN0" + index.ToString("D2") + " where IINTERID=" + iinterid.ToString();
                    else
                        cmdSource.CommandText = "select iindex from FIN0" + index.ToString("D2") + " where IINTERID=" + iinterid.ToString();

                    using (OdbcDataReader rdr = cmdSource.ExecuteReader())
                    {
                        if (rdr.Read())
                            tokens[index - 1] = rdr[0].ToString().Trim();
                    }
                    cmdSource.Dispose();
                }                
            }

            return tokens;
        }

        /// <summary>
        /// Used for the G', G'' and G* series read in kPa, so the output is in Pa, as the column
        /// headings say; for example 1.5 becomes 1500.
        /// </summary>
        List<float> MultiplyByThousand(List<float> arrayIn)
        {
            List<float> fReturn = new List<float>();
            foreach (float f in arrayIn)
                fReturn.Add(f * 1000);
            return fReturn;
        }

        /// <summary>
        /// Divides every value by 57.3, so 114.6 becomes 2.0.
        /// </summary>
        List<float> PhaseAngleGradFix(List<float> arrayIn)
        {
            List<float> fReturn = new List<float>();

            foreach (float f in arrayIn)
                fReturn.Add(f / (float)57.3);

            return fReturn;
        }

        /// <summary>
        /// Divides every value by 0.7486, so 7.486 becomes 10.0; GetDataFromInterID feeds it the
        /// pressure series to get the axial force column.
        /// </summary>
        List<float> kPaToNFix(List<float> arrayIn)
        {
            //kPa/0.7486
            List<float> fReturn = new List<float>();

            foreach (float f in arrayIn)
                fReturn.Add(f / (float)0.7486);

            return fReturn;
        }

        /// <summary>
        /// Multiplies by π/180, so 180 becomes about 3.1416.
        /// </summary>
        List<float> AmpGradeFix(List<float> arrayIn)
        {
            List<float> fReturn = new List<float>();
            foreach (float f in arrayIn)
                fReturn.Add(f * (float)(Math.PI / 180));
            return fReturn;
        }


        // Data Tables processing
        /*************************************************************/

        public DataTable GetDataFromInterID(int interIDSelected)
        {
            // timeValues in minutes
            List<float> timeValues = GetValuesOfType(interIDSelected, siDataType.Timemin);
            // Each series is a separate query on the shared connection, so building one table runs
            // eighteen queries.
            List<float> freakValues = GetValuesOfType(interIDSelected, siDataType.FrequenzyHz);
            List<float> kreisfrequenzOmega1ps = GetValuesOfType(interIDSelected, siDataType.KreisfrequenzOmega1ps);
            List<float> amplitudeGrad = AmpGradeFix(GetValuesOfType(interIDSelected, siDataType.AmplitudeGrad));
            List<float> amplitudePercent = GetValuesOfType(interIDSelected, siDataType.AmplitudePercent);
            List<float> amplitudeGamma0 = GetValuesOfType(interIDSelected, siDataType.AmplitudeGamma0);
            List<float> shearRatePersec = GetValuesOfType(interIDSelected, siDataType.ShearRatePersec);
            List<float> sPrimeValues = GetValuesOfType(interIDSelected, siDataType.SPrimedNm);
            List<float> sDoublePrimeValues = GetValuesOfType(interIDSelected, siDataType.SDoublePrimedNm);
            List<float> sStarValues = GetValuesOfType(interIDSelected, siDataType.SStardNm);
            List<float> gPrimeValues = MultiplyByThousand(GetValuesOfType(interIDSelected, siDataType.GPrimekPa));
            List<float> gDobulePrimeValues = MultiplyByThousand(GetValuesOfType(interIDSelected, siDataType.GDoublePrimekPa));
            List<float> gStaralues = MultiplyByThousand(GetValuesOfType(interIDSelected, siDataType.GStarkPa));
            List<float> tanDelta = GetValuesOfType(interIDSelected, siDataType.TanDelta);
            List<float> phaseangleGrad = PhaseAngleGradFix(GetValuesOfType(interIDSelected, siDataType.PhaseangleGrad));            
            List<float> upperTemp = GetValuesOfType(interIDSelected, siDataType.UpperTemp);
            List<float> lowerTemp = GetValuesOfType(interIDSelected, siDataType.LowerTemp);
            // Pairs lowerTemp[i] with upperTemp[i], so upperTemp must have at least as many values
            // as lowerTemp; 100 and 102 average to 101.
            List<float> temperatureAverage = lowerTemp.Select((t, i) => (upperTemp[i] + t) / 2).ToList();
            List<float> pressure = GetValuesOfType(interIDSelected, siDataType.Pressure);
            // The axial force is derived from the pressure series rather than read from the
            // database.
            List<float> axialForce = kPaToNFix(pressure);

            // create the datatable             
            DataTable dt = new DataTable(interIDSelected.ToString());
            // Only the position of each column matters when DataOrder indexes a row; the heading
            // text is for display.
            dt.Columns.Add("Column A \n Kreis Frequency Omega (ps) \n AngularFrequency");
            dt.Columns.Add("Column B \n G' (Pa) \n GPrime");
            dt.Columns.Add("Column C \n G'' (Pa) \n GDoublePrime");
            dt.Columns.Add("Column D \n Tan Delta () \n TanDelta");
            dt.Columns.Add("Column E \n Amplitude Percent (%) \n PercentStrain");
            dt.Columns.Add("Column F \n S* (Nm) \n OscillatoryTorque");
            dt.Columns.Add("Column G \n G* (Pa) \n GStar");
            dt.Columns.Add("Column H \n Phase Angle Grad \n Delta");
            dt.Columns.Add("Column I \n Frequency (HZ) \n Frequency");
            dt.Columns.Add("Column J \n Step time (min) \n ZoneTimeSeconds (sec)");
            dt.Columns.Add("Column K \n Shear Rate (ps) \n OscillationStrainRate");
            dt.Columns.Add("Column L \n S' (Nm) \n SPrime");
            dt.Columns.Add("Column M \n S'' (Nm) \n SDoublePrime");
            dt.Columns.Add("Column N \n Amplitude Grad \n AmplitudeGrad");
            dt.Columns.Add("Column O \n Amplitude Gamma \n OscillationStrain");
            dt.Columns.Add("Column P \n Average Temperature (C)\n Temperature");
            dt.Columns.Add("Column Q \n AxialForce (N)\n Normal Force");
            dt.Columns.Add("Column R \n Upper Temperature (C)\n UpperTemp");
            dt.Columns.Add("Column S \n Lower Temperature (C)\n LowerTemp");
            dt.Columns.Add("Column T \n pressure (kPa)\n Pressure");


            // The row count follows the G' series. The first fifteen series are indexed without a
            // length check and must be at least that long; the last five fall back to 0 when
            // shorter.
            for (int iIndex = 0; iIndex < gPrimeValues.Count; iIndex++)
            {

                DataRow dr = dt.NewRow();
                dr[DataOrder["kreisfrequenzOmega1ps"]] = kreisfrequenzOmega1ps[iIndex];
                dr[DataOrder["gPrimeValues"]] = gPrimeValues[iIndex];
                dr[DataOrder["gDobulePrimeValues"]] = gDobulePrimeValues[iIndex];
                dr[DataOrder["tanDelta"]] = tanDelta[iIndex];
                dr[DataOrder["amplitudePercent"]] = amplitudePercent[iIndex];
                dr[DataOrder["sStarValues"]] = sStarValues[iIndex];
                dr[DataOrder["gStaralues"]] = gStaralues[iIndex];
                dr[DataOrder["phaseangleGrad"]] = phaseangleGrad[iIndex];
                dr[DataOrder["freakValues"]] = freakValues[iIndex];
                // The time series is stored in minutes, so 2.5 becomes 150 seconds.
                dr[DataOrder["timeValues"]] = timeValues[iIndex] * 60;     // To Sec
                dr[DataOrder["shearRatePersec"]] = shearRatePersec[iIndex];
                dr[DataOrder["sPrimeValues"]] = sPrimeValues[iIndex];
                dr[DataOrder["sDoublePrimeValues"]] = sDoublePrimeValues[iIndex];
                dr[DataOrder["amplitudeGrad"]] = amplitudeGrad[iIndex];
                dr[DataOrder["amplitudeGamma0"]] = amplitudeGamma0[iIndex];
                dr[DataOrder["temperatureAverage"]] = temperatureAverage.Count > iIndex ? temperatureAverage[iIndex] : 0;
                dr[DataOrder["axialForce"]] = axialForce.Count > iIndex ? axialForce[iIndex] : 0;
                dr[DataOrder["UpperTemp"]] = upperTemp.Count > iIndex ? upperTemp[iIndex] : 0;
                dr[DataOrder["LowerTemp"]] = lowerTemp.Count > iIndex ? lowerTemp[iIndex] : 0;
                dr[DataOrder["pressure"]] = pressure.Count > iIndex ? pressure[iIndex] : 0;
                dt.Rows.Add(dr);
            }

            return dt;
        }
        /// <summary>
        /// Gathers one series across all data sets of an entry, ordered by siSetnum. Pressure comes
        /// from RDA003 as 2-byte integers with no type filter, and every other type comes from
        /// RDA023 as 4-byte floats filtered by the enum's number. Each row's siTimeTags is treated
        /// as a running total of values, so a set contributes only up to that total. For example,
        /// totals of 10 and 25 with 12 values in each blob give 10 and then 15 values, 25 in all; a
        /// total not above the count so far adds nothing.
        /// </summary>
        public List<float> GetValuesOfType(int interID, siDataType dataType)
        {
            DataView dv = (dataType != siDataType.Pressure)
                ? Filltable("select bfaData1, siTimeTags, p13002.iinterid as iinterid FROM STT000, P13002, DMA002, RDA023 where RDA023.IINTERID = " + interID.ToString() + " AND STT000.IDIDENTCODE=P13002.IIDENTNUMBER AND P13002.SITAG=7 AND P13002.IINTERID=DMA002.iINTERID AND DMA002.iINTERID=RDA023.IINTERID AND RDA023.siDataType = " + ((int)dataType).ToString() + " order by RDA023.siSetnum").DefaultView
                : Filltable("select bsiaPData,siTimeTags, p13002.iinterid as iinterid FROM STT000, P13002, DMA002, RDA003 where RDA003.IINTERID = " + interID.ToString() + " AND STT000.IDIDENTCODE=P13002.IIDENTNUMBER AND P13002.SITAG=7 AND P13002.IINTERID=DMA002.iINTERID AND DMA002.iINTERID=RDA003.IINTERID order by RDA003.siSetnum").DefaultView;

            List<float> dataAllInOneArray = new List<float>();

            foreach (DataRow row in dv.Table.Rows)
            {
                dataAllInOneArray.AddRange((dataType != siDataType.Pressure)
                    ? Parse4ByteFloatBlobToList((Byte[])row[0], int.Parse(row[1].ToString()) - dataAllInOneArray.Count)
                    : Parse2ByteIntBlobToList((byte[])row[0], int.Parse(row[1].ToString()) - dataAllInOneArray.Count));
            }
            return dataAllInOneArray;
        }

        private List<float> Parse4ByteFloatBlobToList(byte[] dataBlob, int maxNumbersToAdd)
        {
            List<float> toReturn = new List<float>();
            // Steps through the blob four bytes at a time in the machine's byte order, stopping at
            // the end of the blob or once maxNumbersToAdd values are read; zero or a negative
            // limit returns an empty list.
            for (int i = 0; i < dataBlob.Length && maxNumbersToAdd > toReturn.Count; i = i + 4)
                toReturn.Add(BitConverter.ToSingle(dataBlob, i));
            return toReturn;
        }

        private List<float> Parse2ByteIntBlobToList(byte[] dataBlob, int maxNumbersToAdd)
        {
            List<float> toReturn = new List<float>();
            // Reads signed 16-bit values two bytes at a time and widens each to float, under the
            // same limit rule as the 4-byte reader.
            for (int i = 0; i < dataBlob.Length && maxNumbersToAdd > toReturn.Count; i = i + 2)
                toReturn.Add(BitConverter.ToInt16(dataBlob, i));
            return toReturn;
        }
    }
}
