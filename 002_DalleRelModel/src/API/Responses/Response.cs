/*
 * Response tracks an OK flag and an ordered list of messages, and its methods return the same
 * instance so calls can be chained. ServiceResponse<T> adds a data payload and a list of merged
 * typed responses. Its Merge overloads combine OK and messages, can reset data on failure, and
 * record each typed response merged in. The last message in the list is the one Message and
 * MessageFull report.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace DalleRel.Model.API.Responses
{
    /// <summary>
    /// Object to be used for various internal methods to return an instance
    /// showing success/fail and what needs to be shown to the frontend as message(s)
    /// </summary>
    public class Response
    {
        #region Constructors

        public Response()
        {
            Messages = new List<Msg>();
        }

        #endregion

        #region Attributes & Properties

        [JsonProperty]
        public bool OK { get;  protected set; }

        public bool NotOK { get { return !OK; } }

        [JsonProperty]
        public List<Msg> Messages { get; protected set; }

        public Msg MessageFull
        {
            get
            {
                // An empty list gives null here, so callers reading Text must check first.
                return Messages.Count > 0
                    ? Messages.Last()
                    : null;
            }
        }

        public string Message
        {
            get
            {
                // Empty rather than null when there are no messages.
                if (MessageFull != null)
                    return MessageFull.Text;

                return string.Empty;
            }
        }

        #endregion

        #region Methods

        public Response AddError(string errMsg)
        {
            OK = false;
            Messages.Add(new Msg() { Text = errMsg, Type = Msg.MsgType.Error });

            return this;
        }//end method
        

        /// <summary>
        /// Sets OK to true even after earlier errors. A null or whitespace message adds nothing, so
        /// Good carries no messages.
        /// </summary>
        public Response AllGood(string message = null)
        {
            OK = true;
            if (!string.IsNullOrWhiteSpace(message)) Messages.Add(new Msg() { Text = message, Type = Msg.MsgType.Success });

            return this;
        }//end method

        public Response Merge(Response otherResp)
        {
            // OK can only move to false here, never back to true. A passing other response leaves
            // this one's flag as it was.
            if (!otherResp.OK) OK = false;
            // Union keeps the other response's messages first, then this one's. Msg does not
            // override Equals, so only the same instance counts as a duplicate, and two Msg
            // objects with equal text are both kept. For example, other [a] and this [b] give [a,
            // b], and MessageFull is b.
            Messages = otherResp.Messages.Union(Messages).ToList(); //union doesn't allow duplicates

            return this;
        }

        /// <summary>
        /// Each read builds a new instance, so changes to one never reach another.
        /// </summary>
        public static Response Good { get { return new Response().AllGood(); } }
        public static Response Bad(string errMsg) { return new Response().AddError(errMsg); }

        #endregion

        #region Messages

        public class Msg
        {
            public enum MsgType { Info, Error, Success }

            public string Text { get; set; }
            public Msg.MsgType Type { get; set; }
        }

        #endregion
    }//end of class

    /// <summary>
    /// Standard response that needs to be sent to all GUI's (desktop or ipad) and that has an associated handler
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ServiceResponse<T> : Response
    {
        public ServiceResponse() : base()
        {
            OtherResponses = new List<ServiceResponse<T>>();
        }

        /// <summary>
        /// Messages is the origin's list object itself, so later AddError calls here also append to
        /// the origin's list.
        /// </summary>
        public ServiceResponse(Response orgin, T data = default(T)) : this()
        {
            OK = orgin.OK;
            Messages = orgin.Messages;

            Data = data;
        }

        [JsonProperty]
        public T Data { get; private set; }


        [JsonProperty]
        public List<ServiceResponse<T>> OtherResponses { get; private set; }

        /// <summary>
        /// True only from two merged typed responses upward; a single merge still reads false.
        /// </summary>
        public bool IsResponsesAggregate { get { return OtherResponses.Count > 1; } }

        #region Methods

        public ServiceResponse<T> SetData(T data)
        {
            // Sets OK to true even if errors were added before.
            OK = true;
            Data = data;

            return this;
        }

        public void ClearData() { Data = default(T); }

        /// <summary>
        /// Hides the base method only to return the typed instance. A call through a Response
        /// reference runs the base version.
        /// </summary>
        public new ServiceResponse<T> AllGood(string message = null)
        {
            base.AllGood(message);
            return this;
        }

        public new ServiceResponse<T> AddError(string message = null)
        {
            base.AddError(message);
            return this;
        }

        public ServiceResponse<T> Merge(Response otherResp, bool resetDataIfFailed = false)
        {
            base.Merge(otherResp);

            // Data is cleared only when the other response failed and the caller asked for it.
            if (!otherResp.OK)
            {
                if (resetDataIfFailed) Data = default(T);
            }

            return this;
        }

        public ServiceResponse<T> Merge(ServiceResponse<T> otherResp, bool resetDataIfFailed = false)
        {
            // The cast selects the Response overload. Without it, overload resolution would pick
            // this same method and recurse without end.
            Merge((DalleRel.Model.API.Responses.Response)otherResp, resetDataIfFailed);
            OtherResponses.Add(otherResp);

            return this;
        }

        public ServiceResponse<T> Overwrite(Response newResp)
        {
            // Replaces OK and shares the new response's message list, while Data and
            // OtherResponses stay as they were.
            OK = newResp.OK;
            Messages = newResp.Messages;

            return this;
        }

        #endregion

    }

}//end of ns
