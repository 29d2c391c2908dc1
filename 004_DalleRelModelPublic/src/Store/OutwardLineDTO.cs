/*
 * One outward order line: product, unit and location strings, quantities as doubles, an int batch
 * number, and nullable use-by and dispatch dates, with no logic of its own.
 */
using System;

namespace Dallerel.Model.Public.Store
{
    public class OutwardLineDTO
    {
        public long PkId { get; set; }
        public int LineSeq { get; set; }
        public string Product { get; set; }
        public string Description { get; set; }
        public string Unit { get; set; }
        public double Qty { get; set; }
        public double Pallets { get; set; }
        public double Ton { get; set; }
        public double Cubic { get; set; }
        public double Packs { get; set; }
        /// <summary>
        /// BatchNo is an int, so a batch code containing letters or leading zeros cannot be held
        /// here, and an unset batch reads as 0.
        /// </summary>
        public int BatchNo { get; set; }
        public string Location { get; set; }
        public DateTime? UseBy { get; set; }
        public DateTime? DateDispatch { get; set; }
        public bool Dispatched { get; set; } //: used to avoid double dispatches/cancells

        public double OrderQty { get; set; } // Number of cartons remaining to be dispatched against this line 
    }
}
