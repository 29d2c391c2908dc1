/*
 * Declares finding an ExpedientEDISettingRDTO for a company code string.
 */
namespace Dallerel.Model.Data.EDISettings
{
    public interface IExpedientEDISettingRepository
    {
        ExpedientEDISettingRDTO FindSettingForCompanyCode(string companyCode);
    }
}
