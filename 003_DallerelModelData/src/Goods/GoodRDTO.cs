/*
 * Names one goods entry, with Name rather than Id marked as the DataAnnotations key.
 */
using System.ComponentModel.DataAnnotations;

namespace Dallerel.Model.Data.Goods
{
    public class GoodRDTO
    {
        public long Id { get; set; }
        [Key]
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
