/*
 * Holds one order line: its product, batch, location and unit, five measured amounts (quantity,
 * packs, pallets, cubic, weight) and two optional per-line dates. It derives from TraceableRDTO.
 */
using System;
using Dallerel.Model.Data.Base;

namespace Dallerel.Model.Data.Store.Ordedrs
{
    /// <summary>
    /// One line of an order; PkId is null until the line has been saved.
    /// </summary>
    public class OrderLineRDTO : TraceableRDTO
    {
        public long? PkId { get; set; }
        /// <summary>
        /// Sequence number of the line within its order.
        /// </summary>
        public int LineSeq { get; set; }
        public long? ProductPkId { get; set; }
        public string Product { get; set; }
        public string Description { get; set; }
        public string BatchNo { get; set; }
        public string Location { get; set; }
        public string Unit { get; set; }
        /// <summary>
        /// All five amounts are doubles, so they can hold fractional values.
        /// </summary>
        public double Qty { get; set; }
        public double Packs { get; set; }
        public double Pallets { get; set; }
        public double Cubic { get; set; }
        public double Wgt { get; set; }
        /// <summary>
        /// Both dates are nullable, so a line may carry neither.
        /// </summary>
        public DateTime? LineDespatchDate { get; set; }
        public DateTime? LineUseByDate { get; set; }
    }
}
