/*
 * Customer record for mobile synchronisation: it passes the default allowed sync error count and
 * false to the synchronisable base, and holds account, name, site code and three address lines.
 */
namespace DalleRel.Model.Customer
{
    public class CustomerMM : MobilitySynchronisableModel
    {
        public CustomerMM()
            : base(Synchronisation.SyncConstants.DefaultNumberOFSyncErrorsAllowed, false)
        {
        }

        public string Account { get; set; }
        public string Name { get; set; }
        public string SiteCode { get; set; }
        public string AddLine1 { get; set; }
        public string AddLine2 { get; set; }
        public string AddLine3 { get; set; }
    }
}
