/*
 * Declares two optional context objects for an item: one holds pallet counts and a charge type,
 * the other holds patient, case, cancellation and delay details. ItemRDTO holds one of each.
 */
namespace Dallerel.Model.Data.Item
{
    public class ItemContextFpRDTO
    {
        /// <summary>
        /// The pallet counts are nullable, so null is kept apart from a count of zero.
        /// </summary>
        public int? Pallets { get; set; }
        public int? Chep { get; set; }
        public int? Loscam { get; set; }
        public string ChargeType { get; set; }
    }

    public class ItemContextMedRDTO
    {
        public string Acuity { get; set; }
        public string CaseNo { get; set; }
        /// <summary>
        /// Cancelled and SingleLoadOnly default to false, and the reason strings are separate
        /// fields, so nothing ties a reason to its flag.
        /// </summary>
        public bool Cancelled { get; set; }
        public string CancelReason { get; set; }
        public string Category { get; set; }
        public string CancelledOnArrivalReason { get; set; }
        public string CostCenter { get; set; }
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
