namespace Dallerel.Model.Public.Documents
{
    /// <summary>
    /// One mail attachment to fetch.
    /// </summary>
    public class OutlookAtacchemntDertailsDTO
    {
    }
}
