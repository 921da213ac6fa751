using Cirrious.MvvmCross.Plugins.File;
using Newtonsoft.Json;

namespace FenmeVia.Core.Helpers
{
    /// <summary>
    /// One value kept as a JSON file, read and written whole through the file store.
    /// </summary>
    public class JsonFileRepository<T> where T : class
    {
        private readonly string _filePath;
        private readonly IMvxFileStore _fileStore;

        public JsonFileRepository(string filePath, IMvxFileStore fileStore)
        {
            _filePath = filePath;
            _fileStore = fileStore;
        }

        /// <summary>
        /// Null when the file is missing or holds no readable JSON.
        /// </summary>
        public T LoadOrDefault()
        {
            string text;
            if (!_fileStore.TryReadTextFile(_filePath, out text))
            {
                return null;
            }

            try
            {
                return JsonConvert.DeserializeObject<T>(text);
            }
            catch (JsonException e)
            {
                Trace.Error("Couldn't read {0}: {1}", _filePath, e.Message);
                return null;
            }
        }

        public void Store(T value)
        {
            _fileStore.WriteFile(_filePath, JsonConvert.SerializeObject(value, Formatting.Indented));
        }
    }
}
