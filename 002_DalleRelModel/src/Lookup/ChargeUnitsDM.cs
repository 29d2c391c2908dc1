/*
 * Lookup pair of id and code for a charge unit, set once through the constructor and copied
 * unchanged into a ChargeUnitDTO by ToDTO.
 */
using Dallerel.Model.Public.ChargeUnits;
using System.Linq;

namespace DalleRel.Model.Lookup
{
    /// <summary>
    /// Lookup model for charge units
    /// </summary>
    public class ChargeUnitsDM
    {
        public ChargeUnitsDM(int pkId, string code)
        {
            this.PkId = pkId;
            this.Code = code;
        }

        /// <summary>
        /// Private setters keep the pair fixed after construction.
        /// </summary>
        public int PkId { get; private set; }


        public string Code { get; private set; }

        #region ToDTO conversions
        public ChargeUnitDTO ToDTO()
        {
            return new ChargeUnitDTO()
            {
                PkId = this.PkId,
               
                Code = this.Code
            };
        }
        #endregion
    }
}
