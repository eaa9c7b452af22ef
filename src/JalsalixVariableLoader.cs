/*
 * Registers the five Jalsalix variables with the host's VariableRegistry through one shared
 * instance, which must happen before any ResultsMatrix adds them, since AddVariable rejects
 * unregistered ids.
 */
namespace CalroVex.Instruments.Rheology.Meldavio.RPA
{
    using CalroVex.CommonComponents.Variables;

    /// <summary>
    /// Registers the Jalsalix variables with the host's variable registry.
    /// </summary>
    internal sealed class JalsalixVariableLoader
    {
        /// <summary>
        /// Set only after all five Register calls have returned, so a call that throws partway
        /// leaves it false.
        /// </summary>
        private bool _loaded;

        /// <summary>
        /// Private, so Instance is the only loader and its flag is the only one.
        /// </summary>
        private JalsalixVariableLoader()
        {
        }

        public static JalsalixVariableLoader Instance { get; } = new JalsalixVariableLoader();

        /// <summary>
        /// Registers the variables on the first call only.
        /// </summary>
        public void EnsureLoaded()
        {
            if (_loaded)
                return;
            VariableRegistry.Register(JalsalixVariableConstants.SPrime, "S'", "dNm");
            VariableRegistry.Register(JalsalixVariableConstants.SDoublePrime, "S''", "dNm");
            VariableRegistry.Register(JalsalixVariableConstants.UpperTemp, "Upper temperature", "°C");
            VariableRegistry.Register(JalsalixVariableConstants.LowerTemp, "Lower temperature", "°C");
            VariableRegistry.Register(JalsalixVariableConstants.Pressure, "Pressure", "kPa");
            _loaded = true;
        }
    }
}
