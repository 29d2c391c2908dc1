#region References

using System;


#endregion

namespace DalleRel.Model.Synchronisation
{
    public class AsyncSystemMessageMDTO : MobilitySynchronisableModel
    {

        #region Actual Properties

        public enAsyncMessageType Type { get; set; }

        /// <summary>
        /// The payload is JSON text; Type tells the receiver how to read it.
        /// </summary>
        public String DataJSON { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Passes the default 5 errors allowed and false to the base; what false controls is set
        /// by the base class.
        /// </summary>
        public AsyncSystemMessageMDTO() : base(SyncConstants.DefaultNumberOFSyncErrorsAllowed, false)
        {
         
        }

        #endregion

    }

    public class MobilityLegSyncStateDTO
    {

        #region Actual Properties

        /// <summary>
        /// Null when no leg key has been assigned.
        /// </summary>
        public Nullable<Int64> PkID { get; set; }

        #endregion

    }
}
