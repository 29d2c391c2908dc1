/*
 * Holds the program's shared string constants: configuration key names (many equal to their own
 * field names), date and time format patterns, literal codes and messages, and key prefixes that
 * end in an underscore. AppPara has no instance members, so it serves only as a static holder.
 * ProfileAppSetting pairs a settings type name with a key and builds both its text form and its
 * missing-configuration message by joining them with an underscore. Order matters only among the
 * static initializers: DateTime and DateTimeGMT are built from DateFormat, so they must stay below
 * it.
 */
using System;

namespace Infrastructure.AppSettings
{
    /// <summary>
    /// Every member is static or const, so a default AppPara instance carries no data; read members
    /// through the type name.
    /// </summary>
    public struct AppPara
    {
        /// <summary>
        /// const values are copied into each calling assembly at compile time, so changing one
        /// means rebuilding those callers; the static fields below are read at run time and, not
        /// being readonly, can be reassigned by any code, with the change seen process-wide.
        /// </summary>
        public const string DateFormat_NZ_Short = "dd/MM/yy";
        /// <summary>
        /// HH is the 0 to 23 hour, so 2:05:09 in the afternoon prints as 14:05:09; each ':' is the
        /// current culture's time separator rather than a fixed colon.
        /// </summary>
        public const string TimeFormat = "HH:mm:ss";
        /// <summary>
        /// 'T' and 'Z' are quoted literals and fff gives three millisecond digits, so 14:05:09.5
        /// prints as ...T14:05:09.500Z; the pattern converts nothing, so the Z is only accurate
        /// when the DateTime passed in already holds UTC.
        /// </summary>
        public const string ISO8601 = "yyyy-MM-dd'T'HH:mm:ss.fff'Z'";
        /// <summary>
        /// 'GMT' is literal and K appends the value's zone: nothing for an unspecified kind, Z for
        /// UTC and an offset such as +12:00 for local, giving GMT, GMTZ or GMT+12:00.
        /// </summary>
        public const string GMTZone = "'GMT'K";

        /// <summary>
        /// Space and Underscore hold plain one-character values, not key names.
        /// </summary>
        public static string Space = " ";
        public static string Underscore = "_";

        /// <summary>
        /// Holds the same text as its field name; other code matches on the string, so editing the
        /// value changes the key even though the field name stays.
        /// </summary>
        public static string ConnectionStringName = "ConnectionStringName";
        public static string AccessControlAllowOrigin = "Access-Control-Allow-Origin";
        /// <summary>
        /// Gives the same pattern as DateTime further down but is held in a separate field, so
        /// changing one leaves the other as it is.
        /// </summary>
        public static string DeviceDateTimeFormat = @"yyyy-MM-dd HH:mm:ss";
        public static string Delimiter = "^_^";
        public static string XmlMediaType = "application/xml";
        public static string JsonMediaType = "application/json";
        /// <summary>
        /// Both prefixes already end in a space, so text can be appended directly; ErrorPrefix +
        /// "timeout" gives "ERROR: timeout".
        /// </summary>
        public static string ErrorPrefix = "ERROR: ";
        public static string DeviceIDPrefix = "Device: ";
        /// <summary>
        /// Display text rather than a key; the leading and trailing dashes are part of the value.
        /// </summary>
        public static string ViewHeaderAddNew = "--Add New--";
        public static string ViewQuickSearch = "ViewQuickSearch";
        public static string QuickSearchAny = "--Any in this list--";

        public static string ValidationSummaryExcludePropertyErrors = "ValidationSummaryExcludePropertyErrors";
        public static string DefaultFontName_WM = "DefaultFontName_WM";
        /// <summary>
        /// Holds a font size as text, not a key name, so it needs parsing before any numeric use.
        /// </summary>
        public static string DefaultFontSize_WM = "11";

        #region Web API Settings
        public static string WebApiBaseUri = "WebApiBaseUri";
        #endregion

        public static string Userticket = "Userticket";
        public static string AddClientLog = "AddClientLog";
        public static string SaveServerLog = "SaveServerLog";

        public static string UserSettings = "UserSettings";
        public static string SaveUserSettings = "SaveUserSettings";
        public static string RemoveUserSettings = "RemoveUserSettings";

        public static string DispatchSets = "DispatchSets";
        public static string FleetGpsInfo = "FleetGpsInfo";
        public static string ContentNames = "ContentNames";
        public static string DefaultContentName = "DefaultContentName";

        public static string BookingTypes = "BookingTypes";

        public static string ReportNames = "ReportNames";
        public static string ReportsFilterable = "ReportsFilterable";
        public static string ManifestsSearch = "ManifestsSearch";
        public static string ConsignmentsSearch = "ConsignmentsSearch";
        public static string ConsignmentItemsSearch = "ConsignmentItemsSearch";
        public static string ConsignmentItemPODsSearch = "ConsignmentItemPODsSearch";
        public static string TasksSearch = "TasksSearch";

        public static string JobsSearch = "JobsSearch";
        public static string JobsSearchTrackAndTrace = "JobsSearchTrackAndTrace";
        public static string JobsSave = "JobsSave";
        public static string JobsAddAttachedDocument = "JobsAddAttachedDocument";
        public static string JobsRequestPOD = "JobsRequestPOD";
        public static string ImportJobStatus = "ImportJobStatus";

        public static string VesselAvailability = "VesselAvailability";

        public static string VehicleStorage = "VehicleStorage";

        public static string QCSample = "QCSample";

        /// <summary>
        /// ReportPOD and ReportDeviceScanEvents hold shorter text than their field names, while the
        /// V2 entries repeat their names in full, so all four strings differ.
        /// </summary>
        public static string ReportPOD = "POD";
        public static string ReportDeviceScanEvents = "DeviceScanEvents";
        public static string Report_V2_POD = "Report_V2_POD";
        public static string Report_V2_DeviceScanEvents = "Report_V2_DeviceScanEvents";

        public static string AppType = "AppType";

        public static string StatusesAll = "StatusesAll";
        public static string Accounts = "Accounts";
        public static string Contacts = "Contacts";
        public static string Lanes = "Lanes";
        public static string DestinationLanes = "DestinationLanes";
        public static string JobTypes = "JobTypes";
        public static string Goods = "Goods";
        public static string Consignees = "Consignees";

        public static string ShipArrivals = "ShipArrivals";
        public static string Dehires = "Dehires";

        public static string ShippingLines = "ShippingLines";
        public static string Terminals = "Terminals";

        public static string AutoGenOrderNo = "AutoGenOrderNo";
        public static string AttachDocDocTypes = "AttachDocDocTypes";
        public static string AttachDocFileTypes = "AttachDocFileTypes";
        public static string AttachDocServerFolder = "AttachDocServerFolder";

        #region Order WMS App

        public static string OrderOpen = "OrderOpen";
        public static string OrderComplete = "OrderComplete";
        public static string OrderUnlockAll = "OrderUnlockAll";
        public static string OrderRemoveLineInProgress = "OrderRemoveLineInProgress";
        public static string OrderUpdateLineInProgress = "OrderUpdateLineInProgress";

        public static string OrderProductsByName = "OrderProductsByName";
        public static string OrderProductsByGroup = "OrderProductsByGroup";
        public static string OrderProductByBarcode = "OrderProductByBarcode";
        public static string OrderLocationByBarcode = "OrderLocationByBarcode";
        public static string OrderOnHoldReasons = "OrderOnHoldReasons";
        public static string OrderProductGroups = "OrderProductGroups";
  
        public static string StockStocks = "StockStocks";
        public static string StockUpdateMove = "StockUpdateMove";
        public static string StockUpdateStocktake = "StockUpdateStocktake";
        public static string StockReplenish = "StockReplenish";
        public static string StockUpdateReplenish = "StockUpdateReplenish";

        public static string StockProductGroups = "StockProductGroups";
        public static string StockProductsByName = "StockProductsByName";
        public static string StockProductsByGroup = "StockProductsByGroup";

        #endregion

        #region Stocktake WMS App
        public static string StocktakeRemainLocation = "StocktakeRemainLocation";
        #endregion
        #region Log and Map Settings
        public static string LogFolder = "LogFolder";
        public static string LogEmail = "LogEmail";
        public static string LogEmailFrom = "LogEmailFrom";
        public static string LogEmailTo = "LogEmailTo";
        public static string LogEmailSubject = "LogEmailSubject";
        public static string ClearLogDaysOlderThan = "ClearLogDaysOlderThan";
        public static string ClearLogMaxRecordsAtOneTime = "ClearLogMaxRecordsAtOneTime";
        public static string JobLogUserName = "JobLogUserName";

        public static string DispatchMode = "DispatchMode";
        public static string UpdateGpsInfoOnlyWhenChanged = "UpdateGpsInfoOnlyWhenChanged";

        public static string MapApiBaseUri = "MapApiBaseUri";
        public static string MapApiRequestUri = "MapApiRequestUri";
        public static string MapApiOverQuery = "MapApiOverQuery";
        /// <summary>
        /// The value leaves out the OverQuery part of the field name, so the key text is
        /// MapApiRetryTimes; the next field likewise holds MapApiRetrySleep.
        /// </summary>
        public static string MapApiOverQueryRetryTimes = "MapApiRetryTimes";
        public static string MapApiOverQueryRetrySleep = "MapApiRetrySleep";
        public static string MapApiOverQueryLogServerLog = "MapApiOverQueryLogServerLog";
        public static string MapApiOverQueryLogEmail = "MapApiOverQueryLogEmail";
        public static string MapApiOverQueryLogDB = "MapApiOverQueryLogDB";

        #endregion

        #region Date and Time Settings
        //.Net DateTime.ToString format strings are case sensative
        //1.yyyy refers to 4 digits year format
        //2.MM refers to 2 dgits month format
        //3.dd refers to 2 digits day format
        public static string DateFormat = @"yyyy-MM-dd";
        /// <summary>
        /// Day first, e.g. 5 March 2024 prints as 05/03/24.
        /// </summary>
        public static string DateFormat_AU_Short = @"dd/MM/yy";
        /// <summary>
        /// Static initializers run in textual order, so DateFormat is already set here and this
        /// yields "yyyy-MM-dd HH:mm:ss". If this line moved above DateFormat, it would read null
        /// and yield " HH:mm:ss". TimeFormat, being const, is available in any position.
        /// Reassigning DateFormat later does not update this value.
        /// </summary>
        public static string DateTime = DateFormat + " " + TimeFormat;
        /// <summary>
        /// Builds "yyyy-MM-dd HH:mm:ss 'GMT'K", so a UTC value ends in GMTZ and a local one in an
        /// offset such as GMT+12:00.
        /// </summary>
        public static string DateTimeGMT = DateFormat + " " + TimeFormat + " " + GMTZone;
        /// <summary>
        /// 24-hour time without seconds, e.g. 14:05.
        /// </summary>
        public static string TimeShortFormat = "HH:mm";
        /// <summary>
        /// 12-hour time plus AM or PM, e.g. 02:30 PM.
        /// </summary>
        public static string TimeShortTtFormat = "hh:mm tt";

        /// <summary>
        /// Produces the same shape as ISO8601, but every separator is quoted, so '-' and ':' stay
        /// fixed under any culture; the Z is again literal and implies no conversion to UTC.
        /// </summary>
        public static string UTCFormat = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fff'Z'";
        #endregion

        #region Order WMS Prefix Key Settings
        /// <summary>
        /// Each prefix ends in an underscore, so appending a suffix forms a full key;
        /// AutoOrderNoPaddingLengthPrefix + "X" gives "AutoOrderNoPaddingLength_X".
        /// </summary>
        public static string AutoOrderNoPaddingLengthPrefix = "AutoOrderNoPaddingLength_";

        public static string StatusOrderInProcessPrefix = "StatusOrderInProcess_";
        public static string StatusOrderCompletePrefix = "StatusOrderComplete_";
        #endregion

        #region Stock WMS Prefix Key Settings
        public static string GradeNamePrefix = "GradeName_";
        public static string ManufactoryPrefix = "Manufactory_";
        public static string PickfacePriorityLevelConfigGroup_Prefix = "PickfacePriorityLevelConfigGroup_";
        public static string PickfacePriorityLevelConfigKey_Prefix = "PickfacePriorityLevelConfigKey_";
        #endregion

        #region Template WMS App
        public static string TemplateVersionPrefix = "TemplateVersion_";
        public static string DBAccountTypePrefix = "DBAccountType_";
        #endregion

        public static string StatusDispatchPendingPrefix = "StatusDispatchPending_";
        public static string StatusDispatchWaitingAckPrefix = "StatusDispatchWaitingAck_";
        /// <summary>
        /// The value reads StatusDispatchAck_, not StatusDispatched_; that text is held by the
        /// unsuffixed StatusDispatched field below, so the two fields give different keys.
        /// </summary>
        public static string StatusDispatchedPrefix = "StatusDispatchAck_";
        public static string StatusDispatched = "StatusDispatched_";

        public static string StatusRevokePendingPrefix = "StatusRevokePending_";
        public static string StatusRevokeWaitingAckPrefix = "StatusRevokeWaitingAck_";
        public static string StatusRevokedPrefix = "StatusRevoked_";

        public static string StatusCancelledPrefix = "StatusCancelled_";

        public static string StatusStartedPrefix = "StatusStarted_";
        public static string StatusStartedDevicePrefix = "StatusStartedDevice_";
        public static string StatusViewedPrefix = "StatusViewed_";
        public static string StatusDeletedPrefix = "StatusDeleted_";
        public static string StatusCollectedPrefix = "StatusCollected_";
        public static string StatusDonePrefix = "StatusDone_";
        public static string StatusPostedPrefix = "StatusPosted_";

        public static string StatusSortingCriteriaPrefix = "StatusSortingCriteria_";

        public static string StatusesDevicePrefix = "StatusesDevice_";
        public static string StatusesJobCanceledPrefix = "StatusesJobCanceled_";
        public static string StatusesDoNotUpdatePrefix = "StatusesDoNotUpdate_";
        public static string StatusesOverwriteDoNotUpdatePrefix = "StatusesOverwriteDoNotUpdate_";
        public static string StatusesPendingPrefix = "StatusesPending_";
        public static string StatusesReadOnlyPrefix = "StatusesReadOnly_";

        public static string StatusAfterBookedDefaultPrefix = "StatusAfterBookedDefault_";
        public static string DefaultDispatchGroupPrefix = "DefaultDispatchGroup_";

        public static string CommonConsigneesPrefix = "CommonConsignees_";

        public static string EmailNewJobPrefix = "EmailNewJob_";
        public static string EmailNewJobSubjectPrefix = "EmailNewJobSubject_";
        public static string EmailNewJobBodyHeaderPrefix = "EmailNewJobBodyHeader_";

        public static string RequestPODEmailFromPrefix = "RequestPODEmailFrom_";
        public static string RequestPODEmailSubjectPrefix = "RequestPODEmailSubject_";
        public static string RequestPODEmailAttachmentFilePathPrefix = "RequestPODEmailAttachmentFilePath_";
        public static string RequestPODReportFilePathPrefix = "RequestPODReportFilePath_";

        public static string CountryPrefix = "Country_";

        /// <summary>
        /// LegTypeDL and LegTypeDLPrefix hold identical text, so either one produces the same key.
        /// </summary>
        public static string LegTypeDL = "LegTypeDL_";
        public static string LegTypeDLPrefix = "LegTypeDL_";

        #region ProPortal App
        public static string ConsNoteExclusivesPrefix = "ConsNoteExclusives_";
        public static string LegTypesPrefix = "LegTypes_";
        #endregion

        public static string SearchMaxRecordsPrefix = "SearchMaxRecords_";
        /// <summary>
        /// Same text as SearchMaxRecordsPrefix, including the trailing underscore.
        /// </summary>
        public static string SearchMaxRecords = "SearchMaxRecords_";

        public static string StatusesFleetOnJobPrefix = "StatusesFleetOnJob_";
        public static string StatusesFleetClearPrefix = "StatusesFleetClear_";

        public static string StatusFleetOnPrefix = "StatusFleetOn_";
        public static string StatusFleetOffPrefix = "StatusFleetOff_";
        public static string StatusFleetClearPrefix = "StatusFleetClear_";

        public static string StatusesConsEventLogged = "StatusesConsEventLogged_";

        public static string FleetTypesPrefix = "FleetTypes_";
        public static string FleetTypeOtherPrefix = "FleetTypeOther_";

        public static string SP_ExportJob_InsertPrefix = "SP_ExportJob_Insert_";
        public static string SP_ExportJob_UpdatePrefix = "SP_ExportJob_Update_";

        /// <summary>
        /// These values spell Status_JobItemMessage_ with underscores that the field names leave
        /// out.
        /// </summary>
        public static string StatusJobItemMessageInsertPrefix = "Status_JobItemMessage_Insert_";
        public static string StatusJobItemMessageUpdatePrefix = "Status_JobItemMessage_Update_";
        public static string StatusJobItemMessageCancelledPrefix = "Status_JobItemMessage_Cancelled_";
        public static string InvalidJobItemStatusPrefix = "InvalidJobItemStatus_";
        public static string CancelledJobItemStatusPrefix = "CancelledJobItemStatus_";

        public static string JobCodeSpecialCatPrefix = "JobCodeSpecialCat_";

        public static string ResponsiveTORMERENPrioritiesPrefix = "ResponsiveTORMERENPriorities_";
        public static string JobColorCodesPrefix = "JobColorCodes_";

        public static string PhotoDocCatPrefix = "PhotoDocCat_";

        public static string StatusRequestUNSENTPrefix = "StatusRequest_UNSENT_";
        public static string StatusFollowOnPrefix = "StatusFollowOn_";
        public static string RequestFollowOnPrefix = "RequestFollowOn_";

        public static string StatusExemptionPrefix = "StatusExemption_";
        public static string StatusExemptionRespPrefix = "StatusExemptionResp_";
        public static string StatusExemptionDonePrefix = "StatusExemptionDone_";
        public static string StatusExemptionRespAndDonePrefix = "StatusExemptionRespAndDone_";

        public static string StatusInsertOncePrefix = "StatusInsertOnce_";
        public static string StatusInsertBeforeDonePrefix = "StatusInsertBeforeDone_";
        public static string StatusInsertAfterDonePrefix = "StatusInsertAfterDone_";

        public static string StatusRespondedPrefix = "StatusResponded_";

        public static string ResourceLinkTablePrefix = "ResourceLinkTable_";
        public static string PriceSchedDetLinkTablePrefix = "PriceSchedDetLinkTable_";

        public static string TradesmanBCTICodesInclusivePrefix = "TradesmanBCTICodesInclusive_";
        public static string ContractorNosOldAndNewPrefix = "ContractorNosOldAndNew_";
        /// <summary>
        /// The value is MarginRatio_, without the StockCode part of the field name.
        /// </summary>
        public static string StockCodeMarginRatioPrefix = "MarginRatio_";

        public static string ConsignmentWeightsPrefix = "ConsignmentWeights_";
        public static string ConsignmentSurchargesPrefix = "ConsignmentSurcharges_";
        public static string CourierServiceTypesPrefix = "CourierServiceTypes_";

        #region "Helpers"
        /// <summary>
        /// The value JOBDETAILSNEW_ differs from the field name; the rest of this region holds
        /// literal values (a media type, a file name and an event name) rather than key names.
        /// </summary>
        public static string DetailsIdPrefix = "JOBDETAILSNEW_";
        public static string DocType = "image/jpeg";
        public static string DocFileName = "Scope.jpeg";
        public static string ConsEventTypeForPOD = "Delivered";
        #endregion

        #region Page Config Settings
        /// <summary>
        /// A key and group pair; the group value contains a space and must be matched exactly as
        /// written.
        /// </summary>
        public static string Config_Key_CalcLegDeliveryDates = "CalcLegDeliveryDates";
        public static string Config_Group_CalcLegDeliveryDates = "Consignment Entry";
        #endregion

        #region DRANOTRO Specific Settings
        public static string Config_Group_DRANOTRO = "DRANOTRO";
        public static string Config_Key_DRANOTROEmailToAddress = "DRANOTROEmailToAddress";
        public static string Config_Key_DRANOTROEmailFromAddress = "DRANOTROEmailFromAddress";
        public static string Config_Key_DRANOTROConsignmentSenderNameOverride = "DRANOTROConsignmentSenderNameOverride";
        public static string Config_Key_DRANOTROSendersChepAccount = "DRANOTROSendersChepAccount";
        #endregion

        #region PRIVETIX Specific Settings
        public static string Config_Group_PRIVETIX = "PRIVETIX";
        /// <summary>
        /// The PRIVETIX key values add underscores that the field names lack, e.g.
        /// PRIVETIX_Job_Account.
        /// </summary>
        public static string Config_Key_PRIVETIXJobAccount = "PRIVETIX_Job_Account";
        public static string Config_Key_PRIVETIXEnabled = "PRIVETIX_Enabled";
        #endregion

        #region Infusion Specific Settings
        public static string Config_Group_Infusion = "Infusion";
        public static string Config_Key_InfusionDBLocation = "InfusionDBLocation";
        public static string Config_Key_InfusionUserName = "InfusionUserName";
        #endregion
        
        //Vehicle Activity Codes
        public static string VehicleStoreCHECKIN = "CHECK-IN";
        /// <summary>
        /// These activity codes are literal upper-case values; TRANSFER ACC contains a space and
        /// CHECK-IN and CHECK-OUT contain hyphens, so comparisons must use the exact text.
        /// </summary>
        public static string VehicleStoreCHECKOUT = "CHECK-OUT";
        public static string VehicleStoreDAMAGE = "DAMAGE";
        public static string VehicleStoreGENERAL = "GENERAL";
        public static string VehicleStoreKMS = "KMS";
        public static string VehicleStoreMISC = "MISC";
        public static string VehicleStoreSHIFT = "SHIFT";
        public static string VehicleStoreSHIPMENT = "SHIPMENT";
        public static string VehicleStoreTRANSFER = "TRANSFER ACC";
        public static string VehicleStoreRECEIVED = "RECEIVED";
        public static string VehicleStoreRELOCATE = "RELOCATE";
    }

    /// <summary>
    /// Neither constructor sets Default or IsDefault, so they read null and false until assigned.
    /// </summary>
    public class ProfileAppSetting
    {
        public ProfileAppSetting() { }
        /// <summary>
        /// Stores the enum member's name, not its number; a value outside the enum's members would
        /// be stored as its number in text.
        /// </summary>
        public ProfileAppSetting(AppSettings.enProfileSettingsType type, string key) { Type = type.ToString(); Key = key; }
        public string Type { get; set; }
        public string Key { get; set; }
        public string Default { get; set; }
        public bool IsDefault { get; set; }
        /// <summary>
        /// Joins with an underscore, so Type "T" and Key "K" give "T_K". On an instance from the
        /// parameterless constructor both are null, which concatenation treats as empty, giving
        /// "_".
        /// </summary>
        public override string ToString() { return Type + "_" + Key; }

        #region Exceptions
        /// <summary>
        /// Rebuilt on each read from the current Type and Key, so it reflects later changes to
        /// either.
        /// </summary>
        public string ConfigRequiredMessage { get { return Msgs.ConfigRequiredMessage(Type, Key); } }

        public static class Msgs
        {
            /// <summary>
            /// Static so the message can be built without an instance; type "T" and key "K" return
            /// "T_K has not been configured for the app instance!".
            /// </summary>
            public static string ConfigRequiredMessage(string type, string key)
            {
                return type + "_" + key + " has not been configured for the app instance!";
            }
        }
        #endregion
    }
}
