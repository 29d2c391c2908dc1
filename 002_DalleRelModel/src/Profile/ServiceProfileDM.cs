/*
 * Bundles a user ticket, a list of authentications and the app settings on top of DomainModelBase,
 * with no behaviour of its own.
 */
using System.Collections.Generic;
using DalleRel.Model.User;
using DalleRel.Model.Profile;


namespace DalleRel.Model.Profile
{
    public class ServiceProfileDM : DomainModelBase
    {
        public UserTicketDomainModel UserTicket { get; set; }
        public List<UserTicketDomainModel> Authentications { get; set; }
        public List<AppSettingDomainModel> AppSettings { get; set; }
    }
}
