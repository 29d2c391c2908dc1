/*
 * Records an on-hold flag with its reason, who set and authorised it, the date and the quantity
 * held.
 */
using System;

namespace DalleRel.Model.Inventory
{
    public partial class OnHoldDomainModel : DomainModelBase
    {

        public bool OnHold { get; set; }
        public String OnHoldReason { get; set; }
        public String OnHoldAuthorisedBy { get; set; }
        public String OnHoldBy { get; set; }
        public DateTime OnHoldDate { get; set; }
        public int OnHoldQty { get; set; }
    }
}
