/*
 * Builds a rheology results file from the DataTable that JalsalixDataConnector.GetDataFromInterID
 * produces, and serialises it. Assigning DataTable adds one isothermal zone, registers nineteen
 * variables on its matrix, allocates one point per table row and copies each cell by its DataOrder
 * position. Three torque series are divided by 10 on the way, and text that does not parse leaves
 * the point unset. FastRead and FastWrite wrap the base class's serialisation in a header carrying
 * ObjectTypeId and Version, under a lock on Key.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using CalroVex.CommonComponents.ResultsHandler;
using CalroVex.CommonComponents.ResultsHandler.InstrumentGeneral;
using CalroVex.CommonComponents.Variables;
using CalroVex.CommonComponents.General.FastSerialization;
using CalroVex.CommonComponents.RheologyGeneral;
using CalroVex.CommonComponents.General;


namespace CalroVex.Instruments.Rheology.Meldavio.RPA
{
    /// <summary>
    /// Results file for the Jalsalix RPA: builds one isothermal zone from a database table and
    /// serialises through the base ResultsFile inside its own versioned envelope.
    /// </summary>
    class ResultsFileJalsalix : ResultsFile
    {
        #region Public Properties

        /// <summary>
        /// Fixed for this class, whatever instrument type the constructor receives.
        /// </summary>
        public override InstrumentRange InstrumentRange
        {
            get
            {
                return InstrumentRange.Jalsalix;
            }
        }
        #endregion

        public ResultsFileJalsalix(InstrumentType typeInstrument) : base()
        {
            // Jalsalix-specific variables must be registered before any zone adds SPrime,
            // SDoublePrime, UpperTemp, LowerTemp or Pressure to a matrix.
            JalsalixVariableLoader.Instance.EnsureLoaded();
            InstrumentType = typeInstrument;
        }

        /// <summary>
        /// Takes all the data in the datatable and adds it into the results stack 
        /// The datatable colums/ rows are normalized to this stack index - via the ordereddictionary (DataOrder) 
        /// </summary>
        public DataTable DataTable
        {
            // Every assignment adds a new zone, so assigning twice leaves two zones in the file.
            set 
            {
                ResultsZone zone = AddZone(ProcedureType.Isothermal, AddDefaultVariables.None, FromExperiment.Yes, false, false);
                zone.Matrix.AddVariable(VariableConstants.AngularFrequency, ValueStorageType.Instrument);
                zone.Matrix.AddVariable(VariableConstants.GPrime, ValueStorageType.Instrument);
                zone.Matrix.AddVariable(VariableConstants.GDoublePrime, ValueStorageType.Instrument);
                zone.Matrix.AddVariable(VariableConstants.TanDelta, ValueStorageType.Instrument);
                zone.Matrix.AddVariable(VariableConstants.OscillatoryTorque, ValueStorageType.Instrument);
                zone.Matrix.AddVariable(VariableConstants.GStar, ValueStorageType.Instrument);
                zone.Matrix.AddVariable(VariableConstants.Delta, ValueStorageType.Instrument);
                zone.Matrix.AddVariable(VariableConstants.Frequency, ValueStorageType.Instrument);
                zone.Matrix.AddVariable(VariableConstants.ZoneTimeSeconds, ValueStorageType.Instrument);
                zone.Matrix.AddVariable(VariableConstants.OscillatoryStrainRate, ValueStorageType.Instrument);
                zone.Matrix.AddVariable(VariableConstants.OscillatoryStrain, ValueStorageType.Instrument);
                zone.Matrix.AddVariable(VariableConstants.OscillatoryDisplacementCommanded, ValueStorageType.Instrument);
                zone.Matrix.AddVariable(VariableConstants.Temperature, ValueStorageType.Instrument);
                zone.Matrix.AddVariable(VariableConstants.NormalForce, ValueStorageType.Instrument);
                zone.Matrix.AddVariable(JalsalixVariableConstants.SPrime, ValueStorageType.Instrument);
                zone.Matrix.AddVariable(JalsalixVariableConstants.SDoublePrime, ValueStorageType.Instrument);
                zone.Matrix.AddVariable(JalsalixVariableConstants.UpperTemp, ValueStorageType.Instrument);
                zone.Matrix.AddVariable(JalsalixVariableConstants.LowerTemp, ValueStorageType.Instrument);
                zone.Matrix.AddVariable(JalsalixVariableConstants.Pressure, ValueStorageType.Instrument);                
                
                // Called after all measured variables are registered, so the calculated variables
                // can be based on them.
                zone.Matrix.AddAvailableCalculatedVariables();

                // An empty table leaves a zone that has variables but no points and keeps its
                // default name.
                if (value.Rows.Count > 0)
                {
                    // Allocates every point before the loop, so iMatrixIndex runs from 0 to
                    // Rows.Count - 1.
                    zone.Matrix.AddPoint(value.Rows.Count);
                    zone.Name = "Database Entry";
                    
                    int iMatrixIndex = 0;
                    foreach (DataRow drRow in value.Rows)
                    {

                        // Columns are looked up by position through DataOrder, so the table must
                        // follow the column layout built by
                        // JalsalixDataConnector.GetDataFromInterID.
                        SetMatrixValue(zone.Matrix, drRow[JalsalixDataConnector.DataOrder["AngularFrequency"]].ToString(), VariableConstants.AngularFrequency, iMatrixIndex);
                        SetMatrixValue(zone.Matrix, drRow[JalsalixDataConnector.DataOrder["GPrime"]].ToString(), VariableConstants.GPrime, iMatrixIndex);
                        SetMatrixValue(zone.Matrix, drRow[JalsalixDataConnector.DataOrder["GDoublePrime"]].ToString(), VariableConstants.GDoublePrime, iMatrixIndex);
                        SetMatrixValue(zone.Matrix, drRow[JalsalixDataConnector.DataOrder["TanDelta"]].ToString(), VariableConstants.TanDelta, iMatrixIndex);
                        
                        float parsResult;
                        // A numeric torque is divided by 10, so 25 becomes 2.5; text that does not
                        // parse is passed on unchanged, and SetMatrixValue then skips it.
                        SetMatrixValue(zone.Matrix, float.TryParse(drRow[JalsalixDataConnector.DataOrder["OscillatoryTorque"]].ToString(),  out parsResult) ? (parsResult / 10f).ToString() : drRow[JalsalixDataConnector.DataOrder["OscillatoryTorque"]].ToString(), VariableConstants.OscillatoryTorque, iMatrixIndex);
                        
                        SetMatrixValue(zone.Matrix, drRow[JalsalixDataConnector.DataOrder["GStar"]].ToString(), VariableConstants.GStar, iMatrixIndex);
                        SetMatrixValue(zone.Matrix, drRow[JalsalixDataConnector.DataOrder["Delta"]].ToString(), VariableConstants.Delta, iMatrixIndex);
                        SetMatrixValue(zone.Matrix, drRow[JalsalixDataConnector.DataOrder["Frequency"]].ToString(), VariableConstants.Frequency, iMatrixIndex);
                        SetMatrixValue(zone.Matrix, drRow[JalsalixDataConnector.DataOrder["ZoneTimeSeconds"]].ToString(), VariableConstants.ZoneTimeSeconds, iMatrixIndex);
                        
                        // The ShearRate column is stored as the oscillatory strain rate.
                        SetMatrixValue(zone.Matrix, drRow[JalsalixDataConnector.DataOrder["ShearRate"]].ToString(), VariableConstants.OscillatoryStrainRate, iMatrixIndex);

                        // S' and S'' get the same division by 10 as the torque.
                        SetMatrixValue(zone.Matrix, float.TryParse(drRow[JalsalixDataConnector.DataOrder["SPrime"]].ToString(),  out parsResult) ? (parsResult / 10f).ToString() : drRow[JalsalixDataConnector.DataOrder["SPrime"]].ToString(), JalsalixVariableConstants.SPrime, iMatrixIndex);
                        
                        SetMatrixValue(zone.Matrix, float.TryParse(drRow[JalsalixDataConnector.DataOrder["SDoublePrime"]].ToString(),  out parsResult) ? (parsResult / 10f).ToString() : drRow[JalsalixDataConnector.DataOrder["SDoublePrime"]].ToString(), JalsalixVariableConstants.SDoublePrime, iMatrixIndex);
                        
                        // The AmplitudeGrad column, already multiplied by π/180 in the connector,
                        // is stored as the commanded oscillatory displacement.
                        SetMatrixValue(zone.Matrix, drRow[JalsalixDataConnector.DataOrder["AmplitudeGrad"]].ToString(), VariableConstants.OscillatoryDisplacementCommanded, iMatrixIndex); 
                        SetMatrixValue(zone.Matrix, drRow[JalsalixDataConnector.DataOrder["OscillationStrain"]].ToString(), VariableConstants.OscillatoryStrain, iMatrixIndex); 
                        SetMatrixValue(zone.Matrix, drRow[JalsalixDataConnector.DataOrder["Temperature"]].ToString(), VariableConstants.Temperature, iMatrixIndex); 
                        SetMatrixValue(zone.Matrix, drRow[JalsalixDataConnector.DataOrder["NormalForce"]].ToString(), VariableConstants.NormalForce, iMatrixIndex); 
                        SetMatrixValue(zone.Matrix, drRow[JalsalixDataConnector.DataOrder["UpperTemp"]].ToString(), JalsalixVariableConstants.UpperTemp, iMatrixIndex); 
                        SetMatrixValue(zone.Matrix, drRow[JalsalixDataConnector.DataOrder["LowerTemp"]].ToString(), JalsalixVariableConstants.LowerTemp, iMatrixIndex); 
                        SetMatrixValue(zone.Matrix, drRow[JalsalixDataConnector.DataOrder["Pressure"]].ToString(), JalsalixVariableConstants.Pressure, iMatrixIndex); 
                       
                        iMatrixIndex++;
                    }
                }
            }
        }
        /// <summary>
        /// Sets the resultsmatrix at a specific point (index)
        /// </summary>
        private void SetMatrixValue(ResultsMatrix matrix, string rowValue, Guid valueName, int index)
        {
            // Cells were written as floats and turned into text with ToString, and both that and
            // TryParse use the current culture. A cell that is empty or not a number leaves that
            // point of the matrix unset.
            float parseResult;
            if (float.TryParse(rowValue, out parseResult))
                matrix.SetValue(valueName, index, parseResult, FromExperiment.Yes);
        }
        /// <summary>
        /// Causes the contents of the file to get loaded
        /// </summary>
        public ResultsFile Load(string filename, IFastSerializationLog log)
        {
            // Reads nothing from filename; it only creates a new empty instance of type
            // Jalsalix_PC. If the constructor throws, the message is logged against filename and
            // null is returned.
            ResultsFile rf;
            try
            {
                rf = new ResultsFileJalsalix(InstrumentType.Jalsalix_PC);
            }
            catch (Exception ex)
            {
                log.Add(ex.Message, FastSerializationLogEventType.Error, filename);
                rf = null;
            }
            return rf;
        }
        /// <summary>
        /// Empty text gives NaN. Any other text is parsed with the invariant culture and multiplied
        /// by factor, so "1.5" with factor 1000 gives 1500; text that fails to parse leaves 0,
        /// which gives 0.
        /// </summary>
        private double GetValueFromStepText(string text, double factor)
        {
            double result;
            if (string.IsNullOrEmpty(text))
            {
                // no value
                result = double.NaN;
            }
            else
            {
                double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out result);
                result *= factor;
            }
            return result;
        }
        public override ResultsMatrixCalculator CreateCalculator(ResultsMatrix matrix)
        {
            // Null matrix is rejected by CheckParameter before the general rheology calculator is
            // built.
            lock (Key)
            {
                CheckParameter.ForNull(matrix, null);
                return new ResultsMatrixCalculatorRheologyGeneral(matrix);
            }
        }
        #region Save to file

        public override bool FastRead(BinaryReader reader, IFastSerializationLog log, object o)
        {
            lock (Key)
            {
                byte thisVersion;
                int thisByteCount;
                // The helper checks the stored header against this class's ObjectTypeId and
                // Version and reports the stored version and byte count.
                FastSerializationReadHelper2 fh2 = new FastSerializationReadHelper2(ObjectTypeId, Version, reader, log, this);
                // Content is read only when the header check succeeds; the return value reports
                // that check and then the content read.
                bool state = fh2.PreRead(out thisVersion, out thisByteCount);
                if (state)
                {
                    state = FastReadContent(reader, log, thisVersion, thisByteCount, o);
                    // PostRead runs only after a successful PreRead, matching the PreWrite and
                    // PostWrite pair that brackets the content on the write side.
                    fh2.PostRead();
                }
                return state;
            }
        }
        public override void FastWrite(BinaryWriter writer, object o)
        {
            // Locking Key keeps a write from overlapping a read or calculator creation on the same
            // file.
            lock (Key)
            {
                FastSerializationWriteHelper2 fh2 = new FastSerializationWriteHelper2(ObjectTypeId, Version, writer);
                // The header is written before the base content and closed after it; FastRead
                // expects the same order.
                fh2.PreWrite();
                FastWriteContent(writer, o);
                fh2.PostWrite();
            }
        }
        /// <summary>
        /// The stored version and byte count are not used here; the content is exactly what the
        /// base class wrote.
        /// </summary>
        private bool FastReadContent(BinaryReader reader, IFastSerializationLog log, byte thisVersion, int thisByteCount, object o)
        {
            return base.FastRead(reader, log, o);
        }

        private void FastWriteContent(BinaryWriter writer, object o)
        {
            base.FastWrite(writer, o);
        }
        #endregion
        #region Private Properties
        private short ObjectTypeId
        {
            get { return 0x6400; }          // Results file type for JalsalixRPA (0x6400)
        }
        /// <summary>
        /// Written into the header by FastWrite and passed to the read helper as the expected
        /// version.
        /// </summary>
        private byte Version
        {
            get { return 1; }
        }
        #endregion
    }
}
