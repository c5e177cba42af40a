/*
 * Synchronous wrapper over Xamarin.Essentials SecureStorage that blocks on each async call.
 */
using CrossCutting.Interfaces;
using Xamarin.Essentials;

namespace CrossCutting.Providers
{
    public class SecureStorageProvider : ISecureStorageProvider
    {
        public void SetField(string key, string value)
        {
            SecureStorage.SetAsync(key, value).Wait();
        }

        public string GetField(string key)
        {
            return SecureStorage.GetAsync(key).Result;
        }

        public void DeleteField(string key)
        {
            // Overwrites the value with an empty string instead of removing the key, so GetField
            // afterwards returns "".
            SetField(key, string.Empty);
        }
    }
}
