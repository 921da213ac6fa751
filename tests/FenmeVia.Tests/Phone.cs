using System;
using System.IO;
using Cirrious.CrossCore;
using FenmeVia.Core;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace FenmeVia.Tests
{
    /// <summary>One phone folder for the whole run (the app keeps its storage folder for the process);
    /// each test starts with it empty. The container is not emptied: the services of an earlier start
    /// still tick in this process, as they would not on a phone.</summary>
    public static class Phone
    {
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "fenmevia-tests-" + Environment.ProcessId);

        public static void Reset()
        {
            Android.App.Application.DeviceFolder = Folder;
            if (Directory.Exists(Folder))
            {
                foreach (var file in Directory.GetFiles(Folder, "*", SearchOption.AllDirectories)) File.Delete(file);
            }
            new Cirrious.MvvmCross.Plugins.File.PluginLoader().EnsureLoaded();
        }

        /// <summary>Runs the action on a phone set to German, whose decimal mark is a comma.</summary>
        public static void InGerman(Action action)
        {
            var culture = System.Globalization.CultureInfo.DefaultThreadCurrentCulture;
            System.Globalization.CultureInfo.DefaultThreadCurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try { action(); }
            finally { System.Globalization.CultureInfo.DefaultThreadCurrentCulture = culture; }
        }

        /// <summary>Starts the app as the device does, on an empty phone unless it keeps what the last start stored.</summary>
        public static FenmeVia.Device.Phone Boot(bool keepData = false)
        {
            Server.WaitQuiet();
            if (!keepData) Reset();
            BackStackHelper.NavigatingToMainMenu = false;
            var phone = new FenmeVia.Device.Phone();
            phone.Start();
            return phone;
        }
    }
}
