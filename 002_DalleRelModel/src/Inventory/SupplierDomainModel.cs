/*
 * Names a supplier and flags whether it is the preferred one.
 */
using System;
namespace DalleRel.Model.Inventory
{
    public partial class SupplierDomainModel : DomainModelBase
    {

        public String Name { get; set; }

        public bool IsPreferred { get; set; }
    }
}
