/*
 * Describes stock of a product and batch at a location, with its quantity, stocktake count and
 * flag, and an adjustment amount, reason and date.
 */
using System;
using System.Linq;


namespace DalleRel.Model.Inventory
{
    public partial class StockDomainModel : StorPlusDomainModelBase
    {

        public int StorageId { get; set; }

        public ProductDomainModel Product { get; set; }

        public BatchDomainModel Batch { get; set; }

        public DalleRel.Model.Lookup.LocationDomainModel Location { get; set; }

        public DateTime LastDateIn { get; set; }

        public int LocationQty { get; set; }

        public int StocktakeQty { get; set; }

        public bool IsStocktake { get; set; }

        public String GoodsType { get; set; }

        /// <summary>
        /// AdjQty is held apart from LocationQty and StocktakeQty; nothing here computes it from
        /// their difference.
        /// </summary>
        public int AdjQty { get; set; }

        public String ReasonForAdj { get; set; }

        public DateTime DateAdj { get; set; }

        public int GeneratedId { get; set; }

        public bool DiffOnly { get; set; }
    }
}
