/*
 * Ship arrival record with name and voyage strings and two nullable timestamps that stay null when
 * unset.
 */
using System;

namespace Dallerel.Model.Public.ShipArrivals
{
    public class ShipArrivalDTO
    {
        public string ShipName { get; set; }
        public string VoyageNo { get; set; }
        public DateTime? DateCreated { get; set; }
        public DateTime? ActualArrival { get; set; }
    }
}
