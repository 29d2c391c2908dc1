/*
 * Holds a back-office user's long key and its UserNameEncoded value.
 */
namespace Dallerel.Model.Data.BackOfficeUser
{
    public class BackOfficeUserRDTO
    {
        public long PkId { get; set; }
        public string UserNameEncoded { get; set; }
    }
}
