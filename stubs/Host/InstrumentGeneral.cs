// Stand-in for the host application's instrument framework: the interfaces an instrument plug-in
// implements (with the members the example host and the tests call through them) and the types
// and enum values the plug-in names.
using System;
using System.Collections.Generic;
using CalroVex.CommonComponents.ResultsHandler;

namespace CalroVex.CommonComponents.ResultsHandler.InstrumentGeneral
{
    public enum InstrumentType { DiamondRPA, DiamondTGA, Jalsalix_PC }

    public enum InstrumentRange { Jalsalix }

    public enum ProcedureType { None, Isothermal }

    public enum RunState { Configuring, RunContinuousForever }

    public enum GeometryType
    {
    }

    public class Procedure
    {
    }

    public class ProcRecord
    {
    }

    public class GeometryPageDefinition
    {
    }

    public class GeometryParameterDefinition
    {
    }

    public class RunStateEventArgs : EventArgs
    {
    }

    public interface IGeometry
    {
    }

    public interface IGeometryTransaction
    {
    }

    public interface IInstrument
    {
        event EventHandler<NewResultsEventArgs> NewResults;

        /// <summary>The next UI addition the instrument asks for (its ribbon), or null.</summary>
        object GetUIRequest();
    }

    public interface IInstrumentProcedure
    {
    }

    public interface IProcedureFactory
    {
        List<Procedure> GetProceduresRef();

        Procedure CreateProcedure(InstrumentType iType, ProcedureType pType, object rampType, bool saveAsLast = true);

        List<ProcedureType> GetPermittedProcedureTypes();

        string GetFormName(Procedure procedure);
    }
}
