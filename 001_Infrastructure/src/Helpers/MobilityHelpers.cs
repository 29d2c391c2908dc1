using System;
using System.Globalization;
using Infrastructure.AppSettings;

namespace Infrastructure.Helpers
{
    /// <summary>
    /// Dates as the mobile devices exchange them. System dates (record stamps, sync times) travel as
    /// UTC text in AppPara.UTCFormat; dates of the work itself travel as local text in
    /// AppPara.DateTime, or AppPara.DateFormat for a date alone.
    /// </summary>
    public static class MobilityHelpers
    {
        private const DateTimeStyles AsUtc = DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal;

        public static string ToMobilitySystemDateString(this DateTime value)
        {
            return value.ToUniversalTime().ToString(AppPara.UTCFormat, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A null date gives null.
        /// </summary>
        public static string ToMobilityDateString(this DateTime? value, bool dateOnly = false)
        {
            return value?.ToString(dateOnly ? AppPara.DateFormat : AppPara.DateTime, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads text written by ToMobilitySystemDateString, as a UTC date; other text throws
        /// FormatException.
        /// </summary>
        public static DateTime FromMobilitySystemDateString(this string value)
        {
            return DateTime.ParseExact(value, AppPara.UTCFormat, CultureInfo.InvariantCulture, AsUtc);
        }

        /// <summary>
        /// As FromMobilitySystemDateString, but null, blank or other text gives null.
        /// </summary>
        public static DateTime? FromMobilitySystemDateStringAsNullable(string value)
        {
            DateTime parsed;
            if (DateTime.TryParseExact(value, AppPara.UTCFormat, CultureInfo.InvariantCulture, AsUtc, out parsed))
                return parsed;
            return null;
        }

        /// <summary>
        /// A system date as UTC: a date without a kind is taken as UTC already, a local one is
        /// converted. Null stays null.
        /// </summary>
        public static DateTime? FromMobilitySystemDateAsNullable(DateTime? value)
        {
            if (!value.HasValue)
                return null;
            return value.Value.Kind == DateTimeKind.Unspecified ? DateTime.SpecifyKind(value.Value, DateTimeKind.Utc) : value.Value.ToUniversalTime();
        }
    }
}
