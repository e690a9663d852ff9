// Stand-in for the Permissions plugin: a status kept per permission; a request is granted.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Plugin.Permissions.Abstractions;

namespace Plugin.Permissions.Abstractions
{
	public enum Permission
	{
		Unknown,
		Camera,
	}

	public enum PermissionStatus
	{
		Denied,
		Disabled,
		Granted,
		Restricted,
		Unknown,
	}

	public interface IPermissions
	{
		Task<PermissionStatus> CheckPermissionStatusAsync (Permission permission);
		Task<Dictionary<Permission, PermissionStatus>> RequestPermissionsAsync (params Permission[] permissions);
		bool OpenAppSettings ();
	}
}

namespace Plugin.Permissions
{
	public static class CrossPermissions
	{
		public static IPermissions Current { get; } = new DevicePermissions ();

		class DevicePermissions : IPermissions
		{
			readonly Dictionary<Permission, PermissionStatus> statuses = new Dictionary<Permission, PermissionStatus> ();

			public Task<PermissionStatus> CheckPermissionStatusAsync (Permission permission)
			{
				lock (statuses)
					return Task.FromResult (statuses.TryGetValue (permission, out var status) ? status : PermissionStatus.Unknown);
			}

			public Task<Dictionary<Permission, PermissionStatus>> RequestPermissionsAsync (params Permission[] permissions)
			{
				var result = new Dictionary<Permission, PermissionStatus> ();
				lock (statuses) {
					foreach (var permission in permissions)
						result [permission] = statuses [permission] = PermissionStatus.Granted;
				}
				return Task.FromResult (result);
			}

			public bool OpenAppSettings ()
			{
				// Only prints; the plugin opens the app's settings page.
				Console.WriteLine ("[screen] settings: app");
				return true;
			}
		}
	}
}
