using Newtonsoft.Json;

namespace Dallerel.Model.Public.Mobility.Signature
{
    /// <summary>
    /// Holds a signature: signer, signature data in more than one form, result, notes, a link to a
    /// GPS position, context and audit fields. Members are filled by Json.NET through private
    /// setters marked [JsonProperty]. The audit times are strings, not dates.
    /// </summary>
    public class SignatureMDTO : ISignatureMDTO
    {

        [JsonProperty]
        public string SignerName { get; private set; }
        [JsonProperty]
        public string SignatureData { get; private set; }
        [JsonProperty]
        public string SignatureDataType { get; private set; }
        [JsonProperty]
        public string SignatureJSignatureDataNative { get; private set; }
        [JsonProperty]
        public string SignatureResult { get; private set; }
        [JsonProperty]
        public string Notes { get; private set; }
        /// <summary>
        /// The only public setter here, so this is the one value code outside the class can change
        /// after deserialization.
        /// </summary>
        [JsonProperty]
        public long? GPSPositionID { get; set; }
        [JsonProperty]
        public string GPSPositionLocalLink { get; private set; }


        [JsonProperty]
        public string Context { get; private set; }
        [JsonProperty]
        public long? PkID { get; private set; }
        [JsonProperty]
        public string TransactionID { get; private set; }
        /// <summary>
        /// CreatedOn and LastUpdatedOn are strings and are not parsed here.
        /// </summary>
        [JsonProperty]
        public string CreatedOn { get; private set; }
        [JsonProperty]
        public string CreatedBy { get; private set; }
        [JsonProperty]
        public string LastUpdatedOn { get; private set; }
        [JsonProperty]
        public string LastUpdatedBy { get; private set; }
    }
}
