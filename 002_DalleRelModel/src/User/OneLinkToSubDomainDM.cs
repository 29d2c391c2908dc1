/*
 * Describes the sub-application that a One session links to: app id, base app, API URL and either
 * an origin or name and password credentials. All of these are written to JSON except IsValid. The
 * full constructor requires at least one credential. Validate then fills Identity from a function
 * supplied by the caller, and only a non-blank Identity makes the link valid.
 */
using Infrastructure.AppSettings;
using Newtonsoft.Json;

namespace DalleRel.Model.User
{
    public class OneLinkToSubDomainDM
    {
        public OneLinkToSubDomainDM() { }

        public OneLinkToSubDomainDM(long appId, enApp baseApp, string apiUrl, long? origineId = null, string name = null, string password = null)
        {
            // Any one of origin, name or password passes here, yet OneSetSubDomain still refuses a
            // link without an origin. The parameterless constructor skips this check entirely.
            if (!origineId.HasValue && string.IsNullOrWhiteSpace(name) && string.IsNullOrWhiteSpace(password))
            {
                throw new System.InvalidOperationException("One link to app requires at least one authentication method either via username|password or via origin!");
            }

            AppId = appId;
            BaseApp = baseApp;
            ApiUrl = apiUrl;

            OrigineId = origineId;
            Name = name;
            Password = password;
        }

        [JsonProperty]
        public long AppId { get; set; }

        [JsonProperty]
        public enApp BaseApp { get; set; }
        
        [JsonProperty]
        public string Identity { get; set; }
        [JsonIgnore]
        public bool IsValid { get { return !string.IsNullOrWhiteSpace(Identity); } }

        [JsonProperty]
        public long? OrigineId { get; set; }
        [JsonProperty]
        public string Name { get; set; }
        [JsonProperty]
        public string Password { get; set; }

        [JsonProperty]
        public string ApiUrl { get; set; }
        
        /// <summary>
        /// The callback receives the link itself, and its result becomes Identity. IsValid is
        /// JSON-ignored but derived from Identity, so validity survives a serialization round trip.
        /// </summary>
        public void Validate(System.Func<OneLinkToSubDomainDM, string> identifier)
        {
            Identity = identifier.Invoke(this);
        }
    }
}
