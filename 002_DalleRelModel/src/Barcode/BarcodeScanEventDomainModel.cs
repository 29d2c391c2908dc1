/*
 * Domain model of one barcode scan event, built either from stored field values or from a
 * device-sent mobility model. The stored-values constructor copies each value unchanged. The
 * mobility constructor maps a missing PkID to 0 and parses ItemNo text into a nullable int. Both
 * constructors finish by turning GPS link text into a Guid and setting the trace through the base
 * SetTrace.
 */
using Infrastructure.Traceability;
using DalleRel.Model.Customer;
using DalleRel.Model.Gps;
using DalleRel.Model.Lookup;
using DalleRel.Model.User;
using System;

namespace DalleRel.Model.Barcode
{
    public class BarcodeScanEventDomainModel : DomainModelBase
    {
        /// <summary>
        /// Used for building from _rdto
        /// </summary>
        /// <param name="id"></param>
        /// <param name="barcodeScanEventID"></param>
        /// <param name="isValid"></param>
        /// <param name="barcodeType"></param>
        /// <param name="labelType"></param>
        /// <param name="barcode"></param>
        /// <param name="consNote"></param>
        /// <param name="itemNo"></param>
        /// <param name="accountID"></param>
        /// <param name="scanMessage"></param>
        /// <param name="eventType"></param>
        /// <param name="eventResult"></param>
        /// <param name="deviceID"></param>
        /// <param name="gpsGUID"></param>
        /// <param name="trace"></param>
        public BarcodeScanEventDomainModel(long id, string barcodeScanEventID, bool isValid, string barcodeType, string labelType, string gpsGUID, string barcode,
            string consNote, int? itemNo, string accountID, string scanMessage, string eventType, string eventResult, string deviceID, ITraceable trace)
        {
            // Values are taken as given, and only the GPS text is converted.
            ID = id;
            BarcodeScanEventID = barcodeScanEventID;
            IsValid = isValid;
            BarcodeType = barcodeType;
            LabelType = labelType;
            Barcode = barcode;
            ConsNote = consNote;
            ItemNo = itemNo;
            AccountID = accountID;
            ScanMessage = scanMessage;
            EventType = eventType;
            EventResult = eventResult;
            DeviceID = deviceID;

            SetGPSGUID(gpsGUID);
            SetTrace(trace);
        }


        /// <summary>
        /// Builds from device sent barcode scans
        /// </summary>
        /// <param name="clientBarScan"></param>
        public BarcodeScanEventDomainModel(BarcodeScanEventMobilityModel clientBarScan)
        {
            // A scan not yet stored has no PkID, so ID becomes 0.
            ID = !clientBarScan.PkID.HasValue ? 0 : clientBarScan.PkID.Value;
            DeviceID = clientBarScan.DeviceID;
            IsValid = clientBarScan.IsValid;
            Barcode = clientBarScan.Barcode;
            BarcodeType = clientBarScan.BarcodeType;
            LabelType = clientBarScan.LabelType;
            ScanMessage = clientBarScan.ScanMessage;
            EventType = clientBarScan.EventType;
            EventResult = clientBarScan.EventResult;
            ConsNote = clientBarScan.ConsNote;
            AccountID = clientBarScan.AccountID;

            // Null or empty text leaves ItemNo null. A whitespace-only string is not empty by this
            // test, reaches TryParse, fails and throws.
            if (string.IsNullOrEmpty(clientBarScan.ItemNo)) ItemNo = new int?();
            else
            {
                int itemno;
                // Text that is not a number throws.
                if (int.TryParse(clientBarScan.ItemNo, out itemno)) ItemNo = itemno;
                else throw new ArgumentException("Couldn't parse ItemNo for BarcodeScanEventMobilityModel with TransactionID:[" + clientBarScan.TransactionID +"]");
            }
            
            // The device's local GPS link is a string; it becomes GPSGUID only if it is not blank.
            SetGPSGUID(clientBarScan.GPSPositionLocalLink);

            SetTrace(clientBarScan.ToTraceable());
        }


        #region attributes & properties


        public long ID { get; set; }

        public string BarcodeScanEventID { get; set; }

        public bool IsValid { get; set; }

        public string BarcodeType { get; set; }

        public string LabelType { get; set; }

        public string Barcode { get; set; }

        public string ConsNote { get; set; }

        public int? ItemNo { get; set; }

        /// <summary>
        /// Wasn't described in original code
        /// </summary>
        public string AccountID { get; set; }

        public string ScanMessage { get; set; }

        public string EventType { get; set; }

        public string EventResult { get; set; }

        public string DeviceID { get; set; }

        /// <summary>
        /// Null when the link text was null or blank; otherwise holds the parsed value.
        /// </summary>
        public Guid? GPSGUID { get; private set; }

        void SetGPSGUID(string guid)
        {
            // Guid.Parse throws FormatException on text that is not a GUID, so bad link text stops
            // construction; blank text just leaves GPSGUID null.
            if (!string.IsNullOrWhiteSpace(guid)) GPSGUID = Guid.Parse(guid);
        }

        #endregion

    }
}
