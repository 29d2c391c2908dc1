/*
 * Sync request shapes: one adds a list of data items to the base request fields, and the other
 * also adds a list of state items. Both lists must hold reference types.
 */
namespace DalleRel.Model.Synchronisation
{
    using System.Collections.Generic;

    public class MobilitySyncRequestDTO<DataType> : MobilitySyncRequestBase
        where DataType : class
    {
        public List<DataType> data { get; set; }
    }

    public class MobilitySyncRequestDTO<DataType, StateType> : MobilitySyncRequestDTO<DataType>
        where DataType : class
        where StateType : class
    {
        public List<StateType> state { get; set; }
    }
}
