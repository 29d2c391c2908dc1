/*
 * Pairs a damage category with a free-text description.
 */
using System;
using System.Threading.Tasks;


namespace DalleRel.Model.Task
{
    public partial class DamagesDomainModel 
    {

        public String Category { get; set; }

        public String Description { get; set; }
    }
}
