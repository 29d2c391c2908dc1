/*
 * A user view record that is filled entirely in its constructor and read-only afterwards.
 */
namespace DalleRel.Model.Profile
{
    public class UserViewDomainModel
    {
        /// <summary>
        /// The parameters come in the order controller then action. securedAction is optional and
        /// stays null when left out.
        /// </summary>
        public UserViewDomainModel(int id, int appId, int userId, string key, string value, bool Default, bool shared, string controller, string action, string baseApp, string securedAction = null)
        {
            Id = id;
            AppID = appId;
            UserID = userId;
            Key = key;
            Value = value;
            // The parameter named Default hides the property, so this. is needed to assign it.
            this.Default = Default;
            Shared = shared;
            Action = action;
            Controller = controller;
            BaseApp = baseApp;
            SecuredAction = securedAction;
        }

        public int Id { get; private set; }
        public int AppID { get; private set; }
        public int UserID { get; private set; }
        public string Key { get; private set; }
        public string Controller { get; private set; }
        public string Action { get; private set; }
        public string BaseApp { get; private set; }

        public string Value { get; private set; }
        public bool Default { get; private set; }
        public bool Shared { get; private set; }
        public string SecuredAction { get; private set; }
    }
}
