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
        /// Null plus a value gives null, so a null field on either side clears the total. Height,
        /// Width and Length are left unchanged.
        /// </summary>
        public void AddMeasurements(IMeasurement measurements) {
            Weight = Weight + measurements.Weight;
            Cubic = Cubic + measurements.Cubic;
            Qty = Qty + measurements.Qty;
        }
        
        public void SubstructMeasurements(IMeasurement measurements) {
            Weight = Weight - measurements.Weight;
            Cubic = Cubic - measurements.Cubic;
            Qty = Qty - measurements.Qty;
        }

        /// <summary>
        /// Null inputs become 0, so the sums start from zero rather than null.
        /// </summary>
        public Measurement(decimal? weight, decimal? cubic, decimal? qty) {
            Weight = weight ?? 0;
            Cubic = cubic ?? 0;
            Qty = qty ?? 0;
        }
        /// <summary>
        /// Size fields are kept as given, nulls included, with no defaulting.
        /// </summary>
        public Measurement(IMeasurableRDTO msm) : this(msm.Weight, msm.Cubic, msm.Qty) {
            Height = msm.Height;
            Width = msm.Width;
            Length = msm.Length;

        }        
    }
}
