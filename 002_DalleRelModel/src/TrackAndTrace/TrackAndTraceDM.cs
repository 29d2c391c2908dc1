/*
 * Groups a tracking result's items and stages, with an optional first queried item number.
 */
using System.Collections.Generic;
namespace DalleRel.Model.TrackAndTrace
{
    public class TrackAndTraceDM : DomainModelBase 
    {
        public int? FirstQueriedItemNo { get; set; }
        public List<TrackAndTraceItemDM> Items { get; set; }
        public List<TrackAndTraceStageDM> Stages { get; set; }
    }
}
