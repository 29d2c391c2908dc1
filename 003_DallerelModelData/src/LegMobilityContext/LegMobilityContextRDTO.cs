/*
 * One mobile action on a leg, linked by LegId, with scan and raw data as strings; the device time
 * is text, while ServerCaptureDate is a non-nullable DateTime.
 */
using System;

namespace Dallerel.Model.Data.LegMobilityContext
{
    public class LegMobilityContextRDTO
    {
        public long? PkId { get; set; }
        public long LegId { get; set; }
        public int? ActionType { get; set; }
        public string JobRef { get; set; }
        public string RefNo { get; set; }
        public string ScanDetails { get; set; }
        public string Identity { get; set; }
        public string DeviceDateUTC { get; set; }
        public DateTime ServerCaptureDate { get; set; }
        public string OriginalData { get; set; }
    }
}
