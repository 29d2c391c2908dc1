/*
 * Named status with an optional sequence number.
 */
namespace DalleRel.Model.Status
{
    public class StatusTnTVO
    {
        public string Name { get; set; }
        public int? Sequence { get; set; }
    }
}
