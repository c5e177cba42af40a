/*
 * Asynchronous checks and requests for device permissions. The static using brings in the
 * DevicePermission and DevicePermissionStatus types from CrossCutting.Services.DevicePermissions.
 * RequestPermissionsAsync takes any number of permissions and returns one status per permission,
 * keyed by that permission.
 */
using static CrossCutting.Services.DevicePermissions;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CrossCutting.Interfaces
{
    public interface IDevicePermissions
    {
        Task<bool> ShouldShowRequestPermissionRationaleAsync(DevicePermission permission);

        Task<DevicePermissionStatus> CheckPermissionStatusAsync(DevicePermission permission);

        Task<Dictionary<DevicePermission, DevicePermissionStatus>> RequestPermissionsAsync(params DevicePermission[] permissions);
    }
}
