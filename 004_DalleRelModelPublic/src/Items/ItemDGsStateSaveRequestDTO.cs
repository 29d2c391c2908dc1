/*
 * Pairs one item id with the list of code strings to save for it.
 */
using System.Collections.Generic;

namespace Dallerel.Model.Public.Items
{
    public class ItemDGsStateSaveRequestDTO
    {
        public long ItemId { get; set; }
        /// <summary>
        /// Null unless assigned; an empty list and a null list are separate states here.
        /// </summary>
        public List<string> DgCodes { get; set; }
    }
}
