/*
 * Decides where captured media is stored and builds names for images, videos, audio and their
 * thumbnails. The first call that needs the base directory runs a one-time check. That check
 * copies an older folder under the public Pictures directory into app-private storage and then
 * deletes it; if the copy throws, the public Pictures directory stays the base instead. The chosen
 * base is cached in static fields for the rest of the process, so CopyOldEvidenceIfNecessary must
 * run before _useOldEvidenceDirectory is read. Names combine a timestamp base, a type tag and an
 * optional letter suffix, and thumbnails are 100 by 100 JPEGs in a Thumbs subfolder named with an
 * added "_s".
 */
using System;
using System.IO;
using Android.App;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Net;

using Java.IO;

namespace FenmeVia.Core.Helpers
{
    public class FileUtils
    {
        /// <summary>
        /// These are the type selectors for GetFileFromBaseName and GetOutputMediaFile; any other
        /// value yields a file with an empty path.
        /// </summary>
        public const int MEDIA_TYPE_IMAGE = 1;
        public const int MEDIA_TYPE_VIDEO = 2;
        public const int MEDIA_TYPE_AUDIO = 3;

        /// <summary>
        /// Cached base directory, set once by MediaBaseDirectory and never reset, so every later
        /// path uses the same root.
        /// </summary>
        private static Java.IO.File _baseMediaDirectory;
        /// <summary>
        /// Set after the first migration check whether or not it succeeded, so the copy is
        /// attempted at most once per process.
        /// </summary>
        private static bool _checkedForOldEvidence;
        /// <summary>
        /// True only when the migration threw; MediaBaseDirectory then roots media under the public
        /// Pictures directory and ConvertOldFilepath leaves paths unchanged.
        /// </summary>
        private static bool _useOldEvidenceDirectory;


        // return Uri for saving image to.   Note - not currently supported when saving to internal app dir
        public static Android.Net.Uri GetOutputMediaFileUri (int type)
        {
            return Android.Net.Uri.FromFile (GetOutputMediaFile (type));
        }


        // Checks if external storage is available for read and write 
        private static bool IsExternalStorageAvailable ()
        {
            bool mExternalStorageAvailable = false;
            bool mExternalStorageWriteable = false;
            string state = Android.OS.Environment.ExternalStorageState;

            if (Android.OS.Environment.MediaMounted.Equals (state)) {
                // We can read and write the media
                mExternalStorageAvailable = mExternalStorageWriteable = true;
               
            } else if (Android.OS.Environment.MediaMountedReadOnly.Equals (state)) {
                // We can only read the media
                mExternalStorageAvailable = true;
                mExternalStorageWriteable = false;
                
            } else {
                // Something else is wrong. It may be one of many other states, but all we need
                //  to know is we can neither read nor write
                mExternalStorageAvailable = mExternalStorageWriteable = false;
                
            }

            // Read-only media also returns false: only the mounted, writable state gives true, and
            // OldApplicationEvidenceDirectory depends on that.
            if (mExternalStorageAvailable)
                return mExternalStorageWriteable;
            else
                return false;
        }


        /// <summary>
        /// This is the same folder that MediaStorageDirectory yields when the base is FilesDir, so
        /// copied files land where new media is written.
        /// </summary>
        private static Java.IO.File NewApplicationEvidenceDirectory()
        {
            var appFileDir = global::Android.App.Application.Context.FilesDir;
            return new Java.IO.File( appFileDir, "FenmeViaial" );
        }

        /// <summary>
        /// This is the same folder that MediaStorageDirectory yields when the base is the public
        /// Pictures directory; null means external storage is not writable, and callers treat that
        /// as no old folder.
        /// </summary>
        private static Java.IO.File OldApplicationEvidenceDirectory()
        {
            if (!IsExternalStorageAvailable())
            {
                return null;
            }

            var publicDir = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryPictures);
            return new Java.IO.File( publicDir, "FenmeViaial" );
        }

        /// <summary>
        /// OldApplicationEvidenceDirectory returns null when external storage is not writable; there
        /// is then no old folder.
        /// </summary>
        private static bool OldApplicationEvidenceDirectoryExists()
        {
            var oldDir = OldApplicationEvidenceDirectory();
            return oldDir != null && oldDir.Exists();
        }


        /// <summary>
        /// The migration check has to run before the flag is read, because the flag only turns true
        /// when the copy fails. Example: if the old folder is present and the copy succeeds, the
        /// base is FilesDir; if the copy throws, the base stays the public Pictures directory.
        /// </summary>
        private static Java.IO.File MediaBaseDirectory()
        {
            if (_baseMediaDirectory == null)
            {
                CopyOldEvidenceIfNecessary();
                if (_useOldEvidenceDirectory)
                {
                    _baseMediaDirectory = Android.OS.Environment.GetExternalStoragePublicDirectory (Android.OS.Environment.DirectoryPictures);
                }
                else
                {
                    _baseMediaDirectory = global::Android.App.Application.Context.FilesDir;
                }
            }
            return _baseMediaDirectory;
        }

        /// <summary>
        /// System.IO.Directory.CreateDirectory also makes any missing parents, so
        /// "FenmeViaial/Thumbs" can be created in one call; the second Exists check turns a silent
        /// failure into an IOException.
        /// </summary>
        private static Java.IO.File MediaSubDirectory(string subdir)
        {
            var mediaStorageDir = new Java.IO.File( MediaBaseDirectory(), subdir);
            if (!mediaStorageDir.Exists()) {
                System.IO.Directory.CreateDirectory(mediaStorageDir.AbsolutePath);

                if (!mediaStorageDir.Exists()) {
                    throw new Java.IO.IOException(string.Format("Couldn't create directory: {0}", mediaStorageDir.AbsolutePath));
                }
            }
            return mediaStorageDir;
        }


        public static void CopyFile(string src, string dest)
        {
            CopyFile(new Java.IO.File(src), new Java.IO.File(dest));
        }

        /// <summary>
        /// Copies in 1024-byte chunks until Read returns a non-positive count at the end of the
        /// stream; FileOutputStream creates the destination or overwrites it.
        /// </summary>
        public static void CopyFile(Java.IO.File src, Java.IO.File dest)
        {
            var inStream = new FileInputStream(src);
            OutputStream outStream = new FileOutputStream(dest);
            // Transfer bytes from in to out
            byte[] buf = new byte[1024];
            int len;
            while ((len = inStream.Read(buf)) > 0) {
                outStream.Write(buf, 0, len);
            }
            inStream.Close();
            outStream.Close();

            FenmeVia.Core.Trace.Info("File copied from " + src + " to " + dest);
        }

        /// <summary>
        /// Walks the tree depth-first, creating each directory before copying its entries, because
        /// Mkdir makes only one level. Existing destination files are overwritten, so a rerun
        /// copies every file again over whatever a partial run left.
        /// </summary>
        public static void copyFolder(Java.IO.File src, Java.IO.File dest)
        {
            if (src.IsDirectory)
            {
                //if directory not exists, create it
                if (!dest.Exists()) 
                {
                    dest.Mkdir();
                    FenmeVia.Core.Trace.Info("Directory copied from " + src + "  to " + dest);
                }

                //list all the directory contents
                String[] files = src.List ();

                foreach (String file in files) 
                {
                    //construct the src and dest file structure
                    var srcFile = new Java.IO.File (src, file);
                    var destFile = new Java.IO.File (dest, file);
                    //recursive copy
                    copyFolder(srcFile,destFile);
                }

            }
            else
            {
                CopyFile(src, dest);
            }
        }

        /// <summary>
        /// Deletes children before the directory itself, because a non-empty directory cannot be
        /// deleted.
        /// </summary>
        private static void DeleteDirectory(Java.IO.File dir)
        {
            if (dir.IsDirectory) {
                String[] children = dir.List();
                for (int i = 0; i < children.Length; i++) {
                    DeleteDirectory(new Java.IO.File(dir, children[i]));
                }
            }
            dir.Delete();
        }

        /// <summary>
        /// Copies whenever the old folder still exists, into the new one even if an earlier,
        /// interrupted copy left part of it there. The old folder is deleted only after the whole
        /// copy succeeds.
        /// </summary>
        private static void CopyOldEvidenceIfNecessary()
        {
            // Runs once per process: the flag is set at the end even when no old folder was found
            // or the copy failed, so a failure is not retried until the process restarts.
            if (!_checkedForOldEvidence)
            {
                var oldDir = OldApplicationEvidenceDirectory();
                var newDir = NewApplicationEvidenceDirectory();
                if (oldDir != null && oldDir.Exists())
                {
                    try
                    {
                        copyFolder(oldDir, newDir);
                        // The catch below also covers this call, so if deletion throws after a
                        // finished copy, the old directory is still chosen as the base.
                        DeleteDirectory(oldDir);
                    }
                    catch (Exception e)
                    {
                        FenmeVia.Core.Trace.Error("Exception " + e.ToString() + " caught copying data to new evidence directory");
                        _useOldEvidenceDirectory = true;
                    }
                }

                _checkedForOldEvidence = true;
            }
        }


        public static Java.IO.File MediaStorageDirectory()
        {
            // Resolves to the base directory plus "FenmeViaial" and creates it when missing, so it
            // equals one of the two evidence folders above.
            return MediaSubDirectory("FenmeViaial");
        }

        public static Java.IO.File MediaThumbNailStorageDirectory()
        {
            // Nested inside the media folder; both levels are created if missing.
            return MediaSubDirectory("FenmeViaial/Thumbs");
        }

        public static string GetMediaStorageDir(string fileName)
        {
            var mediaStorageDir = MediaStorageDirectory();
            return System.IO.Path.Combine(mediaStorageDir.AbsolutePath, fileName);
        }

        /// <summary>
        /// Rewrites stored paths from the old folder to the new one. When the old folder is still
        /// in use, or can't be read, paths are left as they are.
        /// </summary>
        public static void ConvertOldFilepath(ref string oldPath)
        {
            CopyOldEvidenceIfNecessary();

            // OldApplicationEvidenceDirectory is called again here, so its null check reflects the
            // current storage state, not the state at migration time.
            if (!_useOldEvidenceDirectory && OldApplicationEvidenceDirectory() != null)
            {
                var oldDirPath = OldApplicationEvidenceDirectory().ToString();
                var newDirPath = NewApplicationEvidenceDirectory().ToString();
                // Plain string replacement of every occurrence. Example: a file path under
                // <Pictures>/FenmeViaial becomes the same relative path under
                // <FilesDir>/FenmeViaial.
                oldPath = oldPath.Replace(oldDirPath, newDirPath); 
            }
        }

        /// <summary>
        /// Maps 0 to no suffix and n to "_" plus the n-th capital letter. For example, 1 gives "_A"
        /// and 2 gives "_B", since 'A' is 65 and 65 + 2 - 1 is 66.
        /// </summary>
        private static string GetFilenameSuffixFromIndex(int fileIndex)
        {
            string filenameSuffix = string.Empty;
            if (fileIndex > 0) {
                int A_char_code = Convert.ToInt32 ('A');
                int char_num = A_char_code + fileIndex - 1;  // 0 -> character next A
                char letter = Convert.ToChar (char_num);
                filenameSuffix = "_" + letter;
            }
            return filenameSuffix;
        }

        private static string GetBaseName(Java.IO.File mediaStorageDir)
        {
            // Local time to the second with a "wc_" prefix, so two calls in the same second give
            // the same base name; the file index suffix is what tells such files apart.
            var timeStamp = string.Format("wc_{0:yyyyMMdd_HHmmss}", DateTime.Now);
            return mediaStorageDir.Path + Java.IO.File.Separator + timeStamp;
        }

        public static string GetMediaFileBaseName()
        {
            var mediaStorageDir = MediaStorageDirectory();
            return GetBaseName(mediaStorageDir);
        }

        /// <summary>
        /// Example: base ".../wc_T" with the image type and index 2 gives ".../wc_T_IMG_B.jpg";
        /// video uses "_VID" and ".mp4", and audio uses "_AUD" and ".m4a". Only a path object is
        /// built; nothing is created on disk.
        /// </summary>
        public static Java.IO.File GetFileFromBaseName(string baseName, int type, int fileIndex)
        {
            var filenameSuffix = GetFilenameSuffixFromIndex(fileIndex);

            string filepath = string.Empty;
            if (type == MEDIA_TYPE_IMAGE) 
            {
                filepath = baseName + "_IMG" + filenameSuffix + ".jpg";
            } 
            else if (type == MEDIA_TYPE_VIDEO) 
            {
                filepath = baseName + "_VID" + filenameSuffix + ".mp4";
            } 
            else if (type == MEDIA_TYPE_AUDIO) 
            {
                filepath = baseName + "_AUD" + filenameSuffix + ".m4a";
            } 
            else {
                // An unknown type logs an error but still returns a File built from the empty
                // path.
                FenmeVia.Core.Trace.Error("Trying to create invalid media type: " + type);
            }

            var mediaFile = new Java.IO.File(filepath);

            Trace.Info("GetFileFromBaseName returning file: " + mediaFile.Path);
            return mediaFile;
        }

        /// <summary>
        /// Both the media folder and its Thumbs folder exist before a name is returned, so callers
        /// can write the file and its thumbnail directly. The Exists/Mkdirs checks here back up the
        /// creation already done inside MediaSubDirectory.
        /// </summary>
        public static Java.IO.File GetOutputMediaFile (int type, int fileIndex = 0)
        {
            // Create a media file name
            var mediaStorageDir = MediaStorageDirectory();
            if (!mediaStorageDir.Exists () && !mediaStorageDir.Mkdirs ()) {
                throw new Java.IO.IOException("Failed to create directory");
            }

            // Ensure that associated Thumbnail storage has been created at this point
            if (!MediaThumbNailStorageDirectory().Exists () && !MediaThumbNailStorageDirectory().Mkdirs ()) {
                throw new Java.IO.IOException("Failed to create directory");
            }

            Java.IO.File mediaFile;
            // Create a media file name
            var baseName = GetMediaFileBaseName();
            mediaFile = GetFileFromBaseName(baseName, type, fileIndex);

            Trace.Info("GetOutputMediaFile for type: " + type 
                              + " and fileIndex: " + fileIndex 
                              + " filepath is: "  
                              + mediaFile.Path);

            return mediaFile;
        }

        /// <summary>
        /// Only the file name of the argument is kept; the image is always read from
        /// MediaStorageDirectory, whatever folder the argument named.
        /// </summary>
        public static void CreateThumbNail(string fileName)
        {
            fileName = System.IO.Path.GetFileName(fileName);

            // Media File name typically ends _IMG.jpg or _IMG_A.jpg, _IMG_B.jpg etc


            // Thumb file name adds '_s' at end for _IMG_A_s.jpg etc
            string thumbFileName = fileName.Replace(".jpg", "_s.jpg");

            // Every ".jpg" in the name is replaced, so "x_IMG_A.jpg" maps to the thumbnail
            // "x_IMG_A_s.jpg" in the Thumbs folder.
            string mediaFile = System.IO.Path.Combine(MediaStorageDirectory().AbsolutePath, fileName);
            string mediaFileThumb = System.IO.Path.Combine(MediaThumbNailStorageDirectory().AbsolutePath, thumbFileName);

            // DecodeFile returns null when the file is missing or cannot be decoded;
            // WriteThumbnail then writes nothing.
            using (var unscaledBitmap = BitmapFactory.DecodeFile(mediaFile))
            {
                WriteThumbnail(unscaledBitmap, mediaFileThumb);
            }
        }

        /// <summary>
        /// Unlike CreateThumbNail, this reads the video from the full argument path and uses only
        /// the name part for the thumbnail, so "x_VID.mp4" becomes "x_VID_s.jpg".
        /// </summary>
        public static void CreateVideoThumbNail(string fileName)
        {
            var bitmap = GetBitmapAtFrame(fileName, 0);
            if (bitmap != null)
            {
                // Only update thumbnail if media file exists
                fileName = System.IO.Path.GetFileName(fileName);

                // Media File name typically ends _VID.mp4
                // Thumb file name adds '_s' at end for _VID_s.jp4 etc
                string thumbFileName = fileName.Replace(".mp4", "_s.jpg");

                string mediaFileThumb = System.IO.Path.Combine(MediaThumbNailStorageDirectory().AbsolutePath, thumbFileName);

                WriteThumbnail(bitmap, mediaFileThumb);
            }
        }

        private static void WriteThumbnail(Bitmap bitmap, string mediaFileThumb)
        {
            if (bitmap != null)
            {
                // Scaled to a fixed 100 by 100 without keeping the aspect ratio or filtering, then
                // saved as JPEG at quality 70; File.Create overwrites any existing thumbnail.
                using(var storedBitMap = Bitmap.CreateScaledBitmap (bitmap, 100, 100, false))
                {
                    using (FileStream fs = System.IO.File.Create(mediaFileThumb))
                    {
                        storedBitMap.Compress (Bitmap.CompressFormat.Jpeg, 70, fs);
                    }
                }
            }
        }

        /// <summary>
        /// Opens the file through a Java stream and hands its descriptor to MediaMetadataRetriever.
        /// The frame value is passed as the time argument of GetFrameAtTime, and the result is null
        /// when no frame can be extracted.
        /// </summary>
        private static Bitmap GetBitmapAtFrame(string fileName, long frame)
        {
            var mediaMetadataRetriever = new MediaMetadataRetriever();
            var file = new Java.IO.File(fileName);
            var inputStream = new FileInputStream(file);
            mediaMetadataRetriever.SetDataSource(inputStream.FD);
            return mediaMetadataRetriever.GetFrameAtTime(frame);
        }

        /// <summary>
        /// Returns the full thumbnail path when that thumbnail exists, otherwise only the
        /// argument's file name without its folder. Both ".jpg" and ".mp4" map to "_s.jpg", so
        /// "a_VID.mp4" looks for Thumbs/a_VID_s.jpg.
        /// </summary>
        public static string GetThumbFileName(string image)
        {
            image = System.IO.Path.GetFileName(image);
            // Path.GetFileName returns null only for a null argument, which yields an empty string
            // here.
            if (image == null)
            {
                return string.Empty;
            }

            string thumbImage = image.Replace(".jpg", "_s.jpg");
            thumbImage = thumbImage.Replace(".mp4", "_s.jpg");

            string thumbNailsDir = FileUtils.MediaThumbNailStorageDirectory().AbsolutePath;
            string thumbPath = System.IO.Path.Combine(thumbNailsDir, thumbImage);

            if (System.IO.File.Exists(thumbPath))
            {
                image = thumbPath;
            }

            return image;
        }
    }
}
