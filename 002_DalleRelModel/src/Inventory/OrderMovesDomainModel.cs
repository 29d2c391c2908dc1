/*
 * Lists one movement line with its order date, type, order number, consignee, status and location,
 * and nullable quantity, weight, pack and pallet values.
 */
using System;
using DalleRel.Model;

namespace DalleRel.Model.Inventory
{
    public partial class OrderMovesDomainModel
    {
        public int LineUID { get; set; }

        public Nullable<DateTime> OrderDate { get; set; }

        public String Type { get; set; }

        public String OrderNo { get; set; }

        public String Consignee { get; set; }

        public String Status { get; set; }

        public String Location { get; set; }

        public Nullable<decimal> Qty { get; set; }

        public Nullable<decimal> Wgt { get; set; }

        public Nullable<int> Packs { get; set; }

        public Nullable<int> Pallets { get; set; }

        /// <summary>
        /// Non-nullable, so an unset priority reads as 0.
        /// </summary>
        public int OrderPriority { get; set; }
    }
}
