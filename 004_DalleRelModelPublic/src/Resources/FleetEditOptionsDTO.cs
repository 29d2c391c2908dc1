/*
 * Gathers the option lists for editing a fleet record, each a list of SelectableDTO. The lists
 * line up with FleetDTO text fields: Role, Category, Description, Branch, FleetType, dispatch type
 * and Basis.
 */
using System.Collections.Generic;
using Dallerel.Model.Public.Common;

namespace Dallerel.Model.Public.Resources
{
    public class FleetEditOptionsDTO
    {

        /// <summary>
        /// Each list is null unless assigned.
        /// </summary>
        public List<SelectableDTO> Roles { get; set; }
        public List<SelectableDTO> Categories { get; set; }
        public List<SelectableDTO> Descriptions { get; set; }
        public List<SelectableDTO> Branches { get; set; }
        public List<SelectableDTO> FleetTypes { get; set; }
        public List<SelectableDTO> DispatchModes { get; set; }
        public List<SelectableDTO> Basis { get; set; }

    }
}
