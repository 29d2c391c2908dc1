/*
 * Manifest record that can check whether a carrier, driver and trailer may be assigned to it.
 * IsValidCarrier compares each given value with the one already stored and reports the first
 * conflict; it reads the fields but never changes them.
 */
using System;
using Dallerel.Model.Data.Base;

namespace Dallerel.Model.Data.Manifest
{
    public class ManifestRDTO : TraceableRDTO, IManifestSimpleRDTO
    {
        public long? PkId { get; set; }
        public string MftNo { get; set; }
        public string ConNote { get; set; }

        public string FromDepot { get; set; }
        public string ToDepot { get; set; }

        public DateTime? Date { get; set; }
        public decimal? Cubic { get; set; }
        public decimal? Weight { get; set; }
        public decimal? Items { get; set; }

        #region Core Marriage
        public string Carrier { get; set; }
        public string Trailer { get; set; }
        public string Driver { get; set; }

        /// <summary>
        /// Checks Carrier, then Driver, then Trailer, ignoring case; a blank stored value accepts
        /// anything, and only the first mismatch is reported. Stored Carrier "T12" with "t12"
        /// passes; stored "T12" with "T15", or with null, returns false and a message naming both
        /// values. On success the message is "Ok".
        /// </summary>
        public bool IsValidCarrier(string carrier, string driver, string trailer, out string confirmationMessage)
        {
            confirmationMessage = "Ok";


            if (!string.IsNullOrWhiteSpace(Carrier) && !Carrier.Equals(carrier,StringComparison.OrdinalIgnoreCase))
            {
                confirmationMessage = "Manifest [" + MftNo + "] already has assigned fleet [" + Carrier + "], different to provided fleet [" + carrier + "]!";
                return false;
            }

            if (!string.IsNullOrWhiteSpace(Driver) && !Driver.Equals(driver, StringComparison.OrdinalIgnoreCase))
            {
                confirmationMessage = "Manifest [" + MftNo + "] already has assigned driver [" + Driver + "], different to provided driver [" + driver + "]!";
                return false;
            }

            if (!string.IsNullOrWhiteSpace(Trailer) && !Trailer.Equals(trailer, StringComparison.OrdinalIgnoreCase))
            {
                confirmationMessage = "Manifest [" + MftNo + "] already has assigned trailer [" + Trailer + "], different to provided trailer [" + trailer + "]!";
                return false;
            }

            return true;
        }

        #endregion

    }
}
