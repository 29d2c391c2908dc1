/*
 * Carries a 64-bit job ID, 32-bit leg and item numbers and a string key, with no logic of its own.
 */
#region References

using System;

#endregion

namespace DalleRel.Model.Dispatch
{
    public class DispatchResponseMessageDomainModel 
    {
        public Int64 JobID { get; set; }
        public Int32 LegNo { get; set; }
        public Int32 ItemNo { get; set; }
        public String PkID { get; set; }
    }

}
