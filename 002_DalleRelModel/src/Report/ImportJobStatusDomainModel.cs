/*
 * One leg row in an import job status report. It holds job, container, vessel and location
 * details, sequence and leg numbers, a final-leg flag and a colour code. The booked, delivered and
 * dehire dates exist both as strings and as nullable DateTimes, and nothing here keeps the two
 * forms in step.
 */
using System;

namespace DalleRel.Model.Report
{
    public class ImportJobStatusDomainModel : DomainModelBase
    {
        public string Job_No { get; set; }
        public string Your_Ref { get; set; }
        public string Booked_Date { get; set; }
        public string Deliver_To { get; set; }
        public string Container { get; set; }
        public string Size { get; set; }
        public string Vessel { get; set; }
        public string Location { get; set; }
        public string Status { get; set; }
        public string Delivered_Date { get; set; }
        public string Dehire_Date { get; set; }
        public int Seq { get; set; }
        public int LegNo { get; set; }
        public bool FinalLeg { get; set; }
        public DateTime? BookedDate { get; set; }
        public DateTime? DeliveredDate { get; set; }
        public DateTime? DehireDate { get; set; }
        public string ColorCode { get; set; }
    }
}
