/*
 * Flat read view of a stored vehicle, joining its VIN, account and vehicle details with its store
 * and location codes, descriptions and store phone number. DateIn and DateOut are nullable, so
 * either may be null.
 */
using System;

namespace Dallerel.Model.Data.VehicleStore
{
    public class VehicleStoreFlatRDTO
    {
        public long PkId { get; set; }
        public string VIN { get; set; }
        public string Account { get; set; }
        public string Make { get; set; }
        public string Model { get; set; }
        public string Type { get; set; }
        public string Colour { get; set; }
        public string StoreCode { get; set; }
        public string StoreDescription { get; set; }
        public string StorePhoneNo { get; set; }
        public string LocationCode { get; set; }
        public string LocDescription { get; set; }
        public DateTime? DateIn { get; set; }
        public DateTime? DateOut { get; set; }
    }
}
