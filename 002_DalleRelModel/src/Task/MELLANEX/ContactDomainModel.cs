/*
 * Holds one contact's name with a telephone type and number, all as strings.
 */
using System.Threading.Tasks;

namespace DalleRel.Model.Task.MELLANEX
{
    public partial class ContactDomainModel 
    {
        public  string ContactName { get; set; }
        public string TelephoneType { get; set; }
        public string TelephoneNumber { get; set; }        
    }
}
