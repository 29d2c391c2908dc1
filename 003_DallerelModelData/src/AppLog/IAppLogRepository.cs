/*
 * Declares a single write operation that stores one AppLogRDTO entry.
 */
namespace Dallerel.Model.Data.AppLog
{
    public interface IAppLogRepository
    {
        void Add(AppLogRDTO newLog);
    }
}
