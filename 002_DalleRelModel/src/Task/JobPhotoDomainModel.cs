/*
 * Carries one job photo as image data in a string, with its document name, truck, database account
 * and job and item IDs.
 */
#region References

using System;
using System.Threading.Tasks;

#endregion

namespace DalleRel.Model.Task
{
    public class JobPhotoDomainModel
    {
        public String DBAccount { get; set; }
        public Int64 JobID { get; set; }
        public Int64 JobItemID { get; set; }

        public String Truck { get; set; }
        public String imageData { get; set; }
        public String DocumentName { get; set; }
    }

 }
