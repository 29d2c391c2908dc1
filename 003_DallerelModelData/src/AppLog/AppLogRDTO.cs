/*
 * Carries one application log row: a nullable key, a date, a 16-bit type, user, machine and object
 * strings, and three free text fields, plus whatever TraceableRDTO adds.
 */
using Dallerel.Model.Data.Base;
using System;

namespace Dallerel.Model.Data.AppLog
{
    public class AppLogRDTO : TraceableRDTO
    {
        public int? PkId { get; set; }
        public DateTime LogDate { get; set; }
        public Int16 LogType { get; set; }
        public string LogUserName { get; set; }
        public string LogMachine { get; set; }
        public string LogObject { get; set; }
        public string LogText1 { get; set; }
        public string LogText2 { get; set; }
        public string LogText3 { get; set; }
    }
}
