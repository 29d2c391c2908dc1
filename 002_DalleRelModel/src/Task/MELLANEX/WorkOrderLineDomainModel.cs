/*
 * Describes one work-order line with a numeric job ID and a second ID held as a string, plus line
 * number, job code, nullable quantity, location, damage and comments.
 */
using System;
using System.Threading.Tasks;

namespace DalleRel.Model.Task.MELLANEX
{
    public class WorkOrderLineDomainModel
    {
        #region wrapper
        public Int64 JobID { get; set; }
        public String DORTATIAJobID { get; set; }
        public string LineNumber { get; set; }
        public string JobCode { get; set; }
        public double? Quantity { get; set; }
        public String Location { get; set; }
        public String LocationCode { get; set; }
        public String Damage { get; set; }
        public String Comments { get; set; }
        #endregion
    }
}
