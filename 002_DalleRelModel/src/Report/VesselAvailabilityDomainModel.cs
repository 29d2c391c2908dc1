/*
 * Vessel availability report row. Arrival, availability, storage and export receival dates exist
 * both as display strings and as nullable DateTimes, next to voyage numbers and the operator.
 * Nothing links each string to its DateTime twin.
 */
using System;

namespace DalleRel.Model.Report
{
    public class VesselAvailabilityDomainModel : DomainModelBase
    {
        public string Vessel_Name { get; set; }
        public string ETA { get; set; }
        public string Actual_Arrival { get; set; }
        public string Available_Date { get; set; }
        public string Storage_Date { get; set; }        
        public string Voyage_In { get; set; }
        public string Voyage_Out { get; set; }
        public string Export_Receival_Date { get; set; }
        public string Vessel_Operator { get; set; }
        public DateTime? ETADate { get; set; }
        public DateTime? ActualArrival { get; set; }
        public DateTime? AvailableDate { get; set; }
        public DateTime? StorageDate { get; set; }
        public DateTime? ExportReceivalDate { get; set; }
    }    
}
