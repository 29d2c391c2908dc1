/*
 * Holds one ship visit: name, inbound and outbound voyage numbers, port, terminal, wharf and the
 * previous and next ports, a series of optional dates from creation and ETA through arrival,
 * availability, cut-off and dehire, position and visit references, and audit stamps. Apart from
 * CreatedOn and LastUpdatedOn, every date here is nullable.
 */
using System;

namespace Dallerel.Model.Data.ShipArrivals
{
    public class ShipArrivalRDTO
    {
        public int ShipArrivalID { get; set; }
        public string ShipName { get; set; }
        public string VoyageNo { get; set; }
        public DateTime? DemurrageDate { get; set; }
        public string Port { get; set; }
        public DateTime? DateCreated { get; set; }
        public DateTime? ETA { get; set; }
        public DateTime? ActualArrival { get; set; }
        public string Operator { get; set; }
        public DateTime? AvailDate { get; set; }
        public DateTime? RcvlDate { get; set; }
        public string VoyageNoOut { get; set; }
        public string Terminal { get; set; }
        public DateTime? ExportCutOff { get; set; }
        public DateTime? Dehire { get; set; }
        public string ShipID { get; set; }
        public long? PositionID { get; set; }
        public string PrevPortName { get; set; }
        public string NextPortName { get; set; }
        public string Wharf { get; set; }
        public string VisitRef { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedOn { get; set; }
        public string LastUpdatedBy { get; set; }
        public DateTime LastUpdatedOn { get; set; }
    }
}
