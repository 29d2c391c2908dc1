using DalleRel.Model.Geography;
using DalleRel.Model.Job;

namespace DalleRel.Model.Job
{  
    /// <summary>
    /// The DalleRel system declares Job Directions as the following 3 letter codes.
    /// - Import = 'Imp'
    /// - Export = 'Exp'
    /// - Domestic = 'Dms'
    /// - General = 'Gen'
    /// </summary>
    public enum enJobDirections
    {
        /// <summary>
        /// Names match the JobDirections strings below.
        /// </summary>
        Imp,
        Exp,
        Dms,
        Gen
    }

    public enum enRequestState
    {
        /// <summary>
        /// Starts at 1, so 0 is not a member.
        /// </summary>
        Pending = 1,
        Approved = 2,
        Rejected = 3
    }

    public static class JobDirections
    {
        /// <summary>
        /// Same text as the enJobDirections names.
        /// </summary>
        public const string Import = "Imp";//N.B these need to be scripted in db also, not sure if it is possible to get around this issue
        public const string Export = "Exp";
        public const string Domestic = "Dms";
        public const string General = "Gen";
    }

    public enum enJobRequestType
    {
        MT = 1,
    }
}//end of ns
