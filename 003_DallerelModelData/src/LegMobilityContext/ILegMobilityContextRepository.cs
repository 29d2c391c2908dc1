/*
 * Declares adding a LegMobilityContextRDTO, returning an Int64.
 */
using System;

namespace Dallerel.Model.Data.LegMobilityContext
{
    public interface ILegMobilityContextRepository
    {
        Int64 Add(LegMobilityContextRDTO legMobilityContextRDTO);
    }
}
