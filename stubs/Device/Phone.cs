// Stand-in for the phone that runs the app: it starts the app's launcher activity, runs the
// activities' lifecycle and the main thread, answers intents, prints the screen and takes the
// user's commands.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Stopwatch = System.Diagnostics.Stopwatch;
using TextWriterTraceListener = System.Diagnostics.TextWriterTraceListener;
using TraceOptions = System.Diagnostics.TraceOptions;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Locations;
using Android.Net;
using Android.Views;
using Android.Widget;
using Cirrious.CrossCore.Droid.Platform;
using Cirrious.MvvmCross.Binding.Droid.Views;
using Cirrious.MvvmCross.Droid.Platform;

namespace FenmeVia.Device
{
    public class Phone : IPhone, IMvxAndroidActivityLifetime
    {
        private class Request
        {
            public Activity From;
            public int Code;
            public Intent Intent;
        }

        private readonly Assembly _app;
        private readonly List<Activity> _stack = new List<Activity>();
        private readonly BlockingCollection<Action> _mainQueue = new BlockingCollection<Action>();
        private readonly Dictionary<Type, Service> _services = new Dictionary<Type, Service>();
        private readonly List<string> _events = new List<string>();
        private readonly Dictionary<int, string> _notificationsShown = new Dictionary<int, string>();
        private readonly Thread _mainThread = Thread.CurrentThread;
        private Request _pending;
        private bool _inBackground;
        private int _startId;

        /// <summary>A phone whose storage is the folder FENMEVIA_DEVICE_DIR names, else ./device-data.</summary>
        public Phone()
        {
            Application.NewProcess();
            MvxAndroidSetupSingleton.Reset();
            _app = Assembly.Load("FenmeViaUIDroid");
            Application.Host = this;
            Application.ResourceClass = _app.GetType("FenmeVia.UI.Droid.Resource");
            Application.PackageName = Application.Context.PackageManager.GetPackageInfo(null, 0).PackageName;
            Directory.CreateDirectory(Application.DeviceFolder);
            if (!System.Diagnostics.Trace.Listeners.OfType<TextWriterTraceListener>().Any())
                System.Diagnostics.Trace.Listeners.Add(new TextWriterTraceListener(Path.Combine(Application.DeviceFolder, "logcat.txt")) { TraceOutputOptions = TraceOptions.None });
            System.Diagnostics.Trace.AutoFlush = true;
        }

        public IReadOnlyList<Activity> Activities { get { lock (_stack) return _stack.ToList(); } }
        public Activity Top { get { lock (_stack) return _stack.LastOrDefault(); } }

        /// <summary>Starts the activity the app marks MainLauncher, and returns the screen.</summary>
        public string Start()
        {
            var launcher = _app.GetTypes().First(t => Attribute(t) != null && Attribute(t).MainLauncher);
            _inBackground = false;
            StartActivity(Application.Context, new Intent(Application.Context, launcher));
            Pump();
            return Screen();
        }

        private static ActivityAttribute Attribute(Type type)
        {
            return type.GetCustomAttribute<ActivityAttribute>(false);
        }

        // ---- IPhone ----

        public void StartActivity(Context from, Intent intent)
        {
            OnMain(() =>
            {
                // An intent for another app only adds a [phone] line to the screen, where Android
                // would open that app, or throw ActivityNotFoundException when no app handles it.
                if (intent.Component != null && typeof(Activity).IsAssignableFrom(intent.Component)) Push(intent);
                else if (intent.Action == Intent.ActionDial || intent.Action == Intent.ActionCall) Event("dialled " + intent.Data);
                else Event("sent to another app: " + intent);
            });
        }

        public void StartActivityForResult(Activity from, Intent intent, int requestCode)
        {
            OnMain(() =>
            {
                // An activity of this app started for a result is only pushed: no result ever
                // reaches from, unlike Android, which calls onActivityResult on from when that
                // activity finishes.
                if (intent.Component != null) { Push(intent); return; }
                var target = intent.Action == Intent.ActionChooser ? (Intent)intent.Extras.Get("android.intent.extra.INTENT") : intent;
                _pending = new Request { From = from, Code = requestCode, Intent = target };
                from.PerformPause();
                from.PerformStop();
            });
        }

        public void StartService(Context from, Intent intent)
        {
            OnMain(() =>
            {
                Service service;
                if (!_services.TryGetValue(intent.Component, out service))
                {
                    service = (Service)Activator.CreateInstance(intent.Component);
                    _services[intent.Component] = service;
                    service.OnCreate();
                }
                service.OnStartCommand(intent, 0, ++_startId);
            });
        }

        public void Finish(Activity activity)
        {
            OnMain(() =>
            {
                var wasTop = activity == Top;
                if (wasTop)
                {
                    activity.PerformPause();
                    lock (_stack) _stack.Remove(activity);
                    var below = Top;
                    if (below != null && !_inBackground)
                    {
                        below.PerformRestart();
                        below.PerformStart();
                        below.PerformResume();
                    }
                    activity.PerformStop();
                }
                else
                {
                    lock (_stack) _stack.Remove(activity);
                }
                activity.PerformDestroy();
            });
        }

        public bool MoveTaskToBack(Activity activity)
        {
            OnMain(() =>
            {
                _inBackground = true;
                activity.PerformPause();
                activity.PerformStop();
            });
            return true;
        }

        public void RunOnUiThread(Action action)
        {
            if (Thread.CurrentThread == _mainThread) action();
            else _mainQueue.Add(action);
        }

        private void OnMain(Action action) { RunOnUiThread(action); }

        private void Push(Intent intent)
        {
            var previous = Top;
            if (previous != null) previous.PerformPause();
            var activity = (Activity)Activator.CreateInstance(intent.Component);
            activity.Intent = intent;
            var attribute = Attribute(intent.Component);
            activity.Title = attribute == null ? intent.Component.Name : activity.Resources.ResolveString(attribute.Label);
            lock (_stack) _stack.Add(activity);
            activity.PerformCreate(null);
            activity.PerformStart();
            activity.PerformResume();
            if (previous != null)
            {
                previous.PerformStop();
                var previousAttribute = Attribute(previous.GetType());
                if (previousAttribute != null && previousAttribute.NoHistory) previous.Finish();
            }
        }

        // ---- the main thread ----

        /// <summary>Runs what other threads handed to the main thread, until nothing is left.</summary>
        public void Pump()
        {
            Action action;
            while (_mainQueue.TryTake(out action)) action();
        }

        /// <summary>Runs the main thread for this long.</summary>
        public void Wait(TimeSpan time)
        {
            var clock = Stopwatch.StartNew();
            Action action;
            TimeSpan left;
            while ((left = time - clock.Elapsed) > TimeSpan.Zero)
                if (_mainQueue.TryTake(out action, left)) action();
            Pump();
        }

        /// <summary>Runs the main thread until the condition holds, at most for the timeout; true when it held.</summary>
        public bool WaitUntil(Func<bool> condition, TimeSpan timeout)
        {
            var clock = Stopwatch.StartNew();
            Action action;
            while (!condition())
            {
                if (clock.Elapsed >= timeout) return false;
                if (_mainQueue.TryTake(out action, TimeSpan.FromMilliseconds(50))) action();
            }
            return true;
        }

        private void Event(string text) { lock (_events) _events.Add(text); }

        // ---- commands ----

        /// <summary>Carries out one command line and returns the screen after it.</summary>
        public string Execute(string line)
        {
            var parts = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            string error = null;
            try
            {
                error = Command(parts[0], parts.Skip(1).ToArray(), line);
            }
            catch (Exception e)
            {
                error = "the app failed: " + e;
            }
            Pump();
            return (error == null ? "" : "! " + error + "\n") + Screen();
        }

        private string Command(string name, string[] args, string line)
        {
            switch (name)
            {
                case "tap":
                    return Find(args, v => v.PerformClick());
                case "check":
                    return Find(args, v => ((CompoundButton)v).PerformClick());
                case "type":
                    var text = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
                    return Find(args, v => ((TextView)v).Text = text.Length > 2 ? text[2] : "");
                case "select":
                    var index = int.Parse(args[1].Split(' ')[0]);
                    return Find(args, v =>
                    {
                        if (v is MvxListView) ((MvxListView)v).PerformItemClick(index);
                        else ((MvxSpinner)v).SetSelection(index);
                    });
                case "back":
                    Back();
                    return null;
                case "dialog":
                    var open = Dialog.Open.LastOrDefault();
                    if (open == null) return "no dialog is open";
                    return open.Press(line.Substring(7).Trim()) ? null : "the dialog has no button " + line.Substring(7).Trim();
                case "gps":
                    LocationManager.Fix(double.Parse(args[0], CultureInfo.InvariantCulture), double.Parse(args[1], CultureInfo.InvariantCulture));
                    return null;
                case "net":
                    ConnectivityManager.SetNetwork(args[0] == "wifi" ? ConnectivityType.Wifi : args[0] == "mobile" ? ConnectivityType.Mobile : (ConnectivityType?)null);
                    return null;
                case "pick":
                    return Answer(Intent.ActionPick, line.Substring(5).Trim());
                case "record":
                    return Answer(Android.Provider.MediaStore.ActionVideoCapture, args[0]);
                case "map":
                    var map = Android.Gms.Maps.GoogleMap.Shown;
                    if (map == null) return "no map on the screen";
                    map.Tap(double.Parse(args[0], CultureInfo.InvariantCulture), double.Parse(args[1], CultureInfo.InvariantCulture));
                    return null;
                case "set":
                    return SetPicker(line.Substring(4).Trim());
                case "wait":
                    Wait(TimeSpan.FromSeconds(double.Parse(args[0], CultureInfo.InvariantCulture)));
                    return null;
                case "screen":
                    return null;
                default:
                    return "unknown command " + name + " (tap, type, check, select, back, dialog, set, gps, net, map, pick, record, wait, screen, quit)";
            }
        }

        private string Find(string[] args, Action<View> act)
        {
            if (args.Length == 0) return "which view?";
            if (_inBackground) return "the app is in the background";
            var top = Top;
            var view = top == null || top.ContentView == null ? null
                : top.ContentView.Descendants().FirstOrDefault(v => v.IdName == args[0] && v.IsShown);
            if (view == null) return "no view " + args[0] + " on the screen";
            if (!view.Enabled) return args[0] + " is not enabled";
            act(view);
            return null;
        }

        /// <summary>Sets the open date picker to a date (yyyy-MM-dd) or the time picker to a time (HH:mm).</summary>
        private static string SetPicker(string value)
        {
            var dialog = Dialog.Open.LastOrDefault();
            var datePicker = dialog as DatePickerDialog;
            var timePicker = dialog as TimePickerDialog;
            if (datePicker != null) datePicker.Date = DateTime.ParseExact(value, "yyyy-MM-dd", CultureInfo.InvariantCulture);
            else if (timePicker != null) timePicker.Time = TimeSpan.ParseExact(value, @"hh\:mm", CultureInfo.InvariantCulture);
            else return "no date or time picker is open";
            return null;
        }

        private void Back()
        {
            var dialog = Dialog.Open.LastOrDefault();
            if (dialog != null) { dialog.Cancel(); return; }
            if (_pending != null) { Result(Android.App.Result.Canceled, null); return; }
            var top = Top;
            if (top != null && !_inBackground) top.OnBackPressed();
        }

        /// <summary>Another app answers the pending request: the gallery with a picked file, the
        /// camera app with a video of this many seconds.</summary>
        private string Answer(string action, string value)
        {
            if (_pending == null) return "no app is waiting for an answer";
            if (action == Intent.ActionPick && _pending.Intent.Action != Intent.ActionPick && _pending.Intent.Action != Intent.ActionGetContent)
                return "the waiting app is not the gallery";
            if (action == Android.Provider.MediaStore.ActionVideoCapture)
            {
                if (_pending.Intent.Action != action) return "the waiting app is not the video recorder";
                var output = (Android.Net.Uri)_pending.Intent.Extras.Get(Android.Provider.MediaStore.ExtraOutput);
                var recorder = new Android.Media.MediaRecorder();
                recorder.SetOutputFile(output.Path);
                recorder.Prepare();
                recorder.Start();
                Thread.Sleep(TimeSpan.FromSeconds(double.Parse(value, CultureInfo.InvariantCulture)));
                recorder.Stop();
                Result(Android.App.Result.Ok, new Intent { Data = output });
                return null;
            }
            if (!File.Exists(value)) return "no file " + value;
            Result(Android.App.Result.Ok, new Intent { Data = Android.Net.Uri.FromFile(new Java.IO.File(Path.GetFullPath(value))) });
            return null;
        }

        private void Result(Result result, Intent data)
        {
            var request = _pending;
            _pending = null;
            request.From.PerformRestart();
            request.From.PerformStart();
            request.From.PerformActivityResult(request.Code, result, data);
            request.From.PerformResume();
        }

        // ---- the screen ----

        public string Screen()
        {
            var screen = new StringBuilder();
            var top = Top;
            if (top == null) screen.AppendLine("== (the app is closed) ==");
            else if (_inBackground) screen.AppendLine("== (home screen: the app is in the background) ==");
            else
            {
                screen.AppendLine("== " + top.Title + " ==");
                if (top.ContentView != null) Render(top.ContentView, screen, "  ");
            }
            if (_pending != null) screen.AppendLine("[another app is waiting] " + _pending.Intent + " (answer with pick PATH or record SECONDS, or back)");
            var player = top as MediaController.IMediaPlayerControl;
            if (player != null && !_inBackground) screen.AppendLine("[player] " + Playing(player));
            foreach (var dialog in Dialog.Open.ToList().Where(d => !_inBackground && (d.Owner == null || d.Owner == top || !(d.Owner is Activity))))
            {
                screen.Append("[dialog] ");
                if (!string.IsNullOrEmpty(dialog.Title)) screen.Append(dialog.Title + ": ");
                screen.Append(dialog.Message ?? dialog.ToString());
                screen.AppendLine("  buttons: " + string.Join(" | ", dialog.Buttons.Select(b => b.Key)));
            }
            lock (Toast.Shown)
            {
                foreach (var toast in Toast.Shown) screen.AppendLine("[toast] " + toast);
                Toast.Shown.Clear();
            }
            var notifications = (NotificationManager)Application.Context.GetSystemService(Context.NotificationService);
            lock (notifications.Shown)
                foreach (var shown in notifications.Shown)
                {
                    string before;
                    var text = shown.Value.ToString();
                    if (_notificationsShown.TryGetValue(shown.Key, out before) && before == text) continue;
                    _notificationsShown[shown.Key] = text;
                    screen.AppendLine("[notification] " + text);
                }
            lock (_events)
            {
                foreach (var e in _events) screen.AppendLine("[phone] " + e);
                _events.Clear();
            }
            return screen.ToString().TrimEnd();
        }

        private static void Render(View view, StringBuilder screen, string indent)
        {
            if (view.Visibility != ViewStates.Visible) return;
            var items = view as MvxItemsView;
            if (items != null)
            {
                var spinner = view as MvxSpinner;
                screen.AppendLine(indent + Name(view) + " " + view.GetType().Name + (spinner == null ? " rows:" : " selected #" + spinner.SelectedItemPosition + " of " + items.Items.Count + ":"));
                for (var i = 0; i < items.ChildCount; i++)
                {
                    if (spinner != null && i != spinner.SelectedItemPosition) continue;
                    var texts = items.GetChildAt(i).Descendants().Where(v => v.IsShown).Select(Describe).Where(t => t != null);
                    screen.AppendLine(indent + "  #" + i + " " + string.Join(" | ", texts));
                }
                return;
            }
            var line = (!(view is ViewGroup) || view is FragmentView) && (view.IdName != null || view is TextView) ? Describe(view) : null;
            if (line != null) screen.AppendLine(indent + Name(view) + " " + view.GetType().Name + " " + line);
            var group = view as ViewGroup;
            if (group != null)
                foreach (var child in group.Children) Render(child, screen, indent);
        }

        private static string Playing(MediaController.IMediaPlayerControl player)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0} {1:0.0}/{2:0.0} s", player.IsPlaying ? "playing" : "stopped", player.CurrentPosition / 1000.0, player.Duration / 1000.0);
        }

        private static string Name(View view) { return view.IdName ?? "-"; }

        private static string Describe(View view)
        {
            var parts = new List<string>();
            var text = view as TextView;
            if (text != null && text.Text.Length > 0) parts.Add("\"" + text.Text.Replace("\n", "\\n") + "\"");
            if (text != null && text.Text.Length == 0 && !string.IsNullOrEmpty(text.Hint)) parts.Add("(" + text.Hint + ")");
            var compound = view as CompoundButton;
            if (compound != null) parts.Add(compound.Checked ? "[x]" : "[ ]");
            if (!view.Enabled) parts.Add("(disabled)");
            var player = view as MediaController.IMediaPlayerControl;
            if (player != null) parts.Add(Playing(player));
            var image = view as ImageView;
            if (image != null && image.ImageBitmap != null) parts.Add(string.Format("image {0}x{1}", image.ImageBitmap.Width, image.ImageBitmap.Height));
            if (image != null && image.ImageResource != 0) parts.Add("image " + LayoutInflater.ResourceName("Drawable", image.ImageResource));
            var fragment = view as FragmentView;
            var map = Android.Gms.Maps.GoogleMap.Shown;
            if (fragment != null && fragment.Fragment is Android.Gms.Maps.MapFragment && map != null)
            {
                parts.Add("map at " + map.CameraTarget);
                parts.AddRange(map.MarkersShown.Select(m => "marker at " + m.Position));
            }
            return parts.Count == 0 && view.IdName == null ? null : string.Join(" ", parts);
        }
    }
}
