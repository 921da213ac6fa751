// Replacement for MvvmCross 3's localisation and plugins (File, Json, ResourceLoader,
// JsonLocalisation, PhoneCall, Visibility), each with its Android implementation.
using System;
using System.Collections.Generic;
using System.IO;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Plugins;
using Cirrious.MvvmCross.Localization;
using Cirrious.MvvmCross.Plugins.Json;
using Cirrious.MvvmCross.Plugins.ResourceLoader;

namespace Cirrious.MvvmCross.Localization
{
    public interface IMvxTextProvider
    {
        string GetText(string namespaceKey, string typeKey, string name);
    }

    public interface IMvxLanguageBinder
    {
        string GetText(string entryKey);
    }

    public class MvxLanguageBinder : IMvxLanguageBinder
    {
        private readonly string _namespaceName;
        private readonly string _typeName;

        public MvxLanguageBinder(string namespaceName, string typeName)
        {
            _namespaceName = namespaceName;
            _typeName = typeName;
        }

        public string GetText(string entryKey)
        {
            return Mvx.Resolve<IMvxTextProvider>().GetText(_namespaceName, _typeName, entryKey);
        }
    }
}

namespace Cirrious.MvvmCross.Plugins.Json
{
    public interface IMvxJsonConverter
    {
        T DeserializeObject<T>(string inputText);
        string SerializeObject(object toSerialise);
    }

    public class MvxJsonConverter : IMvxJsonConverter
    {
        public T DeserializeObject<T>(string inputText) { return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(inputText); }
        public string SerializeObject(object toSerialise) { return Newtonsoft.Json.JsonConvert.SerializeObject(toSerialise); }
    }

    public class PluginLoader : IMvxPluginLoader
    {
        public void EnsureLoaded() { Mvx.RegisterSingleton<IMvxJsonConverter>(new MvxJsonConverter()); }
    }
}

namespace Cirrious.MvvmCross.Plugins.ResourceLoader
{
    public interface IMvxResourceLoader
    {
        bool ResourceExists(string resourcePath);
        string GetTextResource(string resourcePath);
    }

    /// <summary>Reads the app's assets.</summary>
    public class MvxAndroidResourceLoader : IMvxResourceLoader
    {
        public bool ResourceExists(string resourcePath)
        {
            return Android.App.Application.Context.Assets.Exists(resourcePath);
        }

        public string GetTextResource(string resourcePath)
        {
            using (var reader = new StreamReader(Android.App.Application.Context.Assets.Open(resourcePath)))
                return reader.ReadToEnd();
        }
    }

    public class PluginLoader : IMvxPluginLoader
    {
        public void EnsureLoaded() { Mvx.RegisterSingleton<IMvxResourceLoader>(new MvxAndroidResourceLoader()); }
    }
}

namespace Cirrious.MvvmCross.Plugins.JsonLocalisation
{
    /// <summary>Text looked up by namespace, type and name; a missing entry gives its lookup path back.</summary>
    public class MvxJsonDictionaryTextProvider : IMvxTextProvider
    {
        private readonly Dictionary<string, string> _entries = new Dictionary<string, string>();

        public static string MakeLookupKey(string namespaceKey, string typeKey, string name)
        {
            return namespaceKey + "|" + typeKey + "|" + name;
        }

        public void LoadJsonFromText(string namespaceKey, string typeKey, string rawJson)
        {
            var entries = Mvx.Resolve<IMvxJsonConverter>().DeserializeObject<Dictionary<string, string>>(rawJson);
            foreach (var entry in entries)
                _entries[MakeLookupKey(namespaceKey, typeKey, entry.Key)] = entry.Value;
        }

        public string GetText(string namespaceKey, string typeKey, string name)
        {
            var key = MakeLookupKey(namespaceKey, typeKey, name);
            string text;
            return _entries.TryGetValue(key, out text) ? text : key;
        }
    }

    /// <summary>Loads "{root}/{file}.json" for each entry of ResourceFiles (type key to file name);
    /// a missing file is logged and skipped.</summary>
    public abstract class MvxTextProviderBuilder
    {
        private readonly MvxJsonDictionaryTextProvider _provider = new MvxJsonDictionaryTextProvider();

        protected MvxTextProviderBuilder(string generalNamespaceKey, string rootFolderForResources)
        {
            var loader = Mvx.Resolve<IMvxResourceLoader>();
            foreach (var file in ResourceFiles)
            {
                var path = rootFolderForResources + "/" + file.Value + ".json";
                try
                {
                    _provider.LoadJsonFromText(generalNamespaceKey, file.Key, loader.GetTextResource(path));
                }
                catch (Exception e)
                {
                    Mvx.Trace("Text file {0} not loaded: {1}", path, e.Message);
                }
            }
        }

        protected abstract IDictionary<string, string> ResourceFiles { get; }

        public IMvxTextProvider TextProvider { get { return _provider; } }
    }

    public class PluginLoader : IMvxPluginLoader
    {
        public void EnsureLoaded()
        {
            new Json.PluginLoader().EnsureLoaded();
            new ResourceLoader.PluginLoader().EnsureLoaded();
        }
    }
}

namespace Cirrious.MvvmCross.Plugins.File
{
    public interface IMvxFileStore
    {
        void EnsureFolderExists(string folderPath);
        bool Exists(string path);
        bool TryReadTextFile(string path, out string contents);
        void WriteFile(string path, string contents);
        void WriteFile(string path, Action<Stream> writeMethod);
    }

    /// <summary>Files on the phone: a relative path is under the app's files folder.</summary>
    public class MvxAndroidFileStore : IMvxFileStore
    {
        private static string FullPath(string path)
        {
            return Path.Combine(Android.App.Application.Context.FilesDir.Path, path);
        }

        public void EnsureFolderExists(string folderPath) { Directory.CreateDirectory(FullPath(folderPath)); }
        public bool Exists(string path) { return System.IO.File.Exists(FullPath(path)); }

        public bool TryReadTextFile(string path, out string contents)
        {
            contents = Exists(path) ? System.IO.File.ReadAllText(FullPath(path)) : null;
            return contents != null;
        }

        public void WriteFile(string path, string contents)
        {
            WriteFile(path, stream =>
            {
                using (var writer = new StreamWriter(stream)) writer.Write(contents);
            });
        }

        /// <summary>Writes a new file beside the old one and then replaces it, so a reader never sees half a file.</summary>
        public void WriteFile(string path, Action<Stream> writeMethod)
        {
            var full = FullPath(path);
            var temporary = full + ".tmp";
            using (var stream = System.IO.File.Create(temporary)) writeMethod(stream);
            System.IO.File.Move(temporary, full, true);
        }
    }

    public class PluginLoader : IMvxPluginLoader
    {
        public void EnsureLoaded() { Mvx.RegisterSingleton<IMvxFileStore>(new MvxAndroidFileStore()); }
    }
}

namespace Cirrious.MvvmCross.Plugins.PhoneCall
{
    public interface IMvxPhoneCallTask
    {
        void MakePhoneCall(string name, string number);
    }

    public class PluginLoader : IMvxPluginLoader
    {
        public void EnsureLoaded() { Mvx.RegisterSingleton<IMvxPhoneCallTask>(new Droid.MvxPhoneCallTask()); }
    }
}

namespace Cirrious.MvvmCross.Plugins.PhoneCall.Droid
{
    /// <summary>Opens the phone's dialler on the number.</summary>
    public class MvxPhoneCallTask : IMvxPhoneCallTask
    {
        public void MakePhoneCall(string name, string number)
        {
            var intent = new Android.Content.Intent(Android.Content.Intent.ActionDial, Android.Net.Uri.Parse("tel:" + number));
            Android.App.Application.Context.StartActivity(intent);
        }
    }
}

namespace Cirrious.MvvmCross.Plugins.Visibility
{
    public class PluginLoader : IMvxPluginLoader
    {
        /// <summary>
        /// This registers nothing. The MvvmCross Visibility plugin registers its platform
        /// visibility service.
        /// </summary>
        public void EnsureLoaded() { }
    }
}

namespace Cirrious.CrossCore.Droid.Platform
{
    public interface IMvxAndroidCurrentTopActivity
    {
        Android.App.Activity Activity { get; }
    }
}
