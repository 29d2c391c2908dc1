/*
 * Has one member, None, set to 1, so the default value 0 matches no member.
 */
namespace DalleRel.Model.Packet
{
    public enum enFileEncodeType
    {
        None = 1
    }
}
