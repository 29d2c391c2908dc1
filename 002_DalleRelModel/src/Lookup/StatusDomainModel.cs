namespace DalleRel.Model.Lookup
{
    using Dallerel.Model.Data.Status;
    using System;
    using System.Linq;

    /// <summary>
    /// Domain model for Status
    /// </summary>
    public class StatusDomainModel : DomainModelBase
    {
        /// <summary>
        /// Separate from the base model's id; the constructor sets only this one.
        /// </summary>
        public long PkId { get; set; }

        public string Text { get; set; }

        /// <summary>
        /// Gets or sets Status
        /// </summary>
        public string Status { get; set; }


        /// <summary>
        /// Gets or sets StatusType
        /// </summary>
        public enStatusType Type { get; set; }

        /// <summary>
        /// Status Sequence in the process
        /// </summary>
        public int Sequence { get; private set; }

        /// <summary>
        /// Defines current status of the item being tracked by this status (job, leg task etc..)
        /// </summary>
        public bool IsItemActive { get; private set; }

        /// <summary>
        /// Defines first status in the flow that indicated thet user considers
        /// item being done with
        /// </summary>
        public bool IsDone { get; private set; }

        /// <summary>
        /// Defines first status in the flow that indicated thet user has
        /// dispatch item tracked by this status (job, leg etc..)
        /// </summary>
        public bool IsDispatched { get; private set; }

        public StatusDomainModel()
        {
        }

        public StatusDomainModel(long pkId, string text, string status, enStatusType statusType, int sequence,
            bool isItemActive, bool isDone, bool isDispatched)
        {
            this.PkId = pkId;
            this.Text = text;
            this.Status = status;
            this.Type = statusType;
            this.Sequence = sequence;
            this.IsItemActive = isItemActive;
            this.IsDone = isDone;
            this.IsDispatched = isDispatched;
        }
    }
}
