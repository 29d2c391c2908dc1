/*
 * Holds a resource line for a client: stock code, description, unit, unit cost, current and
 * previous prices, margin ratio, contract and attached attributes, with no behaviour beyond the
 * base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DalleRel.Model.Task;

namespace DalleRel.Model.Lookup
{
    public class ResourceDomainModel : DomainModelBase
    {
        public int ClientID { get; set; }
        public int ResID { get; set; }
        public string StockCode { get; set; }
        public string Description { get; set; }
        public string Unit { get; set; }
        public decimal UnitCost { get; set; }
        /// <summary>
        /// Price1 and Percentage are nullable while Price3 is not, so a missing Price1 stays
        /// distinct from a zero price.
        /// </summary>
        public decimal? Price1 { get; set; }
        public decimal Price3 { get; set; }
        public float? Percentage { get; set; }
        public bool? IsBCTIOnly { get; set; }
        public decimal Price1_Old { get; set; }
        public decimal Price3_Old { get; set; }
        public string notes { get; set; }
        public bool NotesMandatory { get; set; }
        public decimal MarginRatio { get; set; }
        public string ParentCode { get; set; }
        public string Type { get; set; }     
        public string ContractNo { get; set; }
        public IEnumerable<ResourceAttributeDomainModel> Attributes { get; set; }
    }
}
