/*
 * Ticket access levels: Unknown, the default, is 0 and Basic is 10.
 */
namespace DalleRel.Model.User
{
    public enum enUserTickaetAccessLevel
    {
        Unknown = 0,
        
        Basic = 10
    }
}
