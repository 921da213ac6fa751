using System;
using System.IO;
using System.Linq;
using FenmeVia.Core.Helpers;
using FenmeVia.Core.UploadManager.Enums;
using FenmeVia.Core.UploadManager.Services;
using Xunit;

namespace FenmeVia.Tests
{
    /// <summary>
    /// One Server is shared by every test in the class, so each test makes its own account and
    /// finds its uploads by that account.
    /// </summary>
    public class CaptureTests : IClassFixture<Server>
    {
        private readonly Server _server;

        public CaptureTests(Server server) { _server = server; }

        /// <summary>The upload jobs as the phone keeps them in its index file.</summary>
        private static System.Collections.Generic.List<FenmeVia.Core.UploadManager.Models.MediaUploadJob> Jobs()
        {
            // This reads the index file on disk directly, not through the repository, so it shows
            // what the phone would find after a restart.
            var index = Path.Combine(FileUtils.MediaStorageDirectory().Path, "Index", "MediaUploadJobs.json");
            return Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<FenmeVia.Core.UploadManager.Models.MediaUploadJob>>(File.ReadAllText(index));
        }

        /// <summary>
        /// Compares the server's copy byte for byte with the phone file named in the metadata, so a
        /// swapped or truncated file fails.
        /// </summary>
        private static void AssertStored(ReportingServer.Upload upload, string mediaType)
        {
            Assert.Equal(mediaType, upload.Meta["media_type"]);
            Assert.Equal(new FileInfo(upload.Meta["filename"]).Length, upload.FileSize);
            Assert.Equal(File.ReadAllBytes(upload.Meta["filename"]), File.ReadAllBytes(upload.FilePath));
        }

        [Fact]
        public void TakeAPhotoSeeItsReviewAndItReachesTheServer()
        {
            var account = _server.Account("photo@example.org");
            var phone = _server.BootRegistered(account);
            phone.Execute("gps 51.5074 -0.1278");
            phone.Execute("tap capture_photo_button");

            var review = phone.Execute("tap button_take_photo");
            Assert.Contains("photo_view ImageView image", review);
            Assert.Contains("tab_capture", phone.Execute("tap button_done"));

            var upload = _server.FilesOf(account, 1).Single();
            // In these tests a photo is stored with media_type "1", a video with "2" and audio
            // with "3".
            AssertStored(upload, "1");
            Assert.Equal("51.5074", upload.Meta["media_location_lat"]);
            // The thumbnail name is the photo's file name with ".jpg" replaced by "_s.jpg", so
            // "a.jpg" has the thumbnail "a_s.jpg".
            Assert.True(File.Exists(Path.Combine(FileUtils.MediaThumbNailStorageDirectory().Path, Path.GetFileName(upload.Meta["filename"]).Replace(".jpg", "_s.jpg"))));
        }

        [Fact]
        public void OnAGermanPhoneLocationsKeepTheirDecimalPoint()
        {
            // Under de-DE a double formatted with the current culture would read "51,5074". The
            // server must still receive a decimal point.
            Phone.InGerman(() =>
            {
                var account = _server.Account("german@example.org");
                var phone = _server.BootRegistered(account);
                phone.Execute("gps 51.5074 -0.1278");
                phone.Execute("tap capture_photo_button");
                phone.Execute("tap button_take_photo");
                phone.Execute("tap button_done");

                var upload = _server.FilesOf(account, 1).Single();
                Assert.Equal("51.5074", upload.Meta["media_location_lat"]);
                // Longitude travels under media_upload_location_lng, a differently shaped key from
                // the latitude's.
                Assert.Equal("-0.1278", upload.Meta["media_upload_location_lng"]);
                var comment = new Android.Media.ExifInterface(upload.Meta["filename"]).GetAttribute("UserComment");
                // The EXIF UserComment holds the location as text. Parsing it back must give the
                // longitude to 4 decimal places.
                Assert.Equal(-0.1278, GeoHelper.ConvertToLocation(comment).Longitude, 4);
            });
        }

        [Fact]
        public void RecordAudioAndPlayItBackForItsDuration()
        {
            var account = _server.Account("audio@example.org");
            var phone = _server.BootRegistered(account);
            phone.Execute("tap capture_audio_button");
            phone.Execute("tap button_record");
            phone.Wait(TimeSpan.FromSeconds(1.2));

            var review = phone.Execute("tap button_record");
            Assert.Contains("[player] playing 0.0/1.2 s", review);
            Assert.Contains("[player] stopped 1.2/1.2 s", phone.UntilShown("stopped"));

            var upload = _server.FilesOf(account, 1).Single();
            AssertStored(upload, "3");
            // A 1.2 s recording is reported as a whole number of seconds, "1".
            Assert.Equal("1", upload.Meta["record_duration"]);
        }

        [Fact]
        public void RecordAVideoReviewItAndRecordAgainFromTheReview()
        {
            var account = _server.Account("video@example.org");
            var phone = _server.BootRegistered(account);
            phone.Execute("tap capture_video_button");
            phone.Execute("tap button_start_stop");

            // "record 1" records one second. The confirm dialog comes up before anything is used.
            Assert.Contains("[dialog] Use this recording?", phone.Execute("record 1"));
            Assert.Contains("surface_view VideoView playing 0.0/1.0 s", phone.Execute("dialog Use"));
            AssertStored(_server.FilesOf(account, 1).Single(), "2");

            Assert.StartsWith("== Capture Video ==", phone.Execute("tap button_reRecord"));
        }

        [Fact]
        public void ImportAPhotoAndAVideoFromTheMachine()
        {
            var account = _server.Account("import@example.org");
            var phone = _server.BootRegistered(account);
            var photo = Path.Combine(Phone.Folder, "beach.jpg");
            using (var image = new SixLabors.ImageSharp.Image<SixLabors.ImageSharp.PixelFormats.Rgba32>(40, 30)) SixLabors.ImageSharp.ImageExtensions.SaveAsJpeg(image, photo);
            var video = Path.Combine(Phone.Folder, "street.mp4");
            var recorder = new Android.Media.MediaRecorder();
            recorder.SetOutputFile(video);
            recorder.Prepare();
            recorder.Start();
            recorder.Stop();

            phone.Execute("tap import_media_button");
            phone.Execute("tap importPhotoMediaButton");
            Assert.Contains("[toast] Media successfully imported", phone.Execute("pick " + photo));
            phone.Execute("tap importVideoMediaButton");
            Assert.Contains("[toast] Media successfully imported", phone.Execute("pick " + video));

            // Arrival order is not fixed, so the uploads are sorted by media type: index 0 is the
            // photo ("1") and index 1 the video ("2").
            var uploads = _server.FilesOf(account, 2).OrderBy(u => u.Meta["media_type"]).ToList();
            AssertStored(uploads[0], "1");
            AssertStored(uploads[1], "2");
            // "miscelaneous" is the key as the server uses it.
            Assert.All(uploads, u => Assert.Equal("non-app media", u.Meta["miscelaneous"]));
        }

        [Fact]
        public void AStepTheServerRefusesEndsInError()
        {
            var account = _server.Account("refused@example.org");
            var phone = _server.BootRegistered(account);
            // The server-side unique id no longer matches the one the phone holds, so the server
            // refuses the job's steps.
            account.UniqueId = "another-device";
            phone.Execute("tap capture_photo_button");
            phone.Execute("tap button_take_photo");

            Assert.True(phone.WaitUntil(() => Jobs().Any(j => j.UploadJobStatus == UploadJobStatusType.MetaInformationUploadedError), TimeSpan.FromSeconds(10)));
            // Waiting past the first error shows the job stays in that state and that no second
            // job appears.
            phone.Wait(TimeSpan.FromSeconds(1.5));
            Assert.Equal(UploadJobStatusType.MetaInformationUploadedError, Jobs().Single().UploadJobStatus);
            Assert.DoesNotContain(_server.Reporting.Uploads, u => u.UserId == account.UserId);
        }

        [Fact]
        public void AJobTheServerIsAwayForStaysQueuedUntilItIsBack()
        {
            var account = _server.Account("away@example.org");
            // The phone boots against a base URL with no reporting server behind it. The variable
            // is restored straight after boot so later boots reach the test server.
            Environment.SetEnvironmentVariable("FENMEVIA_BASE_URL", "http://127.0.0.1:9/");
            var phone = _server.BootRegistered(account);
            Environment.SetEnvironmentVariable("FENMEVIA_BASE_URL", _server.Reporting.BaseUrl);
            phone.Execute("tap capture_photo_button");
            phone.Execute("tap button_take_photo");
            // After 2.5 s with the server away, nothing has arrived and the job is still in the
            // index.
            phone.Wait(TimeSpan.FromSeconds(2.5));
            Assert.DoesNotContain(_server.Reporting.Uploads, u => u.UserId == account.UserId);
            Assert.Single(Jobs());

            // Pointing the base URL back lets the queued job go out without restarting the phone.
            FenmeVia.Core.Server.RestEndPoints.ProductionBaseUrl = _server.Reporting.BaseUrl;

            AssertStored(_server.FilesOf(account, 1).Single(), "1");
            Assert.True(phone.WaitUntil(() => Jobs().Count == 0, TimeSpan.FromSeconds(5)));
        }

        /// <summary>Queued, claimed by the queue, and with its details sent, when the phone stopped.</summary>
        [Fact]
        public void JobsPendingWhenThePhoneStartsAreUploaded()
        {
            var account = _server.Account("pending@example.org");
            var paths = new System.Collections.Generic.Dictionary<int, string>();
            // Seeds one job for each media type. The image is only queued, the audio is marked
            // Processing, and the video already has its details on the server.
            var phone = _server.BootRegistered(account, () =>
            {
                foreach (var type in new[] { FileUtils.MEDIA_TYPE_IMAGE, FileUtils.MEDIA_TYPE_AUDIO, FileUtils.MEDIA_TYPE_VIDEO })
                {
                    var item = new FenmeVia.Core.Models.MediaItem
                    {
                        Path = FileUtils.GetOutputMediaFile(type).ToString(),
                        Type = type == FileUtils.MEDIA_TYPE_IMAGE ? FenmeVia.Core.Models.MediaItemType.PhotoReport
                            : type == FileUtils.MEDIA_TYPE_VIDEO ? FenmeVia.Core.Models.MediaItemType.VideoReport : FenmeVia.Core.Models.MediaItemType.AudioReport,
                        MediaType = (FenmeVia.Core.Enums.MediaType)type,
                        WhenCreatedLocalTime = DateTime.Now
                    };
                    // Each file is four bytes ending in its own type, so contents differ and a
                    // file sent under the wrong job fails AssertStored.
                    File.WriteAllBytes(item.Path, new byte[] { 1, 2, 3, (byte)type });
                    new FenmeVia.Core.Services.MediaItemRepository().Add(item);
                    new UploadJobRepository().AddJob(UploadJobType.Full, item);
                    paths[type] = item.Path;
                }
                var jobs = new UploadJobRepository();
                jobs.GetByPath(paths[FileUtils.MEDIA_TYPE_AUDIO]).UploadJobStatus = UploadJobStatusType.Processing;
                var video = paths[FileUtils.MEDIA_TYPE_VIDEO];
                // The server's upload list is also written by request handling, hence the lock.
                // This adds the details record the video job will refer to.
                lock (_server.Reporting.Uploads)
                    _server.Reporting.Uploads.Add(new ReportingServer.Upload { UploadId = "9" + account.UserId, UserId = account.UserId,
                        Meta = new System.Collections.Generic.Dictionary<string, string> { { "media_type", "2" }, { "filename", video } } });
                // The video job now carries that upload id, so only its file is left to send.
                jobs.UpdateWithServerUploadId(video, "9" + account.UserId);
            });

            var uploads = _server.FilesOf(account, 3);
            // All three reach the server, including the claimed job and the half-sent one.
            Assert.Equal(new[] { "1", "2", "3" }, uploads.Select(u => u.Meta["media_type"]).OrderBy(t => t));
            Assert.All(uploads, u => AssertStored(u, u.Meta["media_type"]));
            Assert.True(phone.WaitUntil(() => Jobs().Count == 0, TimeSpan.FromSeconds(5)));
        }
    }
}
