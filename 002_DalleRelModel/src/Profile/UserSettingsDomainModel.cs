/*
 * One user setting with its type, category, key and value, default and shared flags, and the
 * owning user name; NewKey sits beside Key.
 */
namespace DalleRel.Model.Profile
{
    public class UserSettingsDomainModel : DomainModelBase
    {
        public int TypeID { get; set; }
        public string Category { get; set; }

        public string Key { get; set; }
        public string NewKey { get; set; }
        public string Value { get; set; }
        public bool Default { get; set; }
        public bool Shared { get; set; }
        public string UserName { get; set; }
    }

}
