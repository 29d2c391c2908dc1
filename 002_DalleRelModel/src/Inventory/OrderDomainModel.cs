/*
 * Models an order with header fields, its customer, supplier and consignee, and its lines held as
 * a full list, a completed list and one line in progress.
 */
using System;
using System.Collections.Generic;

using DalleRel.Model.Inventory;
using DalleRel.Model.Lookup;

namespace DalleRel.Model.Inventory
{
    public partial class OrderDomainModel : StorPlusDomainModelBase
    {

        public String OrderNo { get; set; }

        public DateTime OrderDate { get; set; }

        public String Notes { get; set; }

        public OrderType Type { get; set; }

        public CustomerAccountDM Customer { get; set; }

        public  SupplierDomainModel Supplier { get; set; }

        public ConsigneeDomainModel Consignee { get; set; }

        /// <summary>
        /// The three line properties are independent; nothing here moves a line between OrderLines,
        /// OrderLinesCompleted and OrderLineInProgress, so callers must keep them consistent.
        /// </summary>
        public List<OrderLineDomainModel> OrderLinesCompleted { get; set; }

        public OrderLineDomainModel OrderLineInProgress { get; set; }

        public List<OrderLineDomainModel> OrderLines { get; set; }

        public String Status { get; set; }

        public String Source { get; set; }

        public String Account { get; set; }
        public String PickOnHoldType { get; set; }
        public Nullable<int> OutOrderUID { get; set; }
        /// <summary>
        /// A non-nullable DateTime, so an unset value reads as DateTime.MinValue.
        /// </summary>
        public DateTime DateDueIntoStore { get; set; }

    }
}
