/*
 * Supplies fixed message text for exceptions and validation results, grouped by nested static
 * classes named per service and operation, so callers read a field such as
 * UserService.ValidateUser.Invalid. Two methods build text around a passed connection string or
 * config name, and one around a user type and id.
 */
using System.Linq;

namespace Infrastructure.AppSettings
{
	public struct AppMsg
	{
		public static class ExceptionMessage
		{
			/// <summary>
			/// Concatenates the name into the text, so a null name leaves a gap rather than
			/// throwing.
			/// </summary>
			public static string ConnectionStringNotFound(string connectionStringName)
			{
				return "Failed to load " + connectionStringName + " from Web.config. " +
										"Please check spelling or if the connection string exists!";
			}

			public static string LocalDBConfigRequired(string configName)
			{
				return configName + " local DB configuration is required!";
			}
		}

		public static class JobService
		{
			public static class ReadJobs
			{
				public static string InvalidUserType = "Invalid or missing user type.";
			}
			public static class Helpers
			{
				public static string DriverNotFound = "No driver details been found as part of user ticket!";
			}
		}

		public static class UserService
		{
			public static class ValidateUser
			{
				public static string Invalid = "Invalid user name or password.";
				public static string Duplicated = "Duplicated users found.";
				public static string NoFleetValue = "No fleet value has been provided!";
				public static string NoFleetFound = "Requested fleet can not be found!";
				public static string InactiveFleet = "Requested fleet is inactive!.";
			}

			public static class LocaliseUser
			{
				/// <summary>
				/// The enum member name is printed: JobPlus_Med with id 42 gives "JobPlus_Med
				/// user[42] has no web access granted."
				/// </summary>
				public static string NoWebAccessMessage(enApp userAppType, long id)
				{
					return string.Format("{0} user[{1}] has no web access granted.", userAppType.ToString(), id);
				}
			}
		}

		public static class DashboardService
		{
			public static class QueryProcessing
			{
				public static string NotImplemented = "Query processing not implemented for this dashboard type!";
			}
		}
	}
}
