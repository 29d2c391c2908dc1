/*
 * Holds two endpoints: a sender side keyed by ConsignorPkId and a receiver side keyed by
 * ConsigneePkId. Each side has a name, three address lines, postcode, site and depot. Private
 * setters mean values change only through the constructors and the Set methods. Every constructor
 * maps request DTOs, directional RDTOs or a single location into the sixteen-value constructor.
 * StringifyAddress renders a side as text, and the comparison methods decide whether two
 * directions, or a direction and a location, describe the same place.
 */
using Newtonsoft.Json;
using Dallerel.Model.Data.Base;
using Dallerel.Model.Public.Jobs;

namespace DalleRel.Model._Common {
    public class Direction : IDirection {

        public long? ConsignorPkId {get; private set;}
        public string FromAdd1 {get; private set;}
        public string FromAdd2 {get; private set;}
        public string FromAdd3 {get; private set;}
        public string FromName {get; private set;}
        /// <summary>
        /// Suburb has no storage of its own; it mirrors the second address line, as ToSuburb does.
        /// </summary>
        public string FromSuburb { get { return FromAdd2; } }
        public string FromSite {get; private set;}
        public string FromPostCode {get; private set;}
        public string FromDepot {get; private set;}        
        public long? ConsigneePkId {get; private set;}
        public string ToAdd1 {get; private set;}
        public string ToAdd2 {get; private set;}
        public string ToAdd3 {get; private set;}
        public string ToName {get; private set;}
        public string ToSite {get; private set;}
        public string ToSuburb { get { return ToAdd2; } }
        public string ToPostCode {get; private set;}
        public string ToDepot {get; private set;}

        public enum enDirectionType { From = 0, To = 1 }

        public string GetFromAsString(string country = null, bool perLine = false) {
            return StringifyAddress(FromAdd1, FromAdd2, FromAdd3, country, perLine);
        }

        public string GetToAsString(string country = null, bool perLine = false) {
            return StringifyAddress(ToAdd1, ToAdd2, ToAdd3, country, perLine);
        }

        /// <summary>
        /// The separator is ", " or, per line, ", &lt;br /&gt;" for HTML output. Blank or
        /// whitespace-only parts are skipped, and each kept part is trimmed.
        /// </summary>
        private string StringifyAddress(string address1, string address2, string address3, string country = null, bool perLine = false) {
            string lineSeperator = ", ";
            
            if (perLine) {
                lineSeperator += "<br />";
            }

            if (!string.IsNullOrEmpty(address1) && !string.IsNullOrEmpty(address2) && !string.IsNullOrEmpty(address3)) {
                address1 = address1.Replace(",", " ").Trim();
            }
            if (!string.IsNullOrEmpty(address2) && !string.IsNullOrEmpty(address3)) {
                address2 = address2.Replace(",", " ").Trim();
            }
            if (!string.IsNullOrEmpty(address3)) {
                address3 = address3.Replace(",", " ").Trim();
            }



            var addressString = string.IsNullOrEmpty(address1) || string.IsNullOrWhiteSpace(address1) ? string.Empty : address1.Trim();
            // Example: "12 Elm Rd", "Northside", "Metro" with country "AU" and perLine false gives
            // "12 Elm Rd, Northside, Metro, AU".
            addressString += string.IsNullOrEmpty(address2) || string.IsNullOrWhiteSpace(address2) ? string.Empty : string.IsNullOrEmpty(addressString) ? address2.Trim() : lineSeperator + address2.Trim();
            addressString += string.IsNullOrEmpty(address3) || string.IsNullOrWhiteSpace(address3) ? string.Empty : string.IsNullOrEmpty(addressString) ? address3.Trim() : lineSeperator + address3.Trim();
            if (!string.IsNullOrEmpty(country)) {
                // The country alone takes no leading separator when every address part is empty.
                addressString += string.IsNullOrEmpty(addressString) ? country : lineSeperator + country;
            }

            return addressString;
        }
    
        /// <summary>
        /// Copies the sender fields and key but leaves FromDepot unchanged.
        /// </summary>
        public void SetFromDirection(IDirection newDirection) {
            FromName = newDirection.FromName;
            FromAdd1 = newDirection.FromAdd1;
            FromAdd2 = newDirection.FromAdd2;
            FromAdd3 = newDirection.FromAdd3;
            FromPostCode = newDirection.FromPostCode;
            FromSite = newDirection.FromSite;
            ConsignorPkId = newDirection.ConsignorPkId;
        }

        /// <summary>
        /// Same for the receiver side; ToDepot is left unchanged.
        /// </summary>
        public void SetToDirection(IDirection newDirection) {
            ToName = newDirection.ToName;
            ToAdd1 = newDirection.ToAdd1;
            ToAdd2 = newDirection.ToAdd2;
            ToAdd3 = newDirection.ToAdd3;
            ToPostCode = newDirection.ToPostCode;
            ToSite = newDirection.ToSite;
            ConsigneePkId = newDirection.ConsigneePkId;
        }

        public void SetToLocation(string locationName) {
            ToSite = locationName;
        }

        /// <summary>
        /// A key match needs both keys non-null. Otherwise names are compared exactly and
        /// case-sensitively, and two null names also count as a match.
        /// </summary>
        public bool IsEqualToLocation(enDirectionType directionType, ILocation location) {
            if (directionType == enDirectionType.From) {
                //Compare pkids
                if (location.PkId != null && ConsignorPkId != null && location.PkId == ConsignorPkId) {
                    return true;
                }
                //Or compare location name
                if (location.Name == FromName) {
                    return true;
                }
            } else {
                //Compare pkids
                if (location.PkId != null && ConsigneePkId != null && location.PkId == ConsigneePkId) {
                    return true;
                }
                //Or compare location name
                if (location.Name == ToName) {
                    return true;
                }
            }
            
            return false;
        }
        
        /// <summary>
        /// Checks run in order. Two non-null keys that differ mean different. Otherwise the same
        /// name, trimmed and ignoring case, means the same even if the address differs. Otherwise
        /// every address field must match. Example: keys 5 and 7 are different even with equal
        /// names, while null keys with names "Depot A " and "depot a" are the same.
        /// </summary>
        public bool IsDifferentTo(IDirection toDirection) {
            if (toDirection.ConsigneePkId != null && ConsigneePkId != null && toDirection.ConsigneePkId != ConsigneePkId) {
                return true;
            }
            if (!string.IsNullOrWhiteSpace(ToName) && !string.IsNullOrWhiteSpace(toDirection.ToName) && ToName.Trim().Equals(toDirection.ToName.Trim(), System.StringComparison.CurrentCultureIgnoreCase)) {
                return false;
            }
            // Compared with ==, so null equals null and case matters; the ToSuburb check repeats
            // the ToAdd2 one.
            if (ToAdd1 == toDirection.ToAdd1 && ToAdd2 == toDirection.ToAdd2 && ToAdd3 == toDirection.ToAdd3 && ToPostCode == toDirection.ToPostCode && ToSite == toDirection.ToSite && ToSuburb == toDirection.ToSuburb) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Stricter than IsDifferentTo: a null key against a set key, or any field differing in
        /// exact case, makes the sides different. FromDepot is not compared.
        /// </summary>
        public bool IsDifferentFrom(IDirection fromDirection) {
            if (fromDirection.ConsignorPkId != ConsignorPkId) {
                return true;
            }
            if (FromAdd1 != fromDirection.FromAdd1) {
                return true;
            }
            if (FromAdd2 != fromDirection.FromAdd2) {
                return true;
            }
            if (FromAdd3 != fromDirection.FromAdd3) {
                return true;
            }
            if (FromName != fromDirection.FromName) {
                return true;
            }
            if (FromPostCode != fromDirection.FromPostCode) {
                return true;
            }
            if (FromSite != fromDirection.FromSite) {
                return true;
            }
            if (FromSuburb != fromDirection.FromSuburb) {
                return true;
            }            

            return false;
        }

        /// <summary>
        /// An overload taking IDirection rather than an override, so object.Equals still compares
        /// references. Returns true only when neither side differs.
        /// </summary>
        public bool Equals(IDirection direction) {
            if (IsDifferentFrom(direction) || IsDifferentTo(direction)) {
                return false;
            }
            return true;
        }

        public override string ToString() {
            // Serializes the public properties with the shared JSON helper.
            return Infrastructure.Helpers.JsonHelper.SerializeObjectToJson(this);
        }

        /// <summary>
        /// Parameters run consignor key, consignee key, then the sender group and the receiver
        /// group, each with depot before site; the positional calls below depend on that order.
        /// </summary>
        public Direction(long? consignorPkId, long? consigneePkId, string fromName, string fromAdd1, string fromAdd2, string fromAdd3, string fromPostCode, string fromDepot, string fromSite, string toName, string toAdd1, string toAdd2, string toAdd3, string toPostCode, string toDepot, string toSite) {
            ConsigneePkId = consigneePkId;
            ConsignorPkId = consignorPkId;
            ToName = toName;
            ToAdd1 = toAdd1;
            ToAdd2 = toAdd2;
            ToAdd3 = toAdd3;
            ToPostCode = toPostCode;
            ToDepot = toDepot;
            ToSite = toSite;
            FromName = fromName;
            FromAdd1 = fromAdd1;
            FromAdd2 = fromAdd2;
            FromAdd3 = fromAdd3;
            FromPostCode = fromPostCode;
            FromDepot = fromDepot;
            FromSite = fromSite;
        }

        /// <summary>
        /// The RDTO stores the sender key as FromConsigneePkId, which becomes ConsignorPkId here;
        /// DirectionHelper writes it back the same way.
        /// </summary>
        public Direction(IDirectionalRDTO rdto)
            : this(rdto.FromConsigneePkId, rdto.ToConsigneePkId, rdto.FromName, rdto.FromAdd1, rdto.FromAdd2, rdto.FromAdd3, rdto.FromPostCode, rdto.FromDepot, rdto.FromSite, rdto.ToName, rdto.ToAdd1, rdto.ToAdd2, rdto.ToAdd3, rdto.ToPostCode, rdto.ToDepot, rdto.ToSite) {
        }

        /// <summary>
        /// The booking request's FromPkId and ToPkId become the two keys.
        /// </summary>
        public Direction(JobBookingRequestDTO request)
            : this(request.FromPkId, request.ToPkId, request.FromName, request.FromAdd1, request.FromAdd2, request.FromAdd3, request.FromPostCode, request.FromDepot, request.FromSite, request.ToName, request.ToAdd1, request.ToAdd2, request.ToAdd3, request.ToPostCode, request.ToDepot, request.ToSite) {
        }

        /// <summary>
        /// The consignee ids are the parties' keys and the locations are the sites; the request has
        /// no depots.
        /// </summary>
        public Direction(JobItemManifestRequestDTO request)
            : this(request.FromConsigneeID, request.ToConsigneeID, request.FromName, request.FromAdd1, request.FromAdd2, request.FromAdd3, request.FromPostCode, null, request.FromLocation, request.ToName, request.ToAdd1, request.ToAdd2, request.ToAdd3, request.ToPostCode, null, request.ToLocation) {
        }

        /// <summary>
        /// Both sides are the one location, so a leg built on it starts and ends there; Suburb
        /// and City become the second and third address lines.
        /// </summary>
        public Direction(ILocation location)
            : this(location.PkId, location.PkId, location.Name, location.Ad1, location.Suburb, location.City, location.PostalCode, null, location.SiteCode, location.Name, location.Ad1, location.Suburb, location.City, location.PostalCode, null, location.SiteCode) {
        }
    }
}
