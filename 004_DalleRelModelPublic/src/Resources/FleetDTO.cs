/*
 * Holds one fleet record: identity and registration, role, type, category, contact details, flags,
 * branch, dispatch and device settings, login details, costing basis, and expiry, service and
 * purchase data. The plain bools read false when unset. The distance, date and cost fields are
 * nullable, so unknown values stay null rather than zero.
 */
using System;

namespace Dallerel.Model.Public.Resources
{
    public class FleetDTO
    {
        /// <summary>
        /// The key is a string here, not a Guid value.
        /// </summary>
        public string GUID { get; set; }
        public string Number { get; set; }
        public string Role { get; set; }
        /// <summary>
        /// FleetTypeId and FleetType carry the same type as a nullable id and as text; nothing here
        /// keeps them in step.
        /// </summary>
        public int? FleetTypeId { get; set; }
        public string FleetType { get; set; }
        public string Rego { get; set; }
        public string Description { get; set; }
        public string Category { get; set; }
        public string Address { get; set; }
        public string Address2 { get; set; }
        public string HuboNo { get; set; }
        public string Phone { get; set; }
        public bool Active { get; set; }
        public bool Trailer { get; set; }
        public bool Subbie { get; set; }
        public string Notes { get; set; }
        public string Branch { get; set; }
        public bool Data { get; set; }
        public int? RadioId { get; set; }
        public string NavSystemId { get; set; }
        public string DeviceId { get; set; }
        public string DisptachType { get; set; }
        public string Login { get; set; }
        public string Password { get; set; }
        public bool UseAvl2 { get; set; }
        public string Basis { get; set; }
        public decimal? OverheadPerKM { get; set; }
        public long? StartRuc { get; set; }
        public long? RUCPrepaidKM { get; set; }
        /// <summary>
        /// Each expiry date pairs with a nullable int period; no unit is shown.
        /// </summary>
        public DateTime? RegoExpireDate { get; set; }
        public int? RegoPeriod { get; set; }
        public DateTime? COFExpireDate { get; set; }
        public int? COFPeriod { get; set; }
        /// <summary>
        /// LastServiceKM and ServiceEveryKM are separate nullable longs; no next-service value is
        /// derived here.
        /// </summary>
        public long? LastServiceKM { get; set; }
        public long? ServiceEveryKM { get; set; }
        public DateTime? PurchaseDate { get; set; }
        public decimal? PurchaseCost { get; set; }
        public long? PurchaseKM { get; set; }
    }
}
