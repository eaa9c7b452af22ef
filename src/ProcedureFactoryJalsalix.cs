/*
 * Answers the procedure factory contract with fixed results: six procedures are built once in the
 * constructor, every GetProceduresRef overload returns that same list object, and every
 * single-procedure query, including create and clone, returns its first entry.
 * CreateDefaultProcedure and CreateDefaultStep instead build a new procedure on each call. Type
 * and subtype lookups ignore their arguments and answer with ProcedureType.None, subtype 0 or
 * fixed text. Because InstrumentRPA builds a new factory on each read of its property, the shared
 * list is shared only within one factory instance.
 */
namespace CalroVex.Instruments.Rheology.Meldavio.RPA
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using CalroVex.CommonComponents.ResultsHandler.InstrumentGeneral;

    /// <summary>
    /// Procedure factory for the RPA instrument.
    /// </summary>
    internal class ProcedureFactoryJalsalix : IProcedureFactory
    {
        /// <summary>
        /// Handed to callers by reference, so a caller that changes it changes what every later
        /// call on this factory sees.
        /// </summary>
        private List<Procedure> subList = null;
        /// <summary>
        /// ctor
        /// </summary>
        public ProcedureFactoryJalsalix()
        {
            // Six distinct instances, but only index 0 is ever returned singly.
            subList = new List<Procedure>() { new Procedure(), new Procedure(), new Procedure(),new Procedure(),new Procedure(),new Procedure() };
        }

        #region public IProcedureFactory interface
        /// <summary>
        /// Subscriptions are discarded and the event is never raised.
        /// </summary>
        public event EventHandler OnValidProcedureChanged { add { } remove { } }
        public Procedure CreateDefaultProcedure()
        {
            return new Procedure();
        }
        public Procedure CreateDefaultStep()
        {
            return new Procedure();
        }
        public List<Procedure> GetProceduresRef()
        {
            return subList;
        }
        public List<Procedure> GetProceduresRef(InstrumentType iType)
        {
            return subList;
        }
        public List<Procedure> GetProceduresRef(InstrumentType iType, ProcedureType pType)
        {
            return subList;
        }
        public Procedure GetProcedureRef(InstrumentType iType, ProcedureType pType, object rampType)
        {
            // Whatever the arguments, this is the same object; if a caller empties the shared
            // list, indexing throws ArgumentOutOfRangeException.
            return subList[0];
        }
        public Procedure GetProcedureRef(String sType, String sRampType)
        {
            return subList[0];
        }
        public Procedure GetProcedureRef(Procedure p)
        {
            return subList[0];
        }
        public Procedure CreateProcedure(InstrumentType iType, ProcedureType pType, object rampType, bool saveAsLast = true)
        {
            // saveAsLast is ignored and nothing is created, so repeated calls return one and the
            // same object.
            return subList[0];
        }
        public Procedure CloneProcedure(Procedure p)
        {
            // The argument is ignored; the result is the factory's first procedure, the same
            // object GetProcedureRef returns.
            return subList[0];
        }
        public bool SetAsDefault(Procedure p)
        {
            return true;
        }
        public void SetToDefault(Procedure p)
        {
        }
        /// <summary>
        /// Every procedure is allowed.
        /// </summary>
        public bool IsAllowed(Procedure p)
        {
            return true;
        }
        public void SignalOptionChange(IInstrument instr)
        {
        }

        #endregion

        #region ProcRecords, from and into xml
        /// <summary>
        /// Each read gives a new empty list, so items added to it are not kept.
        /// </summary>
        public List<ProcRecord> ProcRecords { get { return new List<ProcRecord>(); } }
        public List<ProcRecord> ValidProcRecords  { get { return new List<ProcRecord>(); } }
        #endregion

        #region Get/Set Procedure Types

        public List<ProcedureType> GetPermittedProcedureTypes()
        {
            // None is the only permitted type.
            return new List<ProcedureType>() { ProcedureType.None};
        }

        public List<ProcedureType> GetAllProcedureTypes()
        {
            return new List<ProcedureType>() { ProcedureType.None };
        }

        [Localizable(false)]
        public string GetProcedureTypeName(ProcedureType type)
        {
            return "Procedure undefined";
        }

        public List<string> GetProcedureTypeNames(List<ProcedureType> list)
        {
            // Always one name, the enum member's name, whatever the list holds; a list of three
            // types still yields one name.
            return new List<string>() { ProcedureType.None.ToString() };
        }

        public ProcedureType GetProcedureType(string name)
        {
            return ProcedureType.None;
        }

        public List<ProcedureType> GetProcedureTypes(List<string> names)
        {
            return new List<ProcedureType>() { ProcedureType.None };
        }
        #endregion

        #region Get/Set Procedure Sub Types

        public List<int> GetPermittedSubTypes(ProcedureType type, bool includeAll = false)
        {
            // Subtype 0 is the only permitted subtype, with or without includeAll.
            return new List<int>() { 0 };
        }

        public string GetSubTypeName(ProcedureType type, int subType)
        {
            return "SubtypeName";
        }

        public List<string> GetSubTypeNames(ProcedureType type, List<int> list)
        {
            return new List<string>() { "SubTypeName" };
        }

        public int GetSubType(ProcedureType type, string name)
        {
            return 0;
        }

        public List<int> GetSubTypes(ProcedureType type, List<string> names)
        {
            return new List<int>() { 0 };
        }
        #endregion

        /// <summary>
        /// Gets the form XAML filename based on the procedure
        /// </summary>
        /// <param name="procedure">Procedure we're getting from</param>
        /// <returns>Filename</returns>
        public string GetFormName(Procedure procedure)
        {
            // Every procedure, null included, maps to the same form file name.
            return "Sample.taf";
        }
    }
}
