/*
 * String key-value storage: set a field, read a field or delete a field by its key.
 */
namespace CrossCutting.Interfaces
{
    public interface IBaseStorageProvider
    {
        void SetField(string key, string value);

        string GetField(string key);

        void DeleteField(string key);
    }
}
