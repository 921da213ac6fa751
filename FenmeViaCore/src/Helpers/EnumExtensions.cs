using System;
using System.ComponentModel;

namespace FenmeVia.Core
{
    public static class EnumExtensions
    {
        /// <summary>
        /// The value's [Description] text, or its name where it has none.
        /// </summary>
        public static string GetDescriptionFromEnumValue(this Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var attributes = field == null ? null : (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
            return attributes != null && attributes.Length > 0 ? attributes[0].Description : value.ToString();
        }
    }
}
