/*
 * Running totals of Weight, Cubic and Qty, with optional Height, Width and Length that only the
 * RDTO constructor fills.
 */
using Dallerel.Model.Data._Base;

namespace DalleRel.Model._Common {
    public class Measurement : IMeasurement {
        public decimal? Weight {get; private set;}
        public decimal? Cubic {get; private set;}
        public decimal? Qty { get; private set; }
        public decimal? Height {get; private set;}
        public decimal? Width {get; private set;}
        public decimal? Length {get; private set;}

        /// <summary>
        /// A null field in the given measurements counts as 0, so the total keeps its amount.
        /// Height, Width and Length are left unchanged.
        /// </summary>
        public void AddMeasurements(IMeasurement measurements) {
            Weight = Weight + (measurements.Weight ?? 0);
            Cubic = Cubic + (measurements.Cubic ?? 0);
            Qty = Qty + (measurements.Qty ?? 0);
        }
        
        /// <summary>
        /// Results are not floored, so subtracting 5 from a Qty of 3 leaves -2. As in
        /// AddMeasurements, only this object's totals change.
        /// </summary>
        public void SubstructMeasurements(IMeasurement measurements) {
            Weight = Weight - (measurements.Weight ?? 0);
            Cubic = Cubic - (measurements.Cubic ?? 0);
            Qty = Qty - (measurements.Qty ?? 0);
        }

        /// <summary>
        /// Null inputs become 0, so the totals are never null and the sums in AddMeasurements and
        /// SubstructMeasurements always have a value. Height, Width and Length stay null.
        /// </summary>
        public Measurement(decimal? weight, decimal? cubic, decimal? qty) {
            Weight = weight ?? 0;
            Cubic = cubic ?? 0;
            Qty = qty ?? 0;
        }
        public Measurement(IMeasurableRDTO msm) : this(msm.Weight, msm.Cubic, msm.Qty) {
            Height = msm.Height;
            Width = msm.Width;
            Length = msm.Length;

        }        
    }
}
