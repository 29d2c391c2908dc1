/*
 * Names each configurable setting as a static ProfileAppSetting field that pairs a category from
 * enProfileSettingsType with a key string, grouped into AppConfig, View and WebApiPath. Each
 * group's Register helper fixes the category, so fields only supply the key. A few API paths are
 * plain strings instead of settings. GetConfig reads raw values from the application's appSettings
 * section, and GetConfigPairValue parses a semicolon list of key|value pairs held in one setting
 * string.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Web.Configuration;

namespace Infrastructure.AppSettings
{
	public class AppSettings
	{
		/// <summary>
		/// The key string, not the field name, is what is passed to ProfileAppSetting: renaming a
		/// field leaves the key unchanged, while editing the string changes the key.
		/// </summary>
		public static class AppConfig
		{
			/// <summary>
			/// Each ProfileAppSetting is created once, when AppConfig is first touched, and is then
			/// shared through the static field.
			/// </summary>
			public static ProfileAppSetting AppModel							= new ProfileAppSetting(enProfileSettingsType.AppConfig, "AppModel");
			public static ProfileAppSetting SuperUser							= new ProfileAppSetting(enProfileSettingsType.AppConfig, "SuperUser");
			/// <summary>
			/// The key is spelled TNT in capitals, unlike the field name; keys are passed exactly
			/// as written.
			/// </summary>
			public static ProfileAppSetting TnTStageLogicOverride				= new ProfileAppSetting(enProfileSettingsType.AppConfig, "TNTStageLogicOverride");
			public static ProfileAppSetting TnTUISlidingWindowHalfWidth			= new ProfileAppSetting(enProfileSettingsType.AppConfig, "TNTUISlidingWindowHalfWidth");
			public static ProfileAppSetting AssignFleetGridPageSize				= new ProfileAppSetting(enProfileSettingsType.AppConfig, "AssignFleetGridPageSize");
			public static ProfileAppSetting JobPlusActionAssignFleet			= new ProfileAppSetting(enProfileSettingsType.AppConfig, "JobPlusActionAssignFleet");
			public static ProfileAppSetting JobPlusActionAssignFleetAndManifest	= new ProfileAppSetting(enProfileSettingsType.AppConfig, "JobPlusActionAssignFleetAndManifest");
			public static ProfileAppSetting JobPlusActionClearFleet				= new ProfileAppSetting(enProfileSettingsType.AppConfig, "JobPlusActionClearFleet");
			public static ProfileAppSetting JobPlusActionPrintLabels			= new ProfileAppSetting(enProfileSettingsType.AppConfig, "JobPlusActionPrintLabels");
			/// <summary>
			/// Built through Register, which gives the same AppConfig category as the direct
			/// constructor calls around it.
			/// </summary>
			public static ProfileAppSetting JobPlusActionPrintLabelsLocally		= Register("JobPlusActionPrintLabelsLocally");
			public static ProfileAppSetting TimelineViewEnabled					= new ProfileAppSetting(enProfileSettingsType.AppConfig, "TimelineViewEnabled");
			public static ProfileAppSetting ImpersonationEnabled				= new ProfileAppSetting(enProfileSettingsType.AppConfig, "ImpersonationEnabled");
			public static ProfileAppSetting ImpersonationGridPageSize			= new ProfileAppSetting(enProfileSettingsType.AppConfig, "ImpersonationGridPageSize");
			public static ProfileAppSetting Booking_PickupDateRequired			= new ProfileAppSetting(enProfileSettingsType.AppConfig, "Booking_PickupDateRequired");
			public static ProfileAppSetting Booking_PickupDateDefaultToToday	= new ProfileAppSetting(enProfileSettingsType.AppConfig, "Booking_PickupDateDefaultToToday");
			public static ProfileAppSetting GoogleApiKey						= new ProfileAppSetting(enProfileSettingsType.AppConfig, "GoogleApiKey");
			
			/// <summary>
			/// Static initialisers call this while later fields are still unset; it reads no
			/// fields, so field order does not affect the result.
			/// </summary>
			private static ProfileAppSetting Register(string pathName)
			{
				return new ProfileAppSetting(enProfileSettingsType.AppConfig, pathName);
			}
		}

		public static class View
		{
			/// <summary>
			/// Same View category as UserPrefrences.View.StartUpView, but with a different key
			/// string, DefaultStartupView.
			/// </summary>
			public static ProfileAppSetting DefaultStartupView = new ProfileAppSetting(enProfileSettingsType.View, "DefaultStartupView");
		}

		public static class WebApiPath
		{
			/// <summary>
			/// Plain relative path strings rather than ProfileAppSetting values, so they carry no
			/// category and their value is fixed in code.
			/// </summary>
			public static class StatickApis
			{
				public static class Profiler
				{
					public static string TokenValidate = "token/Validate";
				}

				public static class MasterAPI
				{
					public static string JobsLocateItem = "GPS/FindItemLocationByRef";
				}
			}

			/// <summary>
			/// Every field in this class goes through Register, so each carries the WebApiPath
			/// category.
			/// </summary>
			public static ProfileAppSetting CreateFollowUp						= Register("CreateFollowUp");
			public static ProfileAppSetting CreateTaskItem						= Register("CreateTaskItem");
			public static ProfileAppSetting DocumentVMCreate					= Register("DocumentVMCreate");
			/// <summary>
			/// Key word order differs from the field name: ViewCreate uses key CreateView, and
			/// ViewDelete below uses DeleteView.
			/// </summary>
			public static ProfileAppSetting ViewCreate							= Register("CreateView");
			public static ProfileAppSetting SaveBookingRequest					= Register("SaveBookingRequest");
			public static ProfileAppSetting SaveItemBookingRequest				= Register("SaveItemBookingRequest");
			public static ProfileAppSetting SaveDGs								= Register("SaveDGs");
			public static ProfileAppSetting SaveSubStatus						= Register("SaveSubStatus");
			public static ProfileAppSetting ReadSettings						= Register("ReadSettings");
			public static ProfileAppSetting FindAttachedDocuments				= Register("FindAttachedDocuments");
			public static ProfileAppSetting ReadDashBoard						= Register("ReadDashBoard");
			public static ProfileAppSetting GetDocumentCategories				= Register("GetDocumentCategories");
			public static ProfileAppSetting ReadDamages							= Register("ReadDamages");
			public static ProfileAppSetting ReadStatuses						= Register("ReadStatuses");
			public static ProfileAppSetting ReadSpecificTask					= Register("ReadSpecificTask");
			public static ProfileAppSetting ReadTORMERENPriorities					= Register("ReadTORMERENPriorities");
			public static ProfileAppSetting GetNewJob							= Register("GetNewJob");
			public static ProfileAppSetting ReadJobLogs							= Register("ReadJobLogs");
			public static ProfileAppSetting ReadJobCards						= Register("ReadJobCards");
			public static ProfileAppSetting ReadLocations						= Register("ReadLocations");
			public static ProfileAppSetting ReadTaskItem						= Register("ReadTaskItem");
			public static ProfileAppSetting ReadTaskItemsToList					= Register("ReadTaskItemsToList");
			public static ProfileAppSetting ReadPODs							= Register("ReadPODs");
			public static ProfileAppSetting ReadWorkorderLines					= Register("ReadWorkorderLines");
			public static ProfileAppSetting ReadFOWHistory						= Register("ReadFOWHistory");
			public static ProfileAppSetting FindMedCategories					= Register("FindMedCategories");
			public static ProfileAppSetting FetchStatusesAll					= Register("FetchStatusesAll");
			public static ProfileAppSetting FetchStatusDefaultOfStatusType		= Register("FetchStatusDefaultOfStatusType");
			public static ProfileAppSetting FetchAPIVersion						= Register("FetchAPIVersion");
			public static ProfileAppSetting FetchProfileAPIVersion				= Register("FetchProfileAPIVersion");
			public static ProfileAppSetting ConsignmentItemViewModelRead		= Register("ConsignmentItemViewModelRead");
			public static ProfileAppSetting FilterJobItems						= Register("FilterJobItems");
			public static ProfileAppSetting FilterConsignees					= Register("FilterConsignees");
			public static ProfileAppSetting FilterDestinationLanes				= Register("FilterDestinationLanes");
			public static ProfileAppSetting FilterVehicleStoreFlat				= Register("FilterVehicleStoreFlat");
			public static ProfileAppSetting FilterContacts						= Register("FilterContacts");
			public static ProfileAppSetting FilterDGTypes						= Register("FilterDGTypes");
			public static ProfileAppSetting FilterContainers					= Register("FilterContainers");
			public static ProfileAppSetting GenerateNewJobDetails				= Register("GenerateNewJobDetails");
			public static ProfileAppSetting GetAccounts							= Register("GetAccounts");
			public static ProfileAppSetting GetSubStatuses						= Register("GetSubStatuses");
			public static ProfileAppSetting AutoGenOrderNo						= Register("AutoGenOrderNo");
			public static ProfileAppSetting UpdateFOW							= Register("UpdateFOW");
			public static ProfileAppSetting UpdateJobItemDetails				= Register("UpdateJobItemDetails");
			public static ProfileAppSetting DocumentDelete						= Register("DocumentDelete");
			public static ProfileAppSetting DeleteFOW							= Register("DeleteFOW");
			public static ProfileAppSetting ViewDelete							= Register("DeleteView");
			public static ProfileAppSetting AttachDocument						= Register("AttachDocument");
			public static ProfileAppSetting CancelTaskItem						= Register("CancelTaskItem");
			public static ProfileAppSetting PrintJobLabel						= Register("PrintJobLabel");
			public static ProfileAppSetting GetJobItemLabels                    = Register("GetJobItemLabels");
			public static ProfileAppSetting DownloadAttachedDocument			= Register("DownloadAttachedDocument");
			public static ProfileAppSetting DocumentVMDownload					= Register("DocumentVMDownload");
			public static ProfileAppSetting LocateItemByPkId					= Register("LocateItemByPkId");
			public static ProfileAppSetting SkipTakeAllFleet					= Register("SkipTakeAllFleet");
			public static ProfileAppSetting HowManyFleet						= Register("HowManyFleet");
			public static ProfileAppSetting AssignFleet							= Register("AssignFleet");
			public static ProfileAppSetting ClearFleet							= Register("ClearFleet");
			public static ProfileAppSetting LocaliseUser						= Register("LocaliseUser");
			/// <summary>
			/// The key spells TrackNTrace, not the field's TrackAndTrace.
			/// </summary>
			public static ProfileAppSetting TrackAndTracePrivate    			= Register("TrackNTracePrivate");
			public static ProfileAppSetting SaveSettings						= Register("SaveSettings");
			public static ProfileAppSetting ReadSettingsFirstKeyByCategory		= Register("ReadSettingsFirstKeyByCategory");
			public static ProfileAppSetting SubmitForInvoice					= Register("SubmitForInvoice");
			public static ProfileAppSetting SearchStockCodes					= Register("SearchStockCodes"); 	
			public static ProfileAppSetting FetchUniqueJobItemByReference		= Register("FetchUniqueJobItemByReference");
			public static ProfileAppSetting FirstNotDoneLegNumberForJobItem		= Register("FirstNotDoneLegNumberForJobItem");
			public static ProfileAppSetting SkipTakeCustomerAccountsNamedLike	= Register("SkipTakeCustomerAccountsNamedLike");
			public static ProfileAppSetting HowManyCustomerAccountsNamedLike	= Register("HowManyCustomerAccountsNamedLike");	

			private static ProfileAppSetting Register(string pathName)
			{
				return new ProfileAppSetting(enProfileSettingsType.WebApiPath, pathName);
			}
		}

		/// <summary>
		/// Values are explicit, so inserting a member keeps existing numbers; Default is 0 and is
		/// what an unset field of this type holds.
		/// </summary>
		public enum enProfileSettingsType
		{
			Default			= 0,
			WebApiPath		= 1,
			ProfilerPath	= 2,
			AppConfig		= 3,
			GridSettings	= 4,
			GridPreferences	= 5,
			ThemePreferences= 6,
			ClientConfig	= 7,
			View			= 8,
			ViewQuery		= 9,
			Printing		= 10,
			Security		= 11
		}

		/// <summary>
		/// Its only member is 0, which is also the default value of the type.
		/// </summary>
		public enum enDBConfigsKeys
		{
			SUNDRYLegNo = 0
		}

		/// <summary>
		/// Without the guard the indexer returns null for a missing key; with it, AllKeys is
		/// searched first and a missing key gives string.Empty. That Contains on the string array
		/// is case-sensitive, while the collection's indexer ignores case, so with the guard a key
		/// differing only in case returns string.Empty where the unguarded call would return the
		/// value.
		/// </summary>
		public static string GetConfig(string key, bool guardAgainstMissingSetting = false)
		{
			if (guardAgainstMissingSetting)
			{
				if (ConfigurationManager.AppSettings.AllKeys.Contains(key))
				{
					return ConfigurationManager.AppSettings[key];
				}
				else return string.Empty;
			}
			else return ConfigurationManager.AppSettings[key];
		}

		/// <summary>
		/// Parses settingString as pairs separated by ';', each written key|value, and returns the
		/// value of the last matching pair, or "" when either input is null or empty or nothing
		/// matches.
		/// </summary>
		public static string GetConfigPairValue(string settingString, string key, bool mustEqual)
		{
			string val = "";
			if (!string.IsNullOrEmpty(settingString) && !string.IsNullOrEmpty(key))
			{
				string[] settingPairs =  settingString.Split(';');
				// The loop has no break, so a later match overwrites an earlier one: "a|1;a|2"
				// with key "a" returns "2".
				for (int i = 0; i <= settingPairs.Length - 1; i++)
				{
					// Split on '|' has no limit, so "a|b|c" gives three parts and is dropped by
					// the length check below.
					var keyValue = settingPairs[i].Split('|');
					if (keyValue.Length == 2)
					{
						if (mustEqual)
						{
							// Exact match ignoring case under the current culture: key "fleet"
							// matches pair "Fleet|10" and returns "10".
							if (key.Equals(keyValue[0], StringComparison.CurrentCultureIgnoreCase))
							{
								val = keyValue[1];
							}
						}
						else
						{
							// Loose match: the pair key only has to occur inside the requested
							// key. With "Fleet|10;Job|20" and key "JobPlus", "jobplus" contains
							// "job" but not "fleet", giving "20". A pair with an empty key such as
							// "|5" matches any key.
							if (key.ToLower().Contains(keyValue[0].ToLower()))
							{
								val = keyValue[1];
							}
						}
					}
				}
			}
			return val;
		}
	}
}
