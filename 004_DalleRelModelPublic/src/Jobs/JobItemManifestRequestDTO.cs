using System;
using Infrastructure.Traceability;
using Dallerel.Model.Public.DangerousGoods;
using Dallerel.Model.Public.Items;
using Dallerel.Model.Public.Legs;

namespace Dallerel.Model.Public.Jobs
{
    /// <summary>
    /// Flat manifest row for one consignment on one leg, carrying the to/from party, the item, the
    /// leg and the job in a single object.
    /// </summary>
    public class JobItemManifestRequestDTO : INewTraceable
    {
        /// <summary>
        /// The To* and From* groups mirror each other, so a change to one side should be made to
        /// the other as well.
        /// </summary>
        public long? ToPkId { get; set; }
        public string ToName { get; set; }
        public string ToAdd1 { get; set; }
        public string ToAdd2 { get; set; }
        public string ToAdd3 { get; set; }
        public string ToPostCode { get; set; }
        public string ToLocation { get; set; }
        public string ToSite { get; set; }
        public int? ToConsigneeID { get; set; }
        public string ToEmail { get; set; }
        public long? FromPkId { get; set; }
        public string FromName { get; set; }
        public string FromAdd1 { get; set; }
        public string FromAdd2 { get; set; }
        public string FromAdd3 { get; set; }
        public string FromPostCode { get; set; }
        public string FromLocation { get; set; }
        public string FromSite { get; set; }
        public int? FromConsigneeID { get; set; }
        public string FromEmail { get; set; }

        // consignmnet details
        public string ItemRefNo { get; set; }
        /// <summary>
        /// Nullable, so a row can exist before the item has been stored.
        /// </summary>
        public long? ItemPkId { get; set; }

        public int? ItemNo { get; set; }
        public string ConNote { get; set; }
        public string GoodsType { get; set; }
        public string GoodDesc { get; set; }
        public string ItemNotes { get; set; }
        public string DispatchGroup { get; set; }
        public decimal? Qty { get; set; }
        public decimal? Wgt { get; set; }
        public decimal? Cubic { get; set; }
        public decimal? Width { get; set; }
        public decimal? Length { get; set; }
        public decimal? Height { get; set; }
        public decimal? ChargeQty { get; set; }
        public string BookedBy { get; set; }
        public DateTime? BookedOn { get; set; }
        public string LastUpdatedBy { get; set; }
        public DateTime? LastUpdatedOn { get; set; }

        /// <summary>
        /// Fright Consignment details - it contains consignment related extra info, and attached DGRecords if DG attachment belongs to this consignment
        /// NOTE: could be null, use as IsNull(ItemContextFp), IsNult(ItemContextFp.DGRecords), before usage
        /// </summary>
        public ItemContextFpDTO ItemContextFp { get; set; }

        /// <summary>
        /// Medical Consignment details - contains additional info about consignent got from MED software
        /// NOTE: could be null, use as IsNull(ItemContextMed), before usage
        /// </summary>
        public ItemContextMedDTO ItemContextMed { get; set; }

        // leg from details
        public long? LegId { get; set; }
        /// <summary>
        /// LegSeq is a plain int, so a missing value arrives as 0 rather than null.
        /// </summary>
        public int LegSeq { get; set; }
        public string FleetNo { get; set; }
        public int? KmZone { get; set; }

        /// <summary>
        /// Medical Leg details - contains additional info about consignent got from MED software
        /// NOTE: could be null, use as IsNull(LegContextMed), before usage
        /// </summary>
        public LegContextMedDTO LegContextMed { get; set; }

        public string LegStatus { get; set; }

        public string GoodsDescription { get; set; }
        public string RandomRelNo { get; set; }

        // door open
        public bool DoorsFoward { get; set; }
        public bool DoorsRear { get; set; }

        public string DehireDepot { get; set; }

        // manifest print related
        public string Destination { get; set; }
        /// <summary>
        /// A plain int, so it defaults to 0 when it is not supplied.
        /// </summary>
        public int Percent1 { get; set; }

        // job details
        public long? JobID { get; set; }
        public DateTime? DateFinishBy { get; set; }
        /// <summary>
        /// DateRequired is not nullable, unlike DateFinishBy, so an unset value becomes
        /// DateTime.MinValue.
        /// </summary>
        public DateTime DateRequired { get; set; }


        /// <summary>
        /// Keep the time fields as strings, because a TimeSpan parse fails on values such as
        /// "-12:34:16".
        /// </summary>
        public string TimeRequired { get; set; }    // can't be parsed to TimeSpan because sometimes contains '-' e.g. "-12:34:16" so be aware
        public string TimeFinishBy { get; set; }    // can't be parsed to TimeSpan because sometimes contains '-' e.g. "-12:34:17" so be aware
        public string ServiceCode { get; set; }
        public string Branch { get; set; }
    }
}
