/*
 * Tests parts of the plug-in without the host window: the list item's token template, the results
 * file's binary round trip and its check of the stream type, and the instrument's experiment, run
 * state and procedure factory. The results-file tests write with FastWrite into a memory stream
 * and read it back with FastRead, counting log messages through a small IFastSerializationLog.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using CalroVex.CommonComponents.General.FastSerialization;
using CalroVex.CommonComponents.ResultsHandler;
using CalroVex.CommonComponents.ResultsHandler.InstrumentGeneral;
using CalroVex.Instruments.Rheology.Meldavio.RPA;
using Xunit;

namespace Meldavio.RPA.Tests
{
    public class PluginTests
    {
        /// <summary>
        /// Only counts entries, so a test can assert how many messages a failed read produced.
        /// </summary>
        private class Log : IFastSerializationLog
        {
            public int Count;

            public void Add(string message, FastSerializationLogEventType type, string source)
            {
                Count++;
            }
        }

        [Fact]
        public void ItemTextIsTheTemplateWithEachTokenReplaced()
        {
            DataTable listing = new DataTable();
            listing.Columns.Add("iinterid", typeof(int));
            listing.Columns.Add("dtdate", typeof(DateTime));
            listing.Columns.Add("smaster1");
            listing.Columns.Add("sitimetags", typeof(short));
            // The row supplies the internal id, date, comment and number of points. The array
            // supplies, in order, COMPANYNAME, INSTRUMENTTYPE, COMP, UNKNOWN1, REDDY and then INT1
            // to INT5, as the expected string confirms.
            DataRow row = listing.Rows.Add(7, new DateTime(2026, 3, 4), "cure", (short)12);
            string[] tokens = { "Acme", "RPA", "SBR", "u1", null, "1", "2", "3", "4", "5" };

            FileNameListViewItem item = new FileNameListViewItem(tokens, row);
            // The static template is set after the item is built, and ToString uses whichever
            // template is current at the call.
            FileNameListViewItem.TokenFormatString = "<DATE> <COMMENT>;<NUMBEROFPOINTS>;<INTERNALID>;<COMPANYNAME>;<INSTRUMENTTYPE>;<COMP>;<UNKNOWN1>;<REDDY>;<INT1><INT2><INT3><INT4><INT5> <OTHER>";

            // The null REDDY token gives an empty string, the unknown <OTHER> token is left as
            // written, and Tag holds the internal id 7.
            Assert.Equal(new DateTime(2026, 3, 4).ToShortDateString() + " cure;12;7;Acme;RPA;SBR;u1;;12345 <OTHER>", item.ToString());
            Assert.Equal(7, item.Tag);
        }

        [Fact]
        public void ResultsFileReadsBackWhatItWrites()
        {
            DataTable table = new DataTable();
            for (int column = 0; column < 20; column++)
                table.Columns.Add();
            // One row of twenty string cells, 0.5 to 19.5, because DataTable cells reach the
            // results file as strings.
            table.Rows.Add(Enumerable.Range(0, 20).Select(column => (object)(column + 0.5f).ToString()).ToArray());
            ResultsFileJalsalix written = new ResultsFileJalsalix(InstrumentType.DiamondTGA) { Name = "run", DataTable = table };
            MemoryStream stream = new MemoryStream();
            written.FastWrite(new BinaryWriter(stream), null);
            stream.Position = 0;

            ResultsFileJalsalix read = new ResultsFileJalsalix(InstrumentType.DiamondTGA);
            Assert.True(read.FastRead(new BinaryReader(stream), new Log(), null));

            // The read must consume exactly the bytes that were written.
            Assert.Equal(stream.Length, stream.Position);
            Assert.Equal("run", read.Name);
            ResultsMatrix expected = written.Zones[0].Matrix, actual = Assert.Single(read.Zones).Matrix;
            Assert.Equal("Database Entry", read.Zones[0].Name);
            // Both matrices must list the same variables in the same order, and then each
            // variable's value at point 0 must match.
            Assert.Equal(expected.Variables, actual.Variables);
            Assert.All(expected.Variables, variable => Assert.Equal(expected.GetValue(variable, 0), actual.GetValue(variable, 0)));
        }

        [Fact]
        public void ResultsFileRefusesAStreamOfAnotherType()
        {
            MemoryStream stream = new MemoryStream();
            // Writes only the opening and closing of a stream whose type id, version 1, is not the
            // results file's.
            FastSerializationWriteHelper2 otherType = new FastSerializationWriteHelper2(0x6500, 1, new BinaryWriter(stream));
            otherType.PreWrite();
            otherType.PostWrite();
            stream.Position = 0;
            Log log = new Log();
            ResultsFileJalsalix read = new ResultsFileJalsalix(InstrumentType.DiamondTGA);

            // FastRead must return false, log one message and leave the file untouched, with Name
            // still null.
            Assert.False(read.FastRead(new BinaryReader(stream), log, null));
            Assert.Equal(1, log.Count);
            Assert.Null(read.Name);
        }

        [Fact]
        public void CreateExperimentGivesAFileWithGeometryProcedureAndSample()
        {
            ResultsFile file = new InstrumentRPA().CreateExperiment();

            Assert.IsType<Geometry>(file.Geometry);
            Assert.NotNull(file.Procedure);
            Assert.NotNull(file.Sample);
        }

        [Fact]
        public void StopTestEndsTheRunOfTheDocumentRunTestTook()
        {
            InstrumentRPA instrument = new InstrumentRPA();
            ResultsDoc document = new ResultsDoc(new ResultsFile());

            Assert.True(instrument.RunTest(document));
            // RunTest adopts the document's results as the instrument's current results and blocks
            // further runs until StopTest.
            Assert.Same(document.Results, instrument.Results);
            Assert.False(instrument.CanRun);
            Assert.Equal(RunState.RunContinuousForever, instrument.RunState);
            Assert.True(instrument.StopTest());

            Assert.True(document.RunEnded);
            Assert.True(instrument.CanRun);
            Assert.Equal(RunState.Configuring, instrument.RunState);
        }

        [Fact]
        public void ProcedureFactoryHandsOutItsPlaceholderProcedures()
        {
            IProcedureFactory factory = new InstrumentRPA().ProcedureFactory;

            Assert.Equal(6, factory.GetProceduresRef().Count);
            // For this type pair the factory hands back the first listed procedure itself, not a
            // copy.
            Assert.Same(factory.GetProceduresRef()[0], factory.CreateProcedure(InstrumentType.DiamondRPA, ProcedureType.Isothermal, null));
            Assert.Equal(ProcedureType.None, Assert.Single(factory.GetPermittedProcedureTypes()));
            Assert.Equal("Sample.taf", factory.GetFormName(null));
        }
    }
}
