/*
 * Extends the job booking request into the full job record a UI loads. It adds the account's
 * display name, an edit lock and control details, and lists of choices such as accounts, job
 * types, statuses, contacts, goods, branches and cost centres to fill drop-downs. It also adds
 * creation and update audit fields and the job's flattened items. None of the lists is
 * initialised, so each stays null until filled.
 */
using System;
using System.Collections.Generic;
using Infrastructure.Traceability;
using Dallerel.Model.Public.Common;
using Dallerel.Model.Public.Control;
using Dallerel.Model.Public.Contact;
using Dallerel.Model.Public.Consignees;
using Dallerel.Model.Public.JobTemplates;
using Dallerel.Model.Public.JobTypes;
using Dallerel.Model.Public.CostCenters;
using Dallerel.Model.Public.Customer;
using Dallerel.Model.Public.Dates;
using Dallerel.Model.Public.Goods;
using Dallerel.Model.Public.Items;
using Dallerel.Model.Public.Legs;



namespace Dallerel.Model.Public.Jobs
{
    public class JobDetailsDTO : JobBookingRequestDTO, ITraceable
    {

        // For UI initiating... so called Job Complete structure.

        public string AccountName { get; set; }    // For Account to which this job belongs, for external trackability..
        public string EditLock { get; set; }
        public ControlDetailsDTO ControlDetails { get; set; }
        public List<CustomerDTO> Accounts { get; set; }
        public JobTemplateDTO DefaultTemplate { get; set; }
        public List<JobTypeDTO> JobTypes { get; set; }
        public List<string> JobStatusOptions { get; set; }
        public List<ContactDTO> Contacts { get; set; }
        public List<GoodDTO> GoodTypes { get; set; }
        public List<string> BranchOptions { get; set; }
        public List<string> DiagnosisOptions { get; set; }
        public List<string> DispGroupOptions { get; set; }
        public List<string> EquipmentOptions { get; set; }
        public List<string> EscortOptions { get; set; }
        public List<string> AcuityOptions { get; set; }
        public List<string> CategoryOptions { get; set; }
        public List<CostCenterDTO> CostCtrOptions { get; set; }
        public List<string> TptTypeOptions { get; set; }
        /// <summary>
        /// Unlike the plain string option lists here, transfer reasons are value and text pairs, so
        /// the UI can show a label that differs from the stored value.
        /// </summary>
        public List<SelectableDTO> TransferReasonOptions { get; set; }
        public List<string> MultiLoadNoteOptions { get; set; }


        // For job persistent
        public DateTime CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        /// <summary>
        /// These two redeclare the base request's LastUpdatedOn and LastUpdatedBy and hide them;
        /// code holding a JobBookingRequestDTO reference reads the base nullable pair, not these.
        /// </summary>
        public DateTime LastUpdatedOn { get; set; }
        public string LastUpdatedBy { get; set; }

        /// <summary>
        /// Item dtls
        /// </summary>
        public List<ItemFlatDTO> Items { get; set; }
    }
}
