/*
 * Base activity for audio witness statements, shared through a partial class. The subclass
 * supplies the layout id; OnViewModelSet inflates it, finds the start and save buttons, shows only
 * the start button, creates a microphone MediaRecorder and, when the layout has a container,
 * attaches a VU meter to that recorder. Pressing start clears the captured flag, swaps the buttons
 * and calls StartRecording. The options dialog routes its choices to the view model's report
 * command or to OnClose.
 */
using System;
using Android.App;
using Android.Content;
using Android.Media;
using Android.Views;
using Android.Widget;
using FenmeVia.Core;
using FenmeVia.Core.Enums;
using FenmeVia.Core.ViewModels.Describe.AudioStatement;
using FenmeVia.UI.Droid.Controls;


namespace FenmeVia.UI.Droid.Views.Describe.VideoStatement
{
    public partial class BaseAudioStatementView<TViewModel> : BaseView<TViewModel> where TViewModel : BaseAudioStatementViewModel
    {
        /// <summary>
        /// Recording and Save give the same visibility: start hidden, save shown.
        /// </summary>
        public enum State
        {
            NotStarted,

            Recording,

            Save
        }

        #region Fields

        private Button _startButton;

        private Button _saveButton;

        private MediaRecorder _mediaRecorder;

        private VUMeter _vuMeter;

        private RelativeLayout _frame;

        private readonly int _layoutId;

        /// <summary>
        /// Reset to false on every start press.
        /// </summary>
        private bool _captured;

        #endregion

        #region Constructors and Destructors

        public BaseAudioStatementView(int layoutId)
        {
            _layoutId = layoutId;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Order matters: controls can only be found after SetContentView, and the recorder must
        /// exist before SetRecorder so the meter receives a non-null recorder.
        /// </summary>
        protected override void OnViewModelSet()
        {
            SetContentView(_layoutId);

            SetControls();

            SetButtonState(State.NotStarted);

            InitialiseRecording();

            // Layouts without a container view get no meter.
            if (_frame != null)
            {
                _vuMeter = new VUMeter(this);
                _frame.AddView(_vuMeter);
                _vuMeter.SetRecorder(_mediaRecorder);
            }
        }

        private void SetControls()
        {
            _startButton = FindViewById<Button>(Resource.Id.startButton);
            _startButton.Click += OnStartButtonClick;

            _saveButton = FindViewById<Button>(Resource.Id.saveButton);
            _saveButton.Click += OnSaveClick;

            _frame = FindViewById<RelativeLayout>(Resource.Id.container);
        }

        private void SetButtonState(State state)
        {
            switch (state)
            {
                case State.NotStarted:
                    _startButton.Visibility = ViewStates.Visible;
                    _saveButton.Visibility = ViewStates.Gone;
                    break;

                case State.Recording:
                    _startButton.Visibility = ViewStates.Gone;
                    _saveButton.Visibility = ViewStates.Visible;
                    break;

                case State.Save:
                    _startButton.Visibility = ViewStates.Gone;
                    _saveButton.Visibility = ViewStates.Visible;
                    break;
            }
        }

        /// <summary>
        /// MediaRecorder requires the audio source to be set before the output format; swapping
        /// these calls throws IllegalStateException.
        /// </summary>
        private void InitialiseRecording()
        {
            Trace.Info("Initialise Audio Recording");
            _mediaRecorder = new MediaRecorder();
            _mediaRecorder.SetAudioSource(AudioSource.Mic);
            _mediaRecorder.SetOutputFormat(OutputFormat.Mpeg4);
        }


        protected void ReportOrDescribeDialog()
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetMessage("Options");
            // Cancelable lets the back key dismiss the dialog, raising CancelEvent, which also
            // runs OnClose.
            builder.SetCancelable(true);

            builder.SetNeutralButton("Review & Use", OnReport);
            builder.SetNegativeButton("Close", OnClose);

            AlertDialog alert = builder.Create();
            alert.CancelEvent += OnClose; // Defines a further option.
            alert.Show(); // Show the dialog
        }

        private void OnReport(object sender, DialogClickEventArgs e)
        {
            // The report command runs with a null parameter.
            ViewModel.ReportCommand.Execute(null);
        }

        private void OnStartButtonClick(object sender, EventArgs args)
        {
            _captured = false;
            SetButtonState(State.Recording);
            StartRecording();
        }

        #endregion

    }
}
