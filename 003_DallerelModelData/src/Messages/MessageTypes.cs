namespace Dallerel.Model.Data.Messages
{
    /// <summary>
    /// The property name and the string it returns differ for ManualCheckIn,
    /// DallerelManifestIncoming and CalculateDateJobItETA, so always use the returned value.
    /// </summary>
    public static class MessageTypes
    {
        public static string LegDonePending
        {
            get { return "LegDonePending"; }
        }
        public static string LegPickedUp
        {
            get { return "LegPickedUp"; }
        }
        public static string ManualCheckIn
        {
            get { return "JP_JE_Store_Manual_CheckIn"; }
        }
        public static string DallerelManifestIncoming
        {
            get { return "Dallerel_Manifest_Incoming"; }
        }

        /// <summary>
        /// Returns "CalculateDate_Estimated_ETA", which is not the property name.
        /// </summary>
        public static string CalculateDateJobItemETA
        {
            get { return "CalculateDate_Estimated_ETA"; }
        }

        public static string PerformOpenJobItemAction
        {
            get { return "PerformOpenJobItemAction"; }
        }

        public static string ClearAllJobItemDateMilestones
        {
            get { return "ClearAllJobItemDateMilestones"; }
        }
    }
}
