/*
 * Declares a string key-value store with set, get and delete by key.
 */
namespace DataAccess.Interfaces
{

    public interface IBaseStorageProvider
    {
        void SetField(string key, string value);
        string GetField(string key);
        void DeleteField(string key);
    }
}
