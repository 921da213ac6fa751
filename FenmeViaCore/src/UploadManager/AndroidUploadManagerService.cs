/*
 * Runs the upload queue as a started Android service. Each start command (re)creates a one-second
 * timer. Each tick skips if the previous tick is still processing; otherwise it shows a
 * notification while jobs are queued and calls StartQueue on the resolved IUploadManagerService. A
 * _processing flag, set under _lock, keeps ticks from overlapping.
 */
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;
using Cirrious.CrossCore;
using FenmeVia.Core.UploadManager.Services;

namespace FenmeVia.Core.UploadManager
{
    [Service]
    public class AndroidUploadManagerService : Service
    {
        public const string CommandExtraName = "Command";

        /// <summary>
        /// The same notification id is used for every notify, so each new notification replaces the
        /// last.
        /// </summary>
        private const int BackupNotification = 1;
        private const int TimerIntervalSeconds = 1;

        private Timer _timer;
        private readonly object _lock = new object();
        private bool _processing;

        /// <summary>
        /// Returning null means the service can be started but not bound.
        /// </summary>
        public override IBinder OnBind(Intent intent)
        {
            return null;
        }

        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            StartTimer();

            // Sticky asks Android to recreate the service after it is killed; that recreation
            // calls OnStartCommand again, which restarts the timer.
            return StartCommandResult.Sticky;
        }

        protected IUploadManagerService UploadManagerService
        {
            get { return Mvx.Resolve<IUploadManagerService>(); }
        }

        public void StartTimer()
        {
            _processing = false;
            // A second start replaces the timer of the first.
            if (_timer != null) _timer.Dispose();
            // A due time of 0 fires the first tick at once, then every 1000 ms.
            _timer = new Timer(o => Run(), null, 0, GetTimerInterval(TimerIntervalSeconds));
        }

        private void Run()
        {
            // Skips a tick while the previous StartQueue is still running, so ticks do not
            // overlap. The flag is taken under the lock.
            lock (_lock)
            {
                if (_processing)
                    return;
                _processing = true;
            }
            if (UploadManagerService.SizeOfJobQueue > 0)
                CreateNotification("Uploading your evidence", "Uploading evidence");
            UploadManagerService.StartQueue();
            // Cleared without the lock once StartQueue returns, so the next tick can process
            // again.
            _processing = false;
        }

        /// <summary>
        /// Converts seconds to the milliseconds Timer expects; 1 gives 1000.
        /// </summary>
        private int GetTimerInterval(int intervalSecs)
        {
            return intervalSecs*1000;
        }

        private void CreateNotification(string notificationCentreText, string notificationMessage)
        {
            var notificationManager = (NotificationManager) GetSystemService(NotificationService);
            // The icon is looked up by its resource name "icon" in the app package.
            var icon = Resources.GetIdentifier("icon", "drawable", ApplicationContext.PackageName);

            // AutoCancel removes the notification when the user taps it.
            var notification = new Notification(icon, notificationMessage, Java.Lang.JavaSystem.CurrentTimeMillis())
                        {
                            Flags = NotificationFlags.AutoCancel
                        };

            notification.SetLatestEventInfo(Android.App.Application.Context, "Witness Confidential", notificationCentreText, null);
            notificationManager.Notify(BackupNotification, notification);
        }
    }
}
