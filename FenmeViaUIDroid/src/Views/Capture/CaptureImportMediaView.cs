/*
 * Imports an existing photo or video from the device's media store into the app's media folder. A
 * button click sets the media type and report item type on the view model, then starts a picker
 * activity tagged with a request code. OnActivityResult maps that code to a content-URI resolver
 * and an output path, copies the file and checks that the copy exists. On success it queues a
 * thumbnail build for photos and videos, records the new path on the view model, saves the details
 * and adds a full upload job; a missing source path or failed copy reports a message instead.
 */
using System;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Database;
using Android.Net;
using Android.OS;
using Android.Provider;
using Android.Widget;
using FenmeVia.Core;
using FenmeVia.Core.Enums;
using FenmeVia.Core.Helpers;
using FenmeVia.Core.Models;
using FenmeVia.Core.UploadManager.Enums;
using FenmeVia.Core.ViewModels.Capture;

namespace FenmeVia.UI.Droid.Views.Capture
{
    [Activity(Label = "Import Existing Media", Theme = "@android:style/Theme.NoTitleBar", NoHistory = false)]
    public class CaptureImportMediaView : BaseCaptureView<CaptureImportMediaViewModel>
    {
        #region Constants and Fields

        /// <summary>
        /// Request codes passed to StartActivityForResult and matched in OnActivityResult; they
        /// must differ from one another, and a code matching none of the three makes
        /// OnActivityResult return without importing.
        /// </summary>
        private const int ImportAudioIntent = 1346164;

        private const int ImportPhotoIntent = 5682464;

        private const int ImportVideoIntent = 2463452;

        private Button _importAudioMediaButton;

        private Button _importPhotoMediaButton;

        private Button _importVideoMediaButton;

        #endregion

        #region Properties

        protected override string ReRecordString
        {
            get { return "New Import"; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The base runs first, and the layout must be set before FindViewById, which returns null
        /// until the layout is inflated and would make the Click subscriptions below throw
        /// NullReferenceException.
        /// </summary>
        protected override void OnViewModelSet()
        {
            base.OnViewModelSet();
            SetContentView(Resource.Layout.CaptureImportMediaView);

            _importPhotoMediaButton = FindViewById<Button>(Resource.Id.importPhotoMediaButton);
            _importPhotoMediaButton.Click += ImportPhotoButtonOnClick;

            _importVideoMediaButton = FindViewById<Button>(Resource.Id.importVideoMediaButton);
            _importVideoMediaButton.Click += ImportVideoButtonOnClick;

            Init();
        }

        private void Init()
        {
            mediaMode = MediaMode.InstantUpload;
        }

        private void Free()
        {
        }

        private void ImportAudioButtonOnClick(object sender, EventArgs eventArgs)
        {
            Trace.Info("Button clicked (Import Audio)");
            // Media and item types are set on the view model before the picker starts, so they are
            // already in place when the result returns and the details are saved.
            ViewModel.SetMediaType(MediaType.eAudio);
            ViewModel.SetMediaItemType(MediaItemType.AudioReport);

            // ActionGetContent wrapped in a chooser lets the user pick from any app offering
            // content; ImportAudioIntent routes the reply to GetPathToAudio.
            var intent = new Intent(Intent.ActionGetContent, MediaStore.Audio.Media.ExternalContentUri);
            intent.SetType("file/*");
            StartActivityForResult(
                Intent.CreateChooser(
                    intent,
                    "Select Audio File"),
                ImportAudioIntent);
        }

        private void ImportPhotoButtonOnClick(object sender, EventArgs eventArgs)
        {
            Trace.Info("Button clicked (Import Photo)");
            ViewModel.SetMediaType(MediaType.ePhoto);
            ViewModel.SetMediaItemType(MediaItemType.PhotoReport);

            // ActionPick over the external images collection returns a content URI in the result's
            // Data, which GetPathToImage turns into a file path.
            var intent = new Intent(Intent.ActionPick, MediaStore.Images.Media.ExternalContentUri);
            StartActivityForResult(intent, ImportPhotoIntent);
        }

        private void ImportVideoButtonOnClick(object sender, EventArgs eventArgs)
        {
            Trace.Info("Button clicked (Import Video)");
            ViewModel.SetMediaType(MediaType.eVideo);
            ViewModel.SetMediaItemType(MediaItemType.VideoReport);

            var intent = new Intent(Intent.ActionPick, MediaStore.Video.Media.ExternalContentUri);
            StartActivityForResult(intent, ImportVideoIntent);
        }

        /// <summary>
        /// Resolves a content URI to a file system path through the media store's Data column.
        /// Returns null when the query gives no cursor or no row.
        /// </summary>
        private string GetPathToImage(Android.Net.Uri uri)
        {
            string path = null;
            string[] proj = { MediaStore.Images.Media.InterfaceConsts.Data };
            using (var cursor = ManagedQuery(uri, proj, null, null, null))
            {
                if (cursor != null)
                {
                    // GetColumnIndexOrThrow throws when the cursor lacks the Data column rather
                    // than returning -1, so a missing column surfaces as an exception, not a null
                    // path.
                    int columnIndex = cursor.GetColumnIndexOrThrow(MediaStore.Images.Media.InterfaceConsts.Data);
                    // Only the first row is read; an empty result leaves path null.
                    if (cursor.MoveToFirst())
                        path = cursor.GetString(columnIndex);
                }
            }
            return path;
        }

        /// <summary>
        /// Same lookup as GetPathToImage but through the audio Data column; returns null when there
        /// is no cursor or no row.
        /// </summary>
        private string GetPathToAudio(Android.Net.Uri uri)
        {
            string path = null;
            string[] proj = { MediaStore.Audio.Media.InterfaceConsts.Data };
            using (var cursor = ManagedQuery(uri, proj, null, null, null))
            {
                if (cursor != null)
                {
                    int columnIndex = cursor.GetColumnIndexOrThrow(MediaStore.Audio.Media.InterfaceConsts.Data);
                    if (cursor.MoveToFirst())
                        path = cursor.GetString(columnIndex);
                }
            }
            return path;
        }

        /// <summary>
        /// Same lookup through the video Data column, with the same null result on no cursor or no
        /// row.
        /// </summary>
        private string GetPathToVideo(Android.Net.Uri uri)
        {
            string path = null;
            string[] proj = { MediaStore.Video.Media.InterfaceConsts.Data };
            using (var cursor = ManagedQuery(uri, proj, null, null, null))
            {
                if (cursor != null)
                {
                    int columnIndex = cursor.GetColumnIndexOrThrow(MediaStore.Video.Media.InterfaceConsts.Data);
                    if (cursor.MoveToFirst())
                        path = cursor.GetString(columnIndex);
                }
            }
            return path;
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            Trace.Info(
                "Import Media - OnActivityResult {0} {1}",
                resultCode,
                ViewModel.MediaFileName);

            base.OnActivityResult(requestCode, resultCode, data);

            // Any result other than Ok, such as a cancelled picker, returns before data is
            // touched, so data.Data is read only for a completed pick.
            if (resultCode != Result.Ok)
            {
                return;
            }

            // Both paths start empty and are overwritten by whichever request-code branch matches;
            // the final else returns, so neither empty value is used.
            string outputPath = string.Empty;
            string sourcePath = string.Empty;
            if (requestCode == ImportAudioIntent)
            {
                sourcePath = GetPathToAudio(data.Data);
                outputPath = FileUtils.GetOutputMediaFile(FileUtils.MEDIA_TYPE_AUDIO, 0).ToString();
            }
            else if (requestCode == ImportPhotoIntent)
            {
                // For example, a photo picked under ImportPhotoIntent resolves through
                // GetPathToImage, and its copy goes to the path FileUtils gives for
                // MEDIA_TYPE_IMAGE.
                sourcePath = GetPathToImage(data.Data);
                outputPath = FileUtils.GetOutputMediaFile(FileUtils.MEDIA_TYPE_IMAGE, 0).ToString();
            }
            else if (requestCode == ImportVideoIntent)
            {
                sourcePath = GetPathToVideo(data.Data);
                outputPath = FileUtils.GetOutputMediaFile(FileUtils.MEDIA_TYPE_VIDEO, 0).ToString();
            }
            else
            {
                return;
            }

            // The media store has no file for the picked item.
            if (sourcePath == null)
            {
                ViewModel.ReportSuccess("Sorry but there was a problem copying the media file into your library");
                return;
            }

            // Only IOException from the copy becomes a message; any other exception passes out of
            // this method.
            try
            {
                FileUtils.CopyFile(sourcePath, outputPath);

                Trace.Info("Import Media - OnActivityResult - sourcePath: " + sourcePath + " outputPath: " + outputPath);

                // Success is judged only by whether the output file exists.
                if (System.IO.File.Exists(outputPath))
                {
                    if (requestCode == ImportPhotoIntent)
                    {
                        // Thumbnails are built on a thread-pool thread so the UI thread is not
                        // blocked; the view model calls below run without waiting for them, and
                        // audio gets no thumbnail.
                        ThreadPool.QueueUserWorkItem(ignored => FileUtils.CreateThumbNail(outputPath));
                    }
                    else if (requestCode == ImportVideoIntent)
                    {
                        ThreadPool.QueueUserWorkItem(ignored => FileUtils.CreateVideoThumbNail(outputPath));
                    }

                    ViewModel.ReportSuccess("Media successfully imported into your app's evidence folder.");
                    // The copied path replaces MediaFileName before the save and upload-queue
                    // calls that follow.
                    ViewModel.MediaFileName = outputPath;
                    ViewModel.SaveMediaDetails();
                    ViewModel.AddToServerUploadQueue(UploadJobType.Full);
                }
                else
                {
                    ViewModel.ReportSuccess("Sorry but there was a problem copying the media file into your library");                    
                }
            }
            catch (System.IO.IOException)
            {
                ViewModel.ReportSuccess("Sorry but there was a problem copying the media file into your library");
            }
        }
        

        /// <summary>
        /// Each tick of the base class's timer is forwarded to the view model.
        /// </summary>
        protected override void TimerCallback(object state)
        {
            ViewModel.OnTimerTick();
        }

        private void OnStartStopButtonClick(object sender, EventArgs eventArgs)
        {
            ViewModel.AddToServerUploadQueue(UploadJobType.Full);
        }

        #endregion
    }
}
