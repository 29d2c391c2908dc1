/*
 * Models an order line that links product, batch, location and on-hold details to quantities,
 * grade, dates and positions. Most scalar fields are nullable, so an unset value stays null rather
 * than zero.
 */
using System;
using System.Linq;
using DalleRel.Model;


namespace DalleRel.Model.Inventory
{
    public partial class OrderLineDomainModel : DomainModelBase
    {
        //Participants
        public int StorageId { get; set; }
        public ProductDomainModel Product { get; set; }
        public BatchDomainModel Batch { get; set; }
        public DalleRel.Model.Lookup.LocationDomainModel Location { get; set; }
        public OnHoldDomainModel OnHold { get; set; }
        public int LocationQty { get; set; }
        public int TotalQty { get; set; }
        

        //Properties
        public OrderLineState State { get; set; }
        /// <summary>
        /// Qty and OrderQty are nullable decimals, while LocationQty and TotalQty above are
        /// non-nullable ints that default to 0.
        /// </summary>
        public decimal? Qty { get; set; }
        public String Grade { get; set; }
        public DateTime? UseByDate { get; set; }	 
        public Boolean? Received { get; set; }
        /// <summary>
        /// LocId and GradeId sit beside the Location object and the Grade string; nothing here
        /// keeps the ID and the object in step.
        /// </summary>
        public Nullable<int> LocId { get; set; }
        public int LineId { get; set; }
        public Nullable<int> GradeId { get; set; }
        public String LocationString { get; set; }
        public Nullable<int> LineSeq { get; set; }
        public Nullable<int> LinePos { get; set; }
        public decimal? OrderQty { get; set; }
        public Nullable<int> ExtPos { get; set; }
        public Nullable<int> ProdId { get; set; }
        public DateTime? DateReceived { get; set; }
    }
}
