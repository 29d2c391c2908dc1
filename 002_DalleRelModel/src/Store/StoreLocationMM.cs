/*
 * Mobility model of a store location built from the server's StoreLocationRDTO. It takes the id,
 * description, code and trace from that data, then marks itself as synced at once, because it
 * already matches the server.
 */
namespace DalleRel.Model.Store
{
    using Infrastructure.Helpers;
    using Infrastructure.Traceability;
    using Dallerel.Model.Data.Base;
    using Dallerel.Model.Data.Store;
    using Dallerel.Model.Public.Store;
    using DalleRel.Model.API.Responses;
    using DalleRel.Model.User;

    public class StoreLocationMM : MobilitySynchronisableModel
    {
        public string Description { get; set; }

        public string Code { get; set; }

        public StoreLocationMM(StoreLocationRDTO data)
            : base(Synchronisation.SyncConstants.DefaultNumberOFSyncErrorsAllowed, false)
        {
            PkID = data.PkId;
            Description = data.Description;
            Code = data.Code;

            this.SetTrace(data);

            MarkAsSyncedWithServer();
        }
    }
}
