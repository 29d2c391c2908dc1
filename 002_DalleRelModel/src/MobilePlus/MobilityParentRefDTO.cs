/*
 * Base reference that links a mobility record to its parent by key, transaction ID and creator.
 */
namespace DalleRel.Model.MobilePlus
{
    public class MobilityParentRefDTO
    {

        public long? PkID { get; set; }
        public string TransactionID { get; set; }
        public string CreatedBy { get; set; }           


    }
}
