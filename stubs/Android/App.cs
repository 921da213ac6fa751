// Stand-in for Android.App: the application, services, notifications and dialogs. What the phone
// itself does (starting an activity or a service) is handed to the host program through IPhone.
using System;
using System.Collections.Generic;
using System.IO;
using Android.Content;
using Android.OS;

namespace Android.App
{
    /// <summary>What the host program (the device stand-in) does for the app.</summary>
    public interface IPhone
    {
        void StartActivity(Context from, Intent intent);
        void StartService(Context from, Intent intent);
    }

    public class Application : Context
    {
        private static Context _context;
        private static string _deviceFolder;

        public static Context Context
        {
            get { return _context ?? (_context = new Application()); }
            set { _context = value; }
        }

        public static IPhone Host { get; set; }
        public static string PackageName { get; set; } = "fenmevia.ui.droid";
        /// <summary>The app's generated Resource class, for GetIdentifier and the layout inflater.</summary>
        public static Type ResourceClass { get; set; }
        /// <summary>The app's assets: the Assets folder beside the app's assembly.</summary>
        public static string AssetsFolder { get; set; } = Path.Combine(AppContext.BaseDirectory, "Assets");

        /// <summary>Where the phone keeps its storage: FENMEVIA_DEVICE_DIR, else ./device-data.</summary>
        public static string DeviceFolder
        {
            get
            {
                return _deviceFolder ?? (_deviceFolder = Path.GetFullPath(
                    System.Environment.GetEnvironmentVariable("FENMEVIA_DEVICE_DIR") ?? "device-data"));
            }
            set { _deviceFolder = value; }
        }

        internal static object CreateSystemService(string name)
        {
            switch (name)
            {
                case NotificationService: return new NotificationManager();
                default: return null;
            }
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ServiceAttribute : Attribute { }

    public enum StartCommandResult { NotSticky = 2, Sticky = 1 }

    [Flags]
    public enum StartCommandFlags { Redelivery = 1, Retry = 2 }

    public abstract class Service : Context
    {
        public abstract IBinder OnBind(Intent intent);
        public virtual StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            return StartCommandResult.Sticky;
        }
        public virtual void OnCreate() { }
        public virtual void OnDestroy() { }
    }

    public class PendingIntent : Java.Lang.Object { }

    [Flags]
    public enum NotificationFlags { AutoCancel = 16 }

    public class Notification : Java.Lang.Object
    {
        public Notification(int icon, string tickerText, long when)
        {
            Icon = icon;
            TickerText = tickerText;
            When = when;
        }

        public int Icon { get; private set; }
        public string TickerText { get; private set; }
        public long When { get; private set; }
        public NotificationFlags Flags { get; set; }
        public string ContentTitle { get; private set; }
        public string ContentText { get; private set; }

        public void SetLatestEventInfo(Context context, string contentTitle, string contentText, PendingIntent contentIntent)
        {
            ContentTitle = contentTitle;
            ContentText = contentText;
        }

        public override string ToString()
        {
            return string.Format("{0}: {1}", ContentTitle ?? TickerText, ContentText ?? TickerText);
        }
    }

    /// <summary>Keeps the notifications shown, by id, for the phone's screen.</summary>
    public class NotificationManager : Java.Lang.Object
    {
        public readonly Dictionary<int, Notification> Shown = new Dictionary<int, Notification>();

        public void Notify(int id, Notification notification)
        {
            lock (Shown) Shown[id] = notification;
        }

        public void Cancel(int id)
        {
            lock (Shown) Shown.Remove(id);
        }
    }

    /// <summary>A dialog on the phone's screen: a title, a message and buttons that the user presses by text.</summary>
    public class Dialog : Java.Lang.Object
    {
        /// <summary>The dialogs open now, the newest last.</summary>
        public static readonly List<Dialog> Open = new List<Dialog>();

        public string Title { get; set; }
        public string Message { get; set; }
        public bool Cancelable { get; set; } = true;
        public readonly List<KeyValuePair<string, Action>> Buttons = new List<KeyValuePair<string, Action>>();

        public virtual void Show() { lock (Open) { Open.Remove(this); Open.Add(this); } }
        public virtual void Dismiss() { lock (Open) Open.Remove(this); }

        /// <summary>Presses the button with this text; false when the dialog has none.</summary>
        public bool Press(string text)
        {
            foreach (var button in Buttons)
            {
                if (!string.Equals(button.Key, text, StringComparison.OrdinalIgnoreCase)) continue;
                Dismiss();
                if (button.Value != null) button.Value();
                return true;
            }
            return false;
        }
    }

    public class AlertDialog : Dialog
    {
        public class Builder : Java.Lang.Object
        {
            private readonly AlertDialog _dialog = new AlertDialog();

            public Builder(Context context) { }

            public Builder SetTitle(string title) { _dialog.Title = title; return this; }
            public Builder SetMessage(string message) { _dialog.Message = message; return this; }
            public Builder SetCancelable(bool cancelable) { _dialog.Cancelable = cancelable; return this; }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                return AddButton(text, handler, -1);
            }

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                return AddButton(text, handler, -2);
            }

            private Builder AddButton(string text, EventHandler<DialogClickEventArgs> handler, int which)
            {
                var dialog = _dialog;
                _dialog.Buttons.Add(new KeyValuePair<string, Action>(text, () =>
                {
                    if (handler != null) handler(dialog, new DialogClickEventArgs(which));
                }));
                return this;
            }

            public AlertDialog Create() { return _dialog; }
            public AlertDialog Show() { _dialog.Show(); return _dialog; }
        }
    }

    public class Activity : Context
    {
    }
}
