/*
 * Carries one label record: version numbers, format, parent entity and label type codes, the
 * reference it belongs to and its payload as a JSON string, plus whatever TraceableRDTO adds.
 */
using Dallerel.Model.Data.Base;
using System;

namespace Dallerel.Model.Data.Labels
{
    public class LabelRecordRDTO : TraceableRDTO
    {
        public long? PkId { get; set; }
        public Int32 Version { get; set; }
        public Int32 VersionGroup { get; set; }
        public Int32 Format { get; set; }
        public Int32 ParentEntity { get; set; }
        public string Reference { get; set; } // could be item/job id or item/job no
        public string DataJson { get; set; }
        public int LabelType { get; set; }

    }
}
