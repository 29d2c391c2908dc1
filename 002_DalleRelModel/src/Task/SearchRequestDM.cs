/*
 * Pairs a 64-bit request ID with an untyped payload held as object.
 */
#region References

using System;
using System.Threading.Tasks;

#endregion

namespace DalleRel.Model.Task
{
    public class SearchRequestDM
    {
        #region Wrapper
        public Int64 requestId { get; set; }
        public object Data { get; set; }
        #endregion
    }

}
