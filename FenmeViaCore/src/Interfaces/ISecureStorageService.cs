/*
 * Key-value store partitioned by username; SaveValue reports success as a bool, and GetValues
 * returns every key for one user.
 */
using System.Collections.Generic;

namespace FenmeVia.Core.Interfaces
{
    public interface ISecureStorageService
    {
        bool SaveValue(string username, string propertyKey, string value);
        string GetValue(string username, string propertyKey);
        IDictionary<string, string> GetValues(string username);
    }
}
