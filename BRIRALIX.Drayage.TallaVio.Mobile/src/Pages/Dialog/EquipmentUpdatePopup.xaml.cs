/*
 * Keeps a popup open against the hardware back button and passes picker focus events to its view
 * model. When the container picker loses focus, its selection goes to the view model. Focusing the
 * chassis picker while the container value is "99" shows an error and takes focus back off the
 * chassis picker.
 */
using Rg.Plugins.Popup.Pages;
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BRIRALIX.Drayage.TallaVio.Mobile.CustomControls;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Dialog;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages.Dialog
{
    public partial class EquipmentUpdatePopup : PopupPage, IPersistentView
    {
        public EquipmentUpdatePopup()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returning true marks the back press as handled, so the popup stays open.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            //Do nothing
            return true;
        }

        /// <summary>
        /// This is null unless the binding context is an EquipmentUpdatePopupViewModel, and both
        /// handlers below need it set.
        /// </summary>
        public EquipmentUpdatePopupViewModel ViewModel => BindingContext as EquipmentUpdatePopupViewModel;

        protected override bool OnBackgroundClicked()
        {
            return base.OnBackgroundClicked();
        }

        private void ContainerSTPicker_OnUnfocused(object sender, FocusEventArgs e)
        {
            BindablePicker picker = ((BindablePicker)sender);
            // The view model is notified only once focus has actually left the picker.
            if (picker == null || picker.IsFocused)
                return;
            ViewModel.OnContainerSTSelected(sender, e);
        }

        private void OnChassisSTPickerFocused(object sender, FocusEventArgs e)
        {
            BindablePicker picker = ((BindablePicker)sender);
            if (picker != null && !string.IsNullOrEmpty(ViewModel.SelectedContainerST) && ViewModel.SelectedContainerST.Equals("99"))
            {
                // This runs on the main thread after the focus event. Focus is checked again there
                // because it may have changed by then.
                Device.BeginInvokeOnMainThread(()=> {
                    ViewModel.IsError = true;
                    ViewModel.ErrorMessage = AppResources.ContainerSTMissingErrorMsg;
                    if (picker.IsFocused)
                    {
                        ChassisSTPicker.Unfocus();
                    }
                });
            }
        }
    }
}
