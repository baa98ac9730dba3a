namespace Ixletor.Brabevio
{
    public static class TimeHelper
    {
        /// <summary>
        /// A value of unspecified Kind, as the database gives it, is German local time; a Local or
        /// Utc value is converted by its Kind.
        /// </summary>
        public static DateTime GermanLocalToUtc(this DateTime value)
        {
            return value.Kind == DateTimeKind.Unspecified ? TimeZoneInfo.ConvertTimeToUtc(value, TimeZoneInfo.FindSystemTimeZoneById("W. Europe Standard Time")) : value.ToUniversalTime();
        }
    }
}
