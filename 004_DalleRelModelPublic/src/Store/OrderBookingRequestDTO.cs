/*
 * One flattened row that combines order-level fields (status, account, delivery address, packer,
 * checker, carrier, order dates, notes) with a single order line's fields (line and product ids,
 * sequence, quantities, batch, location, line dates). An order with several lines therefore needs
 * one such object per line, with the order-level values repeated.
 */
using System;

namespace Dallerel.Model.Public.Store
{
    public class OrderBookingRequestDTO
    {

        public long? PkId { get; set; }
        public string Status { get; set; }
        public string Account { get; set; }
        public string OrderNo { get; set; }
        public string ContainerNo { get; set; }
        public string ConnoteNo { get; set; }
        public string CustRef { get; set; }
        public string Consignee { get; set; }
        public string Street { get; set; }
        public string Suburb { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string Packer { get; set; }
        public string Checker { get; set; }
        public string Carrier { get; set; }
        public string Docket { get; set; }
        public long? LinePkId { get; set; }
        /// <summary>
        /// LineSeq and the quantity members are non-nullable, so an unfilled line reads as sequence
        /// 0 with every quantity 0, the same as a real zero. The nullable ids and line dates stay
        /// null instead.
        /// </summary>
        public int LineSeq { get; set; }
        public long? ProductPkId { get; set; }
        public string Product { get; set; }
        public string Description { get; set; }
        public string Unit { get; set; }
        public double Qty { get; set; }
        public double Pallets { get; set; }
        public double Wgt { get; set; }
        public double Cubic { get; set; }
        public double Packs { get; set; }
        public string BatchNo { get; set; }
        public string Location { get; set; }
        public DateTime? LineDespatchDate { get; set; }
        public DateTime? LineUseByDate { get; set; }
        /// <summary>
        /// These order-level DateTimes are non-nullable, so any that are never assigned hold
        /// DateTime.MinValue.
        /// </summary>
        public DateTime OrderDate { get; set; }
        public DateTime DespatchDate { get; set; }
        public DateTime TimeStarted { get; set; }
        public DateTime TimeFinished { get; set; }
        public string InternalNotes { get; set; }
        public string PackingSlipNotes { get; set; }

    }
}
