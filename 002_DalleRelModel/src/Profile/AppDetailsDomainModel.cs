/*
 * Gathers what is known about one user of one app: identity, versions, host settings, app
 * settings, views, preferences, links, themes and allowed secured actions. FindPreference is the
 * only lookup it offers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure;
using Infrastructure.AppSettings;

namespace DalleRel.Model.Profile
{
    public class AppDetailsDomainModel
    {
        public int ID { get; set; }
        public int UserOriginId { get; set; }
        public string User { get; set; }
        public string App { get; set; }
        public string Domain { get; set; }
        public string DBAccount { get; set; }
        public string Module { get; set; }
        public string UserType { get; set; }
        public double AppVersion { get; set; }
        public double Cloudversion { get; set; }
        public string CloudURL { get; set; }
        public int HostMode { get; set; }
        public string ClientSpec { get; set; }
        public string DisplayName { get; set; }

        public List<AppSettingDomainModel> AppSettings { get; set; }
        public List<UserViewDomainModel> UserViews { get; set; }
        public List<PreferencesDM> Preferences { get; set; }
        public List<User.OneLinkToSubDomainDM> OneLinks { get; set; }
        public List<ThemeDM> Themes { get; set; }

        public List<string> AllowedSecuredActions { get; set; }

        /// <summary>
        /// Finds a particular user preference by type and key
        /// </summary>
        /// <param name="userPref">A user pref type and key defined.</param>
        public string FindPreference(ProfileAppSetting userPref)
        {
            // Both Key and Type must match. With duplicates the first match wins, and with no
            // match the method returns an empty string, so callers cannot tell a missing
            // preference from an empty value. Preferences must be non-null.
            var preference = Preferences.Where(c => c.Key == userPref.Key && c.Type == userPref.Type).FirstOrDefault();
            return (preference != null) ? preference.Value : string.Empty;
        }

    }
}
