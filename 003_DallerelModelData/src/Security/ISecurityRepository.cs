/*
 * Declares finding a SecurityStateRDTO for an account string.
 */
namespace Dallerel.Model.Data.Security
{
    public interface ISecurityRepository
    {
        SecurityStateRDTO FindByAccount(string account);
    }
}
