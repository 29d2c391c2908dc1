using System;


namespace Dallerel.Model.Public.Jobs
{
    /// <summary>
    /// Filter for flat leg queries; Date together with DaysForward sets the window of days.
    /// </summary>
    public class LegFlatFilterDetailsDTO
    {
        /// <summary>
        /// When false, completed legs are left out.
        /// </summary>
        public bool ShowDone { get; set; }
        public string Shift { get; set; }
        /// <summary>
        /// A plain int, so 0 covers only the target date.
        /// </summary>
        public int DaysForward { get; set; }
        /// <summary>
        /// Null here means no specific target date is given.
        /// </summary>
        public DateTime? Date { get; set; }

        /// <summary>
        /// Show incomplete historical legs. E.g. if today is Friday and user opt-in for ShowHistoricIncomplete and 
        /// target date is set to Thusday, we get all legs that target Thursday AND all incomplete legs from Wed, Tue, Mon - If the same user comes back in a week
        /// AND Target date is set to Monday we get all the legs from Monday AND we will still see all incompleted legs from the previous week as now isn't compelted yet.
        /// This is applicable mostly for Drivers and Desk, so they wn't miss incomplete legs that was abandoned by people who was before them.
        /// Also it applied to the data that belongs to dispatch group (B2C) - no time limitations, as we can have data in this dispatch group WEEKS!!! IT'S B2C - CUSTOMERS are NOT in a hurry, and do not want to contact us about their lost package, and thus not providing accurate information to customers service, and drivers can't chase down the problem.
        /// 
        /// This flag is required as it's and ADDITION to the current flag t request legs by date. (Can't be just combined, as may leave Desk lazy, and they won't target specific date anymore.
        /// 
        /// E.g. MOB app => ON
        /// cargo wise interfaces => OFF
        /// B2C customers => ON
        /// </summary>
        public bool? ShowHistoricIncomplete { get; set; }
    }
}
