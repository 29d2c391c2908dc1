/*
 * Flat vehicle storage record joining the vehicle's identifiers and description with the store and
 * location codes and descriptions, plus nullable in and out dates. No member has logic, so every
 * value is taken exactly as assigned.
 */
using System;

namespace Dallerel.Model.Public.VehicleStores
{
    public class VehicleStoreRecordFlatDTO
    {
        public long? PkId { get; set; }
        public string VIN { get; set; }
        public string VinLastSix { get; set; } // used for truckcards to disamguate the returned VINS for a given card ID
        public string RegoNo { get; set; }
        public string Make { get; set; }
        public string Model { get; set; }
        public string Type { get; set; }
        public string Colour { get; set; }
        public string StoreCode { get; set; }
        public string StoreDescription { get; set; }
        public string StorePhoneNo { get; set; }
        public string LocationCode { get; set; }
        public string LocDescription { get; set; }

        /// <summary>
        /// DateIn and DateOut are nullable and independent; nothing checks that DateOut follows
        /// DateIn.
        /// </summary>
        public DateTime? DateIn { get; set; }
        public DateTime? DateOut { get; set; }

    }
}
