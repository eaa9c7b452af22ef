// Stand-in for the host application's variable framework: the host's own variables and the
// registry that results matrices check (plug-ins register their own variables in it).
using System;
using System.Collections.Generic;

namespace CalroVex.CommonComponents.Variables
{
    public enum ValueStorageType { Instrument }

    public interface IVariablesHandler
    {
    }

    public interface IVariablePreferences
    {
    }

    public static class VariableConstants
    {
        public static readonly Guid AngularFrequency = new Guid("2d1e0a01-0000-4000-8000-000000000001");
        public static readonly Guid GPrime = new Guid("2d1e0a01-0000-4000-8000-000000000002");
        public static readonly Guid GDoublePrime = new Guid("2d1e0a01-0000-4000-8000-000000000003");
        public static readonly Guid TanDelta = new Guid("2d1e0a01-0000-4000-8000-000000000004");
        public static readonly Guid OscillatoryTorque = new Guid("2d1e0a01-0000-4000-8000-000000000005");
        public static readonly Guid GStar = new Guid("2d1e0a01-0000-4000-8000-000000000006");
        public static readonly Guid Delta = new Guid("2d1e0a01-0000-4000-8000-000000000007");
        public static readonly Guid Frequency = new Guid("2d1e0a01-0000-4000-8000-000000000008");
        public static readonly Guid ZoneTimeSeconds = new Guid("2d1e0a01-0000-4000-8000-000000000009");
        public static readonly Guid OscillatoryStrainRate = new Guid("2d1e0a01-0000-4000-8000-00000000000a");
        public static readonly Guid OscillatoryStrain = new Guid("2d1e0a01-0000-4000-8000-00000000000b");
        public static readonly Guid OscillatoryDisplacementCommanded = new Guid("2d1e0a01-0000-4000-8000-00000000000c");
        public static readonly Guid Temperature = new Guid("2d1e0a01-0000-4000-8000-00000000000d");
        public static readonly Guid NormalForce = new Guid("2d1e0a01-0000-4000-8000-00000000000e");
    }

    /// <summary>The host's variable registry: a name and unit for each known variable.</summary>
    public static class VariableRegistry
    {
        private static readonly Dictionary<Guid, string> displayNames = new Dictionary<Guid, string>();

        static VariableRegistry()
        {
            Register(VariableConstants.AngularFrequency, "Angular frequency", "rad/s");
            Register(VariableConstants.GPrime, "G'", "Pa");
            Register(VariableConstants.GDoublePrime, "G''", "Pa");
            Register(VariableConstants.TanDelta, "tan(delta)", "");
            Register(VariableConstants.OscillatoryTorque, "Oscillatory torque", "N.m");
            Register(VariableConstants.GStar, "G*", "Pa");
            Register(VariableConstants.Delta, "Phase angle", "rad");
            Register(VariableConstants.Frequency, "Frequency", "Hz");
            Register(VariableConstants.ZoneTimeSeconds, "Step time", "s");
            Register(VariableConstants.OscillatoryStrainRate, "Oscillatory strain rate", "1/s");
            Register(VariableConstants.OscillatoryStrain, "Oscillatory strain", "");
            Register(VariableConstants.OscillatoryDisplacementCommanded, "Oscillatory displacement", "rad");
            Register(VariableConstants.Temperature, "Temperature", "°C");
            Register(VariableConstants.NormalForce, "Normal force", "N");
        }

        /// <summary>Throws ArgumentException when the variable is registered already.</summary>
        public static void Register(Guid variable, string name, string unit)
        {
            displayNames.Add(variable, unit.Length > 0 ? name + " (" + unit + ")" : name);
        }

        public static bool IsRegistered(Guid variable)
        {
            return displayNames.ContainsKey(variable);
        }

        /// <summary>The name with its unit, e.g. "G' (Pa)".</summary>
        public static string GetDisplayName(Guid variable)
        {
            return displayNames[variable];
        }
    }
}
