#region References

using System;
using System.Collections.Generic;

#endregion

namespace DalleRel.Model.Dispatch
{
    /// <summary>
    /// Flags that govern what an off-vehicle driver may do with a job.
    /// </summary>
    public class  DispatchRulesDomainModel
    {
        /// <summary>
        /// whether the off-vehicle-driver could do the job group wise
        /// </summary>
        public Boolean GroupDispatched { get; set; }

        /// <summary>
        /// shows if the off-vehicle-driver could create new job items
        /// </summary>
        public Boolean CanCreateJobItems { get; set; }

        /// <summary>
        /// Whether off-vehicle-driver could change the truck assignment
        /// </summary>
        public Boolean CanChangeFleet { get; set; }

        /// <summary>
        /// shows the off-vehicle-driver must transfer a job to other fleet
        /// </summary>

        public Boolean MustTransferJob { get; set; }

        /// <summary>
        /// Lists the fleets to which the off-vehicle-driver could transfer the job 
        /// </summary>
        public List<string> MustTransferFleetList { get; set; }
    }
}
