/*
 * Models one job line with its IDs, transaction date, user, stock code, location, pricing and
 * quantity fields, and its attachment needs.
 */
using System;


namespace DalleRel.Model.Task
{
    public partial class JobItemDomainModel : DomainModelBase
    {
        public String UniqueID { get; set; }

        public Int64 JobID { get; set; }

        public long DispatchItemId { get; set; }

        public Int64 JobDetailID { get; set; }
                
        public DateTime TransactionDate { get; set; }

        public Boolean Cancelled { get; set; }
                
        public String User { get; set; }

        public String StockCode { get; set; }

        public String Description { get; set; }

        public String Damage { get; set; }

        public Decimal MarginRatio { get; set; }

        public String Location { get; set; }

        public String Type { get; set; }

        public String Notes { get; set; }

        public String Unit { get; set; }

        public Decimal UnitPrice { get; set; }

        public decimal ContUnitPrice { get; set; }

        /// <summary>
        /// Qty is a float, while UnitPrice and Total are decimals; Total is a stored value and is
        /// not computed from them here.
        /// </summary>
        public float Qty { get; set; }

        public Decimal Total { get; set; }

        public String PkID { get; set; }

        public bool Editable { get; set; }

        public Boolean MyProperty { get; set; }
        public Boolean AttachmentRequirmed { get; set; }
        /// <summary>
        /// AttachmentCount is held apart from AttachmentRequirmed; nothing here checks that a
        /// required attachment is present.
        /// </summary>
        public int AttachmentCount { get; set; }

    }
}
