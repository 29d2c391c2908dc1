/*
 * Pairs one record's primary key with the text of its insert values.
 */
namespace DalleRel.Model.MobilityConfig
{
    public class MobilityConfigSyncDataRecordDomainModel : DomainModelBase
    {
        public long PkID { get; set; }
        public string InsertValues { get; set; }
    }
}
