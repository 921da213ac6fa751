/*
 * Shows one media item from a StatementViewModel and picks the view by the item's type. Video
 * plays in a VideoView driven by a MediaController. Audio and video statements reuse that player
 * and lay a fixed image over it, and photos are decoded and turned to their stored orientation.
 * The controller is shown with no timeout on touch, when the video is prepared and when it
 * completes, and it is hidden in OnDestroy. Nested classes add a controller whose Back key
 * finishes the activity and a surface view that reports when its surface exists.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Cirrious.MvvmCross.Droid.Views;
using Cirrious.MvvmCross.ViewModels;
using FenmeVia.Core.Helpers;
using FenmeVia.Core.Models;
using FenmeVia.Core.ViewModels;
using File = Java.IO.File;

namespace FenmeVia.UI.Droid.Views
{
    [Activity(Label = "Statement", Theme = "@android:style/Theme.NoTitleBar", NoHistory = true)]
    public class StatementView : BaseView<StatementViewModel>, MediaPlayer.IOnErrorListener, MediaPlayer.IOnBufferingUpdateListener, MediaPlayer.IOnCompletionListener, MediaPlayer.IOnPreparedListener, MediaController.IMediaPlayerControl
    {
        private MediaPlayer _mediaPlayer;
        private VideoView _videoView;
        private MediaController _mediaController;
		
		/// <summary>
		/// The layout is set here, once MvvmCross has supplied the view model, because the choice
		/// of view depends on ViewModel.MediaItem.Type.
		/// </summary>
		protected override void OnViewModelSet()
		{
            SetContentView (Resource.Layout.StatementView);
            switch (ViewModel.MediaItem.Type)
			{
			    case MediaItemType.VideoReport:
			        ShowVideoView();
			        break;
			    case MediaItemType.AudioReport:
			    case MediaItemType.VideoStatement:
			        ShowAudioView();
			        break;
                case MediaItemType.PhotoReport:
			            ShowImageView();
			            break;
                default:
                        // Any media type not listed above throws, so a new type needs its own
                        // case.
                        throw new ArgumentOutOfRangeException();
			}
		}

        private void ShowImageView()
        {
            var statementLayout = this.FindViewById<FrameLayout>(Resource.Id.StatementLayout);

            var imageView = new ImageView(this);
            var bitmap = BitmapFactory.DecodeFile(ViewModel.FileName);

            var matrix = new Matrix();
            // The image is turned as its orientation tag says; an upright one is not turned.
            var orientation = new ExifInterface(ViewModel.FileName).GetAttributeInt(ExifInterface.TagOrientation, (int)Orientation.Normal);
            // The orientation tag maps to degrees: Rotate90 gives 90, Rotate180 gives 180,
            // Rotate270 gives 270, and Normal or any other value gives 0.
            matrix.PostRotate(orientation == (int)Orientation.Rotate90 ? 90 : orientation == (int)Orientation.Rotate180 ? 180 : orientation == (int)Orientation.Rotate270 ? 270 : 0);

            // The matrix is applied while the bitmap is copied, so for 90 or 270 degrees the
            // result has its width and height swapped, and filtering smooths the turned pixels.
            Bitmap rotated = Bitmap.CreateBitmap(bitmap, 0, 0, bitmap.Width, bitmap.Height, matrix, true);
            imageView.SetImageBitmap(rotated);

            statementLayout.AddView(imageView);
        }

	    private void ShowAudioView()
	    {
	        // The file plays through the same VideoView and controller as a video. The image added
	        // next goes on top in the FrameLayout, so it covers the video area.
	        ShowVideoView();

            var statementLayout = this.FindViewById<FrameLayout>(Resource.Id.StatementLayout);

            var imageView = new ImageView(this);
            imageView.SetBackgroundDrawable(Resources.GetDrawable(Resource.Drawable.AncStatements));

            statementLayout.AddView(imageView);
	    }

	    public override void OnBackPressed()
	    {
	        // The view model is closed before the base call finishes the activity.
	        ViewModel.DoClose();
            base.OnBackPressed();
	    }

	    private void ShowVideoView()
	    {
	        _videoView = new VideoView(this);

	        _videoView.Prepared += VideoViewOnPrepared; 
	        _videoView.Completion += VideoViewOnCompletion; 

            var statementLayout = this.FindViewById<FrameLayout>(Resource.Id.StatementLayout);

	        var layoutParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent) {Gravity = GravityFlags.Center};

            statementLayout.AddView(_videoView, layoutParams);

            _videoView.SetVideoPath(ViewModel.FileName);

            _mediaController = new MediaController (this);
            // The VideoView acts as the player control, so the controller's buttons drive it
            // directly.
            _mediaController.SetMediaPlayer (_videoView);

            _mediaController.SetAnchorView (FindViewById<View>(Resource.Id.StatementLayout));

            _videoView.RequestFocus ();
            _videoView.Start ();

	        var statementView = FindViewById<RelativeLayout>(Resource.Id.StatementView);

            // Touching anywhere on the root layout brings the controller back after it was hidden.
            statementView.Touch += BasePageOnTouch;
	    }

	    private void BasePageOnTouch(object sender, View.TouchEventArgs touchEventArgs)
	    {
	        if (_mediaController == null)
	            return;

	        // Show(0) keeps the controller on screen with no timeout.
	        _mediaController.Show(0);
	    }

	    private void VideoViewOnCompletion(object sender, EventArgs eventArgs)
	    {
            _mediaController.Show(0);
	    }

	    private void VideoViewOnPrepared(object sender, EventArgs eventArgs)
	    {
	        // The controller is enabled only once the video is prepared, so its controls act on a
	        // loaded file.
	        _mediaController.Enabled = true;
            _mediaController.Show(0);
	    }

	    private void ShowRuntime(object sender, EventArgs eventArgs)
	    {
	        var file = new File(ViewModel.FileName);

	        // Asks the media store for the file's duration column; the first row's value becomes
	        // the runtime button's text, and a null cursor leaves the button unchanged.
	        var cursor = Android.Provider.MediaStore.Video.Query (ContentResolver, Android.Net.Uri.FromFile (file), new[] { "duration" });

	        if (cursor == null)
	            return;

	        cursor.MoveToFirst ();

	        var runtimeButton = FindViewById<Button>(Resource.Id.RuntimeButton);
	        runtimeButton.Text = cursor.GetString(0);
	    }

        private void SurfaceOnSurfaceReady(object sender, EventArgs eventArgs)
        {
            // The player draws into the surface that raised the event, so sender must be a
            // MediaSurfaceView.
            _mediaPlayer.SetDisplay(((MediaSurfaceView) sender).Holder);
            _mediaPlayer.SetDataSource(ViewModel.FileName);

            // Prepare runs synchronously, so the video's size is known when the layout is resized
            // below.
            _mediaPlayer.Prepare();
            _mediaPlayer.Start();

            _videoView.LayoutParameters.Height = _mediaPlayer.VideoHeight; 
            _videoView.LayoutParameters.Width = _mediaPlayer.VideoWidth;
        }

        protected override void OnDestroy()
        {
            // A controller shown with no timeout is hidden, so its window goes with the activity.
            if (_mediaController != null)
                _mediaController.Hide();
            if (_mediaPlayer != null)
            {
                _mediaPlayer.Stop();
                _mediaPlayer.Release();
                _mediaPlayer = null;
            }
            base.OnDestroy();
        }

        /// <summary>
        /// Returning true marks the error as handled, so the player does not go on to report
        /// completion.
        /// </summary>
        public bool OnError(MediaPlayer mp, MediaError what, int extra)
        {
            return true;
        }

        public void OnBufferingUpdate(MediaPlayer mp, int percent)
        {
            
        }

        public void OnCompletion(MediaPlayer mp)
        {
            
        }

        public void OnPrepared(MediaPlayer mp)
        {

        }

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
            _mediaPlayer.Pause();
        }

        public void SeekTo(int pos)
        {
            _mediaPlayer.SeekTo(pos);
        }

        public void Start()
        {
            _mediaPlayer.Start();
        }

        public int BufferPercentage
        {
            // Always reports no buffered data.
            get { return 0; }
        }

        public int CurrentPosition
        {
            get { return _mediaPlayer.CurrentPosition; }
        }

        public int Duration
        {
            get { return _mediaPlayer.Duration; }
        }

        public bool IsPlaying
        {
            get { return _mediaPlayer.IsPlaying; }
        }

        public int AudioSessionId
        {
            get { return _mediaPlayer.AudioSessionId; }
        }

        /// <summary>
        /// A controller that stays on screen: both Show and Hide call Show(0). Back is not consumed
        /// by the key handlers and instead finishes the hosting activity.
        /// </summary>
        public class MyMediaController : MediaController
        {
            public MyMediaController(Context context)
                : base(context)
            {
            }

            /// <summary>
            /// Returning false for Back lets the key pass on instead of being consumed here.
            /// </summary>
            public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
            {
                if (keyCode == Keycode.Back)
                    return false;
                return base.OnKeyDown(keyCode, e);
            }

            public override bool OnKeyUp(Keycode keyCode, KeyEvent e)
            {
                if (keyCode == Keycode.Back)
                    return false;

                return base.OnKeyUp(keyCode, e);
            }

            /// <summary>
            /// Back finishes the activity that created the controller, so a single press leaves the
            /// screen.
            /// </summary>
            public override bool DispatchKeyEvent(KeyEvent e)
            {
                if (e.KeyCode == Keycode.Back)
                {
                    var activity = this.Context as Activity;
                    activity.Finish();
                    return true;
                }
                return base.DispatchKeyEvent(e);
            }

            public override void Show()
            {
                Show(0);
            }

            public override void Hide()
            {
                Show(0);
            }
        }

        /// <summary>
        /// A SurfaceView that raises SurfaceReady once its surface is created, because a player can
        /// draw only into a surface that exists.
        /// </summary>
        public sealed class MediaSurfaceView : SurfaceView, ISurfaceHolderCallback
        {
            public event EventHandler SurfaceReady;

            public MediaSurfaceView(Context context)
                : base(context)
            {
                var holder = Holder;

                holder.AddCallback(this);
                // Registers itself for the holder's callbacks and sets the push-buffer type that
                // media playback needs on older Android versions.
                holder.SetType(SurfaceType.PushBuffers);
            }

            public void SurfaceChanged(ISurfaceHolder holder, Format format, int width, int height)
            {
                // No action
            }

            /// <summary>
            /// Subscribers, such as SurfaceOnSurfaceReady, are called only when one is attached.
            /// </summary>
            public void SurfaceCreated(ISurfaceHolder holder)
            {
                if (SurfaceReady != null)
                {
                    SurfaceReady(this, EventArgs.Empty);
                }
            }

            public void SurfaceDestroyed(ISurfaceHolder holder)
            {
                
            }
        }
    }
}
