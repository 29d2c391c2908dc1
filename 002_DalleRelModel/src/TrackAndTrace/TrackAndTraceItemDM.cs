/*
 * Holds one tracked item of a job: identifiers, status, direction, stage, type and suggested step,
 * dispatch fleet, legs and an ETA. Dates are nullable DateTime values, while times, including the
 * ETA time, are kept as separate strings.
 */
using System;
using System.Collections.Generic;
using Dallerel.Model.Data.Status;
using DalleRel.Model.Job;

namespace DalleRel.Model.TrackAndTrace
{
    public class TrackAndTraceItemDM : DomainModelBase 
    {
        public long JobId { get; set; }
        
        public int ItemNo { get; set; }
        public long UID { get; set; }
        public string MftNo { get; set; }

        public DateTime? Date { get; set; }
        public string Time { get; set; }

        public string Status { get; set; }
        public enStatusType StatusType { get; set; }
        public string ServiceType { get; set; }

        public enJobDirections Direction { get; set; }
        /// <summary>
        /// Together with TrackAndTraceType, this stage is the pair that TrackAndTraceMessenger maps
        /// to a label, a description and an icon.
        /// </summary>
        public enTrackAndTraceStage TrackAndTraceStage { get; set; }
        public enTrackAndTraceType TrackAndTraceType { get; set; }
        public enTrackAndTraceStepType SuggestedStepType { get; set; }

        public string DispatchedFleetID { get; set; }
        public List<TrackAndTraceLegDM> Legs { get; set; } 

        public DateTime? ETADate { get; set; }
        public String ETATime { get; set; }
        
        public string ETAExplanation { get; set; }
    }

    
}
