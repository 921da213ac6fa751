using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using FenmeVia.Core.Interfaces;

namespace FenmeVia.UI.Droid.Services
{
    /// <summary>
    /// Keeps each user's values in the app's private shared preferences, one file a user name.
    /// </summary>
    public class SecureStorageService : ISecureStorageService
    {
        private static ISharedPreferences Preferences(string username)
        {
            // The user name is the preferences file name, so different names never share values.
            return Application.Context.GetSharedPreferences(username, FileCreationMode.Private);
        }

        public bool SaveValue(string username, string propertyKey, string value)
        {
            // Commit writes synchronously and returns whether the write succeeded.
            return Preferences(username).Edit().PutString(propertyKey, value).Commit();
        }

        public string GetValue(string username, string propertyKey)
        {
            // Gives null when the key was never saved.
            return Preferences(username).GetString(propertyKey, null);
        }

        public IDictionary<string, string> GetValues(string username)
        {
            // A value stored as anything other than a string comes back as null under its key.
            return Preferences(username).All.ToDictionary(pair => pair.Key, pair => pair.Value as string);
        }
    }
}
