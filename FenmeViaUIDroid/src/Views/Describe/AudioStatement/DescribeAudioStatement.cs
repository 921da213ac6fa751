/*
 * Declares two portrait-locked activities that differ only in layout and view model type; each
 * passes its layout resource to BaseAudioStatementView, which does all setup and recording.
 */
using Android.App;
using Android.Content.PM;
using FenmeVia.Core.ViewModels.Describe.AudioStatement;
using FenmeVia.UI.Droid.Views.Describe.VideoStatement;

namespace FenmeVia.UI.Droid.Views.Describe.AudioStatement
{
    /// <summary>
    /// ConfigChanges.Orientation tells Android to keep the activity across orientation changes
    /// instead of destroying and recreating it.
    /// </summary>
    [Activity(Label = "Witness Statement", Theme = "@android:style/Theme.NoTitleBar",
  NoHistory = false, ConfigurationChanges = ConfigChanges.Orientation, ScreenOrientation = ScreenOrientation.Portrait)]
    public class DescribeAudioStatement : BaseAudioStatementView<DescribeAudioStatementViewModel>
    {
        #region Constructors and Destructors

        public DescribeAudioStatement() : base(Resource.Layout.AudioStatement) { }

        #endregion
    }

    [Activity(Label = "Crime Witness Statement", Theme = "@android:style/Theme.NoTitleBar",
   NoHistory = false, ConfigurationChanges = ConfigChanges.Orientation, ScreenOrientation = ScreenOrientation.Portrait)]
    public class DescribeAudioCrimeStatementView : BaseAudioStatementView<DescribeAudioCrimeStatementViewModel>
    {
        #region Constructors and Destructors

        /// <summary>
        /// Same base behaviour, with the crime statement layout and view model.
        /// </summary>
        public DescribeAudioCrimeStatementView() : base(Resource.Layout.AudioCrimeStatement) { }

        #endregion
    }
}
