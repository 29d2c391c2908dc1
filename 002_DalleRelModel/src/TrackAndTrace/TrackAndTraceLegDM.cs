/*
 * Holds one leg of a tracked item: its number, description, and creation, required and completion
 * dates, with times kept as strings. It also carries a status, from and to parties with optional
 * unique ids, signatures, a fleet number, and done and dispatched flags.
 */
using System;
using System.Collections.Generic;
using DalleRel.Model.Signature;
using DalleRel.Model.Status;

namespace DalleRel.Model.TrackAndTrace
{
    public class TrackAndTraceLegDM : DomainModelBase
    {
        public long UID { get; set; }
        public int LegNo { get; set; }
        public string Description { get; set; }
        public DateTime? DateCreated { get; set; }
        public DateTime? DateRequired { get; set; }
        public String TimeRequired { get; set; }
        public DateTime? DateCompleted { get; set; }
        public String TimeCompleted { get; set; }
        public StatusTnTVO Status { get; set; }
        public string FromName { get; set; }
        public string ToName { get; set; }
        public int? FromUniqueID { get; set; }
        public int? ToUniqueID { get; set; }
        public IEnumerable<SignatureDomainModel> Signatures { get; set; }
        public string FleetNo { get; set; }
        /// <summary>
        /// Done and Dispatched are plain independent flags, and nothing in this class ties them to
        /// DateCompleted.
        /// </summary>
        public bool Done { get; set; }
        public Boolean Dispatched { get; set; }
        public string LegType { get; set; }
    }
}
