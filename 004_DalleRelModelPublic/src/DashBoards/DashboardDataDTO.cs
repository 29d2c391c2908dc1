/*
 * Carries one dashboard entry: a title, a result of any type, type and label strings, a link and a
 * refresh interval.
 */
using System;

namespace Dallerel.Model.Public.DashBoards
{
    public class DashboardDataDTO
    {
        public string Title { get; set; }
        /// <summary>
        /// Typed object, so any value can be placed here.
        /// </summary>
        public object Result { get; set; }
        public string Type { get; set; }
        public string Labels { get; set; }
        public string Link { get; set; }
        /// <summary>
        /// A plain int that reads 0 when unset; no unit is shown.
        /// </summary>
        public int RefreshTimeInterval { get; set; }
    }
}
