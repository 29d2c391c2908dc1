namespace DalleRel.Model.Message
{
    /// <summary>
    /// Service bus message body formats
    /// </summary>
    public enum enServiceBusMessageBodyFormat
    {
        /// <summary>
        /// PDFFile is zero, so an unset format field reads as PDF.
        /// </summary>
        PDFFile = 0,

        PNGFile = 1,

        GeneralBinary = 2,

        Text = 3
    }
}
