/*
 * Holds one KPI result for a dispatch item, with its message, colour, type and whether it applies.
 */
using System;

namespace DalleRel.Model.KPI
{
    public class KPIBasicDM
    {
        public Int64 DispatchItemID { get; set; }
        public string Message { get; set; }
        public string Color { get; set; }
        public bool IsApplicable { get; set; }
        public string Type { get; set; }

    }
}
