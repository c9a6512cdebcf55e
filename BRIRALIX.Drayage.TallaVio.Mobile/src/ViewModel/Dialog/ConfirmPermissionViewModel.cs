/*
 * Asks the injected permissions service for permissions from a modal dialog. When the request
 * resolves true, it closes the dialog and runs a callback. AcceptCommand calls SetPermissions in
 * request mode, which hands a PermissionsBuild to IPermissions and waits on that object's Result
 * task. The isEverythingOk callback must be assigned before the command runs, and isAccepted marks
 * that acceptance went through.
 */
using Plugin.Geolocator.Abstractions;
using Plugin.Permissions.Abstractions;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Constant;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.ViewModels;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;

namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Dialog
{
    public class ConfirmPermissionViewModel : CustomViewModelBase
    {
        private readonly IPermissions _permissions;
        public bool isAccepted { get; set; }

        public ConfirmPermissionViewModel(Navigation.INavigator navigator, IPermissions permissions)
        {
            _navigator = navigator;
            _permissions = permissions;
        }

        /// <summary>
        /// Invoked by AcceptCommand only after the modal has been popped, so the caller's follow-up
        /// code runs with the dialog already closed.
        /// </summary>
        public Action isEverythingOk{get;set;}

        public System.Windows.Input.ICommand AcceptCommand
        {
            get
            {
                return CreateCommand(async () =>
                {
                    Logger.Current.LogInfo("Command: " + GetType().FullName);

                    // Request mode with an empty reason; on false the dialog stays open and
                    // nothing else happens.
                    if (await SetPermissions(string.Empty, false))
                    {
                        isAccepted = true;
                        await _navigator.PopModalAsync();
                        isEverythingOk();
                    }
                });
            }
        }

        public async Task<bool> SetPermissions(string informationMessage, bool onlyCheck)
        {
            var permissionsBuild = new PermissionsBuild()
            {
                PermissionToTest = string.Empty,
                Reason = informationMessage,
                AsPopup = true
            };

            if (onlyCheck)
            {
                // Check mode returns synchronously from Has, without prompting the user.
                return _permissions.Has(permissionsBuild);
            }
            else
            {
                _permissions.RequestPermissionsReason(permissionsBuild);

                // Completes only when the permissions service sets the Result task on
                // permissionsBuild; until then the command stays suspended here.
                return await permissionsBuild.Result.Task;
            }
        }

    }
}
