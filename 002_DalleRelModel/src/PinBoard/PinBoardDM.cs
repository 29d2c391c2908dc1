/*
 * Internal pin board models. A board has an app ID, a creator ID and a list of collections, and
 * each collection tags an untyped object sequence with an enPinBoardEntities value.
 */
using System;
using System.Collections.Generic;

namespace DalleRel.Model.PinBoard
{
    class PinBoardCollectionDM : DomainModelBase
    {
        public enPinBoardEntities ColectionEntity { get; set; }

        public IEnumerable<Object> Collection { get; set; }

    }

    class PinBoardDM : DomainModelBase
    {
        public int AppId { get; set; }

        public int CratedById { get; set; }

        public List<PinBoardCollectionDM> Collections { get; set; }
     
    }
}
