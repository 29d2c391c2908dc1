/*
 * Fleet vehicle or resource record with the same members as FleetFilterableRDTO, except that GUID
 * is a Guid here and the dispatch mode and basis members are spelled DispatchMode, DispatchModeId
 * and Basis. Every member is a plain property with no checks.
 */
using System;

namespace Dallerel.Model.Data.Resource
{
    public class FleetRDTO
    {
        /// <summary>
        /// A Guid value type, so an unset record reads Guid.Empty rather than null.
        /// </summary>
        public Guid GUID { get; set; }
        public string Number { get; set; }
        public string Role { get; set; }
        public int? FleetTypeId { get; set; }
        public string FleetType { get; set; }
        public string Rego { get; set; }
        public string Description { get; set; }
        public string Category { get; set; }
        public string Address { get; set; }
        public string Address2 { get; set; }
        public string HuboNo { get; set; }
        public string Phone { get; set; }
        /// <summary>
        /// Active, Trailer, Subbie and Data are non-nullable bools and default to false; the
        /// distance, expiry and period fields are nullable, so null marks them as not set.
        /// </summary>
        public bool Active { get; set; }
        public bool Trailer { get; set; }
        public bool Subbie { get; set; }
        public string Notes { get; set; }
        public string Branch { get; set; }
        public bool Data { get; set; }
        public int? RadioId { get; set; }
        public string NavSystemId { get; set; }
        public string DeviceId { get; set; }
        public string DispatchMode { get; set; }
        public long? DispatchModeId { get; set; }
        public string Login { get; set; }
        public string Password { get; set; }
        public bool UseAvl2 { get; set; }
        public string Basis { get; set; }
        public decimal? OverheadPerKM { get; set; }
        public long? StartRuc { get; set; }
        public long? RUCPrepaidKM { get; set; }
        public DateTime? RegoExpireDate { get; set; }
        public int? RegoPeriod { get; set; }
        public DateTime? COFExpireDate { get; set; }
        public int? COFPeriod { get; set; }
        public long? LastServiceKM { get; set; }
        public long? ServiceEveryKM { get; set; }
        public DateTime? PurchaseDate { get; set; }
        public decimal? PurchaseCost { get; set; }
        public long? PurchaseKM { get; set; }
    }

}
