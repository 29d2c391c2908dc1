/*
 * Describes a product by code, description, group, unit and pick method, with batch and use-by
 * flags, supplier links and pickface limits.
 */
using System;
using System.Collections.Generic;
namespace DalleRel.Model.Inventory
{
    public partial class ProductDomainModel : DomainModelBase
    {
        /// <summary>
        /// Nullable, so an absent ID stays null instead of reading as 0.
        /// </summary>
        public int? UID { get; set; }

        public String Account { get; set; }

        public String ProdCode { get; set; }

        public String ProdDesc { get; set; }

        public string ProdGroup { get; set; }

        public String StockUnit { get; set; }

        public String PickMethod { get; set; }

        public string Barcode { get; set; }

        public string Grade { get; set; }

        public DateTime? UseBy { get; set; }

        public bool UseBatch { get; set; }

        public bool UseUseBy { get; set; }
        /// <summary>
        /// The preferred supplier is held apart from the suppliers list; nothing here checks that
        /// it is in the list or matches IsPreferred.
        /// </summary>
        public SupplierDomainModel preferredSupplier { get; set; }
        public List<SupplierDomainModel> suppliers { get; set; }
        public Int32 PickfaceCapacity { get; set; }
        public Int32 PickfaceMin { get; set; }
        public String Location { get; set; }
        public int? LocQty { get; set; }

    }
}
