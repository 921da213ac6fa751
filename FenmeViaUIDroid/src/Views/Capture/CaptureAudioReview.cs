/*
 * Plays back a recorded audio file for review and offers done, re-record, report and delete
 * actions. OnViewModelSet inflates the layout, wires the buttons, adds a fixed image to the
 * preview panel and starts playback. OnStart starts playback again and OnStop releases the player,
 * so when both the view-model setup and OnStart run, the second StartPlayer resets the player it
 * finds. StartPlayer gives the file at ViewModel.FileName to a MediaPlayer through a file
 * descriptor and prepares it synchronously; OnPrepared anchors the controller and starts playing.
 * The activity is itself the MediaController's player, forwarding each call to the current player
 * and returning 0 or false while none exists.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using FenmeVia.Core.ViewModels;
using FenmeVia.Core.ViewModels.Capture;
using Java.IO;
using Android.Media;

namespace FenmeVia.UI.Droid.Views.Capture
{
    /// <summary>
    /// NoHistory is false, so this review screen stays on the back stack after the user moves on.
    /// </summary>
    [Activity(
        Label = "Audio",
        Theme = "@android:style/Theme.NoTitleBar",
        NoHistory = false)]
    public class CaptureAudioReview : BaseCaptureReview<CaptureAudioReviewViewModel>,
        MediaController.IMediaPlayerControl,
        MediaPlayer.IOnPreparedListener,
        MediaPlayer.IOnCompletionListener
    {
        #region Data members

        private Button _doneButton;
        /// <summary>
        /// Null after StopPlayer until the next StartPlayer; every controller member checks it
        /// before use.
        /// </summary>
        private MediaPlayer _player;
        /// <summary>
        /// A new controller is created on each StartPlayer and shown only from the page touch
        /// handler.
        /// </summary>
        private MediaController _mediaController;
        private Button _reportButton;
        private Button _reRecordButton;
        private Button _deleteButton;

        #endregion

        #region Protected functions

        /// <summary>
        /// Base setup runs first, and SetContentView must come before the FindViewById calls or
        /// they would return null.
        /// </summary>
        protected override void OnViewModelSet()
        {
            base.OnViewModelSet();
            SetContentView(Resource.Layout.CaptureAudioReview);

            _doneButton = FindViewById<Button>(Resource.Id.button_done);
            _reRecordButton = FindViewById<Button>(Resource.Id.button_reRecord);
            _reportButton = FindViewById<Button>(Resource.Id.button_report);
            _deleteButton = FindViewById<Button>(Resource.Id.button_deleteRecording);

            _doneButton.Click += DoneButtonOnClick;
            _reRecordButton.Click += ReRecordButtonOnClick;
            _reportButton.Click += ReportButtonOnClick;
            _deleteButton.Click += DeleteRecordingOnClick;

            // The audio preview panel only gets a static drawable, since there is no picture to
            // show for audio.
            FrameLayout thumbnailPanel = FindViewById<FrameLayout>(Resource.Id.audio_preview_panel);
            ImageView previewImage = new ImageView(this);
            previewImage.SetBackgroundDrawable(Resources.GetDrawable(Resource.Drawable.freevol));
            thumbnailPanel.AddView(previewImage);

            StartPlayer();
        }

        /// <summary>
        /// Releasing the player here frees it whenever the activity is not visible; OnStart builds
        /// it again.
        /// </summary>
        protected override void OnStop()
        {
            base.OnStop();
            StopPlayer();
        }

        protected override void OnStart()
        {
            base.OnStart();
            StartPlayer();
        }

        private void ReRecordButtonOnClick(object sender, EventArgs eventArgs)
        {
            ViewModel.ReRecordCommand.Execute();
        }

        private void DeleteRecordingOnClick(object sender, EventArgs eventArgs)
        {
            DeleteMedia();
        }

        private void ReportButtonOnClick(object sender, EventArgs e)
        {
            OnReport();
        }

        private void DoneButtonOnClick(object sender, EventArgs eventArgs)
        {
            ViewModel.DoNavigateMainMenu();
        }

        /// <summary>
        /// A fresh player is created on first use; an existing one is Reset back to the idle state
        /// so SetDataSource can be called on it again.
        /// </summary>
        private void StartPlayer()
        {
            try
            {
                if (_player == null)
                {
                    _player = new MediaPlayer();
                }
                else
                {
                    _player.Reset();
                }

                _player.SetOnPreparedListener(this);

                _mediaController = new MediaController(this);
                _mediaController.SetMediaPlayer(this);
                // The file is opened as a Java stream only to get its descriptor for
                // SetDataSource.
                File file = new File(ViewModel.FileName);
                Java.IO.FileInputStream fileInputStream = new Java.IO.FileInputStream(file);
                _player.SetDataSource(fileInputStream.FD);
                // The player keeps its own copy of the descriptor.
                fileInputStream.Close();
                // Prepare blocks the UI thread until the file is ready; the completion listener is
                // set afterwards.
                _player.Prepare();
                _player.SetOnCompletionListener(this);

                var basePage = FindViewById<RelativeLayout>(Resource.Id.capture_audio_review);
                // Each call adds this handler to the page's Touch event.
                basePage.Touch += BasePageOnTouch;
            }
            catch (Exception e)
            {
                // Any failure, such as a missing file, is only printed, leaving the player in
                // whatever state it reached.
                System.Console.Out.WriteLine(e.StackTrace);
            }
        }

        /// <summary>
        /// Stops only if playing, then releases and nulls the player so the next StartPlayer or
        /// Start builds a new one.
        /// </summary>
        private void StopPlayer()
        {
            if (_player != null)
            {
                if (_player.IsPlaying)
                {
                    _player.Stop();
                }

                _player.Release();
                _player = null;
            }
        }

        /// <summary>
        /// Show(0) keeps the controller on screen until it is hidden, instead of timing out.
        /// </summary>
        void BasePageOnTouch(object sender, View.TouchEventArgs e)
        {
            if (_mediaController != null)
            {
                _mediaController.Show(0);
            }
        }

        #endregion

        #region Media Controller

        /// <summary>
        /// The controller offers pause and both seek directions unconditionally.
        /// </summary>
        public bool CanPause()
        {
            return true;
        }

        public bool CanSeekBackward()
        {
            return true;
        }

        public bool CanSeekForward()
        {
            return true;
        }

        public void Pause()
        {
            if (_player != null)
            {
                _player.Pause();
            }
        }

        public void SeekTo(int pos)
        {
            if (_player != null)
            {
                _player.SeekTo(pos);
            }
        }

        /// <summary>
        /// Controller start resumes a paused player; with no player it is built from the file.
        /// </summary>
        public void Start()
        {
            if (_player != null)
                _player.Start();
            else
                StartPlayer();
        }

        /// <summary>
        /// Always 0, so the controller shows no buffering progress.
        /// </summary>
        public int BufferPercentage
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Position in milliseconds from the player, or 0 with no player.
        /// </summary>
        public int CurrentPosition
        {
            get
            {
                if (_player != null)
                {
                    return _player.CurrentPosition;
                }
                return 0;
            }
        }

        /// <summary>
        /// Duration in milliseconds from the player, or 0 with no player.
        /// </summary>
        public int Duration
        {
            get
            {
                if (_player != null)
                {
                    return _player.Duration;
                }
                return 0;
            }
        }

        public bool IsPlaying
        {
            get
            {
                return _player != null && _player.IsPlaying;
            }

        }

        /// <summary>
        /// Stop fully releases the player, so a later Start goes through StartPlayer and reopens
        /// the file.
        /// </summary>
        public void Stop()
        {
            StopPlayer();
        }

        /// <summary>
        /// Always reports session 0.
        /// </summary>
        public int AudioSessionId
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// The controller is anchored to the layout's video surface container before playback
        /// starts.
        /// </summary>
        public void OnPrepared(MediaPlayer mp)
        {
            _mediaController.SetAnchorView(FindViewById<View>(Resource.Id.videoSurfaceContainer));
            mp.Start();
        }

        /// <summary>
        /// Nothing happens on completion; the player keeps its prepared resources until OnStop.
        /// </summary>
        public void OnCompletion(MediaPlayer mp)
        {
        }

        #endregion;
    }
}
