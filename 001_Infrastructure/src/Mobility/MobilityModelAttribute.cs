using System;
using Infrastructure.Mobility.Enums;

namespace Infrastructure.Mobility.Models
{
    /// <summary>
    /// Names a class as the mobility model of that name, with its sync direction and key kind.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class MobilityModelAttribute : Attribute
    {
        public MobilityModelAttribute(string name, MobleSyncDirections direction, ModelUidType uidType)
        {
            Name = name;
            Direction = direction;
            UidType = uidType;
        }

        public string Name { get; private set; }
        public MobleSyncDirections Direction { get; private set; }
        public ModelUidType UidType { get; private set; }
    }
}
