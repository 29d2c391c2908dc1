using System;
using System.Collections.Generic;
using Infrastructure.Traceability;
using Dallerel.Model.Public.Common;
using Dallerel.Model.Public.Consignees;
using Dallerel.Model.Public.Contact;
using Dallerel.Model.Public.Dates;
using Dallerel.Model.Public.Extras;
using Dallerel.Model.Public.Goods;
using Dallerel.Model.Public.Items;
using Dallerel.Model.Public.Legs;
using Dallerel.Model.Public.Orders;

namespace Dallerel.Model.Public.Jobs
{
    /// <summary>
    /// If IsNull(JobDTO.Legs), should be not null [] - agreement on that
    /// If IsNull(list item), you should skip and expected more futrure (db, rest, etc.) fault tolerance.
    /// There is a room to incapsulate/aggregate some fields into one - pickup / delivery - but
    ///  I decided to make it to be close to the previous embeded REST API specification 
    ///  to avoid exees in mapping of the fields during transitional time.
    /// </summary>
    public class JobBookingRequestDTO : INewTraceable
    {
        /// <summary>
        /// Sent as an integer, so reordering the members changes what existing clients mean by each
        /// value.
        /// </summary>
        public enum enFormat
        {
            Consignment = 0,
            General,
            Med,
            Vehicle,
            Container,
            AssignFleet,
            /// <summary>
            /// Unknown is last, at value 6, so it is not the default; Format below defaults to
            /// General.
            /// </summary>
            Unknown
        }
        /// <summary>
        /// Null means a new booking that has not been stored yet.
        /// </summary>
        public long? PkId { get; set; }
        public string Account { get; set; }
        public string JobType { get; set; }
        public string ServiceType { get; set; }
        public string Contact { get; set; }
        public ContactDTO ContactEntity { get; set; }
        public string JobNotes { get; set; }
        public string JobStatus { get; set; }
        public string DispatchGroup { get; set; }
        public string Branch { get; set; }
        /// <summary>
        /// OrderNo and ConNote are objects rather than strings, unlike CustRef.
        /// </summary>
        public SystemGeneratedNoDTO OrderNo { get; set; }
        public string CustRef { get; set; }
        public SystemGeneratedNoDTO ConNote { get; set; }

        /// <summary>
        /// May be null; per the class note, null list entries are skipped rather than rejected.
        /// </summary>
        public List<ExtrasDTO> Extras { get; set; }
        public List<DatesDTO> Dates { get; set; }
        public string TimeReady { get; set; }
        public DateTime? LegDateRequired { get; set; }
        public string LegTimeRequired { get; set; }
        public DateTime? LegDateFinishedBy { get; set; }

        public string BookedBy { get; set; }
        public DateTime? BookedOn { get; set; }
        public string LastUpdatedBy { get; set; }
        public DateTime? LastUpdatedOn { get; set; }

        /// <summary>
        /// Freight Consignment contextual details - it contains consignment related extra info, and attached DGRecords if DG attachment belongs to this consignment
        /// NOTE: could be null, use as IsNull(itemDetailsContextFreight), before usage
        /// </summary>
        public JobContextFreightDTO ContextFreight { get; set; }

        /// <summary>
        /// Medical Consignment details - contains additional info about consignent got from MED software
        /// NOTE could be null, use as IsNull(itemDetailsContextMEd), before usage
        /// </summary>
        public JobContextMedDTO ContextMed { get; set; }

        /// <summary>
        /// The ToPkId, ToConsignee and flat To* fields can all describe the same party.
        /// </summary>
        public long? ToPkId { get; set; }
        public ConsigneeDTO ToConsignee { get; set; }
        public string ToName { get; set; }
        public string ToAdd1 { get; set; }
        public string ToAdd2 { get; set; }
        public string ToAdd3 { get; set; }
        public string ToPostCode { get; set; }
        public string ToDepot { get; set; }
        public string ToSite { get; set; }
        public string ToInvDetails { get; set; }
        public ContactDTO ToContact { get; set; }

        /// <summary>
        /// The From group mirrors the To group, field for field.
        /// </summary>
        public long? FromPkId { get; set; }
        public ConsigneeDTO FromConsignee { get; set; }
        public string FromName { get; set; }
        public string FromAdd1 { get; set; }
        public string FromAdd2 { get; set; }
        public string FromAdd3 { get; set; }
        public string FromPostCode { get; set; }
        public string FromDepot { get; set; }
        public string FromSite { get; set; }
        public string FromInvDetails { get; set; }
        public ContactDTO FromContact { get; set; }

        /// <summary>
        /// Sea transport
        /// </summary>
        public string ShipName { get; set; }
        public string VoyageNo { get; set; }
        /// <summary>
        /// Only meaningful for sea transport together with ShipName and VoyageNo.
        /// </summary>
        public DateTime? ShipArrivalDate { get; set; }

        // consignmnet details
        public string ItemRefNo { get; set; }
        public string ItemFullRefNo { get; set; }
        public long? ItemPkId { get; set; }
        public int? ItemNo { get; set; }
        public string GoodType { get; set; }
        public string GoodDesc { get; set; }
        public string ItemNotes { get; set; }
        public decimal? Qty { get; set; }
        public decimal? Wgt { get; set; }
        public decimal? Cubic { get; set; }
        public decimal? Width { get; set; }
        public decimal? Length { get; set; }
        public decimal? Height { get; set; }

        public string DehireDepot { get; set; }

        /// <summary>
        /// Freight MDA2 inbound context used in job booking desk
        /// </summary>
        public string CustomAgent { get; set; }
        public string ShippingAgent { get; set; }
        public string PinNo { get; set; }
        public string GridNo { get; set; }
        public string SecurityCheck { get; set; }
        public string Location { get; set; }
        public string FinalPort { get; set; }
        public string ReleaseNo { get; set; }
        public string SealNo { get; set; }
        /// <summary>
        /// Nullable dates, which stay unset when no detention or demurrage applies.
        /// </summary>
        public DateTime? DetentionDate { get; set; }
        public DateTime? DemurrageDate { get; set; }

        /// <summary>
        /// Fright Consignment contextual details - it contains consignment related extra info, and attached DGRecords if DG attachment belongs to this consignment
        /// NOTE: could be null, use as IsNull(ItemDetailsContextFreight), before usage
        /// </summary>
        public ItemContextFpDTO ItemContextFp { get; set; }

        /// <summary>
        /// Medical Consignment details - contains additional info about consignent got from MED software
        /// NOTE: could be null, use as IsNull(ItemDetailsContextMEd), before usage
        /// </summary>
        public ItemContextMedDTO ItemContextMed { get; set; }

        /// <summary>
        /// The name is kept as it stands, because renaming it breaks serialized clients.
        /// </summary>
        public long? FirsLegDeliverToPkId { get; set; }
        public string FirstLegToSite { get; set; }
        public string FirstLegDeliverTo { get; set; }

        // leg from details
        public long? LegId { get; set; }
        /// <summary>
        /// A new booking is expected to arrive with LegNo and LegSeq at 0.
        /// </summary>
        public int LegNo { get; set; }                      // expected 0 as initial
        public int LegSeq { get; set; }                     // expectrd 0 as initial
        public string FleetNo { get; set; }
        public string SwingNo { get; set; }
        public string Driver { get; set; }
        public int? KmZone { get; set; }
        public string SlotNo { get; set; }

        /// <summary>
        /// Medical Leg details - contains additional info about consignent got from MED software
        /// NOTE could be null, use as IsNull(ItemDetailsContextMEd), before usage
        /// </summary>
        public LegContextMedDTO LegContextMed { get; set; }

        /// <summary>
        /// Defaults to General whenever the client leaves Format out.
        /// </summary>
        public JobBookingRequestDTO.enFormat Format { get; set; } = JobBookingRequestDTO.enFormat.General;
    }
}
