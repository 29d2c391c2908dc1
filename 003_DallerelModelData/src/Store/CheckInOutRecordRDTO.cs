/*
 * Store check-in and check-out record for one vehicle or container, with account, charge code,
 * store location, and who moved it and when.
 */
using Dallerel.Model.Data.Base;
using System;

namespace Dallerel.Model.Data.Store
{
    public class CheckInOutRecordRDTO : TraceableRDTO
    {
        public long? PkId { get; set; }
        public string RefNo { get; set; } // VIN or Container number
        public string Make { get; set; }
        public string Model { get; set; }
        public string Type { get; set; }
        public string Colour { get; set; }

        public string Account { get; set; }
        public string ChargeCode { get; set; }

        public string StoreCode { get; set; }
        public string Location { get; set; }

        /// <summary>
        /// The CheckedIn and CheckedOut flags are separate from their dates; nothing here ties a
        /// true flag to a set date or stops both flags being true.
        /// </summary>
        public bool CheckedIn { get; set; }
        public string CheckedInBy { get; set; }
        public DateTime? DateIn { get; set; }

        public bool CheckedOut { get; set; }
        public string CheckedOutBy { get; set; }
        public DateTime? DateOut { get; set; }
    }
}
