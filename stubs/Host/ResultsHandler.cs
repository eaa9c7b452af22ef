// Stand-in for the host application's results framework (results files, zones, matrices and
// documents): a plain replacement with the members the plug-in, the example host and the tests call.
using System;
using System.Collections.Generic;
using System.IO;
using CalroVex.CommonComponents.General.FastSerialization;
using CalroVex.CommonComponents.ResultsHandler.InstrumentGeneral;
using CalroVex.CommonComponents.Variables;

namespace CalroVex.CommonComponents.ResultsHandler
{
    public enum AddDefaultVariables { None }

    public enum FromExperiment { Yes }

    public enum ResultsDocDefaultViewType { Graph }

    /// <summary>The sample a results file describes; only created and kept.</summary>
    public class Sample
    {
    }

    public abstract class ResultsMatrixCalculator
    {
    }

    /// <summary>Variables (in the order added) with one value per point each; unset values read NaN.</summary>
    public class ResultsMatrix
    {
        private readonly Dictionary<Guid, List<float>> values = new Dictionary<Guid, List<float>>();

        public List<Guid> Variables { get; } = new List<Guid>();

        public int PointCount { get; private set; }

        public void AddVariable(Guid variable, ValueStorageType storage)
        {
            if (!VariableRegistry.IsRegistered(variable))
                throw new ArgumentException("Variable " + variable + " is not registered.", nameof(variable));
            Variables.Add(variable);
            values[variable] = new List<float>();
            for (int i = 0; i < PointCount; i++)
                values[variable].Add(float.NaN);
        }

        /// <summary>The stand-in's registry defines no calculated variables, so none are added.</summary>
        public void AddAvailableCalculatedVariables()
        {
        }

        public void AddPoint(int count)
        {
            PointCount += count;
            foreach (List<float> list in values.Values)
                for (int i = 0; i < count; i++)
                    list.Add(float.NaN);
        }

        public void SetValue(Guid variable, int index, float value, FromExperiment fromExperiment)
        {
            values[variable][index] = value;
        }

        public float GetValue(Guid variable, int index)
        {
            return values[variable][index];
        }
    }

    public class ResultsZone
    {
        public string Name { get; set; }

        public ResultsMatrix Matrix { get; } = new ResultsMatrix();
    }

    public class ResultsFile
    {
        public string Name { get; set; }

        public InstrumentType InstrumentType { get; set; }

        public virtual InstrumentRange InstrumentRange { get; }

        public IGeometry Geometry { get; set; }

        public Procedure Procedure { get; set; }

        public Sample Sample { get; private set; }

        public List<ResultsZone> Zones { get; } = new List<ResultsZone>();

        /// <summary>Lock object for reads and writes of this file.</summary>
        public object Key { get; } = new object();

        public void CreateDefaultSample()
        {
            Sample = new Sample();
        }

        /// <summary>Adds an empty zone; the procedure type and flags are not kept by the stand-in.</summary>
        public ResultsZone AddZone(ProcedureType type, AddDefaultVariables defaults, FromExperiment fromExperiment, bool makeCurrent, bool notify)
        {
            ResultsZone zone = new ResultsZone();
            Zones.Add(zone);
            return zone;
        }

        public virtual ResultsMatrixCalculator CreateCalculator(ResultsMatrix matrix)
        {
            return null;
        }

        /// <summary>Writes the file's name and each zone's name, variables and values.</summary>
        public virtual void FastWrite(BinaryWriter writer, object o)
        {
            writer.Write(Name ?? "");
            writer.Write(Zones.Count);
            foreach (ResultsZone zone in Zones)
            {
                writer.Write(zone.Name ?? "");
                writer.Write(zone.Matrix.PointCount);
                writer.Write(zone.Matrix.Variables.Count);
                foreach (Guid variable in zone.Matrix.Variables)
                {
                    writer.Write(variable.ToByteArray());
                    for (int i = 0; i < zone.Matrix.PointCount; i++)
                        writer.Write(zone.Matrix.GetValue(variable, i));
                }
            }
        }

        /// <summary>Reads back what FastWrite wrote, adding the zones to this file.</summary>
        public virtual bool FastRead(BinaryReader reader, IFastSerializationLog log, object o)
        {
            Name = reader.ReadString();
            int zoneCount = reader.ReadInt32();
            for (int z = 0; z < zoneCount; z++)
            {
                ResultsZone zone = AddZone(ProcedureType.None, AddDefaultVariables.None, FromExperiment.Yes, false, false);
                zone.Name = reader.ReadString();
                zone.Matrix.AddPoint(reader.ReadInt32());
                int variableCount = reader.ReadInt32();
                for (int v = 0; v < variableCount; v++)
                {
                    Guid variable = new Guid(reader.ReadBytes(16));
                    zone.Matrix.AddVariable(variable, ValueStorageType.Instrument);
                    for (int i = 0; i < zone.Matrix.PointCount; i++)
                        zone.Matrix.SetValue(variable, i, reader.ReadSingle(), FromExperiment.Yes);
                }
            }
            return true;
        }
    }

    public class NewResultsEventArgs : EventArgs
    {
        public NewResultsEventArgs(ResultsFile results, ResultsDocDefaultViewType viewType, bool open, bool save, bool append, bool activate)
        {
            Results = results;
        }

        public ResultsFile Results { get; }
    }

    public interface IAppDoc
    {
    }

    public interface IResultsDoc : IAppDoc
    {
        ResultsFile Results { get; }
    }

    public interface IResultsDocEx : IResultsDoc
    {
        void EndRun(bool kill);
    }

    /// <summary>The host's results document: holds a file and records the end of its run.</summary>
    public class ResultsDoc : IResultsDocEx
    {
        public ResultsDoc(ResultsFile results)
        {
            Results = results;
        }

        public ResultsFile Results { get; }

        public bool RunEnded { get; private set; }

        public void EndRun(bool kill)
        {
            RunEnded = true;
        }
    }
}
