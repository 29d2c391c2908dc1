namespace DalleRel.Model.Photo
{
    /// <summary>
    /// Photo sync model, with 5 and false passed to the base.
    /// </summary>
    public class PhotoMM : MobilitySynchronisableModel    {
        public PhotoMM() : base(Synchronisation.SyncConstants.DefaultNumberOFSyncErrorsAllowed, false) { }
    }
}
