/*
 * Holds a signature on the server side, built either from stored values or from a mobility DTO
 * that implements ISignatureMDTO. Both constructors that take arguments pass everything into
 * DefaultConstructor, which sets the stored fields and the Entity code in one place. The mobility
 * path base64-encodes SVG data, turns a GPS id of 0 into no position, and parses the mobility date
 * strings. A GPS link can be a loaded GPSPosition object or a bare id. GpsPositionIdResolve
 * prefers the object, and SignatureMobilityModel.UpdateWithServerData uses it to send the id back
 * to the device.
 */
using DalleRel.Model.API.Responses;
using Dallerel.Model.Public.Mobility.Signature;
using Dallerel.Model.Data.Status;
using DalleRel.Model.Gps;
using Infrastructure.Traceability;
using DalleRel.Model.User;

using Infrastructure.Helpers;

using System;

namespace DalleRel.Model.Signature
{
    public class SignatureDomainModel : DomainModelBase
    {
		public SignatureDomainModel()
		{
		}

		/// <summary>
		/// Builds a signature from already-stored values; no conversion is done, so signatureData
		/// must already be in the form that signtureDataType describes.
		/// </summary>
		public SignatureDomainModel(long pkId, string trId, string signerName, string signatureData, string signtureDataType
            , string signatureDataNative,  string notes, string result, long? gpsId, string context, DateTime createdOn
            , string createdBy, DateTime updatedOn, string updatedBy)
		{
            DefaultConstructor(pkId, trId, signerName, signatureData, signtureDataType, signatureDataNative, notes, result
                , gpsId, context, createdOn, createdBy, updatedOn, updatedBy);
        }

        public SignatureDomainModel(ISignatureMDTO mobilityInstance, ITraceable trace = null)
        {
            string imageData;
            string imageType;

            // The comparison is exact and case-sensitive. SVG arrives as text, so it is
            // base64-encoded and the type gets ";base64" added, e.g. "image/svg+xml" becomes
            // "image/svg+xml;base64". Any other type, null included, passes through unchanged
            // along with its data.
            if (mobilityInstance.SignatureDataType == "image/svg+xml")
            {
                imageData = ConversionHelper.Base64Encode(mobilityInstance.SignatureData);
                imageType = mobilityInstance.SignatureDataType + ";base64";
            }
            else
            {
                imageData = mobilityInstance.SignatureData;
                imageType = mobilityInstance.SignatureDataType;
            }

            // A missing PkID becomes 0 and a GPS id of 0 becomes null, so 0 never means a real GPS
            // row here. CreatedOn and LastUpdatedOn arrive as mobility date strings and are parsed
            // by MobilityHelpers.
            DefaultConstructor(mobilityInstance.PkID ?? 0, mobilityInstance.TransactionID
                , mobilityInstance.SignerName, imageData, imageType
                , mobilityInstance.SignatureJSignatureDataNative
                , mobilityInstance.Notes, mobilityInstance.SignatureResult
                , (mobilityInstance.GPSPositionID == 0) ? null : mobilityInstance.GPSPositionID
                , mobilityInstance.Context
                , MobilityHelpers.FromMobilitySystemDateString(mobilityInstance.CreatedOn)
                , mobilityInstance.CreatedBy
                , MobilityHelpers.FromMobilitySystemDateString(mobilityInstance.LastUpdatedOn)
                , mobilityInstance.LastUpdatedBy
                );

            // The trace is optional and is applied only after every field is set, so whatever
            // SetTrace changes takes precedence over the values just copied from the DTO.
            if (trace != null)
                SetTrace(trace);
        }

        private void DefaultConstructor(long pkId, string trId, string signerName, string signatureData, string signtureDataType
            , string signatureDataNative, string notes, string result, long? gpsId, string context, DateTime createdOn, string createdBy, DateTime updatedOn, string updatedBy)
        {
            PkId = pkId;
            // SignatureID copies PkId only at construction; setting PkId later does not update it.
            SignatureID = pkId;
            TransactionID = trId;
            SignerName = signerName;
            SignatureDataNative = signatureDataNative;
            SignatureData = signatureData;
            SignatureDataType = signtureDataType;
            Notes = notes;
            SignatureResult = result;
            GpsPositionId = gpsId;
            Context = context;

            this.CreatedOn = createdOn;
            this.CreatedBy = createdBy;
            this.LastUpdatedOn = updatedOn;
            this.LastUpdatedBy = updatedBy;

            // Only this method sets Entity, because its setter is private; every constructed
            // instance is tagged with the Signature domain-model code.
            Entity = (int)DalleRel.Model._Base.enDomaiModels.Signature;
        }

        public long PkId { get; set; }

        public long? SignatureID { get; set; }

        public string TransactionID { get; set; }

        public string SignerName { get; set; }

        public string SignatureData { get; set; }

        public string SignatureDataType { get; set; }

        public string SignatureDataNative { get; set; }

        public string SignatureResult { get; set; }

        public string Notes { get; set; }

        /// <summary>
        /// Compares the string case-sensitively with the enStatusType member names. For example,
        /// "On_Board" gives Deliver and "Consigned" gives Pickup, while null or any other string
        /// gives Other.
        /// </summary>
        public static enSignatureType GetSignatureType(string sigantureResult)
        {
            if (sigantureResult == enStatusType.On_Board.ToString())
            {
                return enSignatureType.Deliver;
            }
            else if (sigantureResult == enStatusType.Consigned.ToString())
            {
                return enSignatureType.Pickup;
            }
            else
            {
                return enSignatureType.Other;
            }
        }

        public long? GpsPositionId { get; private set; }

        public GPSPositionDomainModel GPSPosition { get; set; }

        /// <summary>
        /// Either a loaded GPSPosition object or a bare GpsPositionId is enough to count as having
        /// GPS data.
        /// </summary>
        public bool HasGpsData
        {
            get
            {
                if (GPSPosition != null)
                    return true;

                if (GpsPositionId.HasValue)
                    return true;

                return false;
            }
        }

        public int Entity { get; private set; }

        public void GpsPositionIdUpdate(long value, ITraceable updateFrom)
        {
            GpsPositionId = value;
        }

        /// <summary>
        /// The loaded GPSPosition's PkId wins over the stored GpsPositionId, even if the two
        /// differ. The result is null only when neither is present.
        /// </summary>
        public long? GpsPositionIdResolve()
        {
            if (HasGpsData)
            {
                if (GPSPosition != null)
                {
                    return GPSPosition.PkId;
                }
                else
                {
                    return GpsPositionId;
                }
            }
            else
            {
                return null;
            }
        }

        public string Context { get; private set; }

    }
}
