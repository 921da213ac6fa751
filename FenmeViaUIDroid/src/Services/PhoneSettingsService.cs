using Android.OS;
using FenmeVia.Core.Interfaces;

namespace FenmeVia.UI.Droid.Services
{
    public class PhoneSettingsService : IPhoneSettingsService
    {
        /// <summary>
        /// The phone's maker, model and Android version.
        /// </summary>
        public string GetPhoneSettings()
        {
            return string.Format("{0} {1}; Android {2}", Build.Manufacturer, Build.Model, Build.VERSION.Release);
        }
    }
}
