/*
 * Holds profile error texts. For a setting with Type "Mail" and Key "Host", the helper returns
 * "Mail_Host has not been configured for the app instance!".
 */
namespace DalleRel.Model.Profile
{
    public static class ProfileErrors
    {
        public const string PublicMessageUnauthorizedAccess = "Unauthorised public request!";
        public static string ExeptionMessage_ProfilSettingRequired(AppSettingDomainModel setting)
        {
            return $"{setting.Type}_{setting.Key} has not been configured for the app instance!";
        }
    }
}
