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
        void StartActivityForResult(Activity from, Intent intent, int requestCode);
        void StartService(Context from, Intent intent);
        void Finish(Activity activity);
        bool MoveTaskToBack(Activity activity);
        void RunOnUiThread(Action action);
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
        /// <summary>The app's resources (layouts): the Resources folder beside the app's assembly.</summary>
        public static string ResourcesFolder { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");
        /// <summary>The app's manifest, copied beside the app's assembly.</summary>
        public static string ManifestPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "Properties", "AndroidManifest.xml");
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

        /// <summary>A new app process: the phone forgets the old one's services, dialogs and toasts.</summary>
        public static void NewProcess()
        {
            _context = null;
            Context.ForgetSystemServices();
            lock (Dialog.Open) Dialog.Open.Clear();
            lock (Android.Widget.Toast.Shown) Android.Widget.Toast.Shown.Clear();
        }

        internal static object CreateSystemService(string name)
        {
            switch (name)
            {
                case NotificationService: return new NotificationManager();
                case LocationService: return new Android.Locations.LocationManager();
                case ConnectivityService: return new Android.Net.ConnectivityManager();
                default: return null;
            }
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ServiceAttribute : Attribute { }

    /// <summary>Declares an activity to the phone; the manifest lists the same.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Theme { get; set; }
        public string Icon { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
        public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
        public Android.Views.SoftInput WindowSoftInputMode { get; set; }
    }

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

        /// <summary>
        /// In this stub the context and contentIntent are ignored, so the notification opens
        /// nothing; Android keeps the intent to send when the notification is tapped.
        /// </summary>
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

    }

    /// <summary>A dialog on the phone's screen: a title, a message and buttons that the user presses by text.</summary>
    public class Dialog : Java.Lang.Object
    {
        /// <summary>The dialogs open now, the newest last.</summary>
        public static readonly List<Dialog> Open = new List<Dialog>();

        public string Title { get; set; }
        public string Message { get; set; }
        /// <summary>The activity the dialog belongs to: it closes with it.</summary>
        public Context Owner { get; set; }
        public bool Cancelable { get; set; } = true;
        public event EventHandler CancelEvent;

        /// <summary>Back on an open dialog: a cancelable one closes.</summary>
        public void Cancel()
        {
            // A non-cancelable dialog ignores Cancel in this stub; Android's Dialog.cancel() still
            // closes it, and setCancelable only stops Back from cancelling.
            if (!Cancelable) return;
            Dismiss();
            var handler = CancelEvent;
            if (handler != null) handler(this, EventArgs.Empty);
        }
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

            public Builder(Context context) { _dialog.Owner = context; }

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

            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                return AddButton(text, handler, -3);
            }

            private Builder AddButton(string text, EventHandler<DialogClickEventArgs> handler, int which)
            {
                // In this stub each call adds one more button, even for a kind already set;
                // Android keeps one positive, one negative and one neutral button, the last set.
                var dialog = _dialog;
                _dialog.Buttons.Add(new KeyValuePair<string, Action>(text, () =>
                {
                    if (handler != null) handler(dialog, new DialogClickEventArgs(which));
                }));
                return this;
            }

            /// <summary>
            /// Create returns the same dialog on every call in this stub; Android builds a new
            /// dialog each time.
            /// </summary>
            public AlertDialog Create() { return _dialog; }
            public AlertDialog Show() { _dialog.Show(); return _dialog; }
        }
    }

    public enum Result { Canceled = 0, Ok = -1 }

    public class Activity : Context
    {
        private readonly Dictionary<int, Dialog> _dialogs = new Dictionary<int, Dialog>();
        private readonly Android.Views.Window _window = new Android.Views.Window();

        public Intent Intent { get; set; }
        public string Title { get; set; }
        public bool IsFinishing { get; private set; }
        public Android.Views.View ContentView { get; private set; }
        public Android.Content.PM.ScreenOrientation RequestedOrientation { get; set; }
        public Android.Views.Window Window { get { return _window; } }
        public Android.Views.IWindowManager WindowManager { get { return Android.Views.WindowManager.Default; } }
        public ContentResolver ContentResolver { get { return ContentResolver.Default; } }
        public FragmentManager FragmentManager { get { return new FragmentManager(this); } }

        public virtual void SetContentView(int layoutResID)
        {
            SetContentView(Android.Views.LayoutInflater.From(this).Inflate(layoutResID, null));
        }

        public virtual void SetContentView(Android.Views.View view) { ContentView = view; }

        public T FindViewById<T>(int id) where T : Android.Views.View
        {
            return ContentView == null ? null : ContentView.FindViewById<T>(id);
        }

        public Android.Views.View FindViewById(int id) { return FindViewById<Android.Views.View>(id); }

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnRestart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnSaveInstanceState(Bundle outState) { }
        protected virtual void OnRestoreInstanceState(Bundle savedInstanceState) { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        protected virtual Dialog OnCreateDialog(int id) { return null; }
        public virtual void OnBackPressed() { Finish(); }

        // The phone drives the lifecycle through these.
        public void PerformCreate(Bundle savedInstanceState) { OnCreate(savedInstanceState); }
        public void PerformStart() { OnStart(); }
        public void PerformRestart() { OnRestart(); }
        public void PerformResume() { OnResume(); }
        public void PerformPause() { OnPause(); }
        public void PerformStop() { OnStop(); }
        public void PerformDestroy()
        {
            OnDestroy();
            lock (Dialog.Open) Dialog.Open.RemoveAll(d => d.Owner == this);
        }
        public void PerformActivityResult(int requestCode, Result resultCode, Intent data) { OnActivityResult(requestCode, resultCode, data); }

        /// <summary>Shows the dialog of this id, created once by OnCreateDialog.</summary>
        public void ShowDialog(int id)
        {
            Dialog dialog;
            if (!_dialogs.TryGetValue(id, out dialog))
            {
                dialog = OnCreateDialog(id);
                if (dialog == null) return;
                _dialogs[id] = dialog;
            }
            dialog.Show();
        }

        public void RunOnUiThread(Action action) { Application.Host.RunOnUiThread(action); }

        public void StartActivityForResult(Intent intent, int requestCode)
        {
            Application.Host.StartActivityForResult(this, intent, requestCode);
        }

        public Android.Database.ICursor ManagedQuery(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
        {
            return ContentResolver.Query(uri, projection, selection, selectionArgs, sortOrder);
        }

        /// <summary>
        /// nonRoot is ignored in this stub. Given false, Android moves the task only when this
        /// activity is its root, and returns false otherwise.
        /// </summary>
        public bool MoveTaskToBack(bool nonRoot) { return Application.Host.MoveTaskToBack(this); }

        public void Finish()
        {
            if (IsFinishing) return;
            IsFinishing = true;
            Application.Host.Finish(this);
        }
    }

    public class ActivityGroup : Activity { }

    /// <summary>An activity whose content holds a TabHost.</summary>
    public class TabActivity : ActivityGroup
    {
        private Android.Widget.TabHost _tabHost;

        public Android.Widget.TabHost TabHost
        {
            get
            {
                if (_tabHost == null && ContentView != null)
                    _tabHost = ContentView.FindViewOfType<Android.Widget.TabHost>();
                return _tabHost;
            }
        }
    }

    public class Fragment : Java.Lang.Object
    {
        public Activity Activity { get; internal set; }
    }

    public class FragmentManager : Java.Lang.Object
    {
        private readonly Activity _activity;
        internal FragmentManager(Activity activity) { _activity = activity; }

        /// <summary>The fragment that the layout places under this id.</summary>
        public Fragment FindFragmentById(int id)
        {
            var holder = _activity.FindViewById<Android.Views.FragmentView>(id);
            if (holder == null) return null;
            holder.Fragment.Activity = _activity;
            return holder.Fragment;
        }
    }

    public class DatePickerDialog : AlertDialog
    {
        public class DateSetEventArgs : EventArgs
        {
            public DateSetEventArgs(DateTime date) { Date = date; }
            public DateTime Date { get; private set; }
        }

        public DatePickerDialog(Context context, EventHandler<DateSetEventArgs> callBack, int year, int monthOfYear, int dayOfMonth)
        {
            Owner = context;
            Title = "Set date";
            Date = new DateTime(year, monthOfYear + 1, dayOfMonth);
            Buttons.Add(new KeyValuePair<string, Action>("Set", () => callBack(this, new DateSetEventArgs(Date))));
            Buttons.Add(new KeyValuePair<string, Action>("Cancel", null));
        }

        /// <summary>The date the picker shows; the user changes it before pressing Set.</summary>
        public DateTime Date { get; set; }
        public override string ToString() { return Date.ToString("yyyy-MM-dd"); }
    }

    public class TimePickerDialog : AlertDialog
    {
        public class TimeSetEventArgs : EventArgs
        {
            public TimeSetEventArgs(int hourOfDay, int minute) { HourOfDay = hourOfDay; Minute = minute; }
            public int HourOfDay { get; private set; }
            public int Minute { get; private set; }
        }

        /// <summary>
        /// is24HourView is ignored in this stub; Android uses it to show a 12- or 24-hour clock.
        /// </summary>
        public TimePickerDialog(Context context, EventHandler<TimeSetEventArgs> callBack, int hourOfDay, int minute, bool is24HourView)
        {
            Owner = context;
            Title = "Set time";
            Time = new TimeSpan(hourOfDay, minute, 0);
            Buttons.Add(new KeyValuePair<string, Action>("Set", () => callBack(this, new TimeSetEventArgs(Time.Hours, Time.Minutes))));
            Buttons.Add(new KeyValuePair<string, Action>("Cancel", null));
        }

        /// <summary>The time the picker shows; the user changes it before pressing Set.</summary>
        public TimeSpan Time { get; set; }
        public override string ToString() { return Time.ToString(@"hh\:mm"); }
    }
}
