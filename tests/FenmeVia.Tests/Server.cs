using System;
using System.IO;
using System.Linq;
using FenmeVia.ReportingServer;
using Xunit;

namespace FenmeVia.Tests
{
    /// <summary>The reporting server stand-in in this process on 127.0.0.1, the app pointed at it.</summary>
    public class Server : IDisposable
    {
        public readonly ReportingServer.ReportingServer Reporting;
        private static Server _running;

        /// <summary>The app of an earlier start may still be talking to the server (its first sync):
        /// waits until the server's log has been still for a moment, so its replies land before the next start.</summary>
        public static void WaitQuiet()
        {
            if (_running == null) return;
            var log = _running.Reporting.Log;
            for (var i = 0; i < 30; i++)
            {
                int count;
                lock (log) count = log.Count;
                System.Threading.Thread.Sleep(250);
                lock (log) if (log.Count == count) return;
            }
        }

        public Server()
        {
            _running = this;
            Reporting = new ReportingServer.ReportingServer(Path.Combine(Path.GetTempPath(), "fenmevia-server-" + Guid.NewGuid().ToString("N")));
            Reporting.StartAsync("http://127.0.0.1:0").GetAwaiter().GetResult();
            Environment.SetEnvironmentVariable("FENMEVIA_BASE_URL", Reporting.BaseUrl);
        }

        public string LastSmsCode
        {
            get
            {
                lock (Reporting.Log)
                    return Reporting.Log.Last(l => l.Contains("code is ")).Split(' ').Last();
            }
        }

        /// <summary>An account whose phone is confirmed.</summary>
        public Account Account(string email, string password = "secret123", bool confirmed = true)
        {
            var account = new Account
            {
                UserId = (2000 + Reporting.Accounts.Count).ToString(), UniqueId = Guid.NewGuid().ToString("N"),
                Name = "Dan Fox", Email = email, Phone = "+447700900111", Password = password, PhoneConfirmed = confirmed
            };
            lock (Reporting.Accounts) Reporting.Accounts.Add(account);
            return account;
        }

        /// <summary>Starts the app on a phone that registered this account earlier (and holds what prepare puts on it).</summary>
        public FenmeVia.Device.Phone BootRegistered(Account account, Action prepare = null)
        {
            WaitQuiet();
            Phone.Reset();
            if (prepare != null) prepare();
            var preferences = Android.App.Application.Context.GetSharedPreferences("FenmeVia", Android.Content.FileCreationMode.Private).Edit();
            preferences.PutString("UserId", account.UserId).PutString("UniqueId", account.UniqueId).PutString("UserEmail", account.Email)
                .PutString("PhoneNumber", account.Phone).PutString("Name", account.Name).Commit();
            return Phone.Boot(keepData: true);
        }

        /// <summary>Waits until the server holds this many files of this account, and returns its uploads.</summary>
        public System.Collections.Generic.List<Upload> FilesOf(Account account, int count)
        {
            System.Func<System.Collections.Generic.List<Upload>> uploads = () =>
            {
                lock (Reporting.Uploads) return Reporting.Uploads.Where(u => u.UserId == account.UserId && u.FilePath != null).ToList();
            };
            var clock = System.Diagnostics.Stopwatch.StartNew();
            while (uploads().Count < count && clock.Elapsed < System.TimeSpan.FromSeconds(15)) System.Threading.Thread.Sleep(50);
            Assert.Equal(count, uploads().Count);
            return uploads();
        }

        public void Dispose()
        {
            _running = null;
            Environment.SetEnvironmentVariable("FENMEVIA_BASE_URL", null);
            Reporting.App.StopAsync().GetAwaiter().GetResult();
        }
    }

    public static class PhoneExtensions
    {
        /// <summary>Records a statement (kind: witness_statement_button or crime_statement_button) this long, and saves it
        /// (or leaves it with another command).</summary>
        public static void RecordStatement(this FenmeVia.Device.Phone phone, string kind, double seconds, string end = "tap saveButton")
        {
            phone.Execute("tap tab_describe");
            phone.Execute("tap statement_button");
            phone.Execute("tap " + kind);
            phone.Execute("tap startButton");
            phone.Wait(TimeSpan.FromSeconds(seconds));
            phone.Execute(end);
        }

        /// <summary>Lets the app run until the screen has this title, and returns the screen.</summary>
        public static string Until(this FenmeVia.Device.Phone phone, string title)
        {
            phone.WaitUntil(() => phone.Screen().StartsWith("== " + title + " =="), TimeSpan.FromSeconds(15));
            var screen = phone.Screen();
            Assert.StartsWith("== " + title + " ==", screen);
            return screen;
        }

        /// <summary>Lets the app run until the screen shows this text, and returns the screen.</summary>
        public static string UntilShown(this FenmeVia.Device.Phone phone, string text)
        {
            var screen = "";
            phone.WaitUntil(() => (screen += phone.Screen()).Contains(text), TimeSpan.FromSeconds(15));
            Assert.Contains(text, screen);
            return screen;
        }
    }
}
