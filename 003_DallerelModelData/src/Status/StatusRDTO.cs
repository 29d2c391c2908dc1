/*
 * Status definition: names, action verb, type and sequence, flags for item activity, completion,
 * dispatch and required signature or survey, plus a roles string and attributes.
 */
using Dallerel.Model.Data.Attribute;
using Dallerel.Model.Data.Base;
using System;
using System.Collections.Generic;

namespace Dallerel.Model.Data.Status
{
    public class StatusRDTO : TraceableRDTO
    {
        public long PkId { get; set; }
        public string Name { get; set; }
        public string ExternalName { get; set; }
        public string ActionVerb { get; set; }
        public enStatusType Type { get; set; }
        public int Sequence { get; set; }

        public bool IsItemActive { get; set; }
        public bool IsDone { get; set; }
        public bool IsDispatched { get; set; }
        public string MobilitySupportedRoles { get; set; }

        public bool IsSignatureReqd { get; set; }
        public bool IsSurveyReqd { get; set; }
        /// <summary>
        /// An IEnumerable rather than a list, and null until assigned.
        /// </summary>
        public IEnumerable<AttributeRDTO> Attributes { get; set; }
        
    }
}
