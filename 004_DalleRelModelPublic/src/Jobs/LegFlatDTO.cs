using System;

namespace Dallerel.Model.Public.Jobs
{
    /// <summary>
    /// Flattened leg subset for API request for GetLegFlat
    /// </summary>
    public class LegFlatDTO
    {
        /// <summary>
        /// Lag schema UID
        /// </summary>
        public long UID { get; set; }
        /// <summary>
        /// Leg job account
        /// </summary>
        public string Account { get; set; }
        /// <summary>
        /// Leg job account color code
        /// </summary>
        public string ColorCode { get; set; }
        /// <summary>
        /// Leg job id
        /// </summary>
        public long JobID { get; set; }
        /// <summary>
        /// Leg item id
        /// </summary>
        public long ItemId { get; set; }
        /// <summary>
        /// Leg item no
        /// </summary>
        public int ItemNo { get; set; }
        /// <summary>
        /// Leg no
        /// </summary>
        public int LegNo { get; set; }
        /// <summary>
        /// The status of the leg
        /// </summary>
        public string Status { get; set; }
        /// <summary>
        /// The status of the leg job
        /// </summary>
        public string JobStatus { get; set; }
        /// <summary>
        /// Manifest number
        /// </summary>
        public int? MftNo { get; set; }
        /// <summary>
        /// Manifest ref
        /// </summary>
        public string MftRef { get; set; }
        /// <summary>
        /// Leg branch
        /// </summary>
        public string Branch { get; set; }
        /// <summary>
        /// Shift the job assigned to
        /// </summary>
        public string Shift { get; set; }
        /// <summary>
        /// Leg sort sequence
        /// </summary>
        public int? DispSortSeq { get; set; }
        /// <summary>
        /// Leg dispatching group (e.g. dischage loaded)
        /// </summary>
        public string DispatchGroup { get; set; }
        /// <summary>
        /// Leg schema reference no.
        /// </summary>
        public string LegRef { get; set; }
        /// <summary>
        /// Leg item reference no.
        /// </summary>
        public string CustRef { get; set; }
        /// <summary>
        /// Leg container no.
        /// </summary>
        public string ContRef { get; set; }
        /// <summary>
        /// Full leg item reference format
        /// </summary>
        public string FullRefNo { get; set; }
        /// <summary>
        /// Leg ref no check
        /// </summary>
        public short RefNoCheck { get; set; }
        /// <summary>
        /// Ref no check color check
        /// </summary>
        public string RefNoCheckColor { get; set; }
        /// <summary>
        /// Leg type
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// Leg schema code
        /// </summary>
        public string LegType { get; set; }
        /// <summary>
        /// Date booked
        /// </summary>
        public DateTime DateBooked { get; set; }
        /// <summary>
        /// Date required
        /// </summary>
        public DateTime? DateRequired { get; set; }
        /// <summary>
        /// Date completed
        /// </summary>
        public DateTime? DateCompleted { get; set; }
        /// <summary>
        /// Time completed
        /// </summary>
        public string TimeCompleted { get; set; }
        /// <summary>
        /// Total qty of the leg item
        /// </summary>
        public decimal? Qty { get; set; }
        /// <summary>
        /// Total wgt of the leg item
        /// </summary>
        public decimal? Wgt { get; set; }
        /// <summary>
        /// Leg item cbm - set once CBM or dimensions updated
        /// </summary>
        public decimal? Cubic { get; set; }
        /// <summary>
        /// The total num of leg item dgs
        /// </summary>
        public int? Dgs { get; set; }
        /// <summary>
        /// The total num of job attachments
        /// </summary>
        public int? Attachments { get; set; }
        /// <summary>
        /// Leg item width
        /// </summary>
        public decimal? Width { get; set; }
        /// <summary>
        /// Leg item height
        /// </summary>
        public decimal? Height { get; set; }
        /// <summary>
        /// Leg item length
        /// </summary>
        public decimal? Length { get; set; }
        /// <summary>
        /// Leg item consignment number
        /// </summary>
        public string ConNote { get; set; }
        /// <summary>
        /// Fleet the leg item assigned to
        /// </summary>
        public string FleetNo { get; set; }
        /// <summary>
        /// Dock delivery time or wharf slot number / time
        /// Seems to be freight specifc - Slot in wharf
        /// </summary>
        public string SlotNo { get; set; }
        /// <summary>
        /// Leg driver
        /// </summary>
        public string Driver { get; set; }
        /// <summary>
        /// Swing number - freight specific
        /// </summary>
        public string Swing { get; set; }
        /// <summary>
        /// Leg item goods description
        /// </summary>
        public string GoodDescription { get; set; }
        /// <summary>
        /// See LegData_FLAT_Include() it's ALWYAS null
        /// </summary>
        public decimal? Rate { get; set; }
        /// <summary>
        /// See LegData_FLAT_Include() it's ALWYAS null
        /// </summary>
        public decimal? UnitPrice { get; set; }
        /// <summary>
        /// Pickup from depot or region
        /// </summary>
        public string PickUpFrom { get; set; }
        /// <summary>
        /// Pickup from consignee code / issuing location
        /// </summary>
        public string LegFrom { get; set; }
        /// <summary>
        /// Pickup from consignee name
        /// </summary>
        public string NameFrom { get; set; }
        /// <summary>
        /// Pickup from consignee status color
        /// </summary>
        public string FromStatusColor { get; set; }
        /// <summary>
        /// Pickup from consignee id
        /// </summary>
        public int FromId { get; set; }
        /// <summary>
        /// Pickup from consignee latitude
        /// </summary>
        public double LatFrom { get; set; }
        /// <summary>
        /// Pickup from consignee longitude
        /// </summary>
        public double LngFrom { get; set; }
        /// <summary>
        /// Delivery to depot or region
        /// </summary>
        public string DeliverTo { get; set; }
        /// <summary>
        /// Delivery to consignee code / issuing location
        /// </summary>
        public string LegTo { get; set; }
        /// <summary>
        /// Delivery to consginee name
        /// </summary>
        public string NameTo { get; set; }
        /// <summary>
        /// Delivery to consignee status color
        /// </summary>
        public string ToStatusColor { get; set; }
        /// <summary>
        /// Delivery to consignee id
        /// </summary>
        public int ToId { get; set; }
        /// <summary>
        /// Delivery to consignee latitude
        /// </summary>
        public double Lat { get; set; }
        /// <summary>
        /// Delivery to consignee longitude
        /// </summary>
        public double Lng { get; set; }
        /// <summary>
        /// Driver's roles - what the driver is allowed to touch.
        /// </summary>
        public string AtClient { get; set; }
        /// <summary>
        /// Status sequence for correcting sorting
        /// </summary>
        public int StatusSeq { get; set; }
        /// <summary>
        /// External status name
        /// </summary>
        public string ExternalStatus { get; set; }
        /// <summary>
        /// Signature image number available
        /// </summary>
        public bool IsSigned { get; set; }
        /// <summary>
        /// Job notes
        /// </summary>
        public string JobNotes { get; set; }
        /// <summary>
        /// Leg item notes
        /// </summary>
        public string ItemNotes { get; set; }
        /// <summary>
        /// pickup invoicing details
        /// </summary>
        public string PickUpInvDetails { get; set; }
        /// <summary>
        /// delivery invoicing details
        /// </summary>
        public string DeliveryInvDetails { get; set; }
        /// <summary>
        /// The site, depot and postcode fields have no summary, and their meaning follows the
        /// matching PickUp and Delivery groups.
        /// </summary>
        public string LegFromSite { get; set; }
        public string LegToSite { get; set; }
        public string PickUpSite { get; set; }
        public string PickUpDepot { get; set; }
        public string PickUpPostCode { get; set; }
        /// <summary>
        /// Delivery counterpart of the PickUp site, depot and postcode fields above.
        /// </summary>
        public string DeliverySite { get; set; }
        public string DeliveryDepot { get; set; }
        public string DeliveryPostCode { get; set; }
        /// <summary>
        /// Leg pickup contact name
        /// </summary>
        public Object PickUpContact { get; set; }
        /// <summary>
        /// Leg pickup contact phone
        /// </summary>
        public string PickUpPhone { get; set; }
        /// <summary>
        /// Leg pickup contact mobile
        /// </summary>
        public string PickUpMobile { get; set; }
        /// <summary>
        /// Leg pickup contact email
        /// </summary>
        public string PickUpEmail { get; set; }
        /// <summary>
        /// Leg delivery contact name
        /// </summary>
        public string DeliveryContact { get; set; }
        /// <summary>
        /// Leg deliver contact phone
        /// </summary>
        public string DeliveryPhone { get; set; }
        /// <summary>
        /// Leg delivery contact mobile
        /// </summary>
        public string DeliveryMobile { get; set; }
        /// <summary>
        /// Leg delivery contact email
        /// </summary>
        public string DeliveryEmail { get; set; }
    }
}
