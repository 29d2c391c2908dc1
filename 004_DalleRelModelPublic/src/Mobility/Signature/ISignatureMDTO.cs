using System;


namespace Dallerel.Model.Public.Mobility.Signature
{
    /// <summary>
    /// This used to be known as DallerelMobilitySchema(s).SignatureModel but we have gone too far from the legacy.
    /// </summary>
    public interface ISignatureMDTO
    {
        /// <summary>
        /// Read-only signature record whose dates are passed as strings.
        /// </summary>
        Int64? PkID { get; }
        String TransactionID { get; }
        String SignerName { get; }
        String SignatureData { get; }
        String SignatureDataType { get; }
        String SignatureJSignatureDataNative { get; }
        String SignatureResult { get; }
        String Notes { get; }
        /// <summary>
        /// Links to a GPS record by its id, and may be null.
        /// </summary>
        Int64? GPSPositionID { get; }
        String GPSPositionLocalLink { get; }
        String Context { get; }
        String CreatedOn { get; }
        String CreatedBy { get; }
        String LastUpdatedOn { get; }
        String LastUpdatedBy { get; }
    }
}
