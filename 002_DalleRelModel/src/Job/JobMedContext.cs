/*
 * Read-only set of booking contact details for a job: authoriser, branch, caller, caller phone,
 * transfer code and two booking flags. It can be built from the public DTO or from the persisted
 * RDTO, and ToRDTO copies the same seven values back into a new RDTO.
 */
using System;
using Dallerel.Model.Data.Jobs;

namespace DalleRel.Model.Job
{
    public class JobMedContext
    {
        public String Authoriser { get; private set; }
        public String Branch { get; private set; }
        public String Caller { get; private set; }
        public String CallerPhone { get; private set; }
        public String TransferCode { get; private set; }
        public Boolean WaitAndReturn { get; private set; }
        public Boolean BookedByFax { get; private set; }

        public JobContextMedRDTO ToRDTO()
        {
            return new JobContextMedRDTO
            {
                Authoriser = Authoriser,
                Branch = Branch,
                Caller = Caller,
                CallerPhone = CallerPhone,
                TransferCode = TransferCode,
                WaitAndReturn = WaitAndReturn,
                BookedByFax = BookedByFax,
            };
        }

        /// <summary>
        /// Copies all seven values one to one; there is no null check, so a null argument throws
        /// NullReferenceException.
        /// </summary>
        public JobMedContext(Dallerel.Model.Public.Jobs.JobContextMedDTO c)
        {
            Authoriser = c.Authoriser;
            Branch = c.Branch;
            Caller = c.Caller;
            CallerPhone = c.CallerPhone;
            TransferCode = c.TransferCode;
            WaitAndReturn = c.WaitAndReturn;
            BookedByFax = c.BookedByFax;
        }


        /// <summary>
        /// Mirrors the DTO constructor field for field, so both sources give the same context.
        /// </summary>
        public JobMedContext(JobContextMedRDTO c)
        {
            Authoriser = c.Authoriser;
            Branch = c.Branch;
            Caller = c.Caller;
            CallerPhone = c.CallerPhone;
            TransferCode = c.TransferCode;
            WaitAndReturn = c.WaitAndReturn;
            BookedByFax = c.BookedByFax;
        }
    }
}
