/*
 * Holds a token's id, app, API URL, type, UTC expiry and payload, and judges validity only by the
 * expiry. Validate is the one check behind both IsValid and ToResponseDTO. ToResponseDTO copies
 * the token into a TokenResponceDTO and adds the expiry message. SetData replaces the payload, but
 * a UserTicket token refuses any type other than UserTicketDomainModel.
 */
using Infrastructure.Helpers;
using DalleRel.Model.User;
using System;

namespace DalleRel.Model.Tokens
{
    public class Token
    {
        public Token(long id, int appId, string url, enTokenType type, DateTime expireDate, object data = null)
        {
            this.Id = id;
            this.AppId = appId;
            
            this.Url = url;
            this.Type = type;
            this.ExpireDateUTC = expireDate;

            this.Data = data;
        }

        public long Id { get; private set; }
        public int AppId { get; private set; }

        public string Url { get; set; }
        public enTokenType Type { get; private set; }

        public object Data { get; private set; }
        public DateTime ExpireDateUTC { get; private set; }

        public void SetData<T>(T data)
        {
            // The check is on the static type argument T, so a value passed as object or as a
            // derived type is refused even when it is a UserTicketDomainModel at run time. Other
            // token types accept any payload, and the constructor stores data without this check.
            if (this.Type == enTokenType.UserTicket && typeof(T) != typeof(UserTicketDomainModel))
            {
                throw new InvalidCastException(Msgs.InvalidDataTypeProvided<T>(this));
            }

            this.Data = data;   
        }

        public bool IsValid
        {
            get
            {
                string error;
                return this.Validate(out error);
            }
        }

        public TokenResponceDTO ToResponseDTO()
        {
            string message;
            // Validate runs once here, and its message fills Message, which stays empty for a live
            // token.
            var result = new TokenResponceDTO() { ApiUrl = this.Url, IsValid = this.Validate(out message), Type = this.Type, Data = this.Data, Message = message };
            return result;
        }

        bool Validate(out string msg)
        {
            msg = string.Empty;

            // The expiry must be strictly later than the current UTC time, so a token expiring at
            // this very instant already counts as expired. DateTime comparison ignores Kind, so a
            // local-time expiry is compared as a raw value.
            if (this.ExpireDateUTC > DateTime.UtcNow)
            {
                return true;
            }

            msg = Msgs.Expired;
            return false;                       
        }
        public static class Msgs
        {
            public static string NotFound = "No token has been found!";
            public static string Expired = "Token has expired!";

            #region dev isue - service relay hosts
            public static string InvalidType(Token token)
            {
                return "Invalid token type specified! For : [" + JsonHelper.SerializeObjectToJson(token) + "]";
            }

            public static string InvalidDataTypeProvided<T>(Token token)
            {
                // Both messages serialize the whole token, Data included, into the text.
                return "Invalid data type of [" + typeof(T).ToString() + "] provided! For: [" + JsonHelper.SerializeObjectToJson(token) + "]";
            } 
            #endregion
        }
    }

    public class TokenResponceDTO
    {
        public string ApiUrl { get; set; }
        public bool IsValid { get; set; }
        public object Data { get; set; }
        public enTokenType Type { get; set; }
        public string Message { get; set; }

    }
}
