using Newtonsoft.Json;
using DalleRel.Model.Barcode;
using DalleRel.Model.Gps;
using System;

namespace DalleRel.Model.Barcode
{
    /// <summary>
    /// A scan as serialized by the mobile device. Setters are private, so Json.NET fills them
    /// through JsonProperty.
    /// </summary>
    public class BarcodeScanEventMobilityModel : MobilitySynchronisableModel, ILinkedToMobilityGPS
    {
        /// <summary>
        /// Passes the default 5 errors allowed and false to the base.
        /// </summary>
        public BarcodeScanEventMobilityModel() : base(Synchronisation.SyncConstants.DefaultNumberOFSyncErrorsAllowed, false) { }

        #region Attributes and Properties

        [JsonProperty]
        public bool IsValid { get; private set; }

        //Value of Barcode.enBarcodeType
        [JsonProperty]
        public string BarcodeType { get; private set; }

        //Value of Barcode enLabelTemplateType.
        [JsonProperty]
        public string LabelType { get; private set; }

        //scan text from physical scanner
        [JsonProperty]
        public string Barcode { get; private set; }

        //Consnote String
        [JsonProperty]
        public string ConsNote { get; private set; }

        //Item Number
        [JsonProperty]
        public string ItemNo { get; private set; }

        //Account code
        [JsonProperty]
        public string AccountID { get; private set; }

        //message given depeding on the barcode
        [JsonProperty]
        public string ScanMessage { get; private set; }
        
        [JsonProperty]
        public string EventType { get; private set; }

        [JsonProperty]
        public string EventResult { get; private set; }

        [JsonProperty]
        public string DeviceID { get; private set; }

        /// <summary>
        /// The BarcodeScanEventDomainModel constructor does not copy this value.
        /// </summary>
        [JsonProperty]
        public string BarcodeData { get; private set; }

        /// <summary>
        /// Numeric GPS key. The domain model reads GPSPositionLocalLink instead.
        /// </summary>
        [JsonProperty]
        public long? GPSPositionID { get; private set; }

        /// <summary>
        /// GUID text that the domain model parses into GPSGUID.
        /// </summary>
        [JsonProperty]
        public string GPSPositionLocalLink { get; private set; }

     

        #endregion
    }

}//end of NS
