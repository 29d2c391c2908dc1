/*
 * Internal view shape that exposes only a pin board's list of collections.
 */
using System.Collections.Generic;

namespace DalleRel.Model.PinBoard
{
    class PinBoardVM
    {
        public List<PinBoardCollectionDM> Collections { get; set; }


    }
}
