/*
 * Declares a fleet model that extends ResourceDomainModel with four public, settable fields and no
 * behaviour of its own.
 */
using System;
using DalleRel.Model.API.Responses;
using DalleRel.Model.Resource;
using Dallerel.Model.Data;


namespace DalleRel.Model.Fleet
{
    public class FleetOldDomainModel : ResourceDomainModel
    {

        public string Description { get; set; }
        public string RegNo { get; set; }
        public string Type { get; set; }
        public bool? Active { get; set; }
    }
}
