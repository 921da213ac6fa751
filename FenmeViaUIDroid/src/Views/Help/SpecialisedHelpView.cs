/*
 * Shows the specialised help layout and makes links in its text view clickable; the null check
 * lets the layout load without that view.
 */
using Android.App;
using Android.Graphics;
using Android.Widget;
using FenmeVia.Core.ViewModels.Help;

namespace FenmeVia.UI.Droid.Views.Help
{
    [Activity(Label = "Help", Theme = "@android:style/Theme.NoTitleBar")]
    public class SpecialisedHelpView : BaseView<SpecialisedHelpViewModel>
    {
        protected override void OnViewModelSet()
        {
            SetContentView(Resource.Layout.SpecialisedHelpView);

            var phoneTextView = FindViewById<TextView>(Resource.Id.textView1);

            if (phoneTextView != null)
            {
                // LinkMovementMethod makes taps on link spans in the text open their targets.
                phoneTextView.MovementMethod = Android.Text.Method.LinkMovementMethod.Instance;
            }
        }
    }
}
