/*
 * Carries the record fields for one item: patient details, case data, cancellation and delay
 * information, and load rules. Date of birth and age are stored as strings and are not parsed
 * here.
 */
namespace Dallerel.Model.Public.Items
{
    public class ItemContextMedDTO
    {
        public string Acuity { get; set; }
        public string CaseNo { get; set; }
        /// <summary>
        /// Cancelled and SingleLoadOnly are plain bools, so they read false when unset.
        /// </summary>
        public bool Cancelled { get; set; }
        public string CancelReason { get; set; }
        public string Category { get; set; }
        public string CancelledOnArrivalReason { get; set; }
        public string CostCenter { get; set; }
        /// <summary>
        /// A plain int that defaults to 0; no unit is shown.
        /// </summary>
        public int DelayTime { get; set; }
        public string DelayReason { get; set; }
        public string Diagnosis { get; set; }
        public string Equipment { get; set; }
        public string Escort { get; set; }
        public string PatAge { get; set; }
        public string PatDOB { get; set; }
        public string PatFirstName { get; set; }
        public string PatLastName { get; set; }
        public string PatPhone { get; set; }
        public string PatPensionNo { get; set; }
        public string UrNo { get; set; }
        public bool SingleLoadOnly { get; set; }
        public string MultiLoadNotes { get; set; }
    }
}
