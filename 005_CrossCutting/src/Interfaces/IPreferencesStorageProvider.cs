/*
 * Extends the string store with bool and DateTime overloads. The bool and DateTime getters take a
 * default value, while the inherited string GetField does not.
 */
using System;

namespace CrossCutting.Interfaces
{
    public interface IPreferencesStorageProvider : IBaseStorageProvider
    {
        void SetField(string key, bool value);

        bool GetField(string key, bool defaultvalue);

        void SetField(string key, DateTime value);

        DateTime GetField(string key, DateTime defaultvalue);
    }
}
