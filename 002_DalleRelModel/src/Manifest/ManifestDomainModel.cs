/*
 * Represents a manifest with its consignments, signatures, dispatch rules and running totals, and
 * maps it to the portal listing DTO. IsValidCarrier checks an offered fleet, driver and trailer
 * against the values the manifest already holds. Driver, DelyAgent, Reveneu and Measurements have
 * private setters, so only the eleven-argument constructor sets them. After that, Measurements
 * changes only through AddMeasurements and SubstructMeasurements, which also stamp the updater and
 * the UTC time.
 */
using System;
using System.Collections.Generic;
using Infrastructure.Exchange;
using DalleRel.Model._Common;
using DalleRel.Model.Dispatch;
using DalleRel.Model.Signature;

namespace DalleRel.Model.Manifest
{
    public class ManifestDomainModel : DomainModelBase, ICanBemaeasured, ISuportDTOForFilteredResponse<ManifestPortalDTO>, Dallerel.Model.Data.Manifest.IManifestSimpleRDTO
    {
        /// <summary>
        /// Checks fleet, then driver, then trailer, and stops at the first conflict with a message
        /// naming the manifest, the held value and the offered one. A conflict needs a non-blank
        /// held value that differs ignoring case, so a blank field accepts anything. Example:
        /// Carrier "ABC" with carrier "abc" passes, but Carrier "ABC" with carrier null fails
        /// because Equals(null) is false. DelyAgent is the value compared with the trailer
        /// argument. On success the message is "Ok".
        /// </summary>
        public bool IsValidCarrier(string carrier, string driver, string trailer, out string confirmationMessage)
        {
            confirmationMessage = "Ok";

            if (!string.IsNullOrWhiteSpace(Carrier) && !Carrier.Equals(carrier, StringComparison.OrdinalIgnoreCase))
            {
                confirmationMessage = "Manifest [" + MftNo + "] already has assigned fleet [" + Carrier + "], different to provided fleet [" + carrier + "]!";
                return false;
            }

            if (!string.IsNullOrWhiteSpace(Driver) && !Driver.Equals(driver, StringComparison.OrdinalIgnoreCase))
            {
                confirmationMessage = "Manifest [" + MftNo + "] already has assigned driver [" + Driver + "], different to provided driver [" + driver + "]!";
                return false;
            }

            if (!string.IsNullOrWhiteSpace(DelyAgent) && !DelyAgent.Equals(trailer, StringComparison.OrdinalIgnoreCase))
            {
                confirmationMessage = "Manifest [" + MftNo + "] already has assigned trailer [" + DelyAgent + "], different to provided trailer [" + trailer + "]!";
                return false;
            }

            return true;
        }


        /// <summary>
        /// Creates empty Consignments and Signatures lists but leaves Measurements null.
        /// ToDTOForFilteredResponse, AddMeasurements and SubstructMeasurements dereference
        /// Measurements, so they need an instance built by the other constructor.
        /// </summary>
        public ManifestDomainModel()
        {
            Consignments = new List<ConsignmentDomainModel>();
            Signatures = new List<SignatureDomainModel>();
        }

        /// <summary>
        /// Sets every privately settable value and the listing fields, and creates the empty lists.
        /// MftDate, the totals, notes, status and dispatch rules stay unset.
        /// </summary>
        public ManifestDomainModel(int pkId, string mftNo, string fromDepot, string toDepot, string carrier, string delyAgent, string driver,
            string run, decimal revenue, bool closed, Measurement measuremnts)
        {
            PkId = pkId;
            MftNo = mftNo;
            FromDepot = fromDepot;
            ToDepot = toDepot;
            Carrier = carrier;
            DelyAgent = delyAgent;
            Driver = driver;
            Reveneu = revenue;
            Run = run;
            Closed = closed;
            Measurements = measuremnts;

            Consignments = new List<ConsignmentDomainModel>();
            Signatures = new List<SignatureDomainModel>();
        }

        public string DBAccount { get; set; }
        
        public DateTime SyncDateTime { get; set; }
        
        public int PkId { get; set; }

        public string MftNo { get; set; }

        public DateTime? MftDate { get; set; }

        public string FromDepot { get; set; }

        public string ToDepot { get; set; }

        /// <summary>
        /// Total Number of items in the manifest
        /// </summary>
        public decimal? TotalNoItems { get; set; }

        /// <summary>
        /// total cubic metres in the manifest
        /// </summary>
        public decimal? TotalCubic { get; set; }

        /// <summary>
        /// total weight in the manifest
        /// </summary>
        public decimal? TotalWeight { get; set; }

        /// <summary>
        /// indicates the closed status on the manifest
        /// </summary>
        public bool? Closed { get; set; }

        public string Notes { get; set; }

        public string Run { get; set; }

        public string Driver { get; private set; }

        public string DelyAgent { get; private set; }

        public string Carrier { get; set; }

        public bool Cancelled { get; set; }

        public string Status { get; set; }

        public string DeviceStatus { get; set; }

        public string GeoCode { get; set; }

        public decimal Reveneu { get; private set; }

        public List<ConsignmentDomainModel> Consignments { get; set; }
        public List<SignatureDomainModel> Signatures { get; set; }
        public DispatchRulesDomainModel DispatchRules { get; set; }
        public IMeasurement Measurements { get; private set; }

        /// <summary>
        /// A null Closed is reported as false. Weight, cubic and quantity come from Measurements,
        /// and the portal DTO constructor rounds them.
        /// </summary>
        public ManifestPortalDTO ToDTOForFilteredResponse()
        {
            return new ManifestPortalDTO(
                PkId,
                MftNo,
                FromDepot,
                ToDepot,
                Carrier,
                DelyAgent,
                Driver,
                Notes,
                Run,
                Reveneu,
                Closed.HasValue ? Closed.Value : false,
                Measurements.Weight,
                Measurements.Cubic,
                Measurements.Qty);
        }

        /// <summary>
        /// Measurements must be the concrete Measurement type: for any other IMeasurement the as
        /// cast yields null and the next call throws. The caller's identity and the current UTC
        /// time are recorded as the last update.
        /// </summary>
        public void AddMeasurements(IMeasurement measurements, string Identity)
        {
            var measurement = Measurements as Measurement;
            measurement.AddMeasurements(measurements);
            LastUpdatedBy = Identity;
            LastUpdatedOn = DateTime.UtcNow;
        }

        /// <summary>
        /// Follows the same rules as AddMeasurements but calls the subtracting method on the held
        /// Measurement.
        /// </summary>
        public void SubstructMeasurements(IMeasurement measurements, string Identity)
        {
            var measurement = Measurements as Measurement;
            measurement.SubstructMeasurements(measurements);
            LastUpdatedBy = Identity;
            LastUpdatedOn = DateTime.UtcNow;
        }
    }
}
