/*
 * Extends DGTypeRDTO with a nullable record key and a weight.
 */
namespace Dallerel.Model.Data.DG
{
    public class DGRecordRDTO:DGTypeRDTO
    {
        public long? PkId { get; set; }
        public double Wgt{get;set;}
    }
}
