/*
 * Represents a request tied to a leg, with its type, state and state details. Both constructors
 * pass their values through SetData, which also stores the trace. After that, Reject and Approve
 * are the only ways to change the state.
 */
using Infrastructure.Traceability;

namespace DalleRel.Model.Job
{
    public class JobRequestDM : DomainModelBase
    {
        public JobRequestDM(string trId, long legPkId, enJobRequestType type, enRequestState state, string stateDetails, ITraceable trace)
        {
            SetData(trId, legPkId, type, state, stateDetails, trace);
        }

        public JobRequestDM(JobRequestMM from)
        {
            SetData(from.TransactionID, from.LegPkID, from.RequestType, from.State, from.StateDetails, from.ToTraceable());
        }

        public string TransactionID { get; private set; }
        public long LegPkId { get; private set; }
        public enJobRequestType Type { get; private set; }
        public enRequestState State { get; private set; }
        public string StateDetails { get; private set; }
        
        private void SetData(string trId, long legPkId, enJobRequestType type, enRequestState state, string stateDetails, ITraceable trace)
        {
            TransactionID = trId;
            LegPkId = legPkId;
            Type = type;
            State = state;
            StateDetails = stateDetails;
            base.SetTrace(trace);
        }

        /// <summary>
        /// Sets Rejected and replaces the details with the reason, whatever the current state is.
        /// </summary>
        public void Reject(string reason)
        {
            State = enRequestState.Rejected;
            StateDetails = reason;
        }
        /// <summary>
        /// Changes only the state, so details from an earlier rejection stay in StateDetails.
        /// </summary>
        public void Approve()
        {
            State = enRequestState.Approved;
        }
    }
}
