using System.Collections.Generic;
using Dallerel.Model.Public.DangerousGoods;

namespace Dallerel.Model.Public.Jobs
{
    /// <summary>
    /// Contextual consignment infor image freight consignment
    /// </summary>
    public class JobContextFreightDTO
    {
        /// <summary>
        /// Ref no for containers and vehicles
        /// </summary>
        public string RefNo { get; set; }

        /// <summary>
        /// DG attachment
        /// </summary>
        public List<DGDTO> DGRecords { get; set; }
    }
}
