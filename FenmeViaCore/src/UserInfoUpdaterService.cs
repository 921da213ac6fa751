/*
 * Android background service that polls the server for the stored user's information every 60
 * seconds and copies the reply into application settings. OnStartCommand starts a timer whose
 * callback, Run, builds a request from the settings' UniqueId and UserId and passes
 * OnGetUserInformationCompleted as the callback. That callback parses the response content as XML
 * and writes the routine name and email, phone, name and email into the settings only when the
 * reply is usable.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using FenmeVia.Core.Interfaces;
using Cirrious.CrossCore;
using FenmeVia.Core.Server;
using FenmeVia.Core.Server.RequestModels;

namespace FenmeVia.Core
{
    /// <summary>
    /// OnBind returns null, so the service runs when started and cannot be bound.
    /// </summary>
    [Service]
    public class UserInfoUpdaterService : Service
    {
        private const int TimerIntervalSeconds = 60;
        private System.Threading.Timer _timer;
        bool processing;

        /// <summary>
        /// Resolved from the MvvmCross container on every access, not cached.
        /// </summary>
        private IServerHttpApiService ServerHttpApiService
        {
            get { return Mvx.Resolve<IServerHttpApiService>(); }
        }

        private IApplicationSettings ApplicationSettings
        {
            get { return Mvx.Resolve<IApplicationSettings>(); }
        }

        public override IBinder OnBind(Intent intent)
        {
            return null;
        }

        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            StartTimer();
            // Sticky asks Android to restart the service after killing it; each start calls
            // StartTimer again.
            return StartCommandResult.Sticky;
        }

        public void StartTimer()
        {
            processing = false;
            // A second start replaces the timer of the first.
            if (_timer != null) _timer.Dispose();
            // A due time of 0 makes the first Run immediate; after that it repeats every
            // GetTimerInterval(60) = 60000 ms.
            _timer = new System.Threading.Timer(o => { Run(); }, null, 0, GetTimerInterval(TimerIntervalSeconds));
        }

        void Run()
        {
            // Run returns at once while processing is set.
            if (processing)
            {
                return;
            }

            processing = true;

            var request = new GetUserInformationRequest();
            request.Unique_Id = ApplicationSettings.UniqueId;
            request.User_Id = ApplicationSettings.UserId;

            ServerHttpApiService.GetUserInformation(request, OnGetUserInformationCompleted);

            processing = false;
        }


        private bool WasSuccessful(Server.ServerApiResponseResult<Server.ResponseModels.GetUserInformationResponse> responseResult)
        {
            return (responseResult.Success && responseResult.Data != null);
        }

        private void OnGetUserInformationCompleted(Server.ServerApiResponseResult<Server.ResponseModels.GetUserInformationResponse> responseResult)
        {
            Mvx.Trace("### OnGetUserInformationCompleted ###");

            // Data is replaced with the result of parsing Content as XML, whatever it held before.
            responseResult.Data = Server.XmlDeserialiserHelper.GetUserInformationResponseDeserialise(responseResult.Content);

            // Settings are written only when Success is true, Data is non-null and User_Name is
            // non-empty; otherwise they keep their old values.
            if (WasSuccessful(responseResult) && !String.IsNullOrEmpty(responseResult.Data.User_Name))
            {
                ApplicationSettings.RoutineName = responseResult.Data.ReportName;
                ApplicationSettings.RoutineEmail = responseResult.Data.ReportEmail;

                // Adds a missing leading plus, e.g. "123" becomes "+123"; null, empty or prefixed
                // numbers are stored unchanged.
                if (!string.IsNullOrEmpty(responseResult.Data.Phone) && responseResult.Data.Phone.Length > 0 && responseResult.Data.Phone[0] != '+')
                {
                    responseResult.Data.Phone = "+" + responseResult.Data.Phone;
                }
                ApplicationSettings.PhoneNumber = responseResult.Data.Phone;

                ApplicationSettings.Name = responseResult.Data.User_Name;
                ApplicationSettings.UserEmail = responseResult.Data.Email;
            }
        }


        private int GetTimerInterval(int intervalSecs)
        {
            return (intervalSecs*1000);
        }

    }
}
