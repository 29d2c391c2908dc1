/*
 * Links a barcode string, with its prefix and alias, to a row named by a table string and an
 * integer ID.
 */
#region References


#endregion

namespace DalleRel.Model.Inventory
{
    public class BarcodeDomainModel : DomainModelBase
    {
        #region
        public string LinkTable { get; set; }
        public int LinkID { get; set; }
        public string Alias { get; set; }
        public string Barcode { get; set; }
        public string Prefix { get; set; }
        #endregion
    }
}
