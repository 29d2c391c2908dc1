/*
 * Holds a consignee's name, four address lines, account, notes, code and a discount value.
 */
#region References

using System;
using System.ComponentModel.DataAnnotations;

#endregion

namespace DalleRel.Model.Inventory
{
    public partial class ConsigneeDomainModel : DomainModelBase
    {
        public String Name { get; set; }
        public String Ad1 { get; set; }
        public String Ad2 { get; set; }
        public String Ad3 { get; set; }
        public String Account { get; set; }
        public String Notes { get; set; }
        public String Ad4 { get; set; }
        /// <summary>
        /// DataAnnotations validation rejects a Discount below 0 or above 100; 0 and 100 themselves
        /// pass.
        /// </summary>
        [Range(0, 100, ErrorMessage = "Discount percentage must between 0 to 100")]
        public  Decimal Discount { get; set; }
        public String Code { get; set; }
        
    }
}
