/*
 * Fixed text constants for job type and dispatch groups. The group values contain a space, for
 * example "VEH STORE".
 */
namespace DalleRel.Model.Job
{
    public static class JobConstants
    {
        public static class JobTypes
        {
            public const string Vehicles = "VEHICLES";
        }

        public static class DispatchGroups
        {
            public const string VehStore = "VEH STORE";
            public const string VehShip = "VEH SHIP";
        }
    }
}
