/*
 * Wraps a mobile action as a generic envelope: an action type, a payload of type T, and an
 * optional signature, GPS reading and location string. Each property has a private setter marked
 * [JsonProperty], so Json.NET fills it on deserialization while other code can only read it.
 */
using Newtonsoft.Json;
using Dallerel.Model.Public.Mobility.GPS;
using Dallerel.Model.Public.Mobility.Signature;

namespace Dallerel.Model.Public.Mobility
{
    public class ActionRequestMDTO<T>
    {
        [JsonProperty]
        public enMobilityUserAction ActionType { get; private set; }
        [JsonProperty]
        public T Data { get; private set; }
        [JsonProperty]
        public SignatureMDTO Signature { get; private set; }
        [JsonProperty]
        public GpsMDTO GPS { get; private set; }
        [JsonProperty]
        public string Location { get; private set; }
    }
}
