/*
 * Lists attribute kinds with explicit numbers, out of numeric order, so a cast to int yields these
 * numbers and not their positions.
 */
using System;

namespace Dallerel.Model.Data.Attribute
{
    public enum enAttributeType
    {
        Payload_Pallet = 10,
        Payload_Roll = 11,
        Payload_Parcel = 12,
        Payload_Other = 13,
        TransactionID = 4,
        MobilityStatusGroup = 2,
        FleetDefaultDepot = 100,
        ETADelayDurationInDays = 150,
        FleetDepotId = 101,
        Custom = 200
    }
}
