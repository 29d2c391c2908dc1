/*
 * Describes a kind of milestone by name, description and category, with active and user-edit flags
 * that default to false, and creation and modification stamps.
 */
using System;

namespace Dallerel.Model.Data.JobDateMilestones
{
    public class JobDateMilestoneTypeRDTO
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Category { get; set; }
        public bool Active { get; set; }
        public bool AllowUserEdits { get; set; }
        public DateTime CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModifiedOn { get; set; }
        public string LastModifiedBy { get; set; }
    }
}
