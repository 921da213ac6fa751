using System;
using System.Globalization;
using Cirrious.CrossCore.Converters;
using FenmeVia.Core.Helpers;

namespace FenmeVia.Core.Converters
{
    /// <summary>
    /// A media file's path to its thumbnail's path, where one was made.
    /// </summary>
    public class ThumbnailValueConverter : MvxValueConverter<string, string>
    {
        protected override string Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            return FileUtils.GetThumbFileName(value);
        }
    }
}
