namespace Dallerel.Model.Public.Mobility
{
    /// <summary>
    /// The numbers are not in order and come from the encounter codes; never renumber them.
    /// </summary>
    public enum enMobilityUserAction
    {
        Unknown = 0,
        AssignCarScan = 11,
        AvaialbleJobsEdit = 10,
        StoreRecieve = 12,
        StoreCheck = 13,
        /// <summary>
        /// This must keep the value 1 so it matches encounters.
        /// </summary>
        PickUp = 1,     // !!!MAPS TO 1 IN ENCOUNTERS...
        Delivery = 2,
        LoadTruck = 3,  // --> Loaded FC Linehaul
        CarScan = 4,    // Departed
        WharfDriverDispatch = 5, //  Docked PU
        WharfPickup = 6,    // NOT USED Docked PD
        Transfer = 7,       // NOT USED TFR IN/OUT
        /// <summary>
        /// The sparse values such as 2000, 1000 and 200 are fixed codes; pick unused numbers for
        /// any new member.
        /// </summary>
        SurveyCreate = 2000, // Survey Creates
        FindContainer = 9,  // NOT USED Location Change
        JobEdit = 1000, // Moved - Update
        StoreCheckIn = 200, // Store Checkin
        StoreRelocate = 201, // Store Relocation
        TakeThirdPartyPODPhoto = 20,
    }
}
