/*
 * Marks properties that RunTracableUpdate compares, copies and records as change history.
 */
using System;

namespace Infrastructure.Traceability
{
    [AttributeUsage(System.AttributeTargets.All)]
    public class AllowTraceableUpdate : Attribute
    {
        public string[] AppName { get; set; }
    }
}
