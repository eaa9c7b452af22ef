/*
 * Tests the database connector against a temporary database that each test fills with measurements
 * and value blobs, then checks the listing, the points read back or the DataTable that
 * GetDataFromInterID gives. xUnit builds a new instance for each test, so the constructor connects
 * a fresh connector to a fresh database file, and Dispose deletes that file. ResultsOf goes one
 * step further: it wraps the DataTable in a ResultsFileJalsalix and reads a zone's matrix, so unit
 * conversions can be checked in the host's variables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using CalroVex.CommonComponents.ResultsHandler;
using CalroVex.CommonComponents.ResultsHandler.InstrumentGeneral;
using CalroVex.CommonComponents.Variables;
using CalroVex.Instruments.Rheology.Meldavio.RPA;
using Xunit;
using siDataType = CalroVex.Instruments.Rheology.Meldavio.RPA.JalsalixDataConnector.siDataType;

namespace Meldavio.RPA.Tests
{
    /// <summary>The rules by which measurements are listed and their blobs become the results file's values.</summary>
    public class ConnectorTests : IDisposable
    {
        private readonly TestDatabase _db = new TestDatabase();
        private readonly JalsalixDataConnector _connector = new JalsalixDataConnector();

        public ConnectorTests()
        {
            Assert.True(_connector.ConnectToDatabase("localhost", _db.FilePath));
        }

        public void Dispose()
        {
            _db.Dispose();
        }

        /// <summary>
        /// Builds the results file from one measurement's DataTable and reads the matrix of zone 0.
        /// </summary>
        private ResultsMatrix ResultsOf(int id)
        {
            ResultsFileJalsalix file = new ResultsFileJalsalix(InstrumentType.DiamondTGA) { DataTable = _connector.GetDataFromInterID(id) };
            return file.Zones[0].Matrix;
        }

        [Fact]
        public void FillingTheListAgainStopsTheEarlierLoadAndTheListStillClosesCleanly()
        {
            _db.AddMeasurement(1, "2026-01-05", "", 1);
            _db.AddValues(1, siDataType.GPrimekPa, 1, 1f);
            ListBox list = new ListBox();
            list.CreateControl();
            _connector.FillListViewWithFileNames(list);
            // The second fill starts before the first load has finished, and the list must end
            // with one item rather than the first load's item plus the second's.
            _connector.FillListViewWithFileNames(list);

            // Waits up to 2 seconds for a second item. WaitFor returns without failing, so the
            // count is checked afterwards.
            Ui.WaitFor(() => list.Items.Count > 1, 2);
            Assert.Single(list.Items);

            Exception error = null;
            // Exceptions raised on the UI thread while the list is disposed go to
            // Application.ThreadException. Recording them lets the test fail on any such
            // exception.
            ThreadExceptionEventHandler record = (sender, e) => error = e.Exception;
            Application.ThreadException += record;
            list.Dispose();
            Application.ThreadException -= record;
            Assert.Null(error);
        }

        [Fact]
        public void UnitsAreConvertedToTheHostsUnits()
        {
            // Inputs and expected outputs: 1.5 min gives 90 s, 1.2 kPa gives 1200 Pa, an amplitude
            // of 180 degrees gives pi rad, upper 100 and lower 90 give a temperature of 95, and 5,
            // 2.5 and 1.5 dNm give 0.5, 0.25 and 0.15 N.m. Types not listed get 1.
            Dictionary<siDataType, float> values = new Dictionary<siDataType, float>()
            {
                { siDataType.Timemin, 1.5f }, { siDataType.GPrimekPa, 1.2f }, { siDataType.PhaseangleGrad, 57.3f },
                { siDataType.AmplitudeGrad, 180f }, { siDataType.UpperTemp, 100f }, { siDataType.LowerTemp, 90f },
                { siDataType.SStardNm, 5f }, { siDataType.SPrimedNm, 2.5f }, { siDataType.SDoublePrimedNm, 1.5f }
            };
            _db.AddMeasurement(1, "2026-01-05", "", 1);
            _db.AddAllValues(1, 1, type => new[] { values.ContainsKey(type) ? values[type] : 1f });
            // Pressure is stored apart from the other types as 16-bit values and is expected back
            // unchanged as 7486.
            _db.AddPressure(1, 1, 7486);

            ResultsMatrix matrix = ResultsOf(1);

            Assert.Equal(90, matrix.GetValue(VariableConstants.ZoneTimeSeconds, 0), 3);
            Assert.Equal(1200, matrix.GetValue(VariableConstants.GPrime, 0), 3);
            Assert.Equal(1, matrix.GetValue(VariableConstants.Delta, 0), 5);
            Assert.Equal(Math.PI, matrix.GetValue(VariableConstants.OscillatoryDisplacementCommanded, 0), 5);
            Assert.Equal(95, matrix.GetValue(VariableConstants.Temperature, 0), 5);
            Assert.Equal(10000, matrix.GetValue(VariableConstants.NormalForce, 0), 1);
            Assert.Equal(7486, matrix.GetValue(JalsalixVariableConstants.Pressure, 0));
            Assert.Equal(0.5, matrix.GetValue(VariableConstants.OscillatoryTorque, 0), 5);
            Assert.Equal(0.25, matrix.GetValue(JalsalixVariableConstants.SPrime, 0), 5);
            Assert.Equal(0.15, matrix.GetValue(JalsalixVariableConstants.SDoublePrime, 0), 5);
        }

        [Fact]
        public void PointsAreTakenInSetOrderUpToTheTimeTags()
        {
            // There are five time tags but six values per type, and set 2 is inserted before set
            // 1. The expected lists show that values are ordered by set number and cut at the
            // fifth: 6 and 3000 are dropped, and the signed -300 is kept.
            _db.AddMeasurement(1, "2026-01-05", "", 5);
            _db.AddValues(1, siDataType.GPrimekPa, 2, 4f, 5f, 6f);
            _db.AddValues(1, siDataType.GPrimekPa, 1, 1f, 2f, 3f);
            _db.AddPressure(1, 2, 1000, 2000, 3000);
            _db.AddPressure(1, 1, -300, 400, 500);

            Assert.Equal(new List<float> { 1f, 2f, 3f, 4f, 5f }, _connector.GetValuesOfType(1, siDataType.GPrimekPa));
            Assert.Equal(new List<float> { -300f, 400f, 500f, 1000f, 2000f }, _connector.GetValuesOfType(1, siDataType.Pressure));
        }

        [Fact]
        public void ShorterTemperatureAndPressureListsGiveZero()
        {
            // There are two points, but the temperatures and the pressure have one value each. The
            // second row must therefore give zero for those columns and for NormalForce.
            _db.AddMeasurement(1, "2026-01-05", "", 2);
            _db.AddAllValues(1, 1, type => type == siDataType.UpperTemp || type == siDataType.LowerTemp ? new[] { 100f } : new[] { 1f, 2f });
            _db.AddPressure(1, 1, 50);

            DataRow last = _connector.GetDataFromInterID(1).Rows[1];

            foreach (string column in new[] { "Temperature", "NormalForce", "UpperTemp", "LowerTemp", "Pressure" })
                Assert.Equal("0", last[JalsalixDataConnector.DataOrder[column]]);
            // DataTable cells are strings, so 2 kPa in set 1 appears as "2000" Pa.
            Assert.Equal("2000", last[JalsalixDataConnector.DataOrder["GPrime"]]);
        }
    }
}
