/*
 * Configuration for one table within a mobility schema, type and DB version: the table name, its
 * create and insert statement text, and the DB account.
 */
namespace DalleRel.Model.MobilityConfig
{
    public class MobilityConfigDomainModel : DomainModelBase
    {
        public int MobilitySchemaID { get; set; }
        public int MobilityTypeID { get; set; }
        public int DBVersionID { get; set; }        
        public string TableName { get; set; }
        public string CreateStatement { get; set; }
        public string InsertStatement { get; set; }
        public string DBAccount { get; set; }
    }
}
