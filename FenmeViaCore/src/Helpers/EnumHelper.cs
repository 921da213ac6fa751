/*
 * Turns enum values into display text: a fixed label for each media item type, a member name, or
 * the description list for a whole enum type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FenmeVia.Core.Server.Enums;
using FenmeVia.Core.Models;

namespace FenmeVia.Core.Helpers
{
    public static class EnumHelper
    {
        public static string MediaItemTypeToDescription(MediaItemType itemType)
        {
            switch (itemType)
            {
                case MediaItemType.VideoReport:
                    return "Video";
                case MediaItemType.AudioReport:
                    return "Audio";
                case MediaItemType.PhotoReport:
                    return "Photo";
                case MediaItemType.Commentary:
                    return "Commentary";
                case MediaItemType.VideoStatement:
                    return "Statement";
                case MediaItemType.CrimeStatement:
                    return "Crime Statement";
                // Any type not listed, including values outside the enum, shows as None.
                default:
                    return "None";
            }
        }

        public static string EnumToString<T>(T value)
        {
        // Enum.GetName returns null when the value is not a defined member.
        return System.Enum.GetName(typeof(T), value);
        }

        public static List<string> GetEnumDescriptions<T>() where T : IConvertible
        {
            Type type = typeof(T);
            if (type.IsEnum)
            {
                // Descriptions come in the order Enum.GetValues returns the values, which is
                // sorted by value; a non-enum T gives null, not an empty list.
                return Enum.GetValues(type).Cast<Enum>().Select(x=>x.GetDescriptionFromEnumValue()).ToList();
            }
            return null;
        }
    }
}
