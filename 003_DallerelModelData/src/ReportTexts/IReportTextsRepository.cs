/*
 * Declares fetching report texts by report name.
 */
namespace Dallerel.Model.Data.ReportTexts
{
    public interface IReportTextsRepository
    {
        ReportTextsRDTO GetReportTexts(string ReportName);
    }
}
