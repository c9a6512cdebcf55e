/*
 * Turns a list of tools received over MessagingCenter into this page's toolbar. When a "Send3"
 * message arrives, the list is stored and the toolbar is rebuilt for the current platform. On
 * Android, each tool becomes a secondary toolbar item whose command is bound by name to the view
 * model. On iOS, a single options button opens an action sheet, and the chosen entry runs the
 * matching action from a fixed map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Message;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModel;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages.Move
{
    public partial class AssignedMoves : NavigatingPage, IPersistentView
    {
        /// <summary>
        /// Maps a tool Id to the view-model action the iOS action sheet runs for it.
        /// </summary>
        private readonly IDictionary<string, Action<AssignedMovesViewModel>> _actionMenu = new Dictionary<string, Action<AssignedMovesViewModel>>
        {
            {"RefreshCommand", (vm) => {vm.RefreshCommand.Execute(null);} }
        };
        /// <summary>
        /// Null until the first message arrives; both toolbar builders read it, and they are only
        /// reached from the subscription.
        /// </summary>
        private IList<ToolItems> _lstTools;

        public AssignedMoves()
        {
            InitializeComponent();

            ScreenName = "ASSIGNEDMOVES_PAGE";

            Title = AppResources.title_activity_assigned_moves;
            // Each message replaces the stored list and rebuilds the whole toolbar; the null
            // source accepts any sender.
            MessagingCenter.Subscribe<TickedMessage, IList<ToolItems>>(this, 
                "Send3",
                (sender, arg) =>
                {
                    _lstTools = new List<ToolItems>();
                    _lstTools = arg;
                    BuildToolbar();
                }, null);
        }

        public AssignedMovesViewModel ViewModel => BindingContext as AssignedMovesViewModel;

        private void BuildToolbar()
        {
            // Platforms other than iOS and Android get no toolbar items, but the back button is
            // still enabled.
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
            ToolbarItems.Clear();

            foreach (var tool in _lstTools)
            {
                var toolItem = new ToolbarItem();
                toolItem.Text = tool.Name;
                toolItem.Order = ToolbarItemOrder.Secondary;
                // The binding path is the tool's Id, so the command comes from the binding-context
                // property with that name.
                toolItem.SetBinding(MenuItem.CommandProperty, new Binding(tool.Id));
                ToolbarItems.Add(toolItem);
            }
        }

        private void BuildIosToolbar()
        {
            ToolbarItems.Clear();
            var toolItem = new ToolbarItem();
            toolItem.Text = AppResources.btnOption;
            toolItem.Command = new Command(ShowOptionsMenu);
            toolItem.Order = ToolbarItemOrder.Primary;
            ToolbarItems.Add(toolItem);
        }

        private async void ShowOptionsMenu()
        {
            List<string> dictionaryList = new List<string>();

            foreach (var tool in _lstTools)
            {
                dictionaryList.Add(tool.Name);
            }

            var currentAction = await DisplayActionSheet(null, "Cancel", null, dictionaryList.ToArray());

            // Matching is by display name, so every tool with the chosen name runs its action.
            foreach (var tool in _lstTools)
            {
                if (currentAction == tool.Name)
                {
                    _actionMenu[tool.Id].Invoke(ViewModel);
                }
            }
        }
    }
}
