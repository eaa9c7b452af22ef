/*
 * Answers the geometry contracts with fixed values: the name, type, instrument type, serial number
 * and formatted text are constants, the setters of Name, TypeImage and SerialNumber discard what
 * they receive, and the page and dimension queries return null. Only TransactionManager, Limits,
 * Notes, ShowSerialNumber and the lazily built events manager keep state. Clone builds a fresh
 * instance, so none of that state reaches the copy.
 */
namespace CalroVex.Instruments.Rheology.Meldavio.RPA
{
    using System;
    using System.Collections.ObjectModel;
    using System.Drawing;
    using CalroVex.CommonComponents.General;
    using CalroVex.CommonComponents.ResultsHandler.InstrumentGeneral;
    using CalroVex.CommonComponents.Variables;


    /// <summary>
    /// geometry class
    /// </summary>
    class Geometry : IGeometry, IGeometryTransaction, IFormattable, IDisposable, ICloneable
    {
        /// <summary>
        /// Stays null until Events is first read or assigned.
        /// </summary>
        private TransactedEventsManager events;

        #region public IGeometry interface
        /// <summary>
        /// Returns null rather than an empty collection, so callers must check for null before
        /// enumerating.
        /// </summary>
        public ReadOnlyCollection<GeometryPageDefinition> GetWizardPages()
        {
            // no geometry-establishing pages for this instrument
            return null;
        }

        /// <summary>
        /// Both arguments are ignored; every call yields the same text.
        /// </summary>
        public string GetDefaultName(IVariablesHandler variablesHandler, IVariablePreferences preferences)
        {
            return "DefaultName";
        }

        public string GetDefaultNotes(IVariablesHandler variablesHandler, IVariablePreferences preferences)
        {
            return "Default Notes";
        }

        /// <summary>
        /// Null as well, so there are no dimensions to enumerate.
        /// </summary>
        public ReadOnlyCollection<GeometryParameterDefinition> GetDimensionDefinitions()
        {
            return null;
        }

        public Icon TypeImage
        {
            get
            {
                return null;
            }
            set
            {
            }
        }
        public string XAMLFileNameExperiment
        {
            get
            {
                return "xamlFileNameExperiment";
            }
        }
        public string XAMLFileNameGeometry
        {
            get
            {
                return "spartanGeometry";
            }
        }

        /// <summary>
        /// Every field is reported editable in every view; both arguments are ignored.
        /// </summary>
        public bool ValueEditableInView(Guid guid, int viewType)
        {
            return true;
        }

        #endregion

        #region public IGeometryTransaction interface

        public ITransactionManager TransactionManager { get; set; }

        public TransactedEventsManager Events
        {
            get
            {
                // The first read builds a manager bound to this geometry; assigning null through
                // the setter makes the next read build a new one.
                if (this.events == null)
                    this.events = new TransactedEventsManager(this);
                return this.events;
            }
            set
            {
                this.events = value;
            }
        }

        #endregion


        #region public IGeometry interface
        public ILimitsPool Limits { get; set; }

        public string Name
        {
            get
            {
                return "Jalsalix Geometry";
            }
            // The value is dropped, so reading Name after an assignment still gives the constant.
            set
            {
            }
        }

        public string Notes { get; set; }

        public Scalar NameScalar
        {
            get
            {
                // Each read wraps a newly generated GUID, so successive reads do not share one
                // value.
                return new Scalar(System.Guid.NewGuid());
            }
        }

        public InstrumentType InstrumentType
        {
            get
            {
                return InstrumentType.DiamondRPA;
            }
        }

        public GeometryType Type
        {
            get
            {
                // C# allows an enum to hold any value of its underlying type, so -1 needs no named
                // member.
                return (GeometryType)(-1);
            }
        }

        /// <summary>
        /// The getter returns the same number every time and the setter drops its input.
        /// </summary>
        public double SerialNumber { get { return 123456.0; } set { } }

        public bool ShowSerialNumber { get; set; }


        /// <summary>
        /// The format string and provider are both ignored.
        /// </summary>
        public String ToString(String format, IFormatProvider formatProvider)
        {
            return "Jalsalix geometry";
        }


        public Object Clone()
        {
            return new Geometry();
        }

        /// <summary>
        /// Has no body, so disposing neither clears the events manager nor changes any property.
        /// </summary>
        public void Dispose()
        {
        }
        #endregion




    }
}
