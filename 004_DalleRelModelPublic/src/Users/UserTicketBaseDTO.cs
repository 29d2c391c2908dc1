/*
 * Login ticket carrying app, domain, account, module and fleet context, app and cloud version
 * strings, host mode, client log, device id, and the user name, password, login error and user
 * type. All are auto-properties with no checks.
 */
namespace Dallerel.Model.Public.Users
{
    public class UserTicketBaseDTO
    {
        public string App { get; set; }
        public string Domain { get; set; }
        public string DBAccount { get; set; }
        public string Module { get; set; }
        public string Fleet { get; set; }
        public string AppVersion { get; set; }
        public string CloudVersion { get; set; }
        public int HostMode { get; set; }
        public string ClientLog { get; set; }
        public string DeviceID { get; set; }

        public string UserName { get; set; }
        public string Password { get; set; }
        public string LoginError { get; set; }
        public enUserType UserType { get; set; }
    }
}
