/*
 * Holds a named decimal value with start and end dates; both dates are non-nullable.
 */
using System;
using System.Threading.Tasks;

namespace DalleRel.Model.Task
{
    public  partial class ResourceAttributeDomainModel
    {
        public String Name { get; set; }

        public Decimal NumericValue { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }
    }
}
