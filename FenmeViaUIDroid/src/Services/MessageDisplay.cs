using Android.App;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Droid.Platform;
using FenmeVia.Core;

namespace FenmeVia.UI.Droid.Services
{
    /// <summary>
    /// Asks a yes/no question on the screen in front; the answer goes to the callback.
    /// </summary>
    public class MessageDisplay : IMessageDisplay
    {
        public void GetConfirmation(string text, ConfirmationResult result)
        {
            var activity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;
            activity.RunOnUiThread(() =>
                new AlertDialog.Builder(activity)
                    .SetMessage(text)
                    .SetPositiveButton("Yes", (sender, e) => result(true))
                    .SetNegativeButton("No", (sender, e) => result(false))
                    .SetCancelable(false)
                    .Create()
                    .Show());
        }
    }
}
