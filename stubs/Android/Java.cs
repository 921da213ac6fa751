// Stand-in for the Java.* types of Xamarin.Android: files and streams on the machine's real files.
using System;
using System.IO;
using System.Linq;

namespace Java.Lang
{
    public class Object : IDisposable
    {
        public virtual void Dispose() { }
    }

    public class Exception : System.Exception
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
    }

    public class RuntimeException : Exception
    {
        public RuntimeException() { }
        public RuntimeException(string message) : base(message) { }
    }

    public static class JavaSystem
    {
        public static long CurrentTimeMillis()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }
    }
}

namespace Java.IO
{
    public class IOException : Java.Lang.Exception
    {
        public IOException(string message) : base(message) { }
    }

    public class File : Java.Lang.Object
    {
        public static readonly string Separator = "/";

        public File(string pathname)
        {
            Path = pathname;
        }

        public File(File parent, string child)
        {
            Path = System.IO.Path.Combine(parent.Path, child);
        }

        public string Path { get; private set; }
        public string AbsolutePath { get { return System.IO.Path.GetFullPath(Path); } }
        public string Name { get { return System.IO.Path.GetFileName(Path); } }
        public bool IsDirectory { get { return Directory.Exists(Path); } }
        public long Length() { return System.IO.File.Exists(Path) ? new FileInfo(Path).Length : 0; }

        public bool Exists() { return System.IO.File.Exists(Path) || Directory.Exists(Path); }

        public bool Mkdir()
        {
            if (Exists() || !Directory.Exists(System.IO.Path.GetDirectoryName(AbsolutePath))) return false;
            Directory.CreateDirectory(Path);
            return true;
        }

        public bool Mkdirs()
        {
            if (Exists()) return false;
            // A failure here throws from .NET. Java's mkdirs returns false instead.
            Directory.CreateDirectory(Path);
            return true;
        }

        public bool Delete()
        {
            if (Directory.Exists(Path))
            {
                if (Directory.EnumerateFileSystemEntries(Path).Any()) return false;
                Directory.Delete(Path);
                return true;
            }
            if (!System.IO.File.Exists(Path)) return false;
            System.IO.File.Delete(Path);
            return true;
        }

        public string[] List()
        {
            if (!Directory.Exists(Path)) return null;
            return Directory.EnumerateFileSystemEntries(Path).Select(System.IO.Path.GetFileName).ToArray();
        }

        public override string ToString() { return Path; }
    }

    /// <summary>The open file behind a stream; a media retriever reads from it.</summary>
    public class FileDescriptor : Java.Lang.Object
    {
        internal FileDescriptor(string path) { Path = path; }
        public string Path { get; private set; }
    }

    public abstract class InputStream : Java.Lang.Object
    {
        protected Stream Inner;
        public int Read(byte[] buffer)
        {
            // An empty buffer gives -1 here, which reads as end of stream. Java returns 0 for it.
            var n = Inner.Read(buffer, 0, buffer.Length);
            return n == 0 ? -1 : n;
        }
        public void Close() { Inner.Dispose(); }
        public override void Dispose() { Close(); }
    }

    public abstract class OutputStream : Java.Lang.Object
    {
        protected Stream Inner;
        public void Write(byte[] buffer, int offset, int count) { Inner.Write(buffer, offset, count); }
        public void Close() { Inner.Dispose(); }
        public override void Dispose() { Close(); }
    }

    public class FileInputStream : InputStream
    {
        public FileInputStream(File file)
        {
            Inner = new FileStream(file.Path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            FD = new FileDescriptor(file.AbsolutePath);
        }
        public FileDescriptor FD { get; private set; }
    }

    public class FileOutputStream : OutputStream
    {
        public FileOutputStream(File file)
        {
            Inner = new FileStream(file.Path, FileMode.Create, FileAccess.Write);
        }
    }
}

namespace Java.Util.Zip
{
    // The app imports this namespace and uses nothing from it.
    internal static class NamespaceMarker { }
}
