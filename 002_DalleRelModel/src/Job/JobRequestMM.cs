namespace DalleRel.Model.Job
{
    /// <summary>
    /// A request against a leg as sent by the mobile device; JobRequestDM is built from it.
    /// </summary>
    public class JobRequestMM : MobilitySynchronisableModel
    {
        public JobRequestMM()
            : base(Synchronisation.SyncConstants.DefaultNumberOFSyncErrorsAllowed, false)
        {
        }

        public long LegPkID { get; set; }
        public enJobRequestType RequestType { get; set; }
        public enRequestState State { get; set; }
        public string StateDetails { get; set; }
    }
}
