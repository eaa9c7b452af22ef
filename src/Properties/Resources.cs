namespace CalroVex.Instruments.Rheology.Meldavio.RPA.Properties
{
    using System.Drawing;

    /// <summary>
    /// The plug-in's images.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// The Connect button's image: a blank placeholder.
        /// </summary>
        internal static Bitmap data_connection
        {
            get { return new Bitmap(32, 32); }
        }
    }
}
