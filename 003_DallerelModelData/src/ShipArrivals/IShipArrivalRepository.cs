/*
 * Declares paged filtering of ship arrivals through Infrastructure.Exchange types.
 */
using Infrastructure.Exchange;

namespace Dallerel.Model.Data.ShipArrivals
{
    public interface IShipArrivalRepository
    {
        FilteredResponseDTO<ShipArrivalRDTO> Filter(FilteredRequestDTO request);
    }
}
