/*
 * Declares a lookup that returns one BackOfficeUserRDTO for a long key.
 */
namespace Dallerel.Model.Data.BackOfficeUser
{
    public interface IBackOfficeUserRepository
    {
        BackOfficeUserRDTO Get(long pkId);
    }
}
