/*
 * Holds a list of string values plus a user ticket for a controller action. The two-argument
 * constructor puts the one value into the list and stores the ticket as encrypted JSON through
 * JsonHelper.
 */
using Infrastructure.Helpers;
using DalleRel.Model.API.Responses;
using DalleRel.Model.Message;
using DalleRel.Model.User;
using System.Collections.Generic;

namespace DalleRel.Model.API
{
    public class ControllerActionParameterModel
    {
        public ControllerActionParameterModel()
        {
            Values = new List<string>();
        }

        public ControllerActionParameterModel(string value, UserTicketDomainModel userticket)
        {
            Values = new List<string>();
            Values.Add(value);
            UserTicket = JsonHelper.SerializeObjectToEncryptedJson(userticket);
        }



        #region Attributes

        public string UserTicket { get; set; }
        public List<string> Values { get; set; }

        #endregion
    }
}//end of ns
