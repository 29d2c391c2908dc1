/*
 * Describes a stock batch by name, number, quantity and best-before date, with its product and
 * preferred put-away and picking locations.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DalleRel.Model.Inventory
{
    public class BatchDomainModel : DomainModelBase
    {
        public String BatchName { get; set; }

        public String BatchNo { get; set; }

        public int Qty { get; set; }

        /// <summary>
        /// A non-nullable DateTime, so an unset value is DateTime.MinValue rather than null.
        /// </summary>
        public DateTime BestBeforeDate { get; set; }

        public ProductDomainModel Product { get; set; }

        public List<DalleRel.Model.Lookup.LocationDomainModel> PreferredPutAwayLocations { get; set; }

        public DalleRel.Model.Lookup.LocationDomainModel PreferredPickingLocation { get; set; }

        public int LocId { get; set; }

        public int GradeId { get; set; }

        public int StorageId { get; set; }
    }
}
