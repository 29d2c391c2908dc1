/*
 * Store order with status, references, delivery address, packing staff, carrier, dates, notes,
 * audit fields and its order lines. The order lines sit in a List that stays null until assigned.
 */
using System;
using System.Collections.Generic;

namespace Dallerel.Model.Data.Store.Ordedrs
{
    public class OrderRDTO
    {
        public long? PkId { get; set; }

        public string Status { get; set; }
        public string Account { get; set; }
        public string OrderNo { get; set; }
        public string ContainerNo { get; set; }
        public string ConnoteNo { get; set; }
        public string CustRef { get; set; }

        #region Deliver to info

        public string Consignee { get; set; }
        public string Street { get; set; }
        public string Suburb { get; set; }
        public string City { get; set; }
        public string Country { get; set; }

        #endregion

        #region dates and times

        public string Packer { get; set; }
        public string Checker { get; set; }
        public string Carrier { get; set; }
        public string Docket { get; set; }
        /// <summary>
        /// OrderDate, DespatchDate, TimeStarted and TimeFinished are non-nullable DateTime values,
        /// so an order not yet despatched or finished still reads DateTime.MinValue rather than
        /// null.
        /// </summary>
        public DateTime OrderDate { get; set; }
        public DateTime DespatchDate { get; set; }
        public DateTime TimeStarted { get; set; }
        public DateTime TimeFinished { get; set; }

        #endregion

        #region notes

        public string InternalNotes { get; set; }
        public string PackingSlipNotes { get; set; }

        #endregion

        #region Record Traceability

        /// <summary>
        /// Kept as plain properties on this class rather than inherited from TraceableRDTO;
        /// CreatedOn and LastUpdatedOn also default to DateTime.MinValue.
        /// </summary>
        public DateTime CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastUpdatedOn { get; set; }
        public string LastUpdatedBy { get; set; }

        #endregion
        
        #region order lines

        public List<OrderLineRDTO> OrderLines { get; set; }

        #endregion

    }
}
