using System;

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
    }
}
