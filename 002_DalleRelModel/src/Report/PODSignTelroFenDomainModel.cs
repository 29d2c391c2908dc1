/*
 * Report row for a signed POD: account and reference fields, nullable quantity, weight, cubic and
 * sale and swap totals, party names, completion date and time, and the POD.
 */
namespace DalleRel.Model.Report
{
    public class PODSignTelroFenDomainModel : DomainModelBase
    {
        public string Account { get; set; }
        public string JobRef { get; set; }
        public string CustRef { get; set; }
        public string ShipName { get; set; }
        public string RefNo { get; set; }
        public decimal? Qty { get; set; }
        public decimal? Wgt { get; set; }
        public decimal? Cubic { get; set; }
        public string FromName { get; set; }
        public string ToName { get; set; }
        public string DateCompleted { get; set; }
        public string TimeCompleted { get; set; }
        public string POD { get; set; }
        /// <summary>
        /// Here the signature is raw bytes, while PODDM holds PODSign as a string.
        /// </summary>
        public byte[] PODSign { get; set; }
        public decimal? TotalSale { get; set; }
        public decimal? TotalSwap { get; set; }
    }
}
