/*
 * Declares finding a default template by account and form type, or by account alone.
 */
namespace Dallerel.Model.Data.JobTemplate
{
    public interface IJobTemplateRepository
    {
        JobTemplateRDTO FindDefault(string account, string formType);
        JobTemplateRDTO FindAccountDefault(string account);
    }
}
