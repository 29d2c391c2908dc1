/*
 * Request parameter that carries the identifier of a dashboard query.
 */
namespace DalleRel.Model.DashBoard
{
    public class DashboardParams
    {
        public string QueryID { get; set; }
    }
}
