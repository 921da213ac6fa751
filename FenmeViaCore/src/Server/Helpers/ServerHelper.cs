/*
 * Formats a DateTime as an ISO 8601 round-trip string that includes a UTC offset.
 */
using System;

namespace FenmeVia.Core.Server.Helpers
{
    public class ServerHelper
    {
        public static string ServerDate(DateTime date)
        {
            // Local and unspecified times get the local zone offset; UTC times get +00:00.
            DateTimeOffset offset = date;
            return offset.ToString("o");
        }
    }
}
