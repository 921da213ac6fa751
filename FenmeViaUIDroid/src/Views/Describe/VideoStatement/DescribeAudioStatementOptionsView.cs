/*
 * Shows the audio statement options layout; NoHistory drops the activity from the back stack once
 * the user leaves it, so pressing back does not return here.
 */
using Android.App;
using FenmeVia.Core.ViewModels.Describe.VideoStatement;

namespace FenmeVia.UI.Droid.Views.Describe.VideoStatement
{
    [Activity(Label = "Witness Statement", Theme = "@android:style/Theme.NoTitleBar",
     NoHistory = true)]
    public class DescribeAudioStatementOptionsView : BaseView<DescribeAudioStatementOptionsViewModel>
    {
        protected override void OnViewModelSet()
        {
            SetContentView(Resource.Layout.DescribeAudioStatementOptionsView);
        }
    }
}
