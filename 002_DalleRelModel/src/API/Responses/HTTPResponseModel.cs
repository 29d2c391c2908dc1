using System;
using System.Collections.Generic;

namespace DalleRel.Model.API.Responses
{
    public class HTTPResponseModel : ModelBase
    {
        /// <summary>
        /// Indicates if error handling is taken care of.
        /// e.g. there is no need to do anything specific
        /// </summary>
        public bool IsResolved { get; set; }
        public Object Data { get; set; }
        public List<string> Error { get; set; }
        public List<string> Validations { get; set; }

        public void Resolve()
        {
            IsResolved = true;
        }

        /// <summary>
        /// The list is created on first use, so Error stays null until an error is added.
        /// </summary>
        public void AddError(string error)
        {
            if (Error == null) Error = new List<string>();
            Error.Add(error);
        }
    }//end of class
}//end of ns
