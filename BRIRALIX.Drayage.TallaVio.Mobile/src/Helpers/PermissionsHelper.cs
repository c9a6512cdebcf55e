/*
 * Wraps the permissions plugin so callers can check or request storage, camera, photos and
 * location access and get back a plain bool. The internal methods map each Permission value to its
 * plugin permission class. The public methods compare the result with Granted and turn any
 * exception into a logged false. VerifyRequestPermission and RequestPermission both check the
 * status first, so the user is only prompted when access is not already granted.
 */
using System;
using System.Threading.Tasks;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Helpers
{
	public static class PermissionsHelper
	{
		static async Task<PermissionStatus> CheckPermissionStatusInternal(Permission permissionType)
		{
			var status = PermissionStatus.Unknown;
			// Permission values other than the four handled here are never checked and report
			// Unknown, so the public methods return false for them.
			switch (permissionType)
			{
				case Permission.Storage:
					status = await CrossPermissions.Current.CheckPermissionStatusAsync<StoragePermission>();
					break;
				case Permission.Camera:
					status = await CrossPermissions.Current.CheckPermissionStatusAsync<CameraPermission>();
					break;
				case Permission.Photos:
					status = await CrossPermissions.Current.CheckPermissionStatusAsync<PhotosPermission>();
					break;
				case Permission.Location:
					status = await CrossPermissions.Current.CheckPermissionStatusAsync<LocationPermission>();
					break;
			}
			return status;
		}
		static async Task<PermissionStatus> RequestPermissionInternal(Permission permissionType)
		{
			var status = PermissionStatus.Unknown;
			switch (permissionType)
			{
				case Permission.Storage:
					status = await CrossPermissions.Current.RequestPermissionAsync<StoragePermission>();
					break;
				case Permission.Camera:
					status = await CrossPermissions.Current.RequestPermissionAsync<CameraPermission>();
					break;
				case Permission.Photos:
					status = await CrossPermissions.Current.RequestPermissionAsync<PhotosPermission>();
					break;
				case Permission.Location:
					status = await CrossPermissions.Current.RequestPermissionAsync<LocationPermission>();
					break;
			}
			return status;
		}
        public async static Task<bool> CheckPermissionStatus(Permission permissionType)
        {
            try
            {
                var hasPermission = await CheckPermissionStatusInternal(permissionType) == PermissionStatus.Granted;
                return hasPermission;
            }
            catch (Exception ex)
            {
                Logger.Current.LogError(string.Format("PermissionsHelper : Error : {0}", ex));
                return false;
            }
        }
        public async static Task<bool> VerifyRequestPermission(Permission permission)
		{
			try
			{
				var status = await CheckPermissionStatusInternal(permission);
				// An already granted permission returns true without prompting. Otherwise
				// RequestPermission checks the status again before asking.
				return status == PermissionStatus.Granted ? true : await RequestPermission(permission);
			}
			catch (Exception ex)
			{
                Logger.Current.LogError(string.Format("Permissions Exception : {0} : {1}", permission, ex));
                return false;
			}
		}

		public async static Task<bool> RequestPermission(Permission permissionType)
		{
			try
			{
				var status = await CheckPermissionStatusInternal(permissionType);
				if (status != PermissionStatus.Granted)
				{
					// Queries the rationale state before the request dialog. The request runs
					// whatever this call returns.
					await CrossPermissions.Current.ShouldShowRequestPermissionRationaleAsync(permissionType);
					status = await RequestPermissionInternal(permissionType);
				}
				// Any status other than Granted maps to false.
				return status == PermissionStatus.Granted ? true : false;
			}
			catch (Exception ex)
			{
                Logger.Current.LogError(string.Format("Permissions Exception : {0} : {1}", permissionType, ex));
                return false;
			}
		}
	}
}
