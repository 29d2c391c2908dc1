/*
 * Proof-of-delivery record for one item and leg of a job. It holds the POD text and signature as
 * strings with their format and type, account and reference fields, contact details, quantities,
 * and signed and completed dates and times.
 */
namespace DalleRel.Model.POD
{
    public class PODDM : DomainModelBase 
    {
        public string POD { get; set; }
        public string PODSign { get; set; }
        public string PodFormat { get; set; }
        public string PODType { get; set; }
        public string Account { get; set; }
        public string CustRef { get; set; }
        public string ShipName { get; set; }
        public string RefNo { get; set; }
        /// <summary>
        /// Qty, Wgt and Cubic are non-nullable doubles, so a missing value reads as 0.
        /// </summary>
        public double Qty { get; set; }
        public double Wgt { get; set; }
        public double Cubic { get; set; }
        public long JobID { get; set; }
        public int ItemNo { get; set; }
        public int LegNo { get; set; }
        public string Contact { get; set; }
        public string Email { get; set; }
        public string JobRef { get; set; }
        public string FromName { get; set; }
        public string ToName { get; set; }
        /// <summary>
        /// Dates and times are kept as separate strings, and nothing here parses or validates them.
        /// </summary>
        public string DateSigned { get; set; }
        public string TimeSigned { get; set; }
        public string DateCompleted { get; set; }
        public string TimeCompleted { get; set; }
    }
}
