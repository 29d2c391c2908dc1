/*
 * Holds one stage's display name, icon and description for a type and stage pair, the same values
 * TrackAndTraceMessenger returns.
 */
namespace DalleRel.Model.TrackAndTrace
{
    public class TrackAndTraceStageDM : DomainModelBase 
    {
        public enTrackAndTraceType StageType { get; set; }
        public enTrackAndTraceStage Stage { get; set; }
        public string Name { get; set; }
        public string Image { get; set; }
        public string Description { get; set; }
    }
}
