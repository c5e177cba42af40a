/*
 * Reports network reachability by reducing Xamarin.Essentials connection profiles to WiFi, Mobile
 * or NoConnection, and combines that with a user-controlled offline flag kept in settings.
 * Platform connectivity changes and assignments to the offline flag both raise ConnectionChanged,
 * so subscribers react to either. State is recomputed on every read and not cached.
 */
using CrossCutting.Enums;
using CrossCutting.Interfaces;
using MvvmCross.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Essentials;

namespace CrossCutting.Services
{
    public class Connection : IConnection
    {
        private readonly ISettingsStorageService settingsStorageService;
        private readonly IMvxLog logger;

        public event EventHandler ConnectionChanged;

        public Connection(ISettingsStorageService settingsStorageService, IMvxLog logger)
        {
            this.settingsStorageService = settingsStorageService;
            this.logger = logger;

            // Each constructed instance subscribes to the static platform event, so every instance
            // raises its own ConnectionChanged.
            Connectivity.ConnectivityChanged += ConnectivityChanged;
        }

        public bool HasInternet => State != ConnectionState.NoConnection;
        /// <summary>
        /// Offline mode overrides real connectivity: with WiFi present but offline mode on, this is
        /// false.
        /// </summary>
        public bool IsOnline => !IsOfflineMode && HasInternet;

        public ConnectionState State => GetConnectionState(Connectivity.ConnectionProfiles);

        public bool IsOfflineMode
        {
            get => settingsStorageService.IsOfflineMode;
            set
            {
                settingsStorageService.IsOfflineMode = value;
                // Raises the event on every assignment, even when the value is unchanged.
                RaiseConnectionChanged();
            }
        }

        /// <summary>
        /// Platform changes pass the original ConnectivityChangedEventArgs, while offline toggles
        /// pass EventArgs.Empty, so handlers cannot rely on one argument type.
        /// </summary>
        protected virtual void OnConnectionChanged(EventArgs e)
            => ConnectionChanged?.Invoke(this, e);

        private void RaiseConnectionChanged() => ConnectionChanged?.Invoke(this, EventArgs.Empty);

        private void ConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
            // State here is read again from the platform, not taken from the event arguments.
            logger.Info($"{nameof(Connection)} Connection status changed {State}");
            OnConnectionChanged(e);
        }

        private ConnectionState GetConnectionState(IEnumerable<ConnectionProfile> profiles)
        {
            ConnectionState state;

            // WiFi is checked first, so a device with both WiFi and cellular reports WiFi. Only
            // these two profiles count as connected, so an Ethernet-only link makes HasInternet
            // false.
            if (profiles.Contains(Xamarin.Essentials.ConnectionProfile.WiFi))
            {
                //ConnectionProfile.WiFi
                state = ConnectionState.WiFi;
            }
            else if (profiles.Contains(Xamarin.Essentials.ConnectionProfile.Cellular))
            {
                //ConnectionProfile.Cellular
                state = ConnectionState.Mobile;
            }
            else
            {
                //ConnectionProfile.Unknown
                //ConnectionProfile.Bluetooth
                //ConnectionProfile.Ethernet
                //ConnectionProfile.None
                state = ConnectionState.NoConnection;
            }

            return state;
        }
    }
}
