/*
 * Code-behind for a Xamarin.Forms page. It sets the commodity list template, screen name and
 * title, and on Android fills the toolbar from a tool list, binding each item's command to a
 * view-model property named by the tool's Id. Picker focus handlers pass container selection to
 * the view model taken from BindingContext. They also reject the chassis picker while the selected
 * container value is "99". Leaving the page resets the static MoveHelper busy flag.
 */
using System.Collections.Generic;
using Plugin.Permissions.Abstractions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BRIRALIX.Drayage.TallaVio.Mobile.CustomControls;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModel;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages
{
    public partial class SendAdditionalInformation : NavigatingPage, IPersistentView
    {
        /// <summary>
        /// Keyed by tool Id; ShowOptionsMenu finds the chosen tool's action here and calls it with
        /// the current view model.
        /// </summary>
        private readonly IDictionary<string, System.Action<SendAdditionalInformationViewModel>> _actionMenu =
            new Dictionary<string, System.Action<SendAdditionalInformationViewModel>>();

        /// <summary>
        /// Starts empty in the constructor; the toolbar and the action sheet both list only its
        /// entries.
        /// </summary>
        readonly IList<ToolItems> _lstTools;
        public SendAdditionalInformation()
        {
            InitializeComponent();
            commodityListView.ItemTemplate = CreateCommodityItemTemplate();
            ScreenName = "SEND_ADDITIONAL_INFORMATION_PAGE";
            Title = AppResources.title_activity_send_railbilling;
            _lstTools = new List<ToolItems>();

            TxtParkingLocation.TextChanged += TxtParkingLocation_TextChanged;
            // Runs after _lstTools is created, because BuildAndToolbar iterates it.
            BuildToolbar();
        }

        protected override void OnDisappearing()
        {
            // Cleared each time the page leaves view, then logged with the page for tracing.
            MoveHelper.IsEventBusy = false;
            Infrastructure.Infrastructure.Logger.Current.LogInfo(string.Format("IsEventBusy ({0}): {1}", this, MoveHelper.IsEventBusy));
            base.OnDisappearing();
        }

        public SendAdditionalInformationViewModel ViewModel
        {
            // Null when BindingContext is another type; the handlers below dereference it without
            // checking.
            get { return BindingContext as SendAdditionalInformationViewModel; }
        }

        private void TxtParkingLocation_TextChanged(object sender, TextChangedEventArgs e)
        {
        }

        private void BuildToolbar()
        {
            var platform = Device.OS;
            switch (platform)
            {
                case TargetPlatform.iOS:
                    break;
                case TargetPlatform.Android:
                    BuildAndToolbar();
                    break;
                case TargetPlatform.Other:
                    break;
            }
            // Applies on every platform, outside the switch.
            NavigationPage.SetHasBackButton(this, true);
        }

        private void BuildAndToolbar()
        {
            // Clearing first keeps repeated builds from duplicating items.
            ToolbarItems.Clear();
            foreach (var t in _lstTools)
            {
                var actionMenu = new ToolbarItem
                {
                    Text = t.Name, Order = ToolbarItemOrder.Secondary
                };
                // The path is the tool's Id, so the command resolves to the BindingContext
                // property of that name.
                actionMenu.SetBinding(MenuItem.CommandProperty, new Binding(t.Id));
                ToolbarItems.Add(actionMenu);
            }
        }

        private async void ShowOptionsMenu()
        {
            var itemNameList = new List<string>();

            foreach (var item in _lstTools)
            {
                itemNameList.Add(item.Name);
            }
            // The result is the tapped button text, so tools are matched by Name; two tools with
            // one name would both run.
            var actionSheet = await DisplayActionSheet(null, "Cancel", null, itemNameList.ToArray());
            foreach (var item in _lstTools)
            {
                if (actionSheet == item.Name)
                {
                    _actionMenu[item.Id](ViewModel);
                }
            }
        }

        void ContainerSTPicker_OnUnfocused(object sender, FocusEventArgs e)
        {
            var picker = (BindablePicker)sender;
            if (picker != null)
            {
                // Acts only once the picker has actually lost focus.
                if (!picker.IsFocused)
                {
                    ViewModel.OnContainerSTSelected(sender, e);
                }
            }
        }

        void OnChassisSTPickerFocused(object sender, FocusEventArgs e)
        {
            var picker = (BindablePicker)sender;

            // Continues only when the selected container value is exactly "99"; otherwise the
            // chassis picker opens normally.
            if (picker == null || string.IsNullOrEmpty(ViewModel.SelectedContainerST) ||
                !ViewModel.SelectedContainerST.Equals("99")) 
                return;

            // Unfocuses the chassis picker and awaits the error alert on the main thread.
            Device.BeginInvokeOnMainThread(async () =>
            {
                if (picker.IsFocused)
                {
                    ChassisSTPicker.Unfocus();
                }

                await ViewModel.ShowOkAlert(AppResources.error, AppResources.ContainerSTMissingErrorMsg);
            });
        }
    }
}
