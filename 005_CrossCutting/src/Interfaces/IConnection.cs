/*
 * Reports network status: whether there is internet and whether the device is online, the
 * ConnectionState kind, and a settable offline-mode flag. ConnectionChanged is raised on a change.
 */
using System;
using CrossCutting.Enums;

namespace CrossCutting.Interfaces
{
    public interface IConnection
    {
        event EventHandler ConnectionChanged;

        bool HasInternet { get; }

        bool IsOnline { get; }

        ConnectionState State { get; }

        bool IsOfflineMode { get; set; }
    }
}
