/*
 * Holds a setting's group and key. FullName joins them with a dot, for example
 * Dispatch.StoreRelease.
 */
namespace DalleRel.Model.Config
{
    public class DomainConfigurationDetails
    {

        public string GroupName { get; set; }
        public string KeyName { get; set; }
        public string FullName { get { return GroupName + "." + KeyName; } }
    }
}
