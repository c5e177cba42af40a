/*
 * Wraps the Plugin.Permissions API behind local enums, converting between them by plain integer
 * casts in both directions. It checks status, requests permissions and asks whether a rationale
 * should be shown. A KeyNotFoundException during a status check is reported as Denied.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CrossCutting.Interfaces;
using Plugin.Permissions;

namespace CrossCutting.Services
{
    public class DevicePermissions : IDevicePermissions
    {
        public async Task<bool> ShouldShowRequestPermissionRationaleAsync(DevicePermission permission)
          => await CrossPermissions.Current.ShouldShowRequestPermissionRationaleAsync((Plugin.Permissions.Abstractions.Permission)permission);

        public async Task<DevicePermissionStatus> CheckPermissionStatusAsync(DevicePermission permission)
        {
            try
            {
                var status = await CrossPermissions.Current.CheckPermissionStatusAsync((Plugin.Permissions.Abstractions.Permission)permission);
                return (DevicePermissionStatus)status;
            }
            catch (KeyNotFoundException)
            {
                return DevicePermissionStatus.Denied;
            }
        }

        public async Task<Dictionary<DevicePermission, DevicePermissionStatus>> RequestPermissionsAsync(params DevicePermission[] permissions)
        {
            // An empty argument list is passed through as an empty array.
            var permissionsConverted = Array.ConvertAll(permissions, value => (Plugin.Permissions.Abstractions.Permission)value);
            var results = await CrossPermissions.Current.RequestPermissionsAsync(permissionsConverted);
            var statuses = new Dictionary<DevicePermission, DevicePermissionStatus>();

            foreach (var requestResult in results)
            {
                // Add throws on a duplicate key; the keys come from the plugin's dictionary, and
                // the one-to-one cast keeps them distinct.
                statuses.Add((DevicePermission)requestResult.Key, (DevicePermissionStatus)requestResult.Value);
            }

            return statuses;
        }

        /// <summary>
        /// The numbers must stay aligned with the plugin's Permission enum; renumbering or
        /// reordering would silently map to a different permission.
        /// </summary>
        public enum DevicePermission
        {
            Unknown = 0,
            Calendar = 1,
            Camera = 2,
            Contacts = 3,
            Location = 4,
            Microphone = 5,
            Phone = 6,
            Photos = 7,
            Reminders = 8,
            Sensors = 9,
            Sms = 10,
            Storage = 11,
            Speech = 12,
            LocationAlways = 13,
            LocationWhenInUse = 14,
            MediaLibrary = 15,
        }

        /// <summary>
        /// The numbers must stay aligned with the plugin's PermissionStatus, because results are
        /// cast, not translated.
        /// </summary>
        public enum DevicePermissionStatus
        {
            Denied = 0,
            Disabled = 1,
            Granted = 2,
            Restricted = 3,
            Unknown = 4,
        }
    }
}
