/*
 * One preference as a Type and Key pair with its Value, which AppDetailsDomainModel.FindPreference
 * matches on.
 */
namespace DalleRel.Model.Profile
{
    public class PreferencesDM
    {
        public string Type { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
