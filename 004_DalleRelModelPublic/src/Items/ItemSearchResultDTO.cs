/*
 * Returns search hits grouped by job: each ItemSearchResultDTO carries a job's id, account,
 * customer reference and score, plus the list of matching items within that job.
 */
using System.Collections.Generic;

namespace Dallerel.Model.Public.Items
{
    public class ItemSearchResultDTO
    {
        public long JobId { get; set; }
        public string Account { get; set; }
        public string CustRef { get; set; }
        /// <summary>
        /// A plain int, so an unset score reads 0.
        /// </summary>
        public int Score { get; set; }
        public List<ItemSearchRefrenceDTO> Items { get; set; }
    }

    /// <summary>
    /// Identifies one matched item by key, item number and reference.
    /// </summary>
    public class ItemSearchRefrenceDTO
    {
        public long ItemPkId { get; set; }
        public int ItemNo { get; set; }
        public string RefNo { get; set; }
    }
}
