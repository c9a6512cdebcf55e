/*
 * Code-behind for the page that assigns a chassis and container, built on NavigatingPage. The
 * constructor sets the screen name and title, then builds a toolbar from _lstTools that differs by
 * platform. Android gets one secondary item per tool, bound to a view-model command by Id. iOS
 * gets a single options button whose action sheet runs the matching delegate in _actionMenu. Two
 * picker focus handlers either hand the container ST choice to the view model or block the chassis
 * picker with an alert.
 */
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move;
using BRIRALIX.Drayage.TallaVio.Mobile.CustomControls;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages.Move
{
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class AssignChasisAndCointainer : NavigatingPage, IPersistentView
    {
        /// <summary>
        /// Null when the BindingContext is not an AssignChasisAndCointainerViewModel.
        /// </summary>
        public AssignChasisAndCointainerViewModel ViewModel => BindingContext as AssignChasisAndCointainerViewModel;

        #region ToolItems
        readonly IList<ToolItems> _lstTools;
        /// <summary>
        /// Keyed by ToolItems.Id; only the iOS action sheet reads it.
        /// </summary>
        readonly IDictionary<string, System.Action<AssignChasisAndCointainerViewModel>> _actionMenu = new Dictionary<string, System.Action<AssignChasisAndCointainerViewModel>>();
        #endregion


        public AssignChasisAndCointainer()
        {
            InitializeComponent();
            ScreenName = "ASSIGNCHASISANDCONTAINER_PAGE";
            Title = AppResources.title_activity_assign_chassis_and_container;
            // Must be created before BuildToolbar, which iterates it.
            _lstTools = new List<ToolItems>();
            BuildToolbar();
        }

        void BuildToolbar()
        {
            //if our platform is iOS or Android then build the toolbar for menu specific to that platform
            switch (Device.RuntimePlatform)
            {
                // Platforms other than iOS and Android get no toolbar items.
                case Device.iOS:
                    BuildIosToolbar();
                    break;
                case Device.Android:
                    BuildAndToolbar();
                    break;
            }

            NavigationPage.SetHasBackButton(this, true);
        }

        void BuildAndToolbar()
        {

            ToolbarItems.Clear();

            foreach (var item in _lstTools)
            {
                var tbi = new ToolbarItem
                {
                    Text = item.Name,
                    Order = ToolbarItemOrder.Secondary
                };

                // Binds Command to the BindingContext property whose name is the tool's Id.
                tbi.SetBinding(MenuItem.CommandProperty, new Binding(item.Id));

                ToolbarItems.Add(tbi);
            }
        }

        void BuildIosToolbar()
        {
            ToolbarItems.Clear();

            var tbi = new ToolbarItem
            {
                Text = AppResources.btnOption,
                Command = new Command(ShowOptionsMenu),
                Order = ToolbarItemOrder.Primary
            };
            ToolbarItems.Add(tbi);
        }

        async void ShowOptionsMenu()
        {
            var toolServices = new List<string>();
            foreach (var item in _lstTools)
            {
                toolServices.Add(item.Name);
            }

            // Returns the chosen name, or "Cancel" or null when dismissed, so neither matches a
            // tool.
            var action = await DisplayActionSheet(null, "Cancel", null, toolServices.ToArray());

            foreach (var item in _lstTools)
            {
                if (action == item.Name)
                {
                    // Every tool's Id needs an entry in _actionMenu or this indexer throws; tools
                    // with duplicate names each run.
                    _actionMenu[item.Id](ViewModel);
                }
            }
        }

        private void ContainerSTPicker_OnUnfocused(object sender, FocusEventArgs e)
        {
            var picker = (BindablePicker)sender;
            // Forwards the selection only after focus has really been lost.
            if (picker != null && !picker.IsFocused)
            {
                ViewModel.OnContainerSTSelected(sender, e);
            }


        }

        private void OnChassisSTPickerFocused(object sender, FocusEventArgs e)
        {
            var picker = (BindablePicker)sender;
            // Applies only while the selected container ST equals "99".
            if (picker != null && !string.IsNullOrEmpty(ViewModel.SelectedContainerST) && ViewModel.SelectedContainerST.Equals("99"))
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    {
                        if (picker.IsFocused)
                        {
                           // Drops focus first so the chassis list cannot be used before the error
                           // alert appears.
                           ChassisSTPicker.Unfocus();
                        }
                        await ViewModel.ShowOkAlert(AppResources.error, AppResources.ContainerSTMissingErrorMsg);
                    }
                });

            }
        }
    }
}
