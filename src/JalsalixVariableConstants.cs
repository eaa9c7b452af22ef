namespace CalroVex.Instruments.Rheology.Meldavio.RPA
{
    using System;

    /// <summary>
    /// Ids of the variables the Jalsalix RPA adds to the host's own.
    /// </summary>
    internal static class JalsalixVariableConstants
    {
        public static readonly Guid SPrime = new Guid("6f3c2a10-64a0-4e1b-9d21-000000000001");
        public static readonly Guid SDoublePrime = new Guid("6f3c2a10-64a0-4e1b-9d21-000000000002");
        public static readonly Guid UpperTemp = new Guid("6f3c2a10-64a0-4e1b-9d21-000000000003");
        public static readonly Guid LowerTemp = new Guid("6f3c2a10-64a0-4e1b-9d21-000000000004");
        public static readonly Guid Pressure = new Guid("6f3c2a10-64a0-4e1b-9d21-000000000005");
    }
}
