/*
 * Picks a photo asynchronously and returns a string. It is IDisposable, so whoever holds an
 * instance must dispose it.
 */
using System;
using System.Threading.Tasks;

namespace CrossCutting.Interfaces
{
    public interface IDevicePhotoService : IDisposable
    {
        Task<string> PickPhotoAsync();
    }
}
