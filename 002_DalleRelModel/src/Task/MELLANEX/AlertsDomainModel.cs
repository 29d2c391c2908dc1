/*
 * Wraps one alert message string, which is null until it is set.
 */
using System.Threading.Tasks;

namespace DalleRel.Model.Task.MELLANEX
{
    public partial class AlertsDomainModel
    {
        public string Message { get; set; }
    }
}
