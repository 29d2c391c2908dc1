/*
 * Declares resource access: pool membership, lookup by expression or number, listing, attributes,
 * paged filtering of fleets, drivers and fleet types, fleet lookup by name, number or Guid, fleet
 * descriptions, and saving.
 */
using Infrastructure.Exchange;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Dallerel.Model.Data.Resource
{
    public interface IResourceRepository
    {
        /// <summary>
        /// If activity and mode are omitted, null is passed.
        /// </summary>
        IEnumerable<string> GetResourcePoolsMembesrship(string resourceIdentity,bool? activity = null,long? mode = null);
        ResourceRDTO Find(Expression<Func<ResourceRDTO, bool>> condition);
        ResourceRDTO Get(string number);
        List<ResourceRDTO> GetAll();
        string GetAttribute(string resourceIdentity, string AttributeName);
        /// <summary>
        /// trailersOnly defaults to false.
        /// </summary>
        FilteredResponseDTO<FleetFilterableRDTO> FilterFleets(FilteredRequestDTO request, bool trailersOnly = false);
        FilteredResponseDTO<DriverFilterableRDTO> FilterDrivers(FilteredRequestDTO request);        
        FilteredResponseDTO<FleetTypeFilterableRDTO> FilterFleetTypes(FilteredRequestDTO request);
        FleetTypeRDTO FindFleetTypeByName(string fleetTypeName);
        FleetRDTO FindFleetByNumber(string number);
        FleetRDTO GetFleet(Guid id);
        List<String> GetFleetDescriptions();
        void Save(FleetRDTO rDTO);
    }
}
