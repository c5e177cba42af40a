/*
 * Thin wrapper over Xamarin.Essentials Preferences for string, bool and DateTime values kept under
 * string keys.
 */
using System;
using CrossCutting.Interfaces;
using Xamarin.Essentials;

namespace CrossCutting.Providers
{
  public class PreferencesStorageProvider : IPreferencesStorageProvider
  {
    public void DeleteField(string key)
    {
      Preferences.Remove(key);
    }

    public string GetField(string key)
    {
      // A missing key returns an empty string, not null.
      return Preferences.Get(key, string.Empty);
    }

    /// <summary>
    /// defaultvalue is returned when the key has never been set or has been removed.
    /// </summary>
    public bool GetField(string key, bool defaultvalue)
    {
      return Preferences.Get(key, defaultvalue);
    }

    /// <summary>
    /// Used with DateTime.MinValue as the default, so callers can tell that no value has been
    /// stored.
    /// </summary>
    public DateTime GetField(string key, DateTime defaultvalue)
    {
      return Preferences.Get(key, defaultvalue);
    }

    public void SetField(string key, DateTime value)
    {
      Preferences.Set(key, value);
    }

    public void SetField(string key, string value)
    {
      Preferences.Set(key, value);
    }

    public void SetField(string key, bool value)
    {
      Preferences.Set(key, value);
    }
  }
}
