namespace DalleRel.Model.Job
{
    /// <summary>
    /// A leg in the format of the MOBILITY application, built by LegDomainModel.ToMM and read back
    /// by LegBaseDomainModel.ResolveMobilityUpdate. Dates travel as text.
    /// </summary>
    public class LegMobilityModel : MobilitySynchronisableModel
    {
        public LegMobilityModel()
            : base(Synchronisation.SyncConstants.DefaultNumberOFSyncErrorsAllowed, false)
        {
        }

        public long JobItemID { get; set; }
        public int LegNo { get; set; }
        public int? Seq { get; set; }
        public string FleetNo { get; set; }
        public string Status { get; set; }
        public string SlotNo { get; set; }
        public string SwingNo { get; set; }
        public int? MftNo { get; set; }
        public string MftRef { get; set; }
        public string MftConNote { get; set; }
        public string DispatchGroup { get; set; }
        public string ServiceCode { get; set; }
        public decimal? ChargeQty { get; set; }
        public string LegType { get; set; }
        public string ConNote { get; set; }
        public string DateRequired { get; set; }
        public string TimeRequired { get; set; }
        public string DateTimeRequired { get; set; }
        public string DateTimeCompleted { get; set; }
        public string FromAd { get; set; }
        public string FromName { get; set; }
        public string ToAd { get; set; }
        public string ToName { get; set; }
        public string ToLocation { get; set; }
        public string FromLocation { get; set; }

        /// <summary>
        /// The leg's custom attributes as JSON text.
        /// </summary>
        public string Attributes { get; set; }
    }
}
