/*
 * Flat fleet record holding identifiers, registration, flags, dispatch settings and nullable
 * figures for registration and COF expiry, road-user charges, servicing and purchase. Every member
 * is an auto-property with no checks, so nullable members stay null until set, while plain bools
 * default to false.
 */
using System;

namespace Dallerel.Model.Public.Resources
{
    public class FleetFilterableDTO
    {
        public string GUID { get; set; }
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
        public long? DisaptchMode { get; set; }

        public string Login { get; set; }
        public string Password { get; set; }
        public bool UseAvl2 { get; set; }
        public string Bassis { get; set; }
        public decimal? OverheadPerKM { get; set; }
        public long? StartRuc { get; set; }
        public long? RUCPrepaidKM { get; set; }

        /// <summary>
        /// Each expiry date is stored apart from its period. Nothing here recomputes RegoExpireDate
        /// when RegoPeriod changes, or COFExpireDate when COFPeriod changes, so the caller keeps
        /// each pair consistent.
        /// </summary>
        public DateTime? RegoExpireDate { get; set; }
        public int? RegoPeriod { get; set; }
        public DateTime? COFExpireDate { get; set; }
        public int? COFPeriod { get; set; }

        /// <summary>
        /// LastServiceKM and ServiceEveryKM are independent nullable longs. Nothing adds them, so a
        /// figure such as 120000 plus 15000 must be worked out by the caller, and a null in either
        /// leaves it unknown.
        /// </summary>
        public long? LastServiceKM { get; set; }
        public long? ServiceEveryKM { get; set; }


        public DateTime? PurchaseDate { get; set; }
        public decimal? PurchaseCost { get; set; }
        public long? PurchaseKM { get; set; }


    }
}
