/*
 * Pairs a 32-bit header ID with a validity flag, on top of whatever DomainModelBase supplies.
 */
#region References

using System;

#endregion

namespace DalleRel.Model.Edi.FreightPlus.Dranotro
{
    public class DRANOTROResponseDomainModel : DomainModelBase
    {
        #region Wrapper
        public Int32 DranotroTransactionHeaderID { get; set; }
        public Boolean Valid { get; set; }
        #endregion
    }
}
