using Newtonsoft.Json;
using DalleRel.Model.Label;
using DalleRel.Model.Logging;
using DalleRel.Model.Manifest;

namespace DalleRel.Model
{
    /// <summary>
    /// Numbering starts at 1, so the default 0 is not a member.
    /// </summary>
    public enum enRecordSource
    { 
        ///<summary> Activities that are carried by an Administrator on the Backoffice website </summary>
        WebAPI = 1,

        ///<summary> Events transpiring on mobility devices (e.g. ipad) </summary>
        Mobility = 2,
    }
}//end of ns
