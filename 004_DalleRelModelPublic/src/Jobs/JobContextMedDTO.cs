namespace Dallerel.Model.Public.Jobs
{
    /// <summary>
    /// Contextual consignment info for Med backload meta data
    /// </summary>
    public class JobContextMedDTO
    {
        /// <summary>
        /// The one requested the arrangement
        /// </summary>
        public string Authoriser { get; set; }
        /// <summary>
        /// The actual arranger
        /// </summary>
        public string Branch { get; set; }

        /// <summary>
        /// Who called for pickup
        /// </summary>
        public string Caller { get; set; }

        /// <summary>
        /// Caller contact phone
        /// </summary>
        public string CallerPhone { get; set; }

        /// <summary>
        /// Reason for job
        /// </summary>
        public string TransferCode { get; set; }

        //reports
        public bool WaitAndReturn { get; set; }
        /// <summary>
        /// Report flags that default to false when they are absent.
        /// </summary>
        public bool BookedByFax { get; set; }
    }
}
