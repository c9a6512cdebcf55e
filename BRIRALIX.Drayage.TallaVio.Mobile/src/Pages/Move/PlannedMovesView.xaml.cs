/*
 * Shows the planned-moves page with accept and reject buttons and a toolbar built from a tool list
 * that arrives through the "Send3" message. Each message replaces the stored list and rebuilds the
 * toolbar. On Android every tool becomes a secondary menu item whose command is bound by the
 * tool's Id. On iOS a single options button opens an action sheet, and the chosen name is mapped
 * through a lookup table to an action on the view model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages.Move
{
	public partial class PlannedMovesView : NavigatingPage, IPersistentView
    {
        public PlannedMovesView()
        {
            InitializeComponent();
            ScreenName = "PLANNED_MOVES_VIEW_PAGE";
            BtnAccept.Text = AppResources.dialog_confirm_btn_ok;
            BtnReject.Text = AppResources.dialog_reject_btn_ok;
            this.Title = AppResources.act_main_menu_planned_move;

            // Until the first message arrives, _lstTools stays null and no tool items are built.
            MessagingCenter.Subscribe<Message.TickedMessage, IList<Entity.ToolItems>>(this, "Send3", (sender, arg) =>
            {
                _lstTools = arg;
                BuildToolbar();
            });

        }
        /// <summary>
        /// Maps a tool Id to the action the iOS action sheet runs on the view model;
        /// "RefreshCommand" is the only key.
        /// </summary>
        private readonly IDictionary<string, Action<PlannedMoveViewModel>> _actionMenu = new Dictionary<string, Action<PlannedMoveViewModel>>
        {
            {"RefreshCommand", vm =>
                {
                    vm.RefreshCommand.Execute(null);
                } }
        };        

        private IList<Entity.ToolItems> _lstTools;

        /// <summary>
        /// Null when the binding context is not a PlannedMoveViewModel, and that null is what a
        /// menu action receives.
        /// </summary>
        public PlannedMoveViewModel ViewModel => BindingContext as PlannedMoveViewModel;

        private void BuildToolbar()
        {
            // Other platforms skip the rebuild, but the back button is still turned on below.
            switch (Device.OS)
            {
                case TargetPlatform.iOS:
                    BuildIosToolbar();
                    break;
                case TargetPlatform.Android:
                    BuildAndToolbar();
                    break;
            }

            NavigationPage.SetHasBackButton(this, true);
        }

        private void BuildAndToolbar()
        {
            // Clearing first keeps a repeated message from adding the same items twice.
            ToolbarItems.Clear();
            foreach (var action in _lstTools)
            {
                var toolbarItem = new ToolbarItem
                {

                    Text = action.Name,
                    Order = ToolbarItemOrder.Secondary
                };
                // The Id is a binding path on the page's binding context, so an Id of
                // "RefreshCommand" binds to the view model's RefreshCommand property.
                toolbarItem.SetBinding(MenuItem.CommandProperty, new Binding(action.Id));
                ToolbarItems.Add(toolbarItem);
            }
        }

        private void BuildIosToolbar()
        {
            ToolbarItems.Clear();

            var toolbarItem = new ToolbarItem
            {
                Text = AppResources.btnOption,
                Command = new Command(ShowOptionsMenu),
                Order = ToolbarItemOrder.Primary
            };
            ToolbarItems.Add(toolbarItem);
        }

        private async void ShowOptionsMenu()
        {
            var lstOptions = new List<String>();

            foreach (var toolItem in _lstTools)
            {
                lstOptions.Add(toolItem.Name);
            }
            
            // The returned button text is matched back to tool names, so every tool sharing that
            // name is checked.
            var action = await DisplayActionSheet(null, "Cancel", null, lstOptions.ToArray());
            foreach (var toolItems in _lstTools) {
                if (action == toolItems.Name) {
                    // Only ids present as keys in _actionMenu run an entry; any other id is skipped.
                    Action<PlannedMoveViewModel> menuAction;
                    if (_actionMenu.TryGetValue(toolItems.Id, out menuAction)) {
                        menuAction.Invoke(this.ViewModel);
                    }
                }
            }
        }
    }
}
