/*
 * Carries one extra record tied to a job and a leg by their keys, with item, leg and extra
 * numbers, a quantity and unit, status, service code, description and audit stamps, and implements
 * IPublicTraceable.
 */
using System;
using Infrastructure.Traceability;
using Dallerel.Model.Data.Base;


namespace Dallerel.Model.Data.Extras
{
    public class ExtraRDTO : IPublicTraceable
    {
        /// <summary>
        /// ExtraPkId is the only nullable key, and JobPkId and LegPkId read as 0 when unset.
        /// </summary>
        public long? ExtraPkId { get; set; }
        public long JobPkId { get; set; }
        public long LegPkId { get; set; }
        public int ItemNo { get; set; }
        public int LegNo { get; set; }
        public int ExtraNo { get; set; }
        /// <summary>
        /// Qty is a float, so fractions keep only single precision.
        /// </summary>
        public float Qty { get; set; }
        public string Unit { get; set; }
        public string Status { get; set; }
        public string ServiceCode { get; set; }
        public string Description { get; set; }
        public DateTime CompletedOn { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedOn { get; set; }
        public string LastUpdatedBy { get; set; }
        public DateTime LastUpdatedOn { get; set; }
    }
}
