using Dallerel.Model.Data.Base;

namespace DalleRel.Model.Job
{
    /// <summary>
    /// Domain Model version of data RDTO <see cref="JobItemRDTO"/>
    /// This is specific DM representing data for MOBILITY application that runs OFFLINE.
    /// The purpose is to hold all the attributes required for Synchronisation of 
    /// <see cref="JobItemRDTO"/> with MOBILITY applications.
    /// </summary>
    public class JobItemMobilityModel : MobilitySynchronisableModel
    {
        /// <summary>
        /// Passes the default 5 errors allowed and false to the base constructor, as
        /// JobLogMobilityModel does, so item and log records are retried alike.
        /// </summary>
        public JobItemMobilityModel() : base(Synchronisation.SyncConstants.DefaultNumberOFSyncErrorsAllowed, false)
        {
        }

        /// <summary>
        /// Nullable because an item may be created offline before its job has a server ID.
        /// </summary>
        public long? JobID { get; set; }
        public int ItemNo { get; set; }
        public string DoorTypes { get; set; }
        public string ShippingAgent { get; set; }
        public string Notes { get; set; }
        public string GridNo { get; set; }
        public string PinNo { get; set; }
        public string ConNote { get; set; }
        public string RefNo { get; set; }
        public string RefFullNo { get; set; }
        public string ReleaseNo { get; set; }
        public string GoodsType { get; set; }
        public string GoodsDesc { get; set; }
        public string DangerousGoods { get; set; }
        public decimal? Qty { get; set; }
        public decimal? Wgt { get; set; }
        public decimal? Cubic { get; set; }
        public decimal? Height { get; set; }
        public decimal? Width { get; set; }
        public decimal? Length { get; set; }
        public string FromName { get; set; }
        public string FromAd { get; set; }
        public string FromSuburb { get; set; }
        public string ToName { get; set; }
        public string ToAd { get; set; }
        public string ToSuburb { get; set; }
        public string FromContact { get; set; }
        public string FromPhone { get; set; }
        public string FromEmail { get; set; }
        public string ToContact { get; set; }
        public string ToPhone { get; set; }
        public string ToEmail { get; set; }

        /// <summary>
        /// Free-form attribute text, stored and passed through without parsing.
        /// </summary>
        public string Attributes { get; set; }
    }
}
