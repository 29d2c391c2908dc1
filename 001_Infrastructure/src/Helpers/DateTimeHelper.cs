using System;
using System.Globalization;
using Infrastructure.AppSettings;

namespace Infrastructure.Helpers
{
    public static class DateTimeHelper
    {
        public static bool IsUTC(DateTime value)
        {
            return value.Kind == DateTimeKind.Utc;
        }

        /// <summary>
        /// Converts between local time and UTC; an Unspecified value counts as local time.
        /// Converting to Unspecified only relabels the value.
        /// </summary>
        public static DateTime ConvertDateTimeKind(DateTime value, DateTimeKind kind)
        {
            switch (kind)
            {
                case DateTimeKind.Utc:
                    return value.ToUniversalTime();
                case DateTimeKind.Local:
                    return value.ToLocalTime();
                default:
                    return DateTime.SpecifyKind(value, DateTimeKind.Unspecified);
            }
        }

        /// <summary>
        /// The day of date at the time of day that time gives (in timeFormat when one is given), e.g.
        /// 5 March and "14:30" give 5 March 14:30. A missing or unreadable time takes defaultTime; when
        /// neither reads, date comes back as it is. A null date gives null.
        /// </summary>
        public static DateTime? CombineDateAndTime(this DateTime? date, string time, string defaultTime = null, string timeFormat = null)
        {
            if (!date.HasValue)
                return null;
            TimeSpan timeOfDay;
            if (TryParseTime(time, timeFormat, out timeOfDay) || TryParseTime(defaultTime, timeFormat, out timeOfDay))
                return date.Value.Date + timeOfDay;
            return date;
        }

        private static bool TryParseTime(string time, string timeFormat, out TimeSpan timeOfDay)
        {
            DateTime parsed;
            bool ok = timeFormat == null
                ? DateTime.TryParse(time, CultureInfo.InvariantCulture, DateTimeStyles.NoCurrentDateDefault, out parsed)
                : DateTime.TryParseExact(time, timeFormat, CultureInfo.InvariantCulture, DateTimeStyles.NoCurrentDateDefault, out parsed);
            timeOfDay = parsed.TimeOfDay;
            return ok;
        }

        /// <summary>
        /// Reads text in the default date and time format (AppPara.DateTime, "yyyy-MM-dd HH:mm:ss");
        /// null, blank or other text gives null.
        /// </summary>
        public static DateTime? FromDefaultDateTimeStringAsNullable(this string value)
        {
            DateTime parsed;
            if (DateTime.TryParseExact(value, AppPara.DateTime, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsed))
                return parsed;
            return null;
        }

        /// <summary>
        /// Reads a device's local time written as format, a space and timeZoneFormat, e.g.
        /// "2024-03-05 14:30:00 GMT+13:00". Gives the time as the device's clock showed it, and its
        /// zone as timeZoneFormat writes it ("GMT+13:00"). Text that does not read gives null and a
        /// null zone, so the two are always set together.
        /// </summary>
        public static DateTime? FromTimeStringAsLocalTime(string value, string format, string timeZoneFormat, out string timeZoneId)
        {
            DateTimeOffset parsed;
            timeZoneId = null;
            if (!DateTimeOffset.TryParseExact(value, format + " " + timeZoneFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsed))
                return null;
            timeZoneId = parsed.ToString(timeZoneFormat, CultureInfo.InvariantCulture);
            return parsed.DateTime;
        }

        /// <summary>
        /// Midnight at the start of the last startOfWeek on or before value.
        /// </summary>
        public static DateTime StartOfWeek(this DateTime value, DayOfWeek startOfWeek)
        {
            return value.Date.AddDays(-((7 + value.DayOfWeek - startOfWeek) % 7));
        }

        /// <summary>
        /// The last tick of the first endOfWeek on or after value.
        /// </summary>
        public static DateTime EndOfWeek(this DateTime value, DayOfWeek endOfWeek)
        {
            return value.Date.AddDays((7 + endOfWeek - value.DayOfWeek) % 7 + 1).AddTicks(-1);
        }

        public static DateTime StartOfMonth(this DateTime value)
        {
            return new DateTime(value.Year, value.Month, 1, 0, 0, 0, value.Kind);
        }

        /// <summary>
        /// The last tick of value's month.
        /// </summary>
        public static DateTime EndOfMonth(this DateTime value)
        {
            return value.StartOfMonth().AddMonths(1).AddTicks(-1);
        }

        public static DateTime StartOfYear(this DateTime value)
        {
            return new DateTime(value.Year, 1, 1, 0, 0, 0, value.Kind);
        }

        /// <summary>
        /// The last tick of value's year.
        /// </summary>
        public static DateTime EndOfYear(this DateTime value)
        {
            return value.StartOfYear().AddYears(1).AddTicks(-1);
        }
    }
}
