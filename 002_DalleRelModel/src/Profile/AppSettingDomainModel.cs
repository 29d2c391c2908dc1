/*
 * One typed key and value pair for an app setting, with its ID.
 */
using System;

namespace DalleRel.Model.Profile
{
    public class AppSettingDomainModel
    {
        public int ID { get; set; }
        public string Type { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }
    }

}
