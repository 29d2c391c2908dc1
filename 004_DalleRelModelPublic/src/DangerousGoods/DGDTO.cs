/*
 * Extends DGTypeDTO with a key, weight and quantity, and its second constructor fills all six
 * values in one call.
 */
namespace Dallerel.Model.Public.DangerousGoods
{

    public class DGDTO : DGTypeDTO
    {
        public long PkId { get; set; }
        public double Wgt { set; get; }
        public double Qty { set; get; }

        /// <summary>
        /// Leaves every property at its default.
        /// </summary>
        public DGDTO() { }
        /// <summary>
        /// unNumber lands in the inherited Code and dgClass in Class; wgt and qty default to 0 and
        /// description to null.
        /// </summary>
        public DGDTO(long pkId, string dgClass, string unNumber, double wgt = 0, double qty = 0, string description = null)
        {
            PkId = pkId;
            Class = dgClass;
            Code = unNumber;
            Description = description;
            Wgt = wgt;
            Qty = qty;
        }
    }
}
